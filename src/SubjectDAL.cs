/*
 * Binds SubjectInfo entities to the SubjectInfo table and adds nothing else.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
	public class SubjectDAL : DAL_Root<SubjectInfo>
	{
	    const string TABLENAME="SubjectInfo"; 
		public SubjectDAL() : 
			 base(TABLENAME)
		{
			
		}
		
	}
}
