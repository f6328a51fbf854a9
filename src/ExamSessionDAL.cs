/*
 * Binds ExamSession entities to the ExamSessionInfo table and the view_ExamSession view, and pairs
 * ExamIds, Ids and ExamRoomIDs with the ExamId, ID and ExamRoomID columns.
 */
using Framework.Model;
using Framework.SQL;


using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ExamSessionDAL : DAL_Root<ExamSession>
    {
        static readonly string tableName = "ExamSessionInfo";
        static readonly string viewName = "view_ExamSession";

        public ExamSessionDAL()
            : base(tableName, viewName)
        {
            this.Map("ExamIds", "ExamId");
            this.Map("Ids", "ID");
            this.Map("ExamRoomIDs", "ExamRoomID");
        }
    }
}
