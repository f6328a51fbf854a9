using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A problem in a personal library (table UserProbLib).</summary>
    public class PersonalProblemLib : Entity_Root
    {
        public int? ProblemId { get; set; }
    }
}
