/*
 * Holds one school's totals for one exam: the student count with the average and highest scores,
 * each of them nullable.
 */
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A school's exam scores (table SchoolExamScoreInfo, view view_SchoolExamScoreInfoDetail).</summary>
    public class SchoolExamScoreInfo : Entity_Root
    {
        public int? ExamID { get; set; }
        public int? SchoolId { get; set; }
        public int? StudentCount { get; set; }
        public double? AverageScore { get; set; }
        public double? HighestScore { get; set; }
    }
}
