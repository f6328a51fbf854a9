using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A disagreement between judges on one answer (table AmbiguousDetails).</summary>
    public class AmbiguousDetails : Entity_Root
    {
    }
}
