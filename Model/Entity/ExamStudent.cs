/*
 * Links a user to an exam, school, class, exam room and exam center by nullable int ids, so any of
 * these links may be unset.
 */
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A student of an exam (table ExamStudent).</summary>
    public class ExamStudent : Entity_Root
    {
        public int? ExamRoomID { get; set; }
        public int? ExamCenterID { get; set; }
        public int? UserID { get; set; }
        public int? ExamID { get; set; }
        public int? SchoolId { get; set; }
        public int? ClassId { get; set; }
    }
}
