using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A problem of a paper (table PaperDetails, view view_paperDetal).</summary>
    public class PaperDetails : Entity_Root
    {
        public int? PaperId { get; set; }
        public int? ProblemId { get; set; }
        public int? InnerIndex { get; set; }
    }
}
