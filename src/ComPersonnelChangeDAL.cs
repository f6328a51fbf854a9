/*
 * Binds ComPersonnelChange to table XZZX0414, pairing each English property name with its column.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 干部调配信息DL
    /// </summary>
    public class ComPersonnelChangeDAL : DAL_Root<ComPersonnelChange>
    {
        #region 基本

        public ComPersonnelChangeDAL()
            : base("XZZX0414")
        {
            Map("Id", "id");
            Map("JobNumber", "GH");
            Map("OriginalSchoolCode", "YXXDM");
            Map("TransferIntoSchoolCode", "DRXXDM");
            Map("DateOfApplication", "SQRQ");
            Map("TransferCause", "DDYY");
            // The four opinion properties map to four separate columns, one each.
            Map("OriginalUnitOpinion", "DCDWYJ");
            Map("TransferIntoUnitOpinion", "DRDWYJ");
            Map("CompenentAuthoritiesOpinion", "ZGBMYJ");
            Map("PersonelDepartmentOpinion", "RSBMYJ");
            Map("Remarks", "BZ");

        }
        #endregion
    }
}
