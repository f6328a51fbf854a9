/*
 * Records one change of a student's status with its date, cause code, application date and file
 * signal, the codes of the schools moved between, and an explanation.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A change of a student's status (table JCXS0202).</summary>
    public class ComStudentInfoChange : Entity_Root
    {
        public string ChangeClassCode { get; set; }
        public DateTime? ChangeDate { get; set; }
        public string ChangeCauseCode { get; set; }
        public DateTime? ApplyDate { get; set; }
        public string FileSingalOfApply { get; set; }
        public string SchoolCodeOfChangeFrom { get; set; }
        public string SchoolCodeOfChangeTo { get; set; }
        public string ChangeExplain { get; set; }
        /// <summary>
        /// The Old and Current fields form matching pairs, so the unit number, professional code,
        /// class, grade and schooling system each hold a before value and an after value side by
        /// side; class and grade are int ids, while the others are text.
        /// </summary>
        public string OldUnitNumber { get; set; }
        public string OldProfessionalCode { get; set; }
        public int? OldClassID { get; set; }
        public int? OldGradeID { get; set; }
        public string OldSchoolingSystem { get; set; }
        public string CurrentUnitNumber { get; set; }
        public string CurrentProfessionalCode { get; set; }
        public int? CurrentClassID { get; set; }
        public int? CurrentGradeID { get; set; }
        public string CurrentSchoolingSystem { get; set; }
    }
}
