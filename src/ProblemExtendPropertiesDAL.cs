/*
 * Gives data access to ProExtendProperties, with view_ProblemExtendProperties passed as a second
 * source name; ProblemId pairs with ProbId.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ProblemExtendPropertiesDAL : DAL_Root<ProblemExtendProperties>
    {
        public ProblemExtendPropertiesDAL() : base("ProExtendProperties", "view_ProblemExtendProperties")
        {
            Map("ProblemId", "ProbId");
        }
    }
}
