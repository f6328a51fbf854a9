/*
 * Binds ComSourceData to table JCJG0601, pairing each English property name with its column.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 来岗来职信息DL
    /// </summary>
    public class ComSourceDataDAL : DAL_Root<ComSourceData>
    {
        #region 基本

        public ComSourceDataDAL() : base("JCJG0601")
        {
            Map("Id", "id");
            Map("DateOfArriveHere", "LDWRQ");
            Map("CodeOfSourceFrom", "LYM");
            Map("CodeOfLocationScourceFrom", "LYDQM");
            Map("CauseOfCome", "LDWYY");
            Map("OldUnitName", "YDWMC");
            // Each Old property maps to its own column; none share a key.
            Map("OldPolicyCode", "YDZZWM");
            Map("OldTechnologyCode", "YJSZWM");
            Map("OldSubjectCode", "YCSXKM");
            Map("OldSalary", "YGZZE");
            Map("OldAllowance", "YJHLJT");

        }
        #endregion
    }
}
