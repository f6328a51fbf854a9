/*
 * Exercises the problem, paper and exam data-access classes against a shared database: each test
 * writes its own rows and reads them back through the same or sibling DAL classes. Problems come
 * from one helper that fills content, knowledge-point ids, an optional attachment and two extend
 * properties, so assertions can count rows in each child table. Several tests check all-or-nothing
 * writes by forcing a failure part-way and then searching for a marker value that only the failed
 * write could have stored. The exam test also swaps static directory paths and the connection
 * string.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using BELDARIO.Exam.Enum;
using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.SQLServerDAL;
using Framework.Model;
using Xunit;
using static BELDARIO.Exam.Tests.GenericDalTests;

namespace BELDARIO.Exam.Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one after another, so these tests never interleave their
    /// database writes. Rows from other tests can still exist, which is why some totals are checked
    /// with &gt;= rather than equality.
    /// </summary>
    [Collection("Database")]
    public class ProblemPaperExamTests
    {
        /// <summary>
        /// Gives the problem two extend properties and, for any non-null attach (including ""),
        /// three bytes of attachment data, so later assertions can count child rows. The
        /// knowledge-point ids go through unparsed, as a comma-separated string.
        /// </summary>
        private static Problem NewProblem(string text, string kpids, string attach = null)
        {
            return new Problem
            {
                ProbTypeID = 1, State = 1, Difficulty = 0.5, ProContent = "<p>" + text + "</p>", ProContentText = text,
                JudgeStandard = "A", JudgeStandardCount = 1, KPIDs = kpids, AttachFileName = attach,
                AttachData = attach == null ? null : new byte[] { 1, 2, 3 },
                ExtendProperties = new List<ProblemExtendProperties> { new ProblemExtendProperties(), new ProblemExtendProperties() },
            };
        }

        [Fact]
        public void AddFullEntityWritesAllPartsWithExtensionRules()
        {
            var dal = new ProblemDAL();
            // The file name has two dots, so the expected "zip" extension is the part after the
            // last dot, not after the first.
            var problem = NewProblem("full", "11,12", "dir/a.b.zip");
            // With this flag set, the expected upload extension is "zip", copied from the download
            // extension, and the "doc" set below is not what is read back.
            problem.IsUploadFileSameWithDownloadFile = true;
            problem.UploadFileExtensionName = "doc";
            int id = dal.AddFullEntity(problem);
            var read = dal.FindBy(id);
            Assert.Equal(("full", "A", "zip", "zip", "dir/a.b.zip", "11,12"),
                (read.ProContentText, read.JudgeStandard, read.DownLoadFileExtensionName, read.UploadFileExtensionName, read.AttachFileName, read.KPIDs));
            Assert.Equal(new byte[] { 1, 2, 3 }, read.AttachData);
            Assert.Equal(2, new ProblemExtendPropertiesDAL().FindBy(Where("ProblemId", id)).Count);

            // An empty attachment name still carries data from the helper, yet no attachment row
            // is expected, and the two extensions are read back exactly as set.
            problem = NewProblem("empty attachment", "11", "");
            problem.IsUploadFileSameWithDownloadFile = false;
            problem.UploadFileExtensionName = "doc";
            problem.DownLoadFileExtensionName = "txt";
            id = dal.AddFullEntity(problem);
            read = dal.FindBy(id);
            Assert.Equal(("doc", "txt"), (read.UploadFileExtensionName, read.DownLoadFileExtensionName));
            Assert.Empty(new ProblemAttachDAL().FindBy(Where("ProblemID", id)));
        }

        [Fact]
        public void AddFullEntityRollsBackOnBadKnowledgePoint()
        {
            // "x" cannot be parsed as a knowledge-point id. GenerateCount 5101, the content text
            // and the file path act as markers: if any of the three rows was written before the
            // parse failed, one of the searches below would find it.
            var problem = NewProblem("rollback-5101", "11,x", "a.zip");
            problem.GenerateCount = 5101;
            Assert.Throws<FormatException>(() => new ProblemDAL().AddFullEntity(problem));
            Assert.Empty(new ProblemDAL().FindBy(Where("GenerateCount", 5101), false));
            Assert.Empty(new ProblemContentDAL().FindBy(Where("ProContentText", "rollback-5101")));
            Assert.Empty(new ProblemAttachDAL().FindBy(Where("FilePath", "a.zip")));
        }

        [Fact]
        public void AddBasicInfoWritesProbInfoOnly()
        {
            var dal = new ProblemDAL();
            // The basic-info-only path must still return a usable id, yet leave no content row
            // behind.
            int id = dal.AddBasicInfo(NewProblem("basic", "11"), true);
            Assert.Equal(1, dal.FindBy(id, null, false).State);
            Assert.Empty(new ProblemContentDAL().FindBy(Where("ProblemID", id)));
        }

        [Fact]
        public void ProblemReadsUseTheirViews()
        {
            var dal = new ProblemDAL();
            int id = dal.AddFullEntity(NewProblem("reads", "13,14"));
            Assert.Contains(dal.FindAll(), p => p.Id == id && p.ProContentText == "reads");
            int total = 0;
            Assert.Single(dal.FindAll(0, 1, ref total));
            Assert.True(total >= 1);
            // One row per knowledge point: ids 13 and 14 give two rows for the single problem.
            Assert.Equal(2, dal.FindBy(Where("ProblemIds", new[] { id })).Count);
            // The boolean picks whether content is joined in: true gives one row carrying the
            // text, false gives one row whose ProContentText is null.
            Assert.Equal("reads", Assert.Single(dal.FindBy(Where("ProblemIds", new[] { id }), true)).ProContentText);
            Assert.Null(Assert.Single(dal.FindBy(Where("ProblemIds", new[] { id }), false)).ProContentText);
            // Only the named field is filled, so State stays null even though the stored value is
            // 1.
            var some = dal.FindBy(id, new[] { "ProContentText" });
            Assert.Equal(("reads", null), (some.ProContentText, some.State));
            Assert.Null(dal.FindBy(id, new[] { "ProContentText" }, false).ProContentText);
        }

        [Fact]
        public void PagedFindByChoosesViewByKnowledgePointsLibraryAndDistinct()
        {
            var dal = new ProblemDAL();
            int inLib = dal.AddFullEntity(NewProblem("lib", "21,22"));
            int notInLib = dal.AddFullEntity(NewProblem("nolib", "21"));
            new PersonalProblemLibDAL().Add(new PersonalProblemLib { ProblemId = inLib });
            Func<Query> both = () => Where("ProblemIds", new[] { inLib, notInLib });
            int total = 0;

            // With the knowledge-point view, rows multiply by knowledge point: "21,22" gives 2 and
            // "21" gives 1, so 3 in all. The distinct flag on the next call folds them back to 2.
            Assert.Equal(3, dal.FindBy(both(), 0, 10, ref total, true).Count);
            Assert.Equal(2, dal.FindBy(both(), 0, 10, ref total, true, false, true).Count);
            Assert.Equal(2, dal.FindBy(both(), 0, 10, ref total, false).Count);
            var query = both();
            // Only inLib carries knowledge point 22, so the filter leaves it alone.
            query.AddAndCriterion(new Criterion("KpIds", new[] { 22 }));
            Assert.Equal(inLib, Assert.Single(dal.FindBy(query, 0, 10, ref total, false)).Id);
            // The library flag keeps only problems with a personal-library row and fills
            // PersonalProblemLibId.
            var lib = Assert.Single(dal.FindBy(both(), 0, 10, ref total, false, true));
            Assert.Equal(inLib, lib.Id);
            Assert.NotNull(lib.PersonalProblemLibId);
            // Knowledge-point view and library together give inLib's two knowledge-point rows, and
            // total counts those 2 rows.
            Assert.Equal(2, dal.FindBy(both(), 0, 10, ref total, true, true).Count);
            Assert.Equal(2, total);
        }

        [Fact]
        public void SaveUpdatesAllPartsInOneTransaction()
        {
            var dal = new ProblemDAL();
            int id = dal.AddFullEntity(NewProblem("before", "31,32", "a.txt"));
            var changed = new Problem
            {
                Id = id, State = 2, ProContentText = "after", KPIDs = "33", AttachFileName = "b.pdf", AttachData = new byte[] { 9 },
                ExtendProperties = new List<ProblemExtendProperties> { new ProblemExtendProperties() },
            };
            // KPIDs "33" replaces both old rows, the attachment is swapped, and its download
            // extension is taken from "b.pdf". The single extend property replaces the two written
            // by the helper.
            dal.Save(changed);
            var read = dal.FindBy(id);
            Assert.Equal((2, "after", "33", "b.pdf", "pdf"), (read.State.Value, read.ProContentText, read.KPIDs, read.AttachFileName, read.DownLoadFileExtensionName));
            Assert.Single(new ProblemExtendPropertiesDAL().FindBy(Where("ProblemId", id)));

            // Only Difficulty is set. The expected result keeps KPIDs "33" but drops the
            // attachment and all extend properties, and the difficulty reaches the knowledge-point
            // row.
            dal.Save(new Problem { Id = id, Difficulty = 0.9 });
            read = dal.FindBy(id);
            Assert.Equal(("33", null), (read.KPIDs, read.AttachFileName));
            Assert.Equal(0.9, Assert.Single(new Prob_KPDAL().FindBy(Where("ID", id))).Difficulty);
            Assert.Empty(new ProblemExtendPropertiesDAL().FindBy(Where("ProblemId", id)));
        }

        [Fact]
        public void SavePropertyRebuildsKnowledgePointRows()
        {
            var dal = new ProblemDAL();
            int first = dal.AddFullEntity(NewProblem("prop1", "41"));
            int second = dal.AddFullEntity(NewProblem("prop2", "41"));
            // Setting KPIDs drops the row for 41 and writes rows for 42 and 43, each carrying the
            // new State 3.
            dal.SaveProperty(new Problem { Id = first, State = 3, KPIDs = "42,43" });
            Assert.Equal(new int?[] { 42, 43 }, new Prob_KPDAL().FindBy(Where("ID", first)).Select(k => k.KPId).OrderBy(k => k));
            Assert.All(new Prob_KPDAL().FindBy(Where("ID", first)), k => Assert.Equal(3, k.State));

            // The array form updates every listed problem and pushes the State into each problem's
            // knowledge-point rows.
            dal.SaveProperty(new[] { new Problem { Id = first, State = 4 }, new Problem { Id = second, State = 4 } });
            Assert.All(dal.FindBy(Where("ProblemIds", new[] { first, second }), false), p => Assert.Equal(4, p.State));
            Assert.All(new Prob_KPDAL().FindBy(Where("ID", second)), k => Assert.Equal(4, k.State));
        }

        [Fact]
        public void RemoveDeletesProblemWithItsChildRows()
        {
            var dal = new ProblemDAL();
            int id = dal.AddFullEntity(NewProblem("remove", "51", "r.zip"));
            // A paper detail and a library row referencing the problem are created, so the checks
            // below show that Remove clears those references as well as the problem's own tables.
            int paper = new PaperDAL().Add(new Paper { ProbsCollection = new List<PaperDetails> { new PaperDetails { ProblemId = id, InnerIndex = 1 } } });
            new PersonalProblemLibDAL().Add(new PersonalProblemLib { ProblemId = id });
            dal.Remove(id);
            Assert.Null(dal.FindBy(id, null, false));
            Assert.Empty(new ProblemContentDAL().FindBy(Where("ProblemID", id)));
            Assert.Empty(new ProblemAttachDAL().FindBy(Where("ProblemID", id)));
            Assert.Empty(new Prob_KPDAL().FindBy(Where("ID", id)));
            Assert.Empty(new ProblemExtendPropertiesDAL().FindBy(Where("ProblemId", id)));
            Assert.Empty(new PaperDAL().FindBy(paper).ProbsCollection);
            Assert.Empty(new PersonalProblemLibDAL().FindBy(Where("ProblemId", id)));

            id = dal.AddFullEntity(NewProblem("base remove", "51"));
            // The query form of Remove is expected to clear the same tables as removal by id.
            dal.Remove(Where("ProblemIds", new[] { id }));
            Assert.Null(dal.FindBy(id, null, false));
            Assert.Empty(new ProblemContentDAL().FindBy(Where("ProblemID", id)));
            Assert.Empty(new Prob_KPDAL().FindBy(Where("ID", id)));
        }

        [Fact]
        public void PaperAddFindSaveWithDetails()
        {
            var dal = new PaperDAL();
            // Three bare problems exist only so paper details can reference real problem ids.
            var p = Enumerable.Range(0, 3).Select(i => new ProblemDAL().AddBasicInfo(new Problem { State = 1 }, true)).ToArray();
            var paper = new Paper
            {
                AuditorName = "auditor",
                ProbsCollection = new List<PaperDetails> { new PaperDetails { ProblemId = p[1], InnerIndex = 2 }, new PaperDetails { ProblemId = p[0], InnerIndex = 1 } },
            };
            int id = dal.Add(paper);
            var read = dal.FindBy(id);
            Assert.Equal("auditor", read.AuditorName);
            Assert.Equal(new int?[] { p[0], p[1] }, read.ProbsCollection.Select(d => d.ProblemId));
            Assert.All(read.ProbsCollection, d => Assert.Equal(id, d.PaperId));

            // A non-empty collection replaces every existing detail.
            dal.Save(new Paper { Id = id, ProbsCollection = new List<PaperDetails> { new PaperDetails { ProblemId = p[2], InnerIndex = 1 } } });
            Assert.Equal(p[2], Assert.Single(dal.FindBy(id).ProbsCollection).ProblemId);
            // An empty collection leaves the details untouched while AuditorName is still updated.
            dal.Save(new Paper { Id = id, AuditorName = "second", ProbsCollection = new List<PaperDetails>() });
            read = dal.FindBy(id);
            Assert.Equal(("second", p[2]), (read.AuditorName, Assert.Single(read.ProbsCollection).ProblemId));
            Assert.Null(dal.FindBy(int.MaxValue));

            // A detail of a missing problem fails its insert: nothing of the Add or Save is kept.
            var bad = new List<PaperDetails> { new PaperDetails { ProblemId = p[0], InnerIndex = 1 }, new PaperDetails { ProblemId = int.MaxValue, InnerIndex = 2 } };
            Assert.Throws<SqlException>(() => dal.Add(new Paper { AuditorName = "half written", ProbsCollection = bad }));
            // A paper with a null ProbsCollection also makes Add throw. The check that follows
            // expects neither failed Add to have left a row under this name.
            Assert.Throws<NullReferenceException>(() => dal.Add(new Paper { AuditorName = "half written" }));
            Assert.Empty(dal.FindBy(Where("AuditorName", "half written")));
            // A failed Save must leave the auditor name and details from the previous successful
            // Save.
            Assert.Throws<SqlException>(() => dal.Save(new Paper { Id = id, AuditorName = "third", ProbsCollection = bad }));
            read = dal.FindBy(id);
            Assert.Equal(("second", p[2]), (read.AuditorName, Assert.Single(read.ProbsCollection).ProblemId));
        }

        [Fact]
        public void PaperRemoveDeletesProblemsOfUniPaperOnly()
        {
            var papers = new PaperDAL();
            var problems = new ProblemDAL();
            int normal = papers.Add(new Paper { PaperType = Enum_UniPaperType.Normal, ProbsCollection = new List<PaperDetails>() });
            // Only the UniProblemDetail paper type is expected to take its problems with it on
            // Remove.
            int uni = papers.Add(new Paper { PaperType = Enum_UniPaperType.UniProblemDetail, ProbsCollection = new List<PaperDetails>() });
            // The problem on the normal paper has only basic info, and it must survive its paper's
            // removal.
            int kept = problems.AddBasicInfo(new Problem { State = 1, PaperID = normal }, true);
            var problem = NewProblem("uni paper", "61");
            problem.PaperID = uni;
            int removed = problems.AddFullEntity(problem);
            papers.Save(new Paper { Id = normal, ProbsCollection = new List<PaperDetails> { new PaperDetails { ProblemId = kept, InnerIndex = 1 } } });
            papers.Save(new Paper { Id = uni, ProbsCollection = new List<PaperDetails> { new PaperDetails { ProblemId = removed, InnerIndex = 1 } } });

            papers.Remove(normal);
            papers.Remove(uni);
            Assert.Empty(papers.FindBy(Where("Ids", new[] { normal, uni })));
            Assert.NotNull(problems.FindBy(kept, null, false));
            Assert.Null(problems.FindBy(removed, null, false));
            Assert.Empty(new PaperDetailsDAL().FindBy(Where("PaperId", new[] { normal, uni })));
            Assert.Empty(new ProblemContentDAL().FindBy(Where("ProblemID", removed)));
            Assert.Empty(new Prob_KPDAL().FindBy(Where("ID", removed)));
        }

        [Fact]
        public void ProbKPIdNotInExcludesProblem()
        {
            var ids = new[] { "71", "72", "73" }.Select(kp => new ProblemDAL().AddFullEntity(NewProblem("kp " + kp, kp))).ToArray();
            var query = Where("KPIds", new[] { 71, 72, 73 });
            // ID_NotIn drops ids[1] even though its knowledge point 72 matches, leaving the
            // problems for 71 and 73.
            query.AddAndCriterion(new Criterion("ID_NotIn", new[] { ids[1] }));
            Assert.Equal(new int?[] { ids[0], ids[2] }, new Prob_KPDAL().FindBy(query).Select(k => k.ProblemID).OrderBy(i => i));
        }

        [Fact]
        public void ExamReadsAndCountInTable()
        {
            var dal = new ExamDAL();
            // ExamMode takes 0, 1, 2 from the index, so the third exam is later read back with
            // mode 2 and its own end time.
            var ids = Enumerable.Range(0, 3).Select(i => dal.Add(new Exams { ExamName = "Exam " + i, ExamMode = i, ExamState = 1, ExamEndTime = new DateTime(2026, 1, 1 + i), JudgerList = "7,8" })).ToArray();
            var two = Where("IDs", ids.Take(2).ToArray());
            Assert.Equal(2, dal.FindBy(two).Count);
            Assert.Equal(2, dal.FindBy(two, true).Count);
            int total = 0;
            // With 1 and 1 one row is returned, while total still counts both exams that match the
            // filter.
            Assert.Single(dal.FindBy(two, 1, 1, ref total));
            Assert.Equal(2, total);
            // Starting at 1 with room for 5 leaves only the second of the two exams, with either
            // flag value.
            Assert.Equal(ids[1], Assert.Single(dal.FindBy(two, 1, 5, ref total, true)).Id);
            Assert.Equal(ids[1], Assert.Single(dal.FindBy(two, 1, 5, ref total, false)).Id);
            var exam = dal.FindBy(ids[2]);
            Assert.Equal((ids[2], "Exam 2", 2, 1, new DateTime(2026, 1, 3), "7,8"), (exam.Id.Value, exam.ExamName, exam.ExamMode.Value, exam.ExamState.Value, exam.ExamEndTime.Value, exam.JudgerList));
            Assert.Equal(ids[2], dal.FindBy(ids[2], true, new[] { "Id" }).Id);

            Assert.Equal(2, dal.CountInTable(two));
            // Other tests in the collection may have added exams, so only a lower bound of this
            // test's three rows is checked.
            Assert.True(dal.CountInTable(new Query()) >= 3);
        }

        [Fact]
        public void ExamRemoveDeletesRowsAndFolders()
        {
            string root = Path.Combine(Path.GetTempPath(), "exam-remove-" + Guid.NewGuid().ToString("N"));
            // These static paths are changed before the DAL is created and are not restored, so
            // they point at this test's temporary root for the rest of the run.
            AnswerSheetDetailDAL.SetSubjectAnswerFileDirectory(root + "/subject");
            ExamDAL.PackageDirectory = root + "/package";
            ExamDAL.AnswerFilesDirectory = root + "/answers";
            var dal = new ExamDAL();
            int byId = dal.Add(new Exams());
            int byQuery = dal.Add(new Exams());
            // Each exam owns four folders named by its id: a subject folder, package exam and
            // result folders, and an answers folder.
            Func<int, string[]> folders = id => new[] { "subject/", "package/exam/", "package/result/", "answers/" }.Select(f => Path.Combine(root, f + id)).ToArray();
            foreach (var folder in folders(byId).Concat(folders(byQuery)))
            {
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "file.txt"), "x");
            }

            // With the row delete failing, the files stay.
            string reachable = ConnectionClass.ConnectionString;
            // The connection string is restored right after construction. The test relies on the
            // DAL keeping the unreachable string it was built with, so only this instance fails.
            ConnectionClass.ConnectionString = "Data Source=127.0.0.1,1;Connect Timeout=1";
            var unreachable = new ExamDAL();
            ConnectionClass.ConnectionString = reachable;
            Assert.Throws<SqlException>(() => unreachable.Remove(byId));
            // The folders must still exist after the failed row delete, so folders are removed
            // only once the rows are gone.
            Assert.All(folders(byId), f => Assert.True(Directory.Exists(f), f));

            dal.Remove(byId);
            // The query form of Remove must delete folders exactly as removal by id does.
            dal.Remove(Where("IDs", new[] { byQuery }));
            Assert.Null(dal.FindBy(byId, true));
            Assert.Null(dal.FindBy(byQuery, true));
            Assert.All(folders(byId).Concat(folders(byQuery)), f => Assert.False(Directory.Exists(f), f));
            // The folder checks above run before this recursive delete of the temporary root,
            // which would otherwise hide them.
            Directory.Delete(root, true);
        }
    }
}
