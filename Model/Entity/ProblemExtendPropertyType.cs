using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A kind of problem extend property (table ProbExtendPropertyType).</summary>
    public class ProblemExtendPropertyType : Entity_Root
    {
        public string ExtendPropertyName { get; set; }
    }
}
