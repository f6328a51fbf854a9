using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A base code (table b_base_code).</summary>
    public class BaseCode : Entity_Root
    {
        public string Code_Type { get; set; }
        public string Code { get; set; }
    }
}
