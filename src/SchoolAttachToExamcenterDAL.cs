/*
 * Gives data access to the SchoolAttachToExamcenter table, pairing the plural ExamCenterIDs name
 * with the single ExamCenterID column.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class SchoolAttachToExamcenterDAL : DAL_Root< SchoolAttachToExamcenter>
    {
        private static string tableName = "SchoolAttachToExamcenter";
        public SchoolAttachToExamcenterDAL() : base(tableName)
        {
            Map("ExamCenterIDs", "ExamCenterID");
        }
    }
}
