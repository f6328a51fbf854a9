/*
 * Gives data access to the ProContent table; the Content name is paired with the ProContent column
 * and ProblemIDNotEqual with ProblemID.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ProblemContentDAL : DAL_Root<ProblemContent>
    {
        private static string tableName = "ProContent";
        public ProblemContentDAL()
            : base(tableName)
        {
            Map("Content", "ProContent");
            Map("ProblemIDNotEqual", "ProblemID");
        }
    }
}
