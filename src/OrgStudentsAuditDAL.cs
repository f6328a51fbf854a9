/*
 * Binds OrgStudentsAudit entities to the table of that name and pairs SchoolIds and Ids with the
 * SchoolId and Id columns.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
  public  class OrgStudentsAuditDAL : DAL_Root<OrgStudentsAudit>
    {
         
      const string  TABLENAME ="OrgStudentsAudit"; 
       public OrgStudentsAuditDAL():base(TABLENAME)
        {
            this.Map("SchoolIds", "SchoolId");
            this.Map("Ids", "Id");
        }         
    }
}
