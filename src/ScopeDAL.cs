/*
 * Gives internal data access to the Scopes table with no name mappings.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;

namespace BELDARIO.Exam.SQLServerDAL
{
    internal class ScopeDAL : DAL_Root<Scope>
    {
        public ScopeDAL()
            : base("Scopes")
        {
        
        }
    }
}
