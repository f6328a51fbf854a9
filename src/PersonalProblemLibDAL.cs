/*
 * Gives data access to the UserProbLib table, pairing the ProblemId and Ids names with the probId
 * and id columns.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class PersonalProblemLibDAL : DAL_Root<PersonalProblemLib>
    {
        public PersonalProblemLibDAL() :base("UserProbLib")
        {
            Map("ProblemId", "probId");
            Map("Ids", "id");
        }
    }
}
