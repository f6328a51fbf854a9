/*
 * Binds RoleOperationBindInfos to its table; here RoleIDs maps to RoleID, while RoleInfosDAL maps
 * it to ID.
 */
using Framework.SQL;

using Framework.Model;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
	public class RoleOperationBindInfosDAL : DAL_Root<RoleOperationBindInfos>
	{
	    static string tableName = "RoleOperationBindInfos";
		public RoleOperationBindInfosDAL()
			: base(tableName)
		{
			this.Map("RoleIDs", "RoleID");
		}
	}
}
