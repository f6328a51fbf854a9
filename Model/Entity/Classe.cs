/*
 * Holds one class row as plain settable properties on top of Entity_Root; every value is nullable
 * or a reference, so an unset column stays null rather than taking a default.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A class (table JCXX02).</summary>
    public class Classe : Entity_Root
    {
        public string ClassNumber { get; set; }
        public string ClassName { get; set; }
        public string GradeCode { get; set; }
        public int? SchoolID { get; set; }
        public string ClassMonitorNo { get; set; }
        public string ClassAdviserNo { get; set; }
        public DateTime? CreateDate { get; set; }
        public int? AcademicStartYear { get; set; }
        public int? AcademicYearID { get; set; }
    }
}
