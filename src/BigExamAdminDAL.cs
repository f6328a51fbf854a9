/*
 * Binds BigExamAdmin to table BigExamAdmin and adds plural query keys for the exam id and admin
 * type columns.
 */
using Framework.Model;
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 大考试的管理员
    /// </summary>
    public class BigExamAdminDAL : DAL_Root<BigExamAdmin>
    {
        /// <summary>
        /// 数据表名
        /// </summary>
        private static string tableName = "BigExamAdmin";
        /// <summary>
        /// 构造函数
        /// </summary>
        public BigExamAdminDAL()
            : base(tableName)
        {

            // ExamIDs maps to the lower-case column examID.
            Map("ExamIDs", "examID");
            Map("AdminTypes", "AdminType");
        }
    }
}
