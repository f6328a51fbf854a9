/*
 * Binds BaseCode to table b_base_code and maps extra query keys onto code_type and Code.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;
using Framework.Model;

namespace BELDARIO.Exam.SQLServerDAL
{
    /// <summary>
    /// 基础代码数据访问层
    /// </summary>
    public class BaseCodeDAL : DAL_Root<BaseCode>
    {
        #region 基础信息

        /// <summary>
        /// 表名称
        /// </summary>
        private static string tableName = "b_base_code";

        /// <summary>
        /// 构造器
        /// </summary>
        public BaseCodeDAL() : base(tableName)
        {
            Map("Code_Type_NOT", "code_type");
            Map("Codes", "Code");

            // Codes and these four suffixed keys all resolve to the same Code column, so each
            // gives queries a different key over one column.
            Map("Code_RtMch", "Code");
            Map("Code_LtMch", "Code");
            Map("Code_NotEqa", "Code");
            Map("Code_RtNotMch", "Code");

        }
        #endregion

    }
}
