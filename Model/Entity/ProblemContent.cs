/*
 * Holds the content of one problem, linked to it by ProblemID: the content and the detail each
 * with a text version, the judge standard and its count, the download and upload file extension
 * names, a fingerprint code, and answer bytes.
 */
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>The content of a problem (table ProContent).</summary>
    public class ProblemContent : Entity_Root
    {
        public int? ProblemID { get; set; }
        public string Content { get; set; }
        public string ProContentText { get; set; }
        public string ProDetail { get; set; }
        public string ProDetailText { get; set; }
        public string JudgeStandard { get; set; }
        public int? JudgeStandardCount { get; set; }
        public string DownLoadFileExtensionName { get; set; }
        public string UploadFileExtensionName { get; set; }
        public bool? IsUploadFileSameWithDownloadFile { get; set; }
        public string FingerPrintCode { get; set; }
        public byte[] AnswerBin { get; set; }
    }
}
