/*
 * Binds ComBaseRole to table b_role and adds Group_Ids as a second query key on column Group_Id.
 */
using Framework.Model;
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 角色 数据访问
    /// </summary>
    public class ComBaseRoleDAL : DAL_Root<ComBaseRole>
    {
        #region 基本
        /// <summary>
        /// 角色表名
        /// </summary>
        private static string table = "b_role";

        /// <summary>
        /// 构造函数
        /// </summary>
        public ComBaseRoleDAL() : base(table)
        {
            Map("Group_Ids", "Group_Id");
        }
        #endregion
    }
}
