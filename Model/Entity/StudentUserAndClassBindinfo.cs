using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A student in a class (table StudentUserAndClassBindinfo).</summary>
    public class StudentUserAndClassBindinfo : Entity_Root
    {
        public int? ClassID { get; set; }
        public int? UserID { get; set; }
    }
}
