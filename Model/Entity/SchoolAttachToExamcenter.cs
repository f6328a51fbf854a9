using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A school attached to an exam center (table SchoolAttachToExamcenter).</summary>
    public class SchoolAttachToExamcenter : Entity_Root
    {
        public int? ExamCenterID { get; set; }
    }
}
