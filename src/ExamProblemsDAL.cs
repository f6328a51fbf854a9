/*
 * Binds ExamProblems to its table and detail view, and pairs the name ProblemContent with the
 * ProContentText column.
 */
using Framework.SQL;


using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ExamProblemsDAL :DAL_Root<ExamProblems> 
    {
        const string tableName = "ExamProblems";
        const string viewName = "view_ExamProblemsDetail";
        public ExamProblemsDAL()
            : base(tableName, viewName)
        {
            this.Map("ProblemContent", "ProContentText");
        }
    }
}
