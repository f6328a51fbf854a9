using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A user's identity in an exam (table ExamIdentityUserBindInfos).</summary>
    public class ExamIdentityUserBindInfos : Entity_Root
    {
    }
}
