/*
 * Binds JudgerAllocate entities to the JudgerAllocate table; a private helper called from the
 * constructor pairs JudgerTypes with the JudgerType column.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
	public class JudgerAllocateDAL : DAL_Root<JudgerAllocate>
	{
        static string tableName = "JudgerAllocate";

        public JudgerAllocateDAL()
            : base(tableName)
		{
			this.BizAndPhiRelationShip();
		}

		private void BizAndPhiRelationShip()
		{
			this.Map("JudgerTypes", "JudgerType");
		}
	}
}
