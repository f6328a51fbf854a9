/*
 * Binds Classe to table JCXX02, pairing each English property name with its column and adding
 * plural or suffixed keys.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    /// <summary>
    /// 班级信息数据访问层
    /// </summary>
    public class ClasseDAL : DAL_Root<Classe>
    {
        #region Funs
        /// <summary>
        /// 构造函数
        /// </summary>
        public ClasseDAL()
            : base("JCXX02")
        {
            // IDs and ID_NE both reach id, ClassNumber and ClassNumbers both reach BH, and
            // AcademicStartYear and its _NE form both reach XN.
            Map("IDs", "id");
            Map("ID_NE", "id");
            Map("ClassNumber", "BH");
            Map("ClassNumbers", "BH");
            Map("ClassName", "BJMC");
            Map("GradeCode", "SSNJ");
            Map("SchoolID", "XXID");
            Map("ClassMonitorNo", "BZXH");
            Map("ClassAdviserNo", "BZRGH");
            Map("CreateDate", "JBNY");
            Map("AcademicStartYear", "XN");
            Map("AcademicStartYear_NE", "XN");//用于排除指定编号的班级所在的年份
            Map("AcademicYearID", "XNID");
        }


        #endregion
    }
}
