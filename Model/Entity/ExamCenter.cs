using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An exam center (table ExamCenters).</summary>
    public class ExamCenter : Entity_Root
    {
        public int? SchoolId { get; set; }
    }
}
