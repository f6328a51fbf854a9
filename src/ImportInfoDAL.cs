/*
 * Binds ImportInfo entities to the ImportInfo table and pairs the name Ids with the Id column.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ImportInfoDAL : DAL_Root<ImportInfo>
    {
        public ImportInfoDAL()
            : base("ImportInfo")
        {
            this.Map("Ids", "Id");
        }
    }
}
