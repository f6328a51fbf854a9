using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>One judge's score of an answer (table JudgeDetails).</summary>
    public class JudgeDetail : Entity_Root
    {
        public int? Judger { get; set; }
        public int? AnswerSheetDetailID { get; set; }
        public double? Score { get; set; }
        public int? JudgeTimes { get; set; }
    }
}
