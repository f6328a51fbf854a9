/*
 * Binds ExamOpenInfo entities to the ExamOpenInfo table and adds nothing beyond the base class.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ExamOpenInfoDAL : DAL_Root<ExamOpenInfo>
    {
        const string TABLENAME = "ExamOpenInfo";
        public ExamOpenInfoDAL()
            : base(TABLENAME)
        {

        }
    }
}
