/*
 * Reads StudentUserAndClassBindinfo_View entities from View_StudentUser_HistoryAndCurrent, given
 * as the only base argument, and pairs readable names with the view's columns.
 */
using Framework.Model;
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class StudentUserAndClassBindinfo_ViewDAL : DAL_Root<StudentUserAndClassBindinfo_View>
    {
        public StudentUserAndClassBindinfo_ViewDAL()
            : base("View_StudentUser_HistoryAndCurrent")
        {
            // IDs and ID_NE both target id, and ClassIDs and ClassIDs_NI both target ClassID.
            this.Map("IDs", "id");
            this.Map("ID_NE", "id");
            this.Map("ClassIDs", "ClassID");
            this.Map("ClassIDs_NI", "ClassID");
            
            // These pair readable property names with the view's short column names as they stand,
            // e.g. ClassName with BJMC.
            this.Map("ClassName", "BJMC");
            this.Map("GradeCode","SSNJ");
            this.Map("SchoolID", "XXID");
            this.Map("ClassMonitorNo", "BZXH");
            this.Map("ClassAdviserNo", "BZRGH");
            this.Map("CreateDate", "JBNY");
            this.Map("AcademicStartYear", "XN");
            this.Map("AcademicYearID", "XNID");


            this.Map("PersonNumber_MM","PersonNumber");
            this.Map("UserName_MM", "user_name");
            this.Map("RealName_MM","RealName");

        }
    }
}
