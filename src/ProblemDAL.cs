/*
 * Reads and writes exam problems, whose data is spread over the ProbInfo table plus the content,
 * attachment, knowledge-point and extend-property tables handled by the sibling DAL classes. Reads
 * pick one of several database views according to whether detail, knowledge points or the personal
 * library are wanted. AddFullEntity and Save each open a ReadCommitted TransactionScope, write the
 * base row first so its id is known, then write the dependent rows, and call Complete last, so an
 * exception in any step rolls all of them back. SaveProperty touches only the base row and the
 * knowledge-point rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;
using System.Data;
using BELDARIO.Exam.Enum;
using System.Transactions;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ProblemDAL : DAL_Root<Problem>
    {
        /// <summary>
        /// Writes always go to this base table; reads use it only when the detail view is not asked
        /// for.
        /// </summary>
        private static readonly string tableName = "ProbInfo";
        private static readonly string view_Brief = "View_ProblemBrief";
        private static readonly string view_Detail = "View_ProblemDetails";
        public ProblemDAL(): base(tableName)
        {
            BizAndPhi();
        }
        /// <summary>
        /// Several names share one column here: ProblemIds and NotInProblemIds both use id, while
        /// KpId is paired with the KpIds column and KpIds with the KPID column.
        /// </summary>
        private void BizAndPhi()
        {
            Map("ProblemType", "ProbTypeID");
            Map("ProblemIds", "id");
            Map("NotInProblemIds", "id");
            Map("KpId", "KpIds");
            Map("ProbTypeName", "ProblemTypeName");
            Map("ProblemKeywords", "ProContentText");
            Map("KpIds", "KPID");
            Map("DifficultyOfDouble", "Difficulty");
            Map("AttachData", "ProblemData");
            Map("AttachFileName", "FilePath");
            Map("IsNotFixedPaperProblem", "PaperID");
            Map("GenerateCount", "GenerateCount");
            Map("PersonalProblemLibId", "UserProbLibId");
            Map("States", "State");
        }
        public IList<Problem> FindAll()
        {
            return FindAll_Base(view_Brief);
        }
        /// <summary>
        /// index and count select the page, and total is passed by ref so FindBy_Base can fill it.
        /// </summary>
        public IList<Problem> FindAll(int index, int count, ref int total)
        {
            return FindAll_Base(view_Brief, index, count, ref total);
        }
        private static readonly string sp_delete = "sp_DeleteProblem";
        private static readonly string view_Brief_KP = "view_ProblemBrief_Kp";
        private static readonly string view_Brief_KP_Lib = "view_ProblemLibBrief_Kp";
        private static readonly string view_Brief_Lib = "View_ProblemLibBrief";

        public IList<Problem> FindBy(Framework.Model.Query query, IEnumerable<string> columnNames = null)
        {
            return FindBy_Base(query, view_Brief_KP, columnNames);
        }

        /// <summary>
        /// The detail flag picks between the detail view and the bare ProbInfo table.
        /// </summary>
        public IList<Problem> FindBy(Framework.Model.Query query, bool detail, IEnumerable<string> columnNames = null)
        {
            if (detail)
                return FindBy_Base(query, view_Detail, columnNames);
            else
                return FindBy_Base(query, tableName, columnNames);
        }

        public IList<Problem> FindBy(Framework.Model.Query query, int index, int count, ref int total)
        {
            return FindBy_Base(query, index, count, ref total, view_Brief_KP);
        }

        /// <summary>
        /// Picks a view from withKP, isPersonalLib and the query's criteria, then runs a paged read
        /// with distinct forwarded to FindBy_Base.
        /// </summary>
        public IList<Problem> FindBy(Framework.Model.Query query, int index, int count, ref int total, bool withKP, bool isPersonalLib = false, bool distinct = false)
        {
             
           
            // The starting choice assumes knowledge-point data is wanted; the personal library has
            // its own view.
            var view = isPersonalLib == true ? view_Brief_KP_Lib : view_Brief_KP;

            // Without knowledge points the brief view of the same library kind is used.
            if (!withKP)
            {
                if (isPersonalLib)
                {
                    view = view_Brief_Lib;
                }
                else
                {
                    view = view_Brief;
                }
            }

            // Any AND criterion whose property name contains kpid in any letter case forces a KP
            // view again, even when withKP is false. Example: withKP false, isPersonalLib true and
            // a criterion on KpIds gives kpids, which contains kpid, so view_Brief_KP_Lib is used.
            if (query.AndCriterias.Exists(temp => temp.propertyName.ToLower().Contains("kpid")))
            {
                if (isPersonalLib)
                {
                    view = view_Brief_KP_Lib;
                }
                else
                {
                    view = view_Brief_KP;
                }
            }

            return FindBy_Base(query, index, count, ref total, view, null, CommandType.Text, distinct);
        }

        /// <summary>
        /// showDetail false reads the base table and ignores propertyNames; true reads the detail
        /// view limited to propertyNames when given.
        /// </summary>
        public Problem FindBy(int id, IEnumerable<string> propertyNames = null, bool showDetail = true)
        {
            return showDetail ? FindBy_Base(view_Detail, id, propertyNames) : FindBy_Base(tableName, id);
        }

        /// <summary>
        /// Inserts a problem and all its dependent rows as one unit and returns the new problem id;
        /// idIgnore is passed on to Add_Base.
        /// </summary>
        public int AddFullEntity(Problem entity, bool idIgnore = true)
        {
            int problemId = -1;
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                // The base row goes first because every dependent row below needs its id.
                problemId = Add_Base(entity, tableName, idIgnore: idIgnore);
                ProblemContent pc = new ProblemContent()
                {
                    Content = entity.ProContent,
                    ProContentText = entity.ProContentText,
                    DownLoadFileExtensionName = entity.DownLoadFileExtensionName,
                    UploadFileExtensionName = entity.UploadFileExtensionName,
                    IsUploadFileSameWithDownloadFile = entity.IsUploadFileSameWithDownloadFile,
                    JudgeStandardCount = entity.JudgeStandardCount,
                    JudgeStandard = entity.JudgeStandard,
                    ProDetail = entity.ProDetail,
                    ProblemID = problemId,
                    ProDetailText = entity.ProDetailText,
                    FingerPrintCode = entity.FingerPrintCode,
                    AnswerBin = entity.AnswerBin,
                };

                // The upload extension comes from the attachment name only when
                // IsUploadFileSameWithDownloadFile is true and a name exists; otherwise the
                // entity's own value is kept. The extension is the text after the last dot:
                // data.tar.gz gives gz, and a name with no dot gives the whole name, since
                // LastIndexOf returns -1 and Substring then starts at 0.
                if (pc.IsUploadFileSameWithDownloadFile != null)
                {
                    if ((bool)pc.IsUploadFileSameWithDownloadFile && !string.IsNullOrEmpty(entity.AttachFileName))
                    {
                        pc.UploadFileExtensionName = entity.AttachFileName.Substring(entity.AttachFileName.LastIndexOf('.') + 1);
                    }
                    else
                    {
                        pc.UploadFileExtensionName = entity.UploadFileExtensionName;
                    }
                }
                else
                {
                    pc.UploadFileExtensionName = entity.UploadFileExtensionName;
                }
                // When an attachment name exists, it overrides the download extension copied in
                // the initializer.
                if (!string.IsNullOrEmpty(entity.AttachFileName))
                {
                    pc.DownLoadFileExtensionName = entity.AttachFileName.Substring(entity.AttachFileName.LastIndexOf('.') + 1);
                }
                new ProblemContentDAL().Add(pc, true);

                // An attachment row is written only when an attachment name is present.
                if (!string.IsNullOrEmpty(entity.AttachFileName))
                {
                    ProblemAttach pa = new ProblemAttach()
                    {
                        AttachType = entity.AttachFileName.Substring(entity.AttachFileName.LastIndexOf('.') + 1),
                        FilePath = entity.AttachFileName,
                        ProblemAttachment = entity.AttachData,
                        ProblemID = problemId,
                    };
                    new ProblemAttachDAL().Add(pa, true);
                }

                // One Prob_KP object is reused: its KPId is changed and it is added once per id in
                // KPIDs.
                Prob_KP kp = new Prob_KP()
                {
                    Difficulty = entity.Difficulty,
                    Exposal = entity.ExposalDate,
                    ProblemID = problemId,
                    ProblemTypeId = entity.ProbTypeID,
                    State = entity.State,
                    UseTime = entity.UsedCount,
                };


                Prob_KPDAL pkpDao = new Prob_KPDAL();
                // KPIDs must be a comma-separated list of integers, so 3,7 inserts two rows. A
                // null KPIDs throws NullReferenceException and an empty string throws
                // FormatException from Convert.ToInt32, which leaves the scope uncompleted.
                foreach (var t in entity.KPIDs.Split(','))
                {
                    kp.KPId = Convert.ToInt32(t);
                    pkpDao.Add(kp, true);
                }
                //extend properties
                ProblemExtendPropertiesDAL pedao = new ProblemExtendPropertiesDAL();
                if (entity.ExtendProperties != null && entity.ExtendProperties.Count > 0)
                {
                    // Every extend property is given the new problem id before the batch insert.
                    entity.ExtendProperties.ForEach(item => item.ProblemId = problemId);
                    pedao.Add(entity.ExtendProperties, true);
                }

                // Complete is the last step; if anything above throws, disposing the uncompleted
                // scope rolls back every insert.
                trans.Complete();
            }
            return problemId;
        }


        #region 和线程并发测试相关代码
        /// <summary>
        /// 写了系列的返回int的方法，用于测试构建题目的效率
        /// </summary>
        public int AddBasicInfo(Problem entity, bool idIgnore)
        {
            return Add_Base(entity, tableName, idIgnore: idIgnore);
        }

        #endregion



        public void Remove(int id)
        {
            // Deletion runs the sp_DeleteProblem stored procedure with the id rather than a plain
            // delete on ProbInfo.
            Remove_Base(id, sp_delete, CommandType.StoredProcedure);
        }

        /// <summary>
        /// Updates a stored problem and replaces its content, knowledge-point, attachment and
        /// extend-property rows. problem.Id must have a value, or .Value throws.
        /// </summary>
        public void Save(Problem problem)
        {
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                // The old detail is read before Save_Base so it still holds the stored values,
                // which serve as fallbacks for null fields and for the KPIDs comparison.
                var oldProb = FindBy_Base(view_Detail, problem.Id.Value);
                Save_Base(problem, tableName);

                // Unlike AddFullEntity, DownLoadFileExtensionName is set only when an attachment
                // name exists.
                ProblemContent pc = new ProblemContent();
                pc.Content = problem.ProContent;
                pc.ProContentText = problem.ProContentText;
                pc.ProDetail = problem.ProDetail;
                pc.ProDetailText = problem.ProDetailText;
                pc.JudgeStandardCount = problem.JudgeStandardCount;
                pc.JudgeStandard = problem.JudgeStandard;
                pc.FingerPrintCode = problem.FingerPrintCode;
                pc.IsUploadFileSameWithDownloadFile = problem.IsUploadFileSameWithDownloadFile;
                pc.AnswerBin = problem.AnswerBin;
                // Same upload-extension rule as in AddFullEntity.
                if (pc.IsUploadFileSameWithDownloadFile != null)
                {
                    if ((bool)pc.IsUploadFileSameWithDownloadFile && !string.IsNullOrEmpty(problem.AttachFileName))
                    {
                        pc.UploadFileExtensionName = problem.AttachFileName.Substring(problem.AttachFileName.LastIndexOf('.') + 1);
                    }
                    else
                    {
                        pc.UploadFileExtensionName = problem.UploadFileExtensionName;
                    }
                }
                else
                {
                    pc.UploadFileExtensionName = problem.UploadFileExtensionName;
                }
                if (!string.IsNullOrEmpty(problem.AttachFileName))
                {
                    pc.DownLoadFileExtensionName = problem.AttachFileName.Substring(problem.AttachFileName.LastIndexOf('.') + 1);
                }
                var pcfilter = new Filter_ProContent();
                pcfilter.ProblemID = problem.Id;
                // The content row to update is located by ProblemID through pcfilter.
                new ProblemContentDAL().Save(pc, pcfilter.ConvertToQuery());

                // A missing Difficulty is taken from the stored problem before it is used below.
                problem.Difficulty = problem.Difficulty.HasValue ? problem.Difficulty.Value : oldProb.Difficulty;
                // Nullable fields fall back to the stored values. Difficulty becomes RightCount /
                // UsedCount when UsedCount is above zero, with *1.0 avoiding integer division: 3
                // right of 4 uses gives 0.75 rather than 0. A null or zero UsedCount keeps
                // problem.Difficulty.
                Prob_KP kp = new Prob_KP()
                {
                    Difficulty = problem.UsedCount > 0 ? (problem.RightCount * 1.0 / problem.UsedCount) : problem.Difficulty,
                    ProblemID = problem.Id.Value,
                    ProblemTypeId = problem.ProbTypeID == null ? oldProb.ProbTypeID : problem.ProbTypeID.Value,
                    State = problem.State == null ? oldProb.State : problem.State.Value,
                    UseTime = problem.UsedCount == null ? oldProb.UsedCount : problem.UsedCount.Value,
                    Exposal = problem.ExposalDate == null ? oldProb.ExposalDate : problem.ExposalDate.Value,
                };

                Prob_KPDAL pkpDao = new Prob_KPDAL();
                Filter_Prob_KP pkpFilter = new Filter_Prob_KP() { ID = problem.Id.Value };
                // KP rows are rebuilt only when KPIDs is non-empty and differs as a string from
                // the stored one. The comparison is textual, so 1,2 against 2,1 counts as a
                // change. Otherwise the existing rows are updated in place.
                if (!string.IsNullOrEmpty(problem.KPIDs) && problem.KPIDs != oldProb.KPIDs)
                {

                    // All KP rows of the problem are deleted first, so ids dropped from the list
                    // do not remain.
                    pkpDao.Remove(pkpFilter.ConvertToQuery());
                    foreach (var t in problem.KPIDs.Split(','))
                    {
                        kp.KPId = Convert.ToInt32(t);
                        pkpDao.Add(kp, true);
                        
                    }
                }
                else
                {
                    pkpDao.Save(kp, pkpFilter.ConvertToQuery());

                }



                //update attch

                ProblemAttachDAL paDao = new ProblemAttachDAL();
                // Existence is checked with paFilter; the update and the delete below use the
                // query from pcfilter, which carries the same problem id.
                Filter_ProAttach paFilter = new Filter_ProAttach() { ProblemID = problem.Id.Value };

                // A problem saved without AttachFileName loses its stored attachment, because the
                // else branch removes it.
                if (!string.IsNullOrEmpty(problem.AttachFileName))
                {
                    ProblemAttach pa = new ProblemAttach();
                    pa.FilePath = problem.AttachFileName;
                    pa.ProblemAttachment = problem.AttachData;
                    pa.ProblemID = problem.Id.Value;
                    pa.AttachType = problem.AttachFileName.Substring(problem.AttachFileName.LastIndexOf('.') + 1);

                    if (paDao.FindBy(paFilter.ConvertToQuery()).Count == 0)
                    {
                        paDao.Add(pa, true);
                    }
                    else
                    {
                        paDao.Save(pa, pcfilter.ConvertToQuery());
                    }


                }
                else
                {
                    paDao.Remove(pcfilter.ConvertToQuery());
                }

                //update extend properties
                ProblemExtendPropertiesDAL pedao = new ProblemExtendPropertiesDAL();
                Filter_ExtendProperty peFilter = new Filter_ExtendProperty { ProblemId = problem.Id.Value };
                // Extend properties are always deleted and then re-added, so a null or empty list
                // clears them.
                pedao.Remove(peFilter.ConvertToQuery());
                if (problem.ExtendProperties != null && problem.ExtendProperties.Count > 0)
                {
                    problem.ExtendProperties.ForEach(item => item.ProblemId = problem.Id.Value);
                    pedao.Add(problem.ExtendProperties, true);
                }

                // As in AddFullEntity, an exception before this point rolls back every change made
                // in the scope.
                trans.Complete();
            }
        }

        /// <summary>
        /// Updates only the base row and the knowledge-point rows, leaving content, attachment and
        /// extend properties untouched; problem.Id must have a value.
        /// </summary>
        public void SaveProperty(Problem problem)
        {
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                Save_Base(problem, tableName);

                Prob_KPDAL pkpDao = new Prob_KPDAL();
                Filter_Prob_KP pkpFilter = new Filter_Prob_KP() { ID = problem.Id.Value };
                // KP rows are rebuilt whenever KPIDs is non-empty, without the comparison with the
                // stored list that Save makes.
                if (!string.IsNullOrEmpty(problem.KPIDs))
                {
                    // The current values are read after Save_Base, inside the same scope. They
                    // only seed the rebuilt rows, which the Save at the end then updates with the
                    // problem's own values.
                    var oldProb = FindBy(problem.Id.Value);
                    Prob_KP kp = new Prob_KP()
                    {
                        State = oldProb.State,
                        Difficulty = oldProb.Difficulty,
                        Exposal = oldProb.ExposalDate,
                        ProblemTypeId = oldProb.ProbTypeID,
                        ProblemID = oldProb.Id,
                        UseTime=oldProb.UsedCount,
                    };
                    pkpDao.Remove(pkpFilter.ConvertToQuery());
                    foreach (var t in problem.KPIDs.Split(','))
                    {
                        kp.KPId = Convert.ToInt32(t);
                        pkpDao.Add(kp, true);
                    }
                }

                //update
                Prob_KP newKp = new Prob_KP()
                {
                    State = problem.State,
                    Difficulty = problem.Difficulty,
                    Exposal = problem.ExposalDate,
                    ProblemTypeId = problem.ProbTypeID,
                    ProblemID = problem.Id,
                    UseTime=problem.UsedCount,
                };
                pkpDao.Save(newKp, pkpFilter.ConvertToQuery());
                trans.Complete();
            }
        }

        /// <summary>
        /// 更改多个题目的属性
        /// 注意 如果存在着其他需要更改的属性更改或者之后更改题目属性应该考虑将更改修改放入到一个事务中
        /// 现在只处理题目属性更改，所以没有放事务，
        /// </summary>
        /// <param name="problems"></param>
        public void SaveProperty(IEnumerable<Problem> problems)
        {
            // Each problem gets its own scope, so if one throws, the loop stops and earlier
            // problems stay committed, unless the caller holds an ambient transaction that the
            // Required option joins.
            foreach (var problem in problems)
            {
                SaveProperty(problem);
            }
        }

    }
}
