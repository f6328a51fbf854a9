/*
 * Runs the sp_scoreAnalysis stored procedure for one exam, passing its id as @examId, directly
 * through SqlHelper rather than through a DAL_Root base class.
 */
using System.Data;

using SqlHelper = Framework.SQL.SqlHelper;
using System.Data.SqlClient;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ScoreAnalysisDAL
    {
        private const string SCORE_ANALYSIS = "sp_scoreAnalysis";

        public void StartAnaylysis(int examId)
        {
            SqlHelper.ExecuteNonQuery(ConnectionClass.ConnectionString,
                CommandType.StoredProcedure, SCORE_ANALYSIS, new SqlParameter[] { new SqlParameter("@examId", examId) });
        }

    }
}
