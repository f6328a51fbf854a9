/*
 * Gives data access to the Roles table; the Ids name uses the id column.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class RoleDAL : DAL_Root<Role>
    {
        public RoleDAL() : base("Roles")
        {
            Map("Ids", "id");
        }
    }
}
