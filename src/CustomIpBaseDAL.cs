/*
 * Binds CustomIpBase to table CustomIpBase with no extra key mappings and adds a way to clear the
 * table.
 */
using Framework.Model;
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 抽取考生IP库数据访问层
    /// </summary>
    public class CustomIpBaseDAL : DAL_Root<CustomIpBase>
    {        /// <summary>
        /// 数据表名
        /// </summary>
        private static string tableName = "CustomIpBase";
        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomIpBaseDAL()
            : base(tableName)
        { }

        /// <summary>
        /// 删除表中所有的ip绑定信息
        /// </summary>
        public void RemoveAll()
        {
            // A new Query carries no conditions, so Remove_Base is aimed at every row of
            // tableName.
            Remove_Base(new Query(), tableName);
        }
    }
}
