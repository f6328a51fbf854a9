using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A grade of a school (table ZXXX02).</summary>
    public class Grade : Entity_Root
    {
        public string GradeCode { get; set; }
        public string GradeName { get; set; }
        public int? SchoolID { get; set; }
    }
}
