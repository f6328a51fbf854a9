using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An exam or result package of an exam room (table Package).</summary>
    public class Package : Entity_Root
    {
        public int? GenerateState { get; set; }
        public int? ImportState { get; set; }
        public int? ExamRoomID { get; set; }
        public int? DownloadState { get; set; }
        public int? UploadState { get; set; }
    }
}
