/*
 * Binds SchoolExamScoreInfo to its table and detail view; SchoolIdIsNull and SchoolIds both map to
 * the SchoolId column.
 */
using Framework.SQL;


using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class SchoolExamScoreInfoDAL : DAL_Root<SchoolExamScoreInfo>
    {
        const string tableName = "SchoolExamScoreInfo";
        const string viewName = "view_SchoolExamScoreInfoDetail";
        public SchoolExamScoreInfoDAL()
            : base(tableName, viewName)
        {
            this.Map("SchoolIdIsNull", "SchoolId");
            this.Map("SchoolIds", "SchoolId");

        }

    }
}
