/*
 * Ties one imported problem to the import batch it came in, using two nullable ids.
 */
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An imported problem (table ImportProblems).</summary>
    public class ImportProblem : Entity_Root
    {
        public int? ImportInfoId { get; set; }
        public int? ProblemId { get; set; }
    }
}
