using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A score statistic per knowledge point (table ScoreStatisticsResult).</summary>
    public class KpScoreStatisticsResult : Entity_Root
    {
        public int? ExamID { get; set; }
        public int? KPId { get; set; }
        /// <summary>The school (centre version); null for a school server's own results.</summary>
        public int? SchoolId { get; set; }
        /// <summary>The class whose students were counted; null for all.</summary>
        public int? GroupID { get; set; }
        public double? AverageScore { get; set; }
    }
}
