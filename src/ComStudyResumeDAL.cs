/*
 * Binds ComStudyResume to table JCTB0202, pairing each English property name with its column.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 学科研人员-学习简历
    /// </summary>
    public class ComStudyResumeDAL : DAL_Root<ComStudyResume>
    {
        #region 基本

        public ComStudyResumeDAL() : base("JCTB0202")
        {
            Map("Id", "id");

            // Start and end dates map to separate columns, each property to one column.
            Map("StudyStartDate", "XXQSRQ");
            Map("StudyEndDate", "XXZZRQ");
            Map("StudyUnit", "XXDW");
            Map("StudyContent", "XXNR");
            Map("StudyProfessionalName", "SXZYMC");
            Map("GetedDegreeCode", "SHXWM");
            Map("References", "XXZMR");
            Map("StudyResumeRemark", "XXJLBZ");
        }
        #endregion
    }
}
