using System.Data.SqlClient;
using Framework.Model;
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    /// <summary>
    /// 中心机阅卷日志
    /// </summary>
    public class CenterExamLogDAL : DAL_Root<CenterExamLog>
    {

        /// <summary>
        /// 表名称
        /// </summary>
        private static readonly string tableName = "CenterExamLog";

        /// <summary>
        /// 构造函数
        /// </summary>
        public CenterExamLogDAL() : base(tableName) { }
    }
}
