/*
 * Binds ComInterDepartmental to table JCJG0602, pairing each English property name with its
 * column.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 教学科研人员内部调动DL
    /// </summary>
    public class ComInterDepartmentalDAL : DAL_Root<ComInterDepartmental>
    {
        #region 基本

        public ComInterDepartmentalDAL() : base("JCJG0602")
        {
            Map("Id", "id");
            Map("DepartmentalChangeDate", "BMDDRQ");
            Map("DepartmentalChangeCause", "BMDDYY");
            // The transfer-out and transfer-in department numbers map to two separate columns.
            Map("DepartmentNumberOfTransOut", "ZZNDCBMH");
            Map("DepartmentNumberOfTransIn", "ZZNDRBMH");
            Map("SalaryTransferDate", "GZZYRQ");
            Map("FileSignal", "WSDAH");

        }
        #endregion
    }
}
