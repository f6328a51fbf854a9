using Framework.Model;

namespace BELDARIO.Exam.Model.Filter
{
    /// <summary>Problems of a paper (ProbInfo.PaperID).</summary>
    public class Filter_Problem : Filter_Root
    {
        public int? PaperID { get; set; }
    }
}
