/*
 * Gives data access to the PaperStandardPropertyDAL's PaperStandardProperty table through the
 * shared DAL_Root base, with no name mappings.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class PaperStandardPropertyDAL : DAL_Root<PaperStandardProperty>
    {
        public PaperStandardPropertyDAL() : base(tableName) { }
        private static string tableName = "PaperStandardProperty";
    }
}
