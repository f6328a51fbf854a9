using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A student's answer sheet in one exam session (table AnswerSheet, view view_answerSheet).</summary>
    public class AnswerSheet : Entity_Root
    {
        public int? ExamID { get; set; }
        public int? ExamSessionID { get; set; }
        public int? UserID { get; set; }
        public int? ClassId { get; set; }
        public string PersonNumber { get; set; }
        public string IPAddress { get; set; }
        public double? SubjectiveScore { get; set; }
        public double? ObjectiveScore { get; set; }
        public int? PaperJudgeState { get; set; }
        /// <summary>When the student last reported being online (procedure sp_keepOnline).</summary>
        public DateTime? LastContact { get; set; }
        [Extend]
        public int? AnswerSheetId { get; set; }
        public int? ExamState { get; set; }
        public DateTime? ExamEndTime { get; set; }
        public int? TimeDelay { get; set; }
        public string StudentName { get; set; }
        public int? SchoolId { get; set; }
        public bool? SubPassed { get; set; }
    }
}
