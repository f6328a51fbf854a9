using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A group of judges (table JudgeGroup).</summary>
    public class JudgeGroup : Entity_Root
    {
    }
}
