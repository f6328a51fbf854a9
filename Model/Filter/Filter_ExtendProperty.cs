using Framework.Model;

namespace BELDARIO.Exam.Model.Filter
{
    /// <summary>The extend properties of a problem (ProExtendProperties.ProbId).</summary>
    public class Filter_ExtendProperty : Filter_Root
    {
        public int? ProblemId { get; set; }
    }
}
