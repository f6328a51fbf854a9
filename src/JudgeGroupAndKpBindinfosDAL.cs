/*
 * Binds JudgeGroupAndKpBindinfos entities to the table of the same name and pairs JudgeGroupIDs
 * with the JudgeGroupID column.
 */
using Framework.SQL;

using SqlHelper = Framework.SQL.SqlHelper;
using BELDARIO.Exam.Model.Entity;


namespace BELDARIO.Exam.SQLServerDAL
{
    public class JudgeGroupAndKpBindinfosDAL : DAL_Root<JudgeGroupAndKpBindinfos>
    {
        static string tableName = "JudgeGroupAndKpBindinfos";
        public JudgeGroupAndKpBindinfosDAL()
            : base(tableName)
        {
            this.Map("JudgeGroupIDs", "JudgeGroupID");
        }
    }
}
