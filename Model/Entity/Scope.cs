using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A scope (table Scopes).</summary>
    public class Scope : Entity_Root
    {
    }
}
