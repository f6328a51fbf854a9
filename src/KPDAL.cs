/*
 * Binds KP entities to the Knowledge table and the View_Knowledge view with three name pairs, and
 * holds a private helper that runs sp_RefreshFullPath.
 */
using System.Data;
using System.Data.SqlClient;

using Framework.Model;
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
	public class KPDAL : DAL_Root<KP>
	{
		public KPDAL()
			: base("Knowledge","View_Knowledge")
		{
            this.Map("OnlyNonPaperProblem", "paperID");
            this.Map("ExcludeID", "Id");
            this.Map("KPCodes", "KPCode");
		}

		void RefreshFullPath(int refreshRootId)
		{
			Framework.SQL.SqlHelper.ExecuteNonQuery(ConnectionClass.ConnectionString,
				CommandType.StoredProcedure, 
				"sp_RefreshFullPath", 
				new SqlParameter[] { new SqlParameter("@parentkpId", SqlDbType.Int) { Value = refreshRootId } });
		}


	}
}
