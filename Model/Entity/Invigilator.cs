using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An invigilator of an exam session (table Invigilation).</summary>
    public class Invigilator : Entity_Root
    {
        public int? ExamSessionId { get; set; }
    }
}
