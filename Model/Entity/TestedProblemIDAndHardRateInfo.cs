using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A tested problem and its hard rate (rows of procedure Proc_GetProblemIDAndHardRate).</summary>
    public class TestedProblemIDAndHardRateInfo : Entity_Root
    {
        public int? ProblemID { get; set; }
        /// <summary>The share of the problem's scored answers that got no marks.</summary>
        public double? HardRate { get; set; }
    }
}
