using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A subject (table SubjectInfo).</summary>
    public class SubjectInfo : Entity_Root
    {
    }
}
