using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A registration's exam center (table RegisterExamCenterBind).</summary>
    public class RegisterExamCenterBind : Entity_Root
    {
        public int? SchoolId { get; set; }
        public int? ExamCenterId { get; set; }
    }
}
