/*
 * Holds a problem. A few plain properties give its type, state, difficulty, used and right counts,
 * exposal date and generate count. Many properties marked Extend carry content, judging data, file
 * settings, attachments, knowledge point ids and extend properties. The content fields mirror
 * those of ProblemContent by name and type.
 */
using System;
using System.Collections.Generic;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A problem (table ProbInfo; views View_ProblemBrief, View_ProblemDetails and their _Kp and Lib variants).</summary>
    public class Problem : Entity_Root
    {
        public int? ProbTypeID { get; set; }
        public int? State { get; set; }
        public double? Difficulty { get; set; }
        public int? UsedCount { get; set; }
        public int? RightCount { get; set; }
        public DateTime? ExposalDate { get; set; }
        public int? GenerateCount { get; set; }
        /// <summary>
        /// ProblemType is an Extend int kept apart from ProbTypeID, so the two are separate values.
        /// </summary>
        [Extend]
        public int? ProblemType { get; set; }
        /// <summary>
        /// DifficultyOfDouble is a separate Extend double beside Difficulty; each can be set on its
        /// own.
        /// </summary>
        [Extend]
        public double? DifficultyOfDouble { get; set; }
        [Extend]
        public string ProbTypeName { get; set; }
        [Extend]
        public string ProContent { get; set; }
        [Extend]
        public string ProContentText { get; set; }
        [Extend]
        public string ProDetail { get; set; }
        [Extend]
        public string ProDetailText { get; set; }
        [Extend]
        public string JudgeStandard { get; set; }
        [Extend]
        public int? JudgeStandardCount { get; set; }
        [Extend]
        public string DownLoadFileExtensionName { get; set; }
        [Extend]
        public string UploadFileExtensionName { get; set; }
        [Extend]
        public bool? IsUploadFileSameWithDownloadFile { get; set; }
        [Extend]
        public string FingerPrintCode { get; set; }
        /// <summary>
        /// AnswerBin and AttachData hold raw bytes and stay null when nothing is loaded into them.
        /// </summary>
        [Extend]
        public byte[] AnswerBin { get; set; }
        [Extend]
        public string AttachFileName { get; set; }
        [Extend]
        public byte[] AttachData { get; set; }
        /// <summary>
        /// KPIDs and KpId are both strings, so knowledge point ids arrive as text rather than ints.
        /// </summary>
        [Extend]
        public string KPIDs { get; set; }
        [Extend]
        public string KpId { get; set; }
        [Extend]
        public int? PersonalProblemLibId { get; set; }
        /// <summary>
        /// ExtendProperties holds ProblemExtendProperties rows as a list and is null until it is
        /// filled.
        /// </summary>
        [Extend]
        public List<ProblemExtendProperties> ExtendProperties { get; set; }
        public int? PaperID { get; set; }
    }
}
