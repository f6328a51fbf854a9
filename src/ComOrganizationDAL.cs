/*
 * Binds ComOrganization to table JCTB0103, pairing each English property name with its column, one
 * to one.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 单位DAL
    /// </summary>
    public class ComOrganizationDAL : DAL_Root<ComOrganization>
    {
        #region 基本
        /// <summary>
        /// 表名称
        /// </summary>
        private static string tableName = "JCTB0103";
        /// <summary>
        /// 构造器
        /// </summary>
        public ComOrganizationDAL() : base(tableName)
        {
            // Id maps to lower-case id; every other property has its own column and no extra query
            // keys.
            Map("Id", "id");
            Map("Number", "DWH");
            Map("Name", "DWMC");
            Map("EnglishName", "DWYWMC");
            Map("ShortName", "DWJC");
            Map("ShortSpellName", "DWJP");
            Map("Address", "DWDZ");
            // SuperiorNo holds the number of another unit in the same table's DWH numbering,
            // stored in LSDWH.
            Map("SuperiorNo", "LSDWH");
            Map("ClassTypeCode", "DWLBM");
            Map("HoldTypeCode", "DWBBM");
            Map("EffectiveIdentity", "DWYXBS");
            Map("FailureDate", "SXRQ");
            Map("IfEntity", "SFST");
            Map("BuildDate", "JLNY");
            Map("ResponsiblePersonName", "DWFZRH");
        }
        #endregion
    }
}
