using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A school's exam scores (table SchoolExamScoreInfo, view view_SchoolExamScoreInfoDetail).</summary>
    public class SchoolExamScoreInfo : Entity_Root
    {
    }
}
