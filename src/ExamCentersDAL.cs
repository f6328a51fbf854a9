/*
 * Binds ExamCenter entities to the ExamCenters table, named by a static field given to the base
 * constructor, and pairs SchoolIds and IDs with the schoolid and id columns.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;
using SqlHelper = Framework.SQL.SqlHelper;
using System.Data.SqlClient;
using Framework.Model;
using BELDARIO.Exam.Model;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ExamCentersDAL : DAL_Root<ExamCenter>
    {
        static string tableName = "ExamCenters";
        public ExamCentersDAL()
            : base(tableName)
        {
            this.Map("SchoolIds", "schoolid");
            this.Map("IDs", "id");
        }
    }
}
