/*
 * Every property is [Extend], so reads fill them but Values writes none; an insert without an
 * explicit id then uses DEFAULT VALUES, and a table update runs nothing.
 */
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An answer with its sheet and exam (view view_DetailsWithSheetAndExamAndJudgeInfo).</summary>
    public class AnswerSheetDetailWithSheetAndExamInfo : Entity_Root
    {
        [Extend]
        public int? ExamId { get; set; }
        [Extend]
        public int? ExamState { get; set; }
        [Extend]
        public double? Score { get; set; }
        [Extend]
        public int? ExamJudgeState { get; set; }
    }
}
