/*
 * Holds one study resume entry: nullable start and end dates around the unit, content and
 * professional name studied, the degree code gained, references and a remark.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A study resume entry (table JCTB0202).</summary>
    public class ComStudyResume : Entity_Root
    {
        public DateTime? StudyStartDate { get; set; }
        public DateTime? StudyEndDate { get; set; }
        public string StudyUnit { get; set; }
        public string StudyContent { get; set; }
        public string StudyProfessionalName { get; set; }
        public string GetedDegreeCode { get; set; }
        public string References { get; set; }
        public string StudyResumeRemark { get; set; }
    }
}
