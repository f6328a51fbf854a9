/*
 * Internal class over the same PaperDetails table and PaperDetails entities, but with no view and
 * no name pairs.
 */
using Framework.Model;
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    class PaperDetialsDAL: DAL_Root<PaperDetails>
    {
        static readonly string tableName = "PaperDetails";

        public PaperDetialsDAL()
            : base(tableName)
        {
        }
    }
}
