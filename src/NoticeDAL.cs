/*
 * Binds Notice entities to the Notice table and adds no name pairs or methods.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class NoticeDAL : DAL_Root<Notice>
    {
        const string TABLENAME = "Notice";
        public NoticeDAL()
            : base(TABLENAME)
        {
        }
    }
}
