using Framework.Model;

namespace BELDARIO.Exam.Model.Filter
{
    /// <summary>The content rows of a problem (ProContent.ProblemID).</summary>
    public class Filter_ProContent : Filter_Root
    {
        public int? ProblemID { get; set; }
    }
}
