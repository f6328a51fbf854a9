/*
 * Binds ExamRoom entities to the ExamRoomInfo table and its detail view, and pairs four plural
 * names with single columns, for example ExamCenterIds with ExamCenterId and Ids with id.
 */
using Framework.Model;
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;
using SqlHelper = Framework.SQL.SqlHelper;
using System.Data.SqlClient;
using BELDARIO.Exam.Model;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ExamRoomDAL : DAL_Root<ExamRoom>
    {
        static readonly string tableName = "ExamRoomInfo";
        static readonly string viewName = "view_ExamRoomInfoDetail";
        public ExamRoomDAL()
            : base(tableName, viewName)
        {
            this.Map("ExamCenterIds", "ExamCenterId");
            this.Map("ExamIds", "ExamId");
            this.Map("Ids","id");
            this.Map("ExamSchoolIds", "ExamSchoolId");
        }
    }
}
