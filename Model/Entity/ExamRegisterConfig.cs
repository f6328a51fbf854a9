using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>Registration settings of an exam (table ExamRegisterConfig).</summary>
    public class ExamRegisterConfig : Entity_Root
    {
    }
}
