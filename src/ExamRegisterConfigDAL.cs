/*
 * Binds ExamRegisterConfig entities to the ExamRegisterConfig table; the constructor registers no
 * name pairs.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ExamRegisterConfigDAL : DAL_Root<ExamRegisterConfig>
    {
        const string TABLENAME = "ExamRegisterConfig";
        public ExamRegisterConfigDAL()
            : base(TABLENAME)
        {
        }
    }
}
