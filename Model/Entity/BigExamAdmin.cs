using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An administrator of a big exam (table BigExamAdmin).</summary>
    public class BigExamAdmin : Entity_Root
    {
        public int? ExamID { get; set; }
        public int? AdminType { get; set; }
    }
}
