using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A sub score export (table SubScoreExportInfo).</summary>
    public class SubScoreExportInfo : Entity_Root
    {
    }
}
