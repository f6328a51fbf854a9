using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A problem type (table ProblemType).</summary>
    public class ProblemType : Entity_Root
    {
        public string Name { get; set; }
    }
}
