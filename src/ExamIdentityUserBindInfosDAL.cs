/*
 * Binds ExamIdentityUserBindInfos entities to the table of the same name and pairs IdentityTypes
 * and UserIds with the IdentityType and UserID columns.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ExamIdentityUserBindInfosDAL : DAL_Root<ExamIdentityUserBindInfos>
    {
        static string tableName = "ExamIdentityUserBindInfos";
        public ExamIdentityUserBindInfosDAL()
            : base(tableName)
        {
            this.Map("IdentityTypes", "IdentityType");
            this.Map("UserIds", "UserID");
        }
    }
}
