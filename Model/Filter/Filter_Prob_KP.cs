using Framework.Model;

namespace BELDARIO.Exam.Model.Filter
{
    /// <summary>The knowledge-point rows of a problem (Prob_KP.id holds the problem id).</summary>
    public class Filter_Prob_KP : Filter_Root
    {
        public int? ID { get; set; }
    }
}
