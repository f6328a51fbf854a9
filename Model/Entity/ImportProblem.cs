using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An imported problem (table ImportProblems).</summary>
    public class ImportProblem : Entity_Root
    {
    }
}
