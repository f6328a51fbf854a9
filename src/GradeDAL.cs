/*
 * Binds Grade entities to the ZXXX02 table and pairs readable property names with its column
 * names, for example GradeCode with NJ and SchoolID with XXID.
 */
using Framework.Model;
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;


namespace BELDARIO.Exam.SQLServerDAL
{
    public class GradeDAL : DAL_Root<Grade>
    {
        public GradeDAL()
           : base("ZXXX02")
        {
            this.Map("Id", "id");
            this.Map("GradeCode", "NJ");
            this.Map("GradeName", "NJMC");
            this.Map("SchoolID", "XXID");
        }
    }
}
