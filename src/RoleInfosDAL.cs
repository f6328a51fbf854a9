/*
 * Binds RoleInfos to the RoleInfos table and pairs RoleIDs with the ID column.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;


namespace BELDARIO.Exam.SQLServerDAL
{
	public class RoleInfosDAL : DAL_Root<RoleInfos>
	{
	    static string tableName = "RoleInfos";
		public RoleInfosDAL()
			: base(tableName)
		{
			this.Map("RoleIDs", "ID");
		}
	}
}
