/*
 * Binds ExamKP entities to the ExamKP table and the view_examKPDetail view, with no name pairs.
 */
using Framework.Model;
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ExamKPDAL : DAL_Root<ExamKP>
    {
        const string tableName = "ExamKP";
        const string viewName = "view_examKPDetail";

        public ExamKPDAL()
            : base(tableName, viewName)
        {
        }
    }
}
