/*
 * Gives data access to the ProAttach table of problem attachments, storing the ProblemAttachment
 * value in the ProblemData column.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ProblemAttachDAL : DAL_Root<ProblemAttach>
    {
        private static string tableName = "ProAttach";
        public ProblemAttachDAL() : base(tableName)
        {
            Map("ProblemAttachment", "ProblemData");
        }
    }
}
