/*
 * Binds ComDepartureData to table JCJG0603, pairing each English property name with its column.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 教学科研人员离岗信息DL
    /// </summary>
    public class ComDepartureDataDAL: DAL_Root<ComDepartureData>
    {
        #region 基本

        public ComDepartureDataDAL() : base("JCJG0603")
        {
            Map("Id", "id");
            // Each property has exactly one column here, and no extra query keys are added.
            Map("DepartureDate", "LGRQ");
            Map("DepartureCauseCode", "LGYYM");
            Map("ReturnToWorkDate", "FGRQ");
            Map("SalaryTransferDate", "GZZYRQ");
            Map("FileSignal", "WSDAH");
        }

        #endregion
    }
}
