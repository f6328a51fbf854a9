/*
 * Records one personnel transfer request: the job number, the codes of the schools moved from and
 * into, the application date, the cause, four separate opinion texts, and remarks.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A personnel transfer (table XZZX0414).</summary>
    public class ComPersonnelChange : Entity_Root
    {
        public string JobNumber { get; set; }
        public string OriginalSchoolCode { get; set; }
        public string TransferIntoSchoolCode { get; set; }
        public DateTime? DateOfApplication { get; set; }
        public string TransferCause { get; set; }
        public string OriginalUnitOpinion { get; set; }
        public string TransferIntoUnitOpinion { get; set; }
        public string CompenentAuthoritiesOpinion { get; set; }
        public string PersonelDepartmentOpinion { get; set; }
        public string Remarks { get; set; }
    }
}
