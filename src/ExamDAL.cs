/*
 * Reads, writes and deletes exams over the ExamInfo table and two views. List and count overloads
 * pick the table or a view, single-exam reads use the detail view or the table, and two methods
 * pass an exam holding only its id to stored procedures. Deletes remove rows first, then each
 * exam's folders under three base directories kept in static properties shared by every instance.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Enum;
using BELDARIO.Exam.Model.Filter;
using SqlHelper = Framework.SQL.SqlHelper;
using System.Data.SqlClient;
using Framework.Model;
using BELDARIO.Exam.Model;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ExamDAL : DAL_Root<Exams>
    {
        static readonly string tableName = "ExamInfo";

        static readonly string view_ExamDetail = "view_examDetail";
        static readonly string view_ExamBrief = "view_examInfoBrief";
        public static string AnswerFilesDirectory { set; get; }
        /// <summary>
        /// Parent of the exam and result folders, e.g. PackageDirectory/exam/12 and
        /// PackageDirectory/result/12 for exam 12.
        /// </summary>
        public static string PackageDirectory { set; get; }
        public ExamDAL()
            : base(tableName)
        {
            this.Map("Judger_MM", "JudgerList");
            this.Map("IDs", "ID");
            this.Map("ExamModes", "ExamMode");
            this.Map("ExamStates", "ExamState");
            this.Map("IdNotEqual", "id");
            this.Map("ExamNameLike", "ExamName");
            this.Map("ExamEndTimeLessThan", "ExamEndTime");
            this.Map("ExamStates", "ExamState");
        }
        /// <summary>
        /// Lists exams through the brief view, not the table.
        /// </summary>
        public IList<Exams> FindBy(Query query)
        {
            return this.FindBy_Base(query, view_ExamBrief, null);
        }
        public IList<Exams> FindBy(Query query, bool useTable)
        {
            return this.FindBy_Base(query, tableName, null);
        }
        /// <summary>
        /// With index 0 and count 0, the total counts the rows of the table that the query matches.
        /// </summary>
        public int CountInTable(Query query)
        {
            int total = 0;
            FindBy_Base(query, 0, 0, ref total, tableName);
            return total;
        }
        public IList<Exams> FindBy(Query query, int index, int count, ref int total)
        {
            return this.FindBy_Base(query, index, count, ref total, view_ExamBrief, null);
        }
        /// <summary>
        /// useTable chooses ExamInfo; otherwise the detail view is used, not the brief view of the
        /// four-argument overload.
        /// </summary>
        public IList<Exams> FindBy(Query query, int index, int count, ref int total, bool useTable)
        {
            var tableOrView = "";
            if (useTable)
            {
                tableOrView = tableName;
            }
            else
            {
                tableOrView = view_ExamDetail;
            }
            return this.FindBy_Base(query, index, count, ref total, tableOrView, null);
        }
        public Exams FindBy(int id)
        {
            return this.FindBy_Base(view_ExamDetail, id);
        }
        public Exams FindBy(int id, bool useTable, IEnumerable<string> props = null)
        {
            return this.FindBy_Base(tableName, id, props);
        }
        /// <summary>
        /// Save_Base gets an Exams whose only set value is Id and runs SP_SetZeroScoreOnNoAnswer as
        /// a stored procedure.
        /// </summary>
        public void Save(int id)
        {
            var exam = new Exams() { Id = id };
            Save_Base(exam, "SP_SetZeroScoreOnNoAnswer", CommandType.StoredProcedure, false, null, true);
        }
        public void CalculateSubjectScore(int ExamID)
        {
            Exams exam = new Exams();
            exam.Id = ExamID;
            Save_Base(exam, "Proc_CalcuObjScore", CommandType.StoredProcedure, false, null, true);
        }

        /// <summary>
        /// The row is deleted before the files. If the row delete fails, the files are kept.
        /// </summary>
        public void Remove(int id)
        {
            this.Remove_Base(id, tableName);
            this.DeleteStudentsFiles(id);
        }
        public void Remove(Query query)
        {
            // Ids are read before the delete, because afterwards the rows are gone and their
            // folders could not be named; they come through the brief view, while the delete runs
            // against the table.
            var ids = FindBy(query).ToList().ConvertAll(item => item.Id.Value);
            this.Remove_Base(query, tableName);
            this.DeleteStudentsFiles(ids);
        }
        private void DeleteStudentsFiles(int examId)
        {
            // An exception from any delete skips the later folders of this exam and is swallowed,
            // so callers see no error.
            try
            {
                // Each delete is recursive, so the folders go with their files.
                System.IO.Directory.Delete(AnswerSheetDetailDAL.SubjectAnswerFileDirectory + "/" + examId, true);
                System.IO.Directory.Delete(PackageDirectory + "/exam/" + examId, true);
                System.IO.Directory.Delete(PackageDirectory + "/result/" + examId, true);
                System.IO.Directory.Delete(AnswerFilesDirectory + "/" + examId, true);
            }
            catch
            {
            }
        }
        private void DeleteStudentsFiles(IEnumerable<int> examIds)
        {
            // Each call swallows its own failures, so a failure on one exam's folders does not
            // stop the next exam.
            foreach (var id in examIds)
            {
                DeleteStudentsFiles(id);
            }
        }
    }
}
