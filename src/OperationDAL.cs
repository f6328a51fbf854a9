/*
 * Binds Operation entities to the Operations table with no name pairs.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
namespace BELDARIO.Exam.SQLServerDAL
{
	public class OperationDAL:DAL_Root<Operation>
	{
		public OperationDAL()
            : base("Operations")
		{

		}
	}
}
