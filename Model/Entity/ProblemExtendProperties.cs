using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An extend property of a problem (table ProExtendProperties, view view_ProblemExtendProperties).</summary>
    public class ProblemExtendProperties : Entity_Root
    {
        public int? ProblemId { get; set; }
    }
}
