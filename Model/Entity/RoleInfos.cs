using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A role (table RoleInfos).</summary>
    public class RoleInfos : Entity_Root
    {
    }
}
