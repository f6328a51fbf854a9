using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A student in a class (table StudentUserAndClassBindinfo).</summary>
    public class StudentUserAndClassBindinfo : Entity_Root
    {
    }
}
