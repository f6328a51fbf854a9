using Framework.Model;

namespace BELDARIO.Exam.Model.Filter
{
    /// <summary>The attachment rows of a problem (ProAttach.ProblemID).</summary>
    public class Filter_ProAttach : Filter_Root
    {
        public int? ProblemID { get; set; }
    }
}
