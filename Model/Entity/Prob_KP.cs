using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A knowledge point of a problem; its id column holds the problem id (table Prob_KP).</summary>
    public class Prob_KP : Entity_Root
    {
        public int? ProblemID { get; set; }
        public int? KPId { get; set; }
        public int? ProblemTypeId { get; set; }
        public double? Difficulty { get; set; }
        public int? State { get; set; }
        public int? UseTime { get; set; }
        public DateTime? Exposal { get; set; }
        public int? PaperID { get; set; }
    }
}
