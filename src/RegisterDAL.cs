/*
 * Binds Register entities to the Register table and pairs IDCard, FirstAuditIsNull and OrgCodes
 * with the IDCardNO, FirstAudit and OrgCode columns.
 */
using Framework.Model;
using Framework.SQL;


using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;
using BELDARIO.Exam.Model;


namespace BELDARIO.Exam.SQLServerDAL
{
    public class RegisterDAL : DAL_Root<Register>
    {
        const string TABLE = "Register";

        public RegisterDAL()
            : base(TABLE)
        {
            this.Map("IDCard", "IDCardNO");
            this.Map("FirstAuditIsNull", "FirstAudit");
            this.Map("OrgCodes","OrgCode");
        }
    }
}
