/*
 * Binds RegisterExamCenterBind entities to the table of that name and pairs Ids, SchoolIds and
 * ExamCenterIds with the Id, SchoolId and ExamCenterId columns.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
   public class RegisterExamCenterBindDAL : DAL_Root<RegisterExamCenterBind>
    {
       const string TABLENAME = "RegisterExamCenterBind";
       public RegisterExamCenterBindDAL()
           : base(TABLENAME)
        {
            this.Map("Ids", "Id");
            this.Map("SchoolIds", "SchoolId");
            this.Map("ExamCenterIds", "ExamCenterId");
        }
    }
}
