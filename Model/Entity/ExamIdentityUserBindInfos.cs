using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A user's identity in an exam (table ExamIdentityUserBindInfos).</summary>
    public class ExamIdentityUserBindInfos : Entity_Root
    {
        public int? IdentityType { get; set; }
        public int? UserID { get; set; }
    }
}
