using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A paper generation parameter (table PaperParam, view view_PaperParam).</summary>
    public class PaperParamBasic : Entity_Root
    {
        public string Name { get; set; }
    }
}
