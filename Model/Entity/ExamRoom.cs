using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An exam room (table ExamRoomInfo, view view_ExamRoomInfoDetail).</summary>
    public class ExamRoom : Entity_Root
    {
        public int? ExamCenterId { get; set; }
        public int? ExamId { get; set; }
        public int? ExamSchoolId { get; set; }
    }
}
