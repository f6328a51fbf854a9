/*
 * Binds ComWorkResume to table JCTB0203, pairing each English property name with its column.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 教学科研人员工作简历DL
    /// </summary>
    public class ComWorkResumeDAL : DAL_Root<ComWorkResume>
    {
        #region 基本

        public ComWorkResumeDAL() : base("JCTB0203")
        {
            Map("Id", "id");
            // Start and end dates map to separate columns, each property to one column.
            Map("WorkStartDate", "GZQSRQ");
            Map("WorkEndDate", "GZZZRQ");
            Map("WorkUnit", "GZDW");
            Map("WorkContent", "GZNR");
            Map("PolicyOfOncePlay", "CRDZZW");
            Map("CodeOfTechnologyOfOncePaly", "CRZYJSZWM");
            Map("References", "GZZMR");
            Map("WorkResumeRemark", "GZJLBZ");
        }
        #endregion
    }
}
