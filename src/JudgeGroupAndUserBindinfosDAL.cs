/*
 * Binds JudgeGroupAndUserBindinfos to its table and pairs two names, JudgeGroupIDs and
 * JudgeGroupID_NE, with the same JudgeGroupID column.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
	public class JudgeGroupAndUserBindinfosDAL : DAL_Root<JudgeGroupAndUserBindinfos>
	{
	    static string tableName = "JudgeGroupAndUserBindinfos";
		public JudgeGroupAndUserBindinfosDAL()
			: base(tableName)
		{
			this.Map("JudgeGroupIDs", "JudgeGroupID");
		    this.Map("JudgeGroupID_NE", "JudgeGroupID");
		}
	}
}
