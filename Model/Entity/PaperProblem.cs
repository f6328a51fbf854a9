using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A problem and knowledge point for paper generation (view view_generateView).</summary>
    public class PaperProblem : Entity_Root
    {
        public int? ProblemTypeId { get; set; }
        public int? KPId { get; set; }
    }
}
