using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An import batch (table ImportInfo).</summary>
    public class ImportInfo : Entity_Root
    {
    }
}
