/*
 * Stores answer-sheet details in table AnswerSheetDetail but keeps each student's subjective
 * answer bytes in a DES-encrypted file under a shared static directory. The Add and Save overloads
 * pass details through SaveSubjectAnswer before calling DAL_Root; it writes the file and leaves a
 * one-byte zero placeholder in StudentSubjectAnswer. The FindBy overloads pass results through
 * GetSubjectAnswer, which swaps a one-byte answer back for the decrypted file content. Files sit
 * in an exam/session subfolder found by looking up the parent sheet through AnswerSheetDAL.
 * SetSubjectAnswerFileDirectory has to be called before these paths reach a detail, or they throw
 * SubjectFileDirectoryDoesnotSetException. The remaining methods run judging and paging stored
 * procedures.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Framework.Model;
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.SQLServerDAL.Utility;

namespace BELDARIO.Exam.SQLServerDAL
{
    /// <summary>
    /// 答卷明细数据访问层（考生主观题作答以加密文件方式存储）
    /// </summary>
    public class AnswerSheetDetailDAL : DAL_Root<AnswerSheetDetail>
    {
        /// <summary>
        /// 加密的密钥
        /// </summary>
        private const string DES_KEY = "CHANGEME";
        /// <summary>
        /// 学员答案存储路径
        /// </summary>
        private static string _subjectAnswerFileDirectory;

        /// <summary>
        /// 主观题文件目录
        /// </summary>
        [ExtendAttribute]
        public static string SubjectAnswerFileDirectory
        {
            // Static, so every instance of this class shares one directory; it stays null until
            // SetSubjectAnswerFileDirectory runs.
            get
            {
                return AnswerSheetDetailDAL._subjectAnswerFileDirectory;
            }
        }

        /// <summary>
        /// 设置主观题文件夹
        /// </summary>
        /// <param name="directory"></param>
        public static void SetSubjectAnswerFileDirectory(string directory)
        {
            // The value is not checked here; an empty or null value only shows up later, when
            // SaveSubjectAnswer or GetSubjectAnswer throws.
            _subjectAnswerFileDirectory = directory;


        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public AnswerSheetDetailDAL()
            : base("AnswerSheetDetail")
        {
            // Plural and suffixed keys share columns with their plain forms. ProbID and ProbIDs
            // both reach ProID, and ProblemTypeID, ProblemTypeIDs and ProblemTypeID_NE all reach
            // ProbTypeID.
            this.Map("Ids", "id");
            this.Map("ProbID", "ProID");
            this.Map("ProbIDs", "ProID");
            this.Map("ProblemTypeID", "ProbTypeID");
            this.Map("ProblemTypeIDs", "ProbTypeID");
            this.Map("ProblemTypeID_NE", "ProbTypeID");
            this.Map("ProblemIndexes", "InnerIndex");
            this.Map("AnswerSheetIds", "AnswerSheetId");
            this.Map("JudgeState_Detail_LT", "JudgeState");
            this.Map("Score_NE", "Score");
            this.Map("ScoreIsNull", "Score");
            this.Map("StudentSubjectAnswerIsNull", "StudentSubjectAnswer");
            this.Map("StudentObjectAnswerIsNull", "StudentObjectAnswer");
            this.Map("KPIds", "KPId");
            this.Map("IsProcessingJudgeIsNull", "IsProcessingJudge");
        }

        /// <summary>
        /// 客观题阅卷结果更新
        /// </summary>
        /// <param name="ExamID"></param>
        public void ReJudgeObject(int ExamID)
        {
            // Runs Procedure_ReJudgeObject through Save_Base with a new detail whose only set
            // property is ExamID; no subjective-answer file is touched.
            this.Save_Base(
                new AnswerSheetDetail { ExamID = ExamID },
                "Procedure_ReJudgeObject",
                 CommandType.StoredProcedure,
                 false,
                 null,
                 false);
        }

        /// <summary>
        /// 根据阅卷分页获取筛选阅卷信息
        /// </summary>
        /// <param name="ExamID"></param>
        /// <param name="RowNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public IList<AnswerSheetDetail> RetrieveJudgeObjectByPagingSheet(int ExamID, int RowNo, int PageSize, int? timeOut = null)
        {
            // The parameter names have to match those declared by
            // Procedure_RetrieveObjectByPagingSheet.
            var parameters = new List<SqlParameter>();
            var p = new SqlParameter();
            p.ParameterName = "@ExamID";
            p.SqlValue = ExamID;
            p.SqlDbType = SqlDbType.Int;
            parameters.Add(p);

            // A new SqlParameter is made for each value; reusing the previous object would add the
            // same instance to the list again and overwrite its earlier name and value.
            p = new SqlParameter();
            p.ParameterName = "@PagingSheetRowNo";
            p.SqlValue = RowNo;
            p.SqlDbType = SqlDbType.Int;
            parameters.Add(p);

            p = new SqlParameter();
            p.ParameterName = "@PagingSheetPageSize";
            p.SqlValue = PageSize;
            p.SqlDbType = SqlDbType.Int;
            parameters.Add(p);

            // Rows come straight from the procedure and skip GetSubjectAnswer, so any subjective
            // answer in them stays as stored; a null timeOut is passed on unchanged.
            return base.FindBySP_Base("Procedure_RetrieveObjectByPagingSheet", timeOut, parameters.ToArray());

        }


        /// <summary>
        /// 根据条件查找满足条件的答卷明细
        /// </summary>
        /// <param name="query">查询条件</param>
        /// <param name="propertyNames">需要获取的属性名，如果指定将只返回这些属性，否则返回所有属性</param>
        /// <param name="distinct">是否要去除重复记录</param>
        /// <returns>满足条件的答卷明细</returns>
        public new IList<AnswerSheetDetail> FindBy(Framework.Model.Query query, IEnumerable<string> propertyNames = null, bool distinct = false)
        {
            // These hiding overloads apply only when called through an AnswerSheetDetailDAL
            // reference; through a DAL_Root<AnswerSheetDetail> reference the base FindBy runs and
            // the stored placeholders are not replaced.
            var answerSheetDetails = base.FindBy(query, propertyNames, distinct);
            // Loads and decrypts the file for each returned detail that holds a one-byte answer
            // and a file name; an empty result list does nothing, not even the directory check.
            GetSubjectAnswer(answerSheetDetails);
            return answerSheetDetails;
        }

        /// <summary>
        /// 根据条件查找满足条件的答卷明细
        /// </summary>
        /// <param name="query">查询条件</param>
        /// <param name="propertyName">需要获取的指定属性名</param>
        /// <param name="distinct">>是否要去除重复记录</param>
        /// <returns>满足条件的答卷明细</returns>
        public new IList<AnswerSheetDetail> FindBy(Framework.Model.Query query, string propertyName, bool distinct = false)
        {
            // Delegates to the list overload above, so file loading happens in one place.
            return FindBy(query, new string[] { propertyName }, distinct);
        }



        /// <summary>
        /// 根据条件查找满足条件的答卷明细，以支持分页获取
        /// </summary>
        /// <param name="query">查询条件</param>
        /// <param name="index">开始进行提取的起始行序数</param>
        /// <param name="count">要提取的记录条数</param>
        /// <param name="total">出参，表示满足条件的结果集的总条数</param>
        /// <param name="propertyNames">需要获取的属性名，如果指定将只返回这些属性，否则返回所有属性</param>
        /// <param name="distinct">是否要去除重复记录</param>
        /// <returns>满足条件的答卷明细</returns>
        public new IList<AnswerSheetDetail> FindBy(Framework.Model.Query query, int index, int count, ref int total, IEnumerable<string> propertyNames = null, bool distinct = false)
        {
            // The base call fills total; after it, only the returned page has its files read.
            var answerSheetDetails = base.FindBy(query, index, count, ref total, propertyNames, distinct);
            GetSubjectAnswer(answerSheetDetails);
            return answerSheetDetails;
        }

        /// <summary>
        /// 根据条件查找满足条件的答卷明细，以支持分页获取
        /// </summary>
        /// <param name="query">查询条件</param>
        /// <param name="index">开始进行提取的起始行序数</param>
        /// <param name="count">要提取的记录条数</param>
        /// <param name="total">出参，表示满足条件的结果集的总条数</param>
        /// <param name="propertyName">需要获取的属性名</param>
        /// <param name="distinct">是否要去除重复记录</param>
        /// <returns>满足条件的答卷明细</returns>
        public new IList<AnswerSheetDetail> FindBy(Framework.Model.Query query, int index, int count, ref int total, string propertyName, bool distinct = false)
        {
            // Same delegation as the single-name overload, here to the paged list overload.
            return FindBy(query, index, count, ref total, new string[] { propertyName }, distinct);
        }


        /// <summary>
        /// 根据id查找答卷明细
        /// </summary>
        /// <param name="id">答卷明细记录id</param>
        /// <param name="types">要返回的属性名，如果指定将只返回这些属性，否则返回所有属性</param>
        /// <param name="distinct">是否要去除重复记录</param>
        /// <returns>具有指定id的答卷明细</returns>
        public new AnswerSheetDetail FindBy(int id, IEnumerable<string> propertyNames = null, bool distinct = false)
        {
            // Unlike the list overloads, this single-detail path always checks the directory
            // setting, even when the base returns null.
            var answerSheetDetail = base.FindBy(id, propertyNames, distinct);
            GetSubjectAnswer(answerSheetDetail);
            return answerSheetDetail;
        }

        /// <summary>
        /// 根据id查找答卷明细，但是不取学员主观题的作答
        /// </summary>
        /// <param name="id">答卷明细记录id</param>
        /// <param name="types">要返回的属性名，如果指定将只返回这些属性，否则返回所有属性</param>
        /// <param name="distinct">是否要去除重复记录</param>
        /// <returns>具有指定id的答卷明细</returns>
        public AnswerSheetDetail FindByWithoutSubjectAnswer(int id, IEnumerable<string> propertyNames = null, bool distinct = false)
        {
            // Skips GetSubjectAnswer, so StudentSubjectAnswer keeps the stored placeholder byte
            // and no file is opened or decrypted.
            return base.FindBy(id, propertyNames, distinct);
        }


        /// <summary>
        /// 根据id查找答卷明细
        /// </summary>
        /// <param name="id">答卷明细记录id</param>
        /// <param name="propertyName">所需的属性名</param>
        /// <param name="distinct">是否要去除重复记录</param>
        /// <returns>具有指定id的答卷明细</returns>
        public new AnswerSheetDetail FindBy(int id, string propertyName, bool distinct = false)
        {
            // The named arguments select this class's FindBy(int, IEnumerable<string>, bool)
            // overload, so the answer file is loaded.
            return FindBy(id, distinct: distinct, propertyNames: new string[] { propertyName });
        }

        #region Add,Save

        /// <summary>
        /// 插入新的答卷明细记录
        /// </summary>
        /// <param name="answerdetail">要插入的答卷明细</param>
        /// <param name="ignoreId">指示忽略<paramref name="answerdetail"/>的Id属性，以实现新记录插入语句，传递false表示"覆盖"已有的记录，实际没有该方法</param>
        /// <returns>新插入记录的Id</returns>
        public new int Add(AnswerSheetDetail answerSheetDetail, bool ignoreId = true)
        {
            // The file is written before the insert so the row gets the placeholder and the file
            // name with its subfolder; if base.Add then fails, the file stays on disk.
            SaveSubjectAnswer(answerSheetDetail);
            // When a file was written, the passed object afterwards holds the single zero byte,
            // not the answer.
            return base.Add(answerSheetDetail, ignoreId);
        }

        /// <summary>
        /// 批量插入答卷明细记录
        /// </summary>
        /// <param name="answerdetails">要插入的答卷明细集合</param>
        /// <param name="ignoreId">指示忽略<paramref name="answerdetail"/>的Id属性，以实现新记录插入语句，传递false表示"覆盖"已有的记录，实际没有该方法</param>
        public new void Add(ICollection<AnswerSheetDetail> answerSheetDetails, bool ignoreId = true)
        {
            // Every file in the collection is written before the single batch insert.
            SaveSubjectAnswer(answerSheetDetails);
            base.Add(answerSheetDetails, ignoreId);
        }


        /// <summary>
        /// 将答卷明细保存到数据库
        /// </summary>
        /// <param name="answerSheetDetail">要保存的答卷明细</param>
        public new void Save(AnswerSheetDetail answerSheetDetail)
        {
            // A detail loaded through FindBy carries the full answer and a name such as
            // 12/3/ans.doc; SaveSubjectAnswer strips it back to ans.doc, rebuilds the path and
            // rewrites the file.
            SaveSubjectAnswer(answerSheetDetail);
            base.Save(answerSheetDetail);
        }

        /// <summary>
        /// 将答卷明细保存到数据库，并根据query条件更新指定的记录
        /// </summary>
        /// <param name="answerSheetDetail">要保存的答卷明细</param>
        /// <param name="query">更新记录条件</param>
        public new void Save(AnswerSheetDetail answerSheetDetail, Framework.Model.Query query)
        {
            // The file is written even though query chooses the rows to update; this detail's
            // AnswerSheetID or Id picks the subfolder.
            SaveSubjectAnswer(answerSheetDetail);
            base.Save(answerSheetDetail, query);
        }

        /// <summary>
        ///批量保存新的答卷明细
        /// </summary>
        /// <param name="answerSheetDetails">要保存的新的答卷明细</param>
        /// <param name="timeout">设置执行时间</param>
        public new void Save(IEnumerable<AnswerSheetDetail> answerSheetDetails, int? timeout = null)
        {
            // timeout only reaches the database call; writing the files has no timeout.
            SaveSubjectAnswer(answerSheetDetails);
            base.Save(answerSheetDetails, timeout);
        }

        /// <summary>
        /// 批量保存答卷明细
        /// </summary>
        /// <param name="answerSheetDetails">要保存的答卷明细</param>
        /// <param name="query">通用查询对象，根据该查询对象来更新相应的记录</param>
        public new void Save(IEnumerable<AnswerSheetDetail> answerSheetDetails, Framework.Model.Query query)
        {
            SaveSubjectAnswer(answerSheetDetails);
            base.Save(answerSheetDetails, query);
        }

        /// <summary>
        /// 异步方式(批量数据插入)
        /// </summary>
        /// <param name="details"></param>
        public void Save_Async(IEnumerable<AnswerSheetDetail> details)
        {
            // Unlike the other write paths, this skips SaveSubjectAnswer, so StudentSubjectAnswer
            // goes to Save_Base as given and no file is written.
            Save_Base(details, "AnswerSheetDetail");
        }

        /// <summary>
        /// 判断答题人的单选题是否正确
        /// </summary>
        /// <param name="ExamID">考试id</param>
        /// <param name="commandTimeOut">超时时间</param>
        public void JudgeRadio(int ExamID, int commandTimeOut)
        {
            // Runs Procedure_JudgeRadio directly through SqlHelper on
            // ConnectionClass.ConnectionString, with commandTimeOut applied, rather than through
            // the DAL_Root helpers.
            SqlParameter p = new SqlParameter();
            p.ParameterName = "@examid";
            p.SqlValue = ExamID;
            SqlHelper.ExecuteNonQuery(ConnectionClass.ConnectionString,
                CommandType.StoredProcedure,
                "Procedure_JudgeRadio",
                new SqlParameter[] { p }, false, commandTimeOut);
        }

        #endregion

        #region 文件数据交互
        /// <summary>
        /// 保存主观题作答
        /// </summary>
        /// <param name="answerSheetDetails"></param>
        private void SaveSubjectAnswer(IEnumerable<AnswerSheetDetail> answerSheetDetails)
        {
            // Handles details one at a time; a failure partway through leaves the files already
            // written in place.
            foreach (var answerSheetDetail in answerSheetDetails)
            {
                SaveSubjectAnswer(answerSheetDetail);
            }
        }

        /// <summary>
        /// 保存主观题作答
        /// </summary>
        /// <param name="answerSheetDetail"></param>
        private void SaveSubjectAnswer(AnswerSheetDetail answerSheetDetail)
        {
            // The check comes before the null test, so even a null detail throws when no directory
            // is set.
            if (string.IsNullOrEmpty(SubjectAnswerFileDirectory))
            {
                throw new SubjectFileDirectoryDoesnotSetException();
            }
            // The one-byte placeholder of an answer already stored is not written over its file.
            if (answerSheetDetail != null && answerSheetDetail.StudentSubjectAnswer != null && answerSheetDetail.StudentSubjectFileName != null
                && !(answerSheetDetail.StudentSubjectAnswer.Length == 1 && answerSheetDetail.StudentSubjectAnswer[0] == 0))
            {
                // Normalises the separators and keeps only the last segment, so C:/up\ans.doc
                // becomes ans.doc and a name that already carries a subfolder is not nested twice.
                answerSheetDetail.StudentSubjectFileName = answerSheetDetail.StudentSubjectFileName.Replace('/', '\\');
                if (answerSheetDetail.StudentSubjectFileName.Contains("\\"))
                {
                    answerSheetDetail.StudentSubjectFileName = answerSheetDetail.StudentSubjectFileName.Substring(answerSheetDetail.StudentSubjectFileName.LastIndexOf("\\") + 1);
                }

                // With ExamID 12 and ExamSessionID 3, the stored name becomes 12/3/ans.doc and the
                // file goes to the directory plus /12/3/ans.doc.
                var subDirectory = GetSubDirectory(answerSheetDetail);
                answerSheetDetail.StudentSubjectFileName = subDirectory + "/" + answerSheetDetail.StudentSubjectFileName;
                // Creates the exam/session folder on first use so the FileStream below can open
                // its path.
                CheckDirectoryExist(SubjectAnswerFileDirectory + "/" + subDirectory);
                string filename = SubjectAnswerFileDirectory + "/" + answerSheetDetail.StudentSubjectFileName;

                // Encrypted with DES_KEY; GetSubjectAnswer decrypts with the same constant, so if
                // it changed, files written before would no longer decrypt correctly.
                answerSheetDetail.StudentSubjectAnswer = Utility.DES.Encrypt(answerSheetDetail.StudentSubjectAnswer, DES_KEY);

                // FileMode.Create truncates an existing file, so a re-save replaces the previous
                // answer.
                using (FileStream fs = new FileStream(filename, FileMode.Create))
                {
                    fs.Write(answerSheetDetail.StudentSubjectAnswer, 0, answerSheetDetail.StudentSubjectAnswer.Length);
                    fs.Close();
                }
                // The row gets this one-byte zero instead of the answer; GetSubjectAnswer takes
                // any one-byte answer that has a file name as the sign to read the file.
                answerSheetDetail.StudentSubjectAnswer = new byte[1] { 0 };
            }
        }


        /// <summary>
        /// 如果路径不存在则创建
        /// </summary>
        /// <param name="directory"></param>
        private void CheckDirectoryExist(string directory)
        {
            // CreateDirectory builds every missing level, so root/12/3 is made in one call even if
            // root/12 does not exist.
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }


        /// <summary>
        /// 获得文件作答文件存储子目录
        /// </summary>
        /// <param name="answerSheetDetail">its own AnswerSheetID, else that of its stored row (a new detail has no row yet)</param>
        /// <returns></returns>
        private string GetSubDirectory(AnswerSheetDetail answerSheetDetail)
        {
            // Costs one or two extra queries per detail: the detail's own row when AnswerSheetID
            // is null, then the parent answer sheet.
            var answerSheetID = answerSheetDetail.AnswerSheetID ?? this.FindBy((int)answerSheetDetail.Id, "AnswerSheetID").AnswerSheetID;
            var answerSheet = new AnswerSheetDAL().FindBy((int)answerSheetID);
            // The subfolder is ExamID/ExamSessionID, e.g. 12/3; the same string is put in front of
            // the stored file name and added to the root directory.
            return answerSheet.ExamID + "/" + answerSheet.ExamSessionID;
        }

        /// <summary>
        /// 取主观题作答
        /// </summary>
        /// <param name="answerSheetDetails"></param>
        private void GetSubjectAnswer(IEnumerable<AnswerSheetDetail> answerSheetDetails)
        {
            foreach (var answerSheetDetail in answerSheetDetails)
            {
                GetSubjectAnswer(answerSheetDetail);
            }
        }

        /// <summary>
        /// 取主观题作答
        /// </summary>
        /// <param name="answerSheetDetail"></param>
        private void GetSubjectAnswer(AnswerSheetDetail answerSheetDetail)
        {
            // Same check as in SaveSubjectAnswer, made before the null test on the detail.
            if (string.IsNullOrEmpty(SubjectAnswerFileDirectory))
            {
                throw new SubjectFileDirectoryDoesnotSetException();
            }
            // Any answer of length one counts as a placeholder, not only a zero byte; a longer
            // answer is left as it is and no file is read.
            if (answerSheetDetail != null && !string.IsNullOrEmpty(answerSheetDetail.StudentSubjectFileName) && answerSheetDetail.StudentSubjectAnswer != null && answerSheetDetail.StudentSubjectAnswer.Length == 1)
            {
                string filename = SubjectAnswerFileDirectory + "/" + answerSheetDetail.StudentSubjectFileName;
                // When the file is missing, the placeholder byte stays in StudentSubjectAnswer and
                // no error is raised.
                if (File.Exists(filename))
                {
                    using (FileStream fs = new FileStream(filename, FileMode.Open))
                    {
                        // The buffer is sized to the whole file, so all the encrypted bytes are
                        // read before decryption.
                        answerSheetDetail.StudentSubjectAnswer = new byte[fs.Length];
                        fs.Read(answerSheetDetail.StudentSubjectAnswer, 0, (int)fs.Length);
                        fs.Close();
                    }
                    answerSheetDetail.StudentSubjectAnswer = Utility.DES.Decrypt(answerSheetDetail.StudentSubjectAnswer, DES_KEY);


                }
            }
        }

        #endregion

        /// <summary>
        /// Nested exception raised by both file helpers when SubjectAnswerFileDirectory is null or
        /// empty.
        /// </summary>
        public class SubjectFileDirectoryDoesnotSetException : ApplicationException
        {
            public SubjectFileDirectoryDoesnotSetException(string message)
                : base(message)
            {

            }

            /// <summary>
            /// The parameterless form supplies a fixed default message.
            /// </summary>
            public SubjectFileDirectoryDoesnotSetException() : base("未设置主观题文件存储目录异常") { }
        }
    }

}
