/*
 * Reads ExamStudentDetailInfo from View_ExamStudentDetailInfo, given as the only base argument
 * where other DALs give a table, and pairs five plural names with columns; unlike ExamStudentDAL
 * it has no ExamIDs pair.
 */
using Framework.Model;
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using SqlHelper = Framework.SQL.SqlHelper;


namespace BELDARIO.Exam.SQLServerDAL
{
    public class ExamStudentDetailInfoDAL : DAL_Root<ExamStudentDetailInfo>
    {
        static string tableName = "View_ExamStudentDetailInfo";

        public ExamStudentDetailInfoDAL()
            : base(tableName)
        {
            this.Map("ExamRoomIDs", "ExamRoomID");
            this.Map("ExamCenterIDs", "ExamCenterID");
            this.Map("UserIDs", "UserID");
            this.Map("SchoolIds", "SchoolId");
            this.Map("ClassIds", "ClassId");
        }
    }
}
