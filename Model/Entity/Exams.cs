/*
 * Holds an exam's name, mode, state and end time together with its judger list.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An exam (table ExamInfo, views view_examDetail and view_examInfoBrief).</summary>
    public class Exams : Entity_Root
    {
        /// <summary>
        /// JudgerList holds all the judgers as a single string, not as a collection.
        /// </summary>
        public string JudgerList { get; set; }
        public int? ExamMode { get; set; }
        public int? ExamState { get; set; }
        public string ExamName { get; set; }
        public DateTime? ExamEndTime { get; set; }
    }
}
