using BELDARIO.Exam.Model;
using Framework.SQL;
using Framework.Model;

namespace BELDARIO.Exam.SQLServerDAL
{
    /// <summary>
    /// DAL 数据访问抽象层
    /// </summary>
    public abstract class DAL_Root<T> : DAL<T> where T : Entity_Root, new()
    {
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="viewName">视图名</param>
        public DAL_Root(string tableName, string viewName = null)
            : base(ConnectionClass.ConnectionString, tableName, viewName)
        {

        }
    }
}
