using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A room of a school (table RoomInfo).</summary>
    public class ClassRoom : Entity_Root
    {
        public int? SchoolID { get; set; }
    }
}
