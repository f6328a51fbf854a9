/*
 * Binds ComStudentInfoChange to table JCXS0202, pairing each English property name with its
 * column.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 学生异动DL
    /// </summary>
    public class ComStudentInfoChangeDAL : DAL_Root<ComStudentInfoChange>
    {
        #region 基本

        public ComStudentInfoChangeDAL()
            : base("JCXS0202")
        {
            Map("Id", "id");
            Map("ChangeClassCode", "YDLBM");
            Map("ChangeDate", "YDRQ");
            Map("ChangeCauseCode", "YDYYM");
            Map("ApplyDate", "SPRQ");
            Map("FileSingalOfApply", "SPWH");
            Map("SchoolCodeOfChangeFrom", "YDLYXXM");
            Map("SchoolCodeOfChangeTo", "YDQXXXM");
            Map("ChangeExplain", "YDSM");
            // The Old and Current properties form pairs over parallel columns, e.g. OldClassID to
            // YBH and CurrentClassID to XBH, and each is mapped separately.
            Map("OldUnitNumber", "YYXSH");
            Map("OldProfessionalCode", "YZYM");
            Map("OldClassID", "YBH");
            Map("OldGradeID", "YNJ");
            Map("OldSchoolingSystem", "YXZ");
            Map("CurrentUnitNumber", "XYXSH");
            Map("CurrentProfessionalCode", "XZYM");
            Map("CurrentClassID", "XBH");
            Map("CurrentGradeID", "XNJ");
            Map("CurrentSchoolingSystem", "XXZ");

        }
        #endregion
    }
}
