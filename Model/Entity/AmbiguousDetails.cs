/*
 * Entity of three scores and state flags, all nullable value types, so DAL<T> treats each as a
 * column and writes those that are not null.
 */
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A disagreement between judges on one answer (table AmbiguousDetails).</summary>
    public class AmbiguousDetails : Entity_Root
    {
        public double? Score_3 { get; set; }
        public double? Score_2 { get; set; }
        public double? Score_1 { get; set; }
        public bool? Disposed { get; set; }
        public bool? IsProcessingJudge { get; set; }
        public int? ProcessPhase { get; set; }
        public bool? NoAmbiguous { get; set; }
    }
}
