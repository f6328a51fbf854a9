/*
 * Holds a paper with its type, last editor, auditor, name, room and creation time.
 */
using System;
using System.Collections.Generic;
using BELDARIO.Exam.Enum;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A paper (table Papers, view view_Paper).</summary>
    public class Paper : Entity_Root
    {
        public Enum_UniPaperType? PaperType { get; set; }
        public int? LastEditorID { get; set; }
        public string AuditorName { get; set; }
        /// <summary>
        /// ProbsCollection is marked Extend and carries the paper's PaperDetails rows as a list,
        /// which may be null.
        /// </summary>
        [Extend]
        public List<PaperDetails> ProbsCollection { get; set; }
        public string PaperName { get; set; }
        public int? RoomID { get; set; }
        public DateTime? CreatedTime { get; set; }
    }
}
