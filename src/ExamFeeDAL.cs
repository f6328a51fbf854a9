/*
 * Binds ExamFee entities to the ExamFees table and registers no name pairs.
 */
using Framework.SQL;


using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ExamFeeDAL : DAL_Root<ExamFee>
    {
        const string TABLE = "ExamFees";
        public ExamFeeDAL()
            : base(TABLE)
        {
        }
    }
}
