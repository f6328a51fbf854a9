using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A session time (table SessionTime).</summary>
    public class SessionTime : Entity_Root
    {
    }
}
