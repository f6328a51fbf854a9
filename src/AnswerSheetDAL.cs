/*
 * Gives access to answer sheets and hands DAL_Root both the table AnswerSheet and the view
 * view_answerSheet. The constructor registers pairs of query keys and columns. ExecSP runs one of
 * two stored procedures, chosen by the SP enum. AnswerSheetDetailDAL reads sheets through this
 * class to get each sheet's ExamID and ExamSessionID when it builds answer-file folders.
 */
using System.Data.SqlClient;
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.SQLServerDAL.Utility;
using System.Transactions;

using Framework.Model;

namespace BELDARIO.Exam.SQLServerDAL
{
    /// <summary>
    /// 答卷DAL
    /// </summary>
    public class AnswerSheetDAL : DAL_Root<AnswerSheet>
    {
        /// <summary>
        /// 表名
        /// </summary>
        private static string tableName = "AnswerSheet";
        /// <summary>
        /// 视图名
        /// </summary>
        private static string viewName = "view_answerSheet";

        /// <summary>
        /// 构造函数
        /// </summary>
        public AnswerSheetDAL()
            : base(tableName, viewName)
        {
            // Called from the constructor, so every instance has its key mappings before its first
            // query.
            InitBizAndPhi();
        }

        /// <summary>
        /// 添加属性映射
        /// </summary>
        private void InitBizAndPhi()
        {
            // Several keys share one column. NotExamState, ExamState_GE, ExamState_LE and
            // ExamStates all reach ExamState, and UserID, UserID_NE, UserId_IsNull and UserIds all
            // reach StudentId.
            Map("Ids", "id");
            Map("ExamIDs", "ExamID");
            Map("SubjectiveScore", "SubScore");
            Map("ObjectiveScore", "ObjScore");
            Map("PaperJudgeState", "JudgeState");
            Map("AnswerSheetIds", "ID");
            Map("AnswerSheetId", "ID");
            Map("NotExamState", "ExamState");
            Map("ExamState_GE", "ExamState");
            Map("ExamState_LE", "ExamState");
            Map("UserID", "StudentId");
            Map("UserID_NE", "StudentId");
            Map("ExamEndTime_LE", "ExamEndTime");
            Map("TimeDelayGreaterThan", "TimeDelay");
            Map("StudentClassIsNull", "StudentClass");
            Map("ExamStates", "ExamState");
            Map("IPAddress", "LastIP");
            Map("PersonNumber", "RYH");
            Map("ExamSessionIDs", "ExamSessionID");
            Map("PaperJudgeState_In", "JudgeState");
            Map("UserID_NE", "StudentId");
            Map("UserId_IsNull", "StudentId");
            Map("EndTimeIsNull", "ExamEndTime");
            Map("LastContactLessThan", "LastContact");
            Map("StudentNameLike", "StudentName");
            Map("UserIds", "StudentId");
            Map("ClassId", "StudentClass");
            Map("SchoolIds", "SchoolId");
            Map("SubPassedEqual", "SubPassed");

        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="sp">存储过程类型枚举</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public int ExecSP(SP sp, params SqlParameter[] parameters)
        {
            // The procedure name is the enum member's text, so SP.sp_keepOnline runs
            // sp_keepOnline; renaming a member changes which procedure is called.
            return base.ExecSP_Base(sp.ToString(), parameters);

        }

        /// <summary>
        /// 存储过程类型
        /// </summary>
        public enum SP
        {
            /// <summary>
            /// 考生保持在线
            /// </summary>
            sp_keepOnline,
            /// <summary>
            /// 待阅卷考试扫描分数请求
            /// </summary>
            SaveOriginalScores
        }
    }
}
