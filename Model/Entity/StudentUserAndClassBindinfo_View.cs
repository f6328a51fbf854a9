/*
 * Holds one student-in-class row. It combines the class fields that Classe carries, apart from
 * ClassNumber, with the student's person number, user name and real name.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A student in a class with the class (view View_StudentUser_HistoryAndCurrent).</summary>
    public class StudentUserAndClassBindinfo_View : Entity_Root
    {
        public string ClassName { get; set; }
        public string GradeCode { get; set; }
        public int? SchoolID { get; set; }
        public string ClassMonitorNo { get; set; }
        public string ClassAdviserNo { get; set; }
        public DateTime? CreateDate { get; set; }
        public int? AcademicStartYear { get; set; }
        public int? AcademicYearID { get; set; }
        /// <summary>
        /// ClassID links the row to its class by id.
        /// </summary>
        public int? ClassID { get; set; }
        public string PersonNumber { get; set; }
        public string User_Name { get; set; }
        public string RealName { get; set; }
    }
}
