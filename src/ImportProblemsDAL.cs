/*
 * Binds ImportProblem entities to the ImportProblems table, pairing ImportInfoIds and ProblemIds
 * with the ImportInfoId and ProblemId columns.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ImportProblemsDAL : DAL_Root<ImportProblem>
    {
        public ImportProblemsDAL()
            : base("ImportProblems")
        {
            this.Map("ImportInfoIds", "ImportInfoId");
            this.Map("ProblemIds", "ProblemId");
        }
    }
}
