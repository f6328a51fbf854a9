using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>The attachment of a problem (table ProAttach).</summary>
    public class ProblemAttach : Entity_Root
    {
        public int? ProblemID { get; set; }
        public string AttachType { get; set; }
        public string FilePath { get; set; }
        public byte[] ProblemAttachment { get; set; }
    }
}
