/*
 * Records one move between departments: the change date and cause, the numbers of the departments
 * moved out of and into as text, a salary transfer date and a file signal.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A transfer between departments (table JCJG0602).</summary>
    public class ComInterDepartmental : Entity_Root
    {
        public DateTime? DepartmentalChangeDate { get; set; }
        public string DepartmentalChangeCause { get; set; }
        public string DepartmentNumberOfTransOut { get; set; }
        public string DepartmentNumberOfTransIn { get; set; }
        public DateTime? SalaryTransferDate { get; set; }
        public string FileSignal { get; set; }
    }
}
