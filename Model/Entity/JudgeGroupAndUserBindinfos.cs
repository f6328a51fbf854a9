using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A member of a judge group (table JudgeGroupAndUserBindinfos).</summary>
    public class JudgeGroupAndUserBindinfos : Entity_Root
    {
        public int? JudgeGroupID { get; set; }
    }
}
