/*
 * Holds one dimission record: a nullable date, plus the cause code and the direction kept as text.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A dimission record (table JCJG0701).</summary>
    public class ComDimissionData : Entity_Root
    {
        public DateTime? DimissionDate { get; set; }
        public string DimissionCauseCode { get; set; }
        public string DimissionDirection { get; set; }
    }
}
