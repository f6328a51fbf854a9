/*
 * Binds JudgerAndASDBindInfo entities to the table of the same name, pairing JudgeState_NE and
 * ASDIDs with the JudgeState and ASDID columns.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class JudgerAndASDBindInfoDAL : DAL_Root<JudgerAndASDBindInfo>
    {
        public JudgerAndASDBindInfoDAL()
            : base("JudgerAndASDBindInfo")
        {
            this.Map("JudgeState_NE", "JudgeState");
            this.Map("ASDIDs", "ASDID");
        }
    }
}
