/*
 * Binds ComDimissionData to table JCJG0701, pairing each English property name with its column.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 教学科研人员离校离职信息DL
    /// </summary>
    public class ComDimissionDataDAL: DAL_Root<ComDimissionData>
    {
        #region 基本

        public ComDimissionDataDAL() : base("JCJG0701")
        {
            Map("Id", "id");

            // Three properties, three columns, no shared keys.
            Map("DimissionDate", "LZRQ");
            Map("DimissionCauseCode", "LZYYM");
            Map("DimissionDirection", "LZQX");
        }

        #endregion
    }
}
