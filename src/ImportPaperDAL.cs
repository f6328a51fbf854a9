/*
 * Binds ImportPaper entities to the ImportPapers table; no name pairs are registered.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ImportPaperDAL : DAL_Root<ImportPaper>
    {
        public ImportPaperDAL()
            : base("ImportPapers")
        {
        }
    }
}
