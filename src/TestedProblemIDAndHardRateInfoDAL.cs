/*
 * Fetches TestedProblemIDAndHardRateInfo rows for one exam only through the
 * Proc_GetProblemIDAndHardRate stored procedure. The base constructor gets an empty name, and no
 * name pairs are registered.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Framework.Model;
using Framework.SQL;
using SqlHelper = Framework.SQL.SqlHelper;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class TestedProblemIDAndHardRateInfoDAL : DAL_Root<TestedProblemIDAndHardRateInfo>
    {
        public TestedProblemIDAndHardRateInfoDAL()
            : base("")
        {
        }

        public IList<TestedProblemIDAndHardRateInfo> GetInfos(int ExamID)
        {

            // SqlDbType is set before the value, so the parameter is sent as int rather than
            // having its type inferred.
            SqlParameter p = new SqlParameter();
            p.SqlDbType = SqlDbType.Int;
            p.SqlValue = ExamID;
            p.ParameterName = "@examid";

            // 60 is the command timeout in seconds.
            return this.FindBySP_Base("Proc_GetProblemIDAndHardRate", 60, p);
        }
    }
}
