using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A standard property of papers (table PaperStandardProperty).</summary>
    public class PaperStandardProperty : Entity_Root
    {
    }
}
