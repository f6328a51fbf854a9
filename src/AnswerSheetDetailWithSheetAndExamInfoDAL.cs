/*
 * Reads AnswerSheetDetailWithSheetAndExamInfo rows from the view named below, passing null where
 * other DALs pass a table, and pairs four query names with columns, such as ExamIDs with ExamId.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class AnswerSheetDetailWithSheetAndExamInfoDAL : DAL_Root<AnswerSheetDetailWithSheetAndExamInfo>
    {
        private static readonly string viewName = "view_DetailsWithSheetAndExamAndJudgeInfo";

        public AnswerSheetDetailWithSheetAndExamInfoDAL()
            : base(null, viewName)
        {
            this.Map("ExamIDs", "ExamId");
            this.Map("ExamState_GE", "ExamState");
            this.Map("ScoreIsNull", "Score");
            this.Map("ExamJudgeState_NE", "ExamJudgeState");
        }
    }
}
