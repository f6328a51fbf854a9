using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A score statistic per knowledge point (table ScoreStatisticsResult).</summary>
    public class KpScoreStatisticsResult : Entity_Root
    {
    }
}
