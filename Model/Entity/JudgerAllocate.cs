using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A judger allocation (table JudgerAllocate).</summary>
    public class JudgerAllocate : Entity_Root
    {
        public int? JudgerType { get; set; }
    }
}
