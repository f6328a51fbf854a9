/*
 * Gives data access to the Prob_KP table, which ProblemDAL fills with one row per problem and
 * knowledge-point id.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class Prob_KPDAL : DAL_Root<Prob_KP>
    {
        private static string tableName = "Prob_KP";
        public Prob_KPDAL() : base(tableName)
        {
            Map("KPIds", "kpid");
            Map("ID_NotIn", "ProblemID");
            Map("ProblemTypeId", "ItemType");
            Map("OnlyNonPaperProblem", "paperid");
            // ProblemID is paired with the id column, not with the ProblemID column that ID_NotIn
            // uses.
            Map("ProblemID", "id");
        }
    }
}
