using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An exam (table ExamInfo, views view_examDetail and view_examInfoBrief).</summary>
    public class Exams : Entity_Root
    {
    }
}
