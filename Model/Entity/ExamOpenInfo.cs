using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>When an exam is open (table ExamOpenInfo).</summary>
    public class ExamOpenInfo : Entity_Root
    {
    }
}
