/*
 * Answer entity whose properties all count as DAL<T> columns and none is marked [Extend], so each
 * value that is not null is written on insert and update, and each can be filled from a result
 * column of its name.
 */
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>One answer on an answer sheet (table AnswerSheetDetail).</summary>
    public class AnswerSheetDetail : Entity_Root
    {
        public int? AnswerSheetID { get; set; }
        public int? ExamID { get; set; }
        public int? ProbID { get; set; }
        public int? ProblemTypeID { get; set; }
        public string StudentSubjectFileName { get; set; }
        /// <summary>
        /// A byte array counts as one column and as one compared value rather than a collection,
        /// both in reads and in criteria.
        /// </summary>
        public byte[] StudentSubjectAnswer { get; set; }
        public string StudentObjectAnswer { get; set; }
        public double? Score { get; set; }
        /// <summary>The score kept before judging (procedure SaveOriginalScores).</summary>
        public double? OriginalScore { get; set; }
        public int? InnerIndex { get; set; }
        public int? JudgeState { get; set; }
        public int? KPId { get; set; }
        public bool? IsProcessingJudge { get; set; }
    }
}
