using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An exam session (table ExamSessionInfo, view view_ExamSession).</summary>
    public class ExamSession : Entity_Root
    {
        public int? ExamId { get; set; }
        public int? ExamRoomID { get; set; }
    }
}
