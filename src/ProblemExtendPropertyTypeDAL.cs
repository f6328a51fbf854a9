/*
 * Gives data access to the ProbExtendPropertyType table; ExtendPropertyName pairs with Name, and
 * both ExcludeIds and Ids use the ID column.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ProblemExtendPropertyTypeDAL : DAL_Root<ProblemExtendPropertyType>
    {
        public ProblemExtendPropertyTypeDAL() : base("ProbExtendPropertyType")
        {
            Map("ExtendPropertyName", "Name");
            Map("ExcludeIds", "ID");
            Map("Ids", "id");
        }
    }
}
