/*
 * Binds ExamStudent entities to the ExamStudent table only, with no view, and pairs six plural
 * names with their singular columns, covering room, center, user, exam, school and class, e.g.
 * ExamRoomIDs with ExamRoomID.
 */
using Framework.Model;
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using SqlHelper = Framework.SQL.SqlHelper;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ExamStudentDAL : DAL_Root<ExamStudent>
    {
        static string tableName = "ExamStudent";

        public ExamStudentDAL()
            : base(tableName)
        {
            this.Map("ExamRoomIDs", "ExamRoomID");
            this.Map("ExamCenterIDs", "ExamCenterID");
            this.Map("UserIDs", "UserID");
            this.Map("ExamIDs", "ExamID");
            this.Map("SchoolIds", "SchoolId");
            this.Map("ClassIds", "ClassId");
        }
    }
}
