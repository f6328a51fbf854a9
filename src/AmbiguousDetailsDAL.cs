/*
 * Binds AmbiguousDetails to table AmbiguousDetails, and the constructor pairs extra query keys
 * with existing columns so queries can filter on them.
 */
using System.Data.SqlClient;
using Framework.SQL;
using Framework.Model;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    /// <summary>
    /// 有疑义明细数据访问层
    /// </summary>
    public class AmbiguousDetailsDAL : DAL_Root<AmbiguousDetails>
    {
        private static string tableName = "AmbiguousDetails";

        /// <summary>
        /// 有疑义明细数据访问层的构造函数
        /// </summary>
        public AmbiguousDetailsDAL()
            : base(tableName)
        {
            this.Map("Score3IsNull", "Score_3");
            this.Map("Score2IsNull", "Score_2");
            this.Map("Score1IsNull", "Score_1");
            this.Map("DisposedIsNull", "Disposed");
            this.Map("IsProcessingJudgeIsNull", "IsProcessingJudge");
            // ProcessPhase_GT and ProcessPhase_GE both resolve to ProcessPhase, so the two keys
            // differ only by name over one column.
            this.Map("ProcessPhase_GT", "ProcessPhase");
            this.Map("ProcessPhase_GE", "ProcessPhase");
            this.Map("NoAmbiguousIsNull", "NoAmbiguous");
        }
    }
}
