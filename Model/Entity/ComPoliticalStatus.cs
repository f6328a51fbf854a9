using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A political status record (table JCTB0204).</summary>
    public class ComPoliticalStatus : Entity_Root
    {
    }
}
