using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A registration (tables Register and Register_bak).</summary>
    public class Register : Entity_Root
    {
        public string IDCard { get; set; }
        public int? FirstAudit { get; set; }
        public string OrgCode { get; set; }
    }
}
