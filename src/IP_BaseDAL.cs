/*
 * Binds IP_Base entities to the IP_Base table with no name pairs.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;


namespace BELDARIO.Exam.SQLServerDAL
{
    public class IP_BaseDAL : DAL_Root<IP_Base>
    {
        public IP_BaseDAL() : base("IP_Base")
        {

        }
    }
}
