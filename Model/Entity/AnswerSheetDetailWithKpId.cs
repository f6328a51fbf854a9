using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An answer with its knowledge point (rows of procedure Proc_GetErrorDetail).</summary>
    public class AnswerSheetDetailWithKpId : Entity_Root
    {
    }
}
