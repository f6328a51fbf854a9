/*
 * Binds Invigilator entities to the Invigilation table; the constructor hands its single name
 * pair, ExamSessionIds with ExamSessionId, to a private helper.
 */
using Framework.SQL;


using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class InvigilationDAL : DAL_Root<Invigilator>
    {
        static string tableName = "Invigilation";

        public InvigilationDAL() : base(tableName)
        {
            this.BizAndPhiRelationShip();
        }

        private void BizAndPhiRelationShip()
        {
            this.Map("ExamSessionIds", "ExamSessionId");
        }
    }
}
