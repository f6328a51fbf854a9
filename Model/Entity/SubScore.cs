using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A sub score (table SubScore).</summary>
    public class SubScore : Entity_Root
    {
    }
}
