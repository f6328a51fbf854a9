using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An answer with its sheet and exam (view view_DetailsWithSheetAndExamAndJudgeInfo).</summary>
    public class AnswerSheetDetailWithSheetAndExamInfo : Entity_Root
    {
    }
}
