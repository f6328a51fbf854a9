/*
 * Binds Operations entities to the same Operations table that OperationDAL uses for Operation.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
	public class OperationsDAL:DAL_Root<Operations>
	{
	    static string tableName = "Operations";
		public OperationsDAL()
            : base(tableName)
		{

		}
	}
}
