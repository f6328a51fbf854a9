using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A submission of an organization (table OrgSumitInfo).</summary>
    public class OrgSubmitInfo : Entity_Root
    {
        public int? OrgId { get; set; }
    }
}
