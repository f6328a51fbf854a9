/*
 * Binds StudentUserAndClassBindinfo to its table; ClassIDs, ClassID_NE and ClassIDs_NI all map to
 * ClassID, and UserIDs maps to UserID.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
	public class StudentUserAndClassBindinfoDAL : DAL_Root<StudentUserAndClassBindinfo>
	{
		public StudentUserAndClassBindinfoDAL()
			: base("StudentUserAndClassBindinfo")
		{
			this.Map("ClassIDs", "ClassID");
			this.Map("UserIDs", "UserID");
			this.Map("ClassID_NE", "ClassID");
			this.Map("ClassIDs_NI", "ClassID");
		}
	}
}
