using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An operation of a role (table RoleOperationBindInfos).</summary>
    public class RoleOperationBindInfos : Entity_Root
    {
        public int? RoleID { get; set; }
    }
}
