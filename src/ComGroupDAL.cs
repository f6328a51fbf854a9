/*
 * Binds ComGroup to table b_group and adds plural, suffixed and alias query keys over its columns.
 */
using Framework.Model;

using BELDARIO.Exam.Model.Entity;
using Framework.SQL;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 用户所属的组（部门、学校等）
    /// </summary>
    public class ComGroupDAL : DAL_Root<ComGroup>
    {
        #region Funs
        /// <summary>
        /// 组表名
        /// </summary>
        private static string table = "b_group";
        /// <summary>
        /// 构造函数
        /// </summary>
        public ComGroupDAL()
            : base(table)
        {
            Map("Ids", "id");
            Map("GovernAreaCode", "admin_area");
            Map("Parent_IDs", "Parent_ID");
            // AreaCodes and AreaCode both reach address_area_code, and Path_LfMh and Path_IsNull
            // both reach path.
            Map("AreaCodes", "address_area_code");
            Map("AreaCode", "address_area_code");
            Map("Path_LfMh", "path");
            Map("Name_MM", "Name");
            Map("Path_IsNull", "path");
            // Ids_NotIn is mapped to column Id, while Ids above is mapped to id.
            Map("Ids_NotIn", "Id");
            Map("StatusIsNull", "Status");
        }
        #endregion
    }
}
