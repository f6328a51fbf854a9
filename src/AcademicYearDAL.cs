/*
 * Binds AcademicYear to table AcademicYear through DAL_Root, pairing the query key ID_NE with
 * column ID.
 */
using System.Data.SqlClient;

using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class AcademicYearDAL : DAL_Root<AcademicYear>
    {

        private const string tableName = "AcademicYear";

        public AcademicYearDAL()
            : base(tableName)
        {
            Map("ID_NE", "ID");
        }
    }
}
