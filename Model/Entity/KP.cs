using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A knowledge point (table Knowledge, view View_Knowledge).</summary>
    public class KP : Entity_Root
    {
        public int? PaperID { get; set; }
        public string KPCode { get; set; }
    }
}
