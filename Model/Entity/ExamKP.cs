using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A knowledge point of an exam (table ExamKP, view view_examKPDetail).</summary>
    public class ExamKP : Entity_Root
    {
    }
}
