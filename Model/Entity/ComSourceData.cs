/*
 * Records where a staff member came from: the arrival date, the source and location codes, the
 * cause, and the old unit, policy, technology and subject codes, with the old salary and allowance
 * as nullable numbers.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>Where a staff member came from (table JCJG0601).</summary>
    public class ComSourceData : Entity_Root
    {
        public DateTime? DateOfArriveHere { get; set; }
        public string CodeOfSourceFrom { get; set; }
        public string CodeOfLocationScourceFrom { get; set; }
        public string CauseOfCome { get; set; }
        public string OldUnitName { get; set; }
        public string OldPolicyCode { get; set; }
        public string OldTechnologyCode { get; set; }
        public string OldSubjectCode { get; set; }
        public double? OldSalary { get; set; }
        public double? OldAllowance { get; set; }
    }
}
