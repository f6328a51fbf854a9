using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An exam fee (table ExamFees).</summary>
    public class ExamFee : Entity_Root
    {
    }
}
