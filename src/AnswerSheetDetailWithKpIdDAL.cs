/*
 * Reads answer-sheet details with knowledge-point ids for one exam by running Proc_GetErrorDetail;
 * the base gets an empty table name, so this procedure call is the class's only data access.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    /// <summary>
    /// 带KpId的答卷明细
    /// </summary>
    public class AnswerSheetDetailWithKpIdDAL : DAL_Root<AnswerSheetDetailWithKpId>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AnswerSheetDetailWithKpIdDAL()
            : base("")
        {

        }

        /// <summary>
        /// 获取答卷明细(带知识点)
        /// </summary>
        /// <param name="ExamID"></param>
        /// <returns></returns>
        public IList<AnswerSheetDetailWithKpId> GetASDWithKPID(int ExamID)
        {
            var parameters = new List<SqlParameter>();
            var p = new SqlParameter();
            p.ParameterName = "@examid";
            p.SqlValue = ExamID;
            p.SqlDbType = SqlDbType.Int;
            parameters.Add(p);
            // @examid has to match the procedure's parameter name; null is passed as the timeout.
            return base.FindBySP_Base("Proc_GetErrorDetail", null, parameters.ToArray());

        }

    }
}
