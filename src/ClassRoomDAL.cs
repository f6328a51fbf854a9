/*
 * Binds ClassRoom to table RoomInfo and adds the plural keys SchoolIDs and IDs over existing
 * columns.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;
namespace BELDARIO.Exam.SQLServerDAL
{

    /// <summary>
    /// 教室
    /// </summary>
    public class ClassRoomDAL : DAL_Root<ClassRoom>
    {
        #region Funs
        /// <summary>
        /// 构造函数
        /// </summary>
        public ClassRoomDAL() : base("RoomInfo")
        {
            Map("SchoolIDs", "SchoolID");
            Map("IDs", "id");
        }
        #endregion
    }
}
