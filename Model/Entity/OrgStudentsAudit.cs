using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An audit of an organization's students (table OrgStudentsAudit).</summary>
    public class OrgStudentsAudit : Entity_Root
    {
        public int? SchoolId { get; set; }
    }
}
