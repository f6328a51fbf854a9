using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A student of an exam (table ExamStudent).</summary>
    public class ExamStudent : Entity_Root
    {
    }
}
