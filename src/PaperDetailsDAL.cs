/*
 * Binds PaperDetails to the PaperDetails table and the view_paperDetal view. ProblemIds and
 * ProblemId both map to ProbId, and GreaterOrEqualThanInnerIndex maps to innerIndex.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class PaperDetailsDAL : DAL_Root<PaperDetails>
    {
        static readonly string tableName = "PaperDetails";

        static readonly string viewName = "view_paperDetal";

        public PaperDetailsDAL()
            : base(tableName, viewName)
        {
            this.Map("GreaterOrEqualThanInnerIndex", "innerIndex");
            this.Map("ProblemIds", "ProbId");
            this.Map("ProblemId", "ProbId");
        }
    }
}
