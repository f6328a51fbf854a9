/*
 * Binds JudgeGroup entities to the JudgeGroup table and pairs Id_NE with the Id column.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
	public class JudgeGroupDAL : DAL_Root<JudgeGroup>
	{
	    static string tableName = "JudgeGroup";
		public JudgeGroupDAL()
			: base(tableName)
		{
			this.Map("Id_NE", "Id");
		}
	}
}
