using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A tested problem and its hard rate (rows of procedure Proc_GetProblemIDAndHardRate).</summary>
    public class TestedProblemIDAndHardRateInfo : Entity_Root
    {
    }
}
