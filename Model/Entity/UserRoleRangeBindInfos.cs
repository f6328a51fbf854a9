using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A user's role in a range (table UserRoleRangeBindInfos).</summary>
    public class UserRoleRangeBindInfos : Entity_Root
    {
    }
}
