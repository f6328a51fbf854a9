/*
 * Records one departure with nullable dates and text codes; a date left null means no value is
 * recorded for that step.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A departure record (table JCJG0603).</summary>
    public class ComDepartureData : Entity_Root
    {
        public DateTime? DepartureDate { get; set; }
        public string DepartureCauseCode { get; set; }
        public DateTime? ReturnToWorkDate { get; set; }
        public DateTime? SalaryTransferDate { get; set; }
        public string FileSignal { get; set; }
    }
}
