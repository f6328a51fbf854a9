/*
 * Binds the same Register entity as RegisterDAL, but to the Register_bak table and without name
 * pairs.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class RegisterBackupDAL : DAL_Root<Register>
    {
        const string TABLE = "Register_bak";

        public RegisterBackupDAL()
            : base(TABLE)
        {
        }
    }
}
