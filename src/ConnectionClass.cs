/*
 * Holds two connection strings read once from configuration in the static constructor; DAL_Root
 * passes ConnectionString to its base each time a DAL is constructed.
 */
using System.Configuration;
using System.Data.SqlClient;

namespace BELDARIO.Exam.SQLServerDAL
{
    /// <summary>
    /// 连接工具类包含用于Server的数据访问的连接字符串以及对于连接的管理方法
    /// </summary>
    public static class ConnectionClass
    {
        /// <summary>
        /// 系统介入类别数据库连接字符串
        /// </summary>
        public static string SysConn;

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string ConnectionString;

        static ConnectionClass()
        {
            string sysConnOld = SysConn;
            string connectionStringOld = ConnectionString;
            try
            {
                // ?. gives null when the SysConn or LocalDB entry is absent, instead of throwing.
                SysConn = ConfigurationManager.ConnectionStrings["SysConn"]?.ConnectionString;
                ConnectionString = ConfigurationManager.ConnectionStrings["LocalDB"]?.ConnectionString;
            }
            catch
            {
                // Static fields start null, so after a configuration error both stay null; the
                // public fields can still be set later, which affects only DALs built afterwards.
                SysConn = sysConnOld;
                ConnectionString = connectionStringOld;
            }

        }
    }
}
