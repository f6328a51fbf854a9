using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A student of an exam with details (view View_ExamStudentDetailInfo).</summary>
    public class ExamStudentDetailInfo : Entity_Root
    {
    }
}
