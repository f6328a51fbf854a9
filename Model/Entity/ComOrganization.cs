/*
 * Holds one organization unit row, with its identifying names and codes as text and its dates and
 * flag as nullable values.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An organization unit (table JCTB0103).</summary>
    public class ComOrganization : Entity_Root
    {
        public string Number { get; set; }
        public string Name { get; set; }
        public string EnglishName { get; set; }
        public string ShortName { get; set; }
        public string ShortSpellName { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// SuperiorNo refers to the unit above by its text number, not by an int id.
        /// </summary>
        public string SuperiorNo { get; set; }
        public string ClassTypeCode { get; set; }
        public string HoldTypeCode { get; set; }
        public string EffectiveIdentity { get; set; }
        public DateTime? FailureDate { get; set; }
        /// <summary>
        /// IfEntity is a nullable bool, so it has three states: true, false, and null when unset.
        /// </summary>
        public bool? IfEntity { get; set; }
        public DateTime? BuildDate { get; set; }
        public string ResponsiblePersonName { get; set; }
    }
}
