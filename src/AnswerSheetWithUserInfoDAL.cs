/*
 * Reads AnswerSheetWithUserInfo rows from view View_AnswerSheet0816, mapping PersonNumber to
 * testcardNum and RealName to a column of the same name.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;
namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 表示带UserInfo的答卷信息
    /// </summary>
    public class AnswerSheetWithUserInfoDAL : DAL_Root<AnswerSheetWithUserInfo>
    {
        #region 基本

        public AnswerSheetWithUserInfoDAL() : base("View_AnswerSheet0816")
        {
            Map("RealName", "RealName");
            Map("PersonNumber", "testcardNum");
        }

        #endregion
    }
}
