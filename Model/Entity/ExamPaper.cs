using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A paper of an exam (table ExamPaper, view view_ExamPaperDetail).</summary>
    public class ExamPaper : Entity_Root
    {
    }
}
