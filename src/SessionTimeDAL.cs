/*
 * Gives data access to the SessionTime table through DAL_Root, with no name mappings.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class SessionTimeDAL : DAL_Root<SessionTime>
    {
        private static string tableName = "SessionTime";
        public SessionTimeDAL() : base(tableName)
        {
            
        }
    }
}
