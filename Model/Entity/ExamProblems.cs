using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A problem of an exam (table ExamProblems, view view_ExamProblemsDetail).</summary>
    public class ExamProblems : Entity_Root
    {
        [Extend]
        public string ProblemContent { get; set; }
        public int? ProblemID { get; set; }
        public int? ExamID { get; set; }
        public double? Score { get; set; }
    }
}
