using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An academic year (table AcademicYear).</summary>
    public class AcademicYear : Entity_Root
    {
    }
}
