using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A log entry of an exam center (table CenterExamLog).</summary>
    public class CenterExamLog : Entity_Root
    {
    }
}
