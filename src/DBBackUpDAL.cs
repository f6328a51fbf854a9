/*
 * Binds DBBackUp entities to the DBBackUpInfo table and pairs three query names with its id,
 * FullBackUpFilePath and BackUpTime columns.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class DBBackUpDAL : DAL_Root<DBBackUp>
    {
        public DBBackUpDAL()
            : base("DBBackUpInfo")
        {
            this.Map("Ids", "id");
            this.Map("FullBackUpFilePathNotEqual", "FullBackUpFilePath");
            this.Map("BackUpTimeRange", "BackUpTime");
        }
    }
}
