using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A student of an exam with details (view View_ExamStudentDetailInfo).</summary>
    public class ExamStudentDetailInfo : Entity_Root
    {
        public int? ExamRoomID { get; set; }
        public int? ExamCenterID { get; set; }
        public int? UserID { get; set; }
        public int? SchoolId { get; set; }
        public int? ClassId { get; set; }
    }
}
