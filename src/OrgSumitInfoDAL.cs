/*
 * Binds OrgSubmitInfo entities to the OrgSumitInfo table, pairing OrgIds with the OrgId column.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
  public class OrgSumitInfoDAL : DAL_Root<OrgSubmitInfo>
    {
      const string TABLENAME="OrgSumitInfo"; 
      public OrgSumitInfoDAL():base(TABLENAME)
        {
            this.Map("OrgIds", "OrgId");
        }        
    }
}
