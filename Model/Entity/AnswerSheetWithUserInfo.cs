using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An answer sheet with its student (view View_AnswerSheet0816).</summary>
    public class AnswerSheetWithUserInfo : Entity_Root
    {
        public string RealName { get; set; }
        public string PersonNumber { get; set; }
    }
}
