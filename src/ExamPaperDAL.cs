/*
 * Binds ExamPaper entities to the ExamPaper table plus the view_ExamPaperDetail view, with no name
 * pairs added.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ExamPaperDAL : DAL_Root<ExamPaper>
    {
        const string tableName = "ExamPaper";
        const string viewName = "view_ExamPaperDetail";
        public ExamPaperDAL()
            : base(tableName, viewName)
        {
        }
    }
}
