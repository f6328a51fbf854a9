/*
 * Holds one work resume entry: nullable start and end dates around the unit and work content, the
 * policy and technology codes held, references and a remark.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A work resume entry (table JCTB0203).</summary>
    public class ComWorkResume : Entity_Root
    {
        public DateTime? WorkStartDate { get; set; }
        public DateTime? WorkEndDate { get; set; }
        public string WorkUnit { get; set; }
        public string WorkContent { get; set; }
        public string PolicyOfOncePlay { get; set; }
        public string CodeOfTechnologyOfOncePaly { get; set; }
        public string References { get; set; }
        public string WorkResumeRemark { get; set; }
    }
}
