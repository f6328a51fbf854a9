/*
 * Binds ComCampusBaseInfo to table JCXX0102; the constructor pairs each English property name with
 * its column.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 校区基本信息DL
    /// </summary>
    public class ComCampusBaseInfoDAL : DAL_Root<ComCampusBaseInfo>
    {
        #region 基本

        public ComCampusBaseInfoDAL() : base("JCXX0102")
        {
            // Id maps to lower-case id; each other campus property maps one to one to its own
            // column.
            Map("Id", "id");
            Map("CampusNumber", "XQH");
            Map("CampusName", "XQMC");
            Map("CampusLocation", "XQDZ");
            Map("CampusZipCode", "XQYZBM");
            Map("CampusPhoneNumber", "XQLXDH");
            Map("CampusFaxNumber", "XQCZDH");
            Map("CampusPrincipalNumber", "XQFZRH");

        }
        #endregion
    }
}
