using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An operation (table Operations).</summary>
    public class Operations : Entity_Root
    {
    }
}
