using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An imported paper (table ImportPapers).</summary>
    public class ImportPaper : Entity_Root
    {
    }
}
