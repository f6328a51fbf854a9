using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A notice (table Notice).</summary>
    public class Notice : Entity_Root
    {
    }
}
