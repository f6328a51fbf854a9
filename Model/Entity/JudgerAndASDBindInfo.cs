using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An answer assigned to a judger (table JudgerAndASDBindInfo).</summary>
    public class JudgerAndASDBindInfo : Entity_Root
    {
        public int? JudgeState { get; set; }
        public int? ASDID { get; set; }
    }
}
