/*
 * Binds ComPoliticalStatus to table JCTB0204, mapping only Id to the lower-case column id.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 教职工政治信仰状况DL
    /// </summary>
    public class ComPoliticalStatusDAL : DAL_Root<ComPoliticalStatus>
    {
        #region 基本

        public ComPoliticalStatusDAL() : base("JCTB0204")
        {
            Map("Id", "id");
        }

        #endregion
    }
}
