/*
 * Binds UserRoleRangeBindInfos to the table of the same name, with no name pairs or added methods.
 */
using Framework.SQL;


using BELDARIO.Exam.Model.Entity;


namespace BELDARIO.Exam.SQLServerDAL
{
	public class UserRoleRangeBindInfosDAL : DAL_Root<UserRoleRangeBindInfos>
	{
	    static string tableName = "UserRoleRangeBindInfos";
		public UserRoleRangeBindInfosDAL()
			: base(tableName)
		{
		}
	}
}
