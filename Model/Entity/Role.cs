using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A role (table Roles).</summary>
    public class Role : Entity_Root
    {
    }
}
