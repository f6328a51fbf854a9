/*
 * Runs the answer-sheet, score and user DALs against the shared database. Small helpers insert
 * problems, sheets and details for one exam number, then a DAL call or stored procedure runs, and
 * the rows read back are compared with hand-worked values. The constructor points the static
 * subjective-answer directory at a new temporary folder, and Dispose clears that setting and
 * deletes the folder. Because the setting is static, the Database collection's serial test runs
 * keep one test from replacing another's directory mid-run.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.SQLServerDAL;
using Framework.Model;
using Xunit;
using static BELDARIO.Exam.Tests.GenericDalTests;

namespace BELDARIO.Exam.Tests
{
    /// <summary>
    /// Subjective-answer files and the stored-procedure jobs on answer sheets, scores and users.
    /// Exams 6001 to 6015 are these tests' own; each test has a fresh answer directory.
    /// </summary>
    [Collection("Database")]
    public class AnswerSheetJobTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each fact gets its own empty folder.
        /// </summary>
        private readonly string directory = Directory.CreateTempSubdirectory("answers").FullName;

        public AnswerSheetJobTests()
        {
            AnswerSheetDetailDAL.SetSubjectAnswerFileDirectory(directory);
        }

        public void Dispose()
        {
            // The setting goes back to null before the folder is deleted, so later tests that
            // expect no directory, like the detail tests, still get the exception.
            AnswerSheetDetailDAL.SetSubjectAnswerFileDirectory(null);
            Directory.Delete(directory, true);
        }

        /// <summary>A new problem of the exam with its full marks, standard answer and knowledge points.</summary>
        private static int Problem(int exam, double score, string standard = null, int count = 1, params int[] kps)
        {
            int problem = new ProblemDAL().AddBasicInfo(new Problem { State = 1 }, true);
            new ExamProblemsDAL().Add(new ExamProblems { ExamID = exam, ProblemID = problem, Score = score });
            if (standard != null)
            {
                // In the judging tests, a count of 1 with a one-letter standard is treated as
                // single choice, and 2 with "AB" as multiple choice, which JudgeRadio leaves
                // unscored.
                new ProblemContentDAL().Add(new ProblemContent { ProblemID = problem, JudgeStandard = standard, JudgeStandardCount = count });
            }
            foreach (var kp in kps)
            {
                new Prob_KPDAL().Add(new Prob_KP { ProblemID = problem, KPId = kp });
            }
            return problem;
        }

        /// <summary>
        /// Every sheet uses exam session 61, which appears as the second folder level of stored
        /// answer files, e.g. 6001/61/essay.txt. obj and sub are the sheet totals read by the
        /// school analysis.
        /// </summary>
        private static int Sheet(int exam, int student = 0, int school = 0, int cls = 0, double? obj = null, double? sub = null)
        {
            int id = new AnswerSheetDAL().Add(new AnswerSheet { ExamID = exam, ExamSessionID = 61, UserID = student, ClassId = cls, ObjectiveScore = obj, SubjectiveScore = sub, SchoolId = school });
            return id;
        }

        /// <summary>
        /// Each of the answer, score and subjective bytes is optional. Tests pass new byte[] { 1 }
        /// as a token subjective answer to mark a detail as subjective.
        /// </summary>
        private static int Detail(int sheet, int exam, int problem, string answer, double? score = null, byte[] subject = null)
        {
            return new AnswerSheetDetailDAL().Add(new AnswerSheetDetail { AnswerSheetID = sheet, ExamID = exam, ProbID = problem, StudentObjectAnswer = answer, Score = score, StudentSubjectAnswer = subject });
        }

        /// <summary>
        /// Ordering by Id returns scores in insertion order, so expected arrays list them in the
        /// order the details were added.
        /// </summary>
        private static IEnumerable<double?> Scores(int exam)
        {
            return new AnswerSheetDetailDAL().FindBy(Where("ExamID", exam)).OrderBy(d => d.Id).Select(d => d.Score);
        }

        [Fact]
        public void SubjectiveAnswerIsStoredEncryptedAndReadBack()
        {
            var dal = new AnswerSheetDetailDAL();
            int sheet = Sheet(6001);
            int id = Detail(sheet, 6001, 60101, null);
            var plain = Encoding.UTF8.GetBytes("An essay answer of some length.");
            var detail = new AnswerSheetDetail { Id = id, StudentSubjectAnswer = plain, StudentSubjectFileName = @"C:\upload\essay.txt" };
            // The object saved here carries only Id, so the exam and session in the file path come
            // from the stored rows. The second Save repeats the bytes and adds Score 4, which must
            // be stored without spoiling the file.
            dal.Save(detail);
            detail.Score = 4;
            dal.Save(detail);

            // Only the last part of the given path is kept as the file name under
            // directory/exam/session. Bytes that differ from the plain text are the test's check
            // that the content is encrypted.
            var onDisk = File.ReadAllBytes(Path.Combine(directory, "6001", "61", "essay.txt"));
            Assert.NotEqual(plain, onDisk);
            var row = dal.FindByWithoutSubjectAnswer(id);
            Assert.Equal("6001/61/essay.txt", row.StudentSubjectFileName);
            // The lighter read returns a single zero byte in place of the content, while FindBy
            // decrypts the file back to the original bytes.
            Assert.Equal(new byte[] { 0 }, row.StudentSubjectAnswer);
            Assert.Equal(plain, dal.FindBy(id).StudentSubjectAnswer);
            Assert.Equal(4, dal.FindBy(id).Score);

            // Add writes the file too, and a bare file name still gets the exam and session
            // folders.
            int added = dal.Add(new AnswerSheetDetail { AnswerSheetID = sheet, ExamID = 6001, StudentSubjectAnswer = plain, StudentSubjectFileName = "added.txt" });
            Assert.Equal("6001/61/added.txt", dal.FindByWithoutSubjectAnswer(added).StudentSubjectFileName);
            Assert.All(dal.FindBy(Where("ExamID", 6001)), d => Assert.Equal(plain, d.StudentSubjectAnswer));
            // A missing id gives null, not an exception, while the directory is set.
            Assert.Null(dal.FindBy(int.MaxValue));
        }

        [Fact]
        public void FindByWithoutAnswerDirectoryThrows()
        {
            int id = Detail(Sheet(6002), 6002, 60201, "A");
            // Clearing the directory after the insert shows that reads need it as well: both the
            // id and the query form of FindBy throw.
            AnswerSheetDetailDAL.SetSubjectAnswerFileDirectory(null);
            var dal = new AnswerSheetDetailDAL();
            Assert.Throws<AnswerSheetDetailDAL.SubjectFileDirectoryDoesnotSetException>(() => dal.FindBy(id));
            Assert.Throws<AnswerSheetDetailDAL.SubjectFileDirectoryDoesnotSetException>(() => dal.FindBy(Where("ExamID", 6002)));
        }

        [Fact]
        public void KeepOnlineSetsLastContactToNow()
        {
            int id = Sheet(6003);
            // One second of slack on each side allows for clock resolution between the test's time
            // and the database's time.
            var before = DateTime.Now.AddSeconds(-1);
            new AnswerSheetDAL().ExecSP(AnswerSheetDAL.SP.sp_keepOnline, new SqlParameter("@ID", id));
            var lastContact = new AnswerSheetDAL().FindBy(id).LastContact;
            Assert.InRange(lastContact.Value, before, DateTime.Now.AddSeconds(1));
        }

        [Fact]
        public void SaveOriginalScoresKeepsEachAnswersScore()
        {
            int sheet = Sheet(6004);
            Detail(sheet, 6004, 60401, "A", 3);
            Detail(sheet, 6004, 60402, "B");
            // Expected { 3, null }: each detail's Score is copied to OriginalScore, and a null
            // score stays null.
            new AnswerSheetDAL().ExecSP(AnswerSheetDAL.SP.SaveOriginalScores, new SqlParameter("@ExamID", 6004));
            Assert.Equal(new double?[] { 3, null }, new AnswerSheetDetailDAL().FindBy(Where("ExamID", 6004)).OrderBy(d => d.Id).Select(d => d.OriginalScore));
        }

        [Fact]
        public void UserIdsFilterMatchesStudents()
        {
            // Student and school ids are swapped between the two sheets, so only a filter on the
            // student column returns just the first sheet.
            int mine = Sheet(6005, student: 6051, school: 6052);
            Sheet(6005, student: 6052, school: 6051);
            var query = Where("UserIds", new[] { 6051 });
            query.AddAndCriterion(new Criterion("ExamID", 6005));
            Assert.Equal(mine, Assert.Single(new AnswerSheetDAL().FindBy(query)).Id);
        }

        [Fact]
        public void JudgeRadioScoresSingleChoiceAnswers()
        {
            int single = Problem(6006, 5, "A");
            int multiple = Problem(6006, 4, "AB", 2);
            int sheet = Sheet(6006);
            Detail(sheet, 6006, single, "A");
            Detail(sheet, 6006, single, "B");
            Detail(sheet, 6006, multiple, "AB");
            new AnswerSheetDetailDAL().JudgeRadio(6006, 30);
            // Expected { 5, 0, null }: the right single-choice answer gets the full 5, the wrong
            // one 0, and the matching multiple-choice answer is not scored.
            Assert.Equal(new double?[] { 5, 0, null }, Scores(6006));
        }

        [Fact]
        public void ReJudgeObjectScoresAllObjectiveAnswersAgain()
        {
            int single = Problem(6007, 5, "A");
            int multiple = Problem(6007, 4, "AB", 2);
            int essay = Problem(6007, 10);
            int sheet = Sheet(6007);
            Detail(sheet, 6007, single, "C", 5);
            Detail(sheet, 6007, multiple, "AB");
            Detail(sheet, 6007, essay, null, 7, new byte[] { 1 });
            new AnswerSheetDetailDAL().ReJudgeObject(6007);
            // Expected { 0, 4, 7 }: the stale 5 on a wrong single-choice answer drops to 0, the
            // matching multiple-choice answer gets its 4, and the essay keeps its manual 7.
            Assert.Equal(new double?[] { 0, 4, 7 }, Scores(6007));
        }

        [Fact]
        public void RetrieveJudgeObjectByPagingSheetReturnsObjectiveAnswersOfThePage()
        {
            var objective = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                int sheet = Sheet(6008);
                objective.Add(Detail(sheet, 6008, 60801, "A"));
                Detail(sheet, 6008, 60802, null, null, new byte[] { 1 });
            }
            // Each of the three sheets has one objective and one subjective detail. The call with
            // 1 and 2 is expected to return only the objective details of the second and third
            // sheets, in id order.
            var page = new AnswerSheetDetailDAL().RetrieveJudgeObjectByPagingSheet(6008, 1, 2);
            Assert.Equal(objective.Skip(1).Cast<int?>(), page.Select(d => d.Id));
        }

        [Fact]
        public void ExamSaveGivesZeroToAnswersWithNeitherAnswer()
        {
            int sheet = Sheet(6009);
            Detail(sheet, 6009, 60901, "A");
            Detail(sheet, 6009, 60902, null, null, new byte[] { 1 });
            Detail(sheet, 6009, 60903, null);
            new ExamDAL().Save(6009);
            // Only the detail with neither an objective nor a subjective answer gets 0. Answered
            // details stay null for later judging.
            Assert.Equal(new double?[] { null, null, 0 }, Scores(6009));
        }

        [Fact]
        public void CalculateSubjectScoreSumsObjectiveAnswers()
        {
            int sheet = Sheet(6010);
            Detail(sheet, 6010, 61001, "A", 3);
            Detail(sheet, 6010, 61002, "B", 2);
            Detail(sheet, 6010, 61003, null, 5, new byte[] { 1 });
            int empty = Sheet(6010);
            new ExamDAL().CalculateSubjectScore(6010);
            // The objective total sums details that have an objective answer, 3 + 2 = 5, leaving
            // out the subjective 5. A sheet with no details gets 0 rather than null.
            Assert.Equal((5.0, 0.0), (new AnswerSheetDAL().FindBy(sheet).ObjectiveScore, new AnswerSheetDAL().FindBy(empty).ObjectiveScore));
        }

        [Fact]
        public void GetASDWithKPIDReturnsAnswersThatLostMarksWithKnowledgePoints()
        {
            int first = Problem(6011, 5, null, 1, 6111, 6112);
            int second = Problem(6011, 3);
            int third = Problem(6011, 2, null, 1, 6113);
            int sheet = Sheet(6011);
            int partial = Detail(sheet, 6011, first, "A", 2);
            int wrong = Detail(sheet, 6011, second, "B", 0);
            Detail(sheet, 6011, third, "C", 2);
            Detail(sheet, 6011, first, "D");
            var rows = new AnswerSheetDetailWithKpIdDAL().GetASDWithKPID(6011).Select(r => $"{r.Id} {r.AnswerSheetID} {r.ProbID} {r.Score} {r.KPId}");
            // Only scored details below full marks appear, once per knowledge point: the partial 2
            // of 5 shows twice, for 6111 and 6112, and the 0 of 3 shows once with an empty KPId,
            // since that problem has no points. The full-mark third answer and the unscored fourth
            // are left out.
            Assert.Equal(new[] { $"{partial} {sheet} {first} 2 6111", $"{partial} {sheet} {first} 2 6112", $"{wrong} {sheet} {second} 0 " }, rows);
        }

        [Fact]
        public void GetInfosReturnsEachProblemsHardRate()
        {
            var problems = new[] { Problem(6012, 3), Problem(6012, 2), Problem(6012, 1) };
            int sheet = Sheet(6012);
            foreach (var score in new double?[] { 0, 0, 3, null })
            {
                Detail(sheet, 6012, problems[0], "A", score);
            }
            Detail(sheet, 6012, problems[1], "A", 2);
            var infos = new TestedProblemIDAndHardRateInfoDAL().GetInfos(6012);
            Assert.Equal(problems.Cast<int?>(), infos.Select(i => i.ProblemID));
            // Problem 0 has scores 0, 0 and 3 against full marks 3, plus one null, and is expected
            // to give 2/3 (compared to six decimal places). The null does not count.
            Assert.Equal(2.0 / 3, infos[0].HardRate.Value, 6);
            // Problem 1, scored 2 of 2, gives 0, and problem 2, with no answers, gives null.
            Assert.Equal(new double?[] { 0, null }, infos.Skip(1).Select(i => i.HardRate));
        }

        [Fact]
        public void ExecKpStatisticsBySchoolAndCentre()
        {
            int first = Problem(6013, 5, null, 1, 6131);
            int second = Problem(6013, 5, null, 1, 6132);
            var scores = new[] { (6011, 6021, 4.0, 2.0), (6011, 6022, 2.0, 0.0), (6012, 6023, 0.0, 1.0) };
            foreach (var (school, cls, firstScore, secondScore) in scores)
            {
                int sheet = Sheet(6013, school: school, cls: cls);
                Detail(sheet, 6013, first, "A", firstScore);
                Detail(sheet, 6013, second, "A", secondScore);
            }
            var dal = new ScoreStaticsDAL();
            // Rows are rendered as KPId/SchoolId/GroupID/AverageScore, with empty parts for nulls,
            // and sorted ordinally, so one string compares the whole result whatever the row
            // order.
            Func<string> stats = () => string.Join(" ", dal.FindBy(Where("ExamID", 6013))
                .Select(r => $"{r.KPId}/{r.SchoolId}/{r.GroupID}/{r.AverageScore}").OrderBy(s => s, StringComparer.Ordinal));

            dal.ExecKpStatistics(6013, false, 6021);
            // Class 6021 alone: first problem 4, second 2, with no school on the rows.
            Assert.Equal("6131//6021/4 6132//6021/2", stats());
            dal.ExecKpStatistics(6013, true);
            // Over all three sheets: (4+2+0)/3 = 2 and (2+0+1)/3 = 1. The class rows from the
            // previous call are gone, so each run replaces the exam's rows.
            Assert.Equal("6131///2 6132///1", stats());
            dal.ExecKpStatistics(6013, false, null, true);
            // Overall rows plus one row per school: school 6011 averages (4+2)/2 = 3 and (2+0)/2 =
            // 1, and school 6012 has 0 and 1.
            Assert.Equal("6131///2 6131/6011//3 6131/6012//0 6132///1 6132/6011//1 6132/6012//1", stats());
            dal.ExecKpStatistics(6013, true, 6023, true);
            // Overall rows plus class 6023 under its school 6012, with 0 and 1. The per-school
            // rows of the previous call are replaced.
            Assert.Equal("6131///2 6131/6012/6023/0 6132///1 6132/6012/6023/1", stats());
        }

        [Fact]
        public void StartAnaylysisWritesEachSchoolsScores()
        {
            Sheet(6014, school: 6041, obj: 3, sub: 4);
            Sheet(6014, school: 6041, obj: 5);
            Sheet(6014, school: 6042, obj: 2, sub: 2);
            new ScoreAnalysisDAL().StartAnaylysis(6014);
            var rows = new SchoolExamScoreInfoDAL().FindBy(Where("ExamID", 6014)).OrderBy(r => r.SchoolId)
                .Select(r => (r.SchoolId, r.StudentCount, r.AverageScore, r.HighestScore));
            // Totals add objective and subjective scores, with a missing subjective score counted
            // as nothing. School 6041 has 7 and 5, giving an average of 6 and a highest of 7;
            // school 6042 has 2 + 2 = 4.
            Assert.Equal(new (int?, int?, double?, double?)[] { (6041, 2, 6, 7), (6042, 1, 4, 4) }, rows);
        }

        [Fact]
        public void UserAddFindSaveRemove()
        {
            var dal = new UserInfoDAL<UserInfo>();
            int id = dal.Add(new UserInfo { UserName = "user6015", RealName = "Ann", IdNumber = "ID6015", IsSingleChildren = true, Photo = new byte[] { 1, 2 } });
            Assert.True(id > 0);
            var user = Assert.Single(dal.FindBy(Where("UserName", "user6015")));
            Assert.Equal((id, "Ann", "ID6015", true), (user.Id.Value, user.RealName, user.IdNumber, user.IsSingleChildren.Value));
            Assert.Equal(new byte[] { 1, 2 }, user.Photo);

            // This Save sets only RealName; the next read shows UserName and IdNumber unchanged,
            // so null properties are not written.
            dal.Save(new UserInfo { Id = id, RealName = "Bea" });
            user = dal.FindBy(id);
            Assert.Equal(("user6015", "Bea", "ID6015"), (user.UserName, user.RealName, user.IdNumber));

            dal.Remove(id);
            // After Remove, FindBy by id returns null rather than throwing.
            Assert.Null(dal.FindBy(id));
        }
    }
}
