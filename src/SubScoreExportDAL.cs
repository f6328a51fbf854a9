/*
 * Binds SubScoreExportInfo entities to the SubScoreExportInfo table; the constructor adds no name
 * pairs.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class SubScoreExportDAL : DAL_Root<SubScoreExportInfo>
    {
        const string TABLENAME = "SubScoreExportInfo";
        public SubScoreExportDAL()
            : base(TABLENAME)
        {

        }
    }
}
