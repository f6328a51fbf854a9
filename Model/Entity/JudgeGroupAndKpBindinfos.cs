using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A knowledge point of a judge group (table JudgeGroupAndKpBindinfos).</summary>
    public class JudgeGroupAndKpBindinfos : Entity_Root
    {
        public int? JudgeGroupID { get; set; }
    }
}
