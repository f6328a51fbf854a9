/*
 * Gives data access to the ProblemType table, pairing Name with the ProblemTypeName column.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ProblemTypeDAL : DAL_Root<ProblemType>
    {
        public ProblemTypeDAL()
            : base("ProblemType")
        {
            Map("Name", "ProblemTypeName");
        }
    }
}
