using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An answer with its knowledge point (rows of procedure Proc_GetErrorDetail).</summary>
    public class AnswerSheetDetailWithKpId : Entity_Root
    {
        public int? AnswerSheetID { get; set; }
        public int? ProbID { get; set; }
        public double? Score { get; set; }
        public int? KPId { get; set; }
    }
}
