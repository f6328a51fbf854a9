/*
 * Drives the generic DAL layer through concrete DALs. Where builds a one-criterion Query, which
 * the other test classes also import. Each test inserts rows under its own codes or ids, then
 * reads them back through FindBy with extra criteria, ordering, distinct columns or paging.
 * Criterion names act as operators: a bare column name means equality, while suffixes or whole
 * names such as _NE, _GE, IsNull, _MM, Codes or ExcludeID choose other comparisons. The tests pin
 * down each one by which ids come back. Other tests cover the schema check, loading from
 * configuration, view-backed DALs, and database errors surfacing as SqlException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Loader;
using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.SQLServerDAL;
using Framework.Model;
using Framework.SQL;
using Xunit;

namespace BELDARIO.Exam.Tests
{
    [Collection("Database")]
    public class GenericDalTests
    {
        /// <summary>
        /// Callers add further criteria to the returned query with AddAndCriterion.
        /// </summary>
        internal static Query Where(string name, object value)
        {
            var query = new Query();
            query.AddAndCriterion(new Criterion(name, value));
            return query;
        }

        [Fact]
        public void CheckDBAddsStudentStateOnce()
        {
            const string select = "SELECT count(StudentState) FROM AnswerSheet";
            // The first count fails because the schema script lacks the column. CheckDB adds it,
            // and the second CheckDB call shows a repeat run does not fail on the existing column.
            Assert.Throws<SqlException>(() => SqlHelper.ExecuteScalar(ConnectionClass.ConnectionString, CommandType.Text, select));
            new InitDAL().CheckDB();
            Assert.Equal(0, Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionClass.ConnectionString, CommandType.Text, select)));
            new InitDAL().CheckDB();
        }

        [Fact]
        public void ConnectionClassReadsLocalDBWithoutSysConn()
        {
            // A fresh load of the library, as a caller's process has, reads tests/testhost.dll.config.
            var context = new AssemblyLoadContext("fresh", true);
            // A collectible context loads the library with fresh static fields. The
            // ConnectionString the fixture assigned is therefore not seen, and only configuration
            // supplies the values.
            var type = context.LoadFromAssemblyPath(typeof(ConnectionClass).Assembly.Location).GetType(typeof(ConnectionClass).FullName);
            Func<string, object> read = name => type.GetField(name).GetValue(null);
            // Configuration is expected to give a connection string and leave SysConn null. The
            // fields are read by reflection as public statics.
            Assert.Equal(("Data Source=127.0.0.1,1;Initial Catalog=fromConfig", null), (read("ConnectionString"), read("SysConn")));
            context.Unload();
        }

        [Fact]
        public void SchoolCrudThroughMaps()
        {
            var dal = new SchoolDAL();
            var school = new School();
            // Every property except Id gets a value by type: strings become "v" plus the name,
            // nullable dates a fixed time, and the rest 7. The loop below then checks that each
            // one round-trips.
            foreach (var property in typeof(School).GetProperties().Where(p => p.Name != "Id"))
            {
                property.SetValue(school, property.PropertyType == typeof(string) ? "v" + property.Name
                    : property.PropertyType == typeof(DateTime?) ? (object)new DateTime(2001, 2, 3, 4, 5, 6) : 7);
            }
            school.Code = "CRUD1";
            int id = dal.Add(school);
            Assert.True(id > 0);
            var read = dal.FindBy(id);
            foreach (var property in typeof(School).GetProperties().Where(p => p.Name != "Id"))
            {
                Assert.Equal(property.GetValue(school), property.GetValue(read));
            }

            // A Save with only Name set renames the school and leaves Address as it was, so null
            // properties are not written.
            dal.Save(new School { Id = id, Name = "Renamed" });
            read = dal.FindBy(id);
            Assert.Equal("Renamed", read.Name);
            Assert.Equal("vAddress", read.Address);

            dal.Add(new List<School> { new School { Code = "CRUD2" }, new School { Code = "CRUD3" } });
            // Codes matches any code in the list, which limits these steps to the three inserted
            // schools.
            var codes = Where("Codes", new[] { "CRUD1", "CRUD2", "CRUD3" });
            var all = dal.FindBy(codes);
            Assert.Equal(3, all.Count);

            // Save with a query writes the entity's non-null fields to every matching row. The
            // list form then saves each school by its own Id.
            dal.Save(new School { Phone = "555" }, codes);
            dal.Save(all.Select(s => new School { Id = s.Id, Fax = "F" + s.Id }).ToList());
            Assert.All(dal.FindBy(codes), s => Assert.Equal(("555", "F" + s.Id), (s.Phone, s.Fax)));

            // Remove with a query deletes every matching row.
            dal.Remove(codes);
            Assert.Empty(dal.FindBy(codes));
        }

        [Fact]
        public void CriteriaOrderDistinctAndPaging()
        {
            var dal = new SchoolDAL();
            int a = dal.Add(new School { Code = "CR1", Name = "Alpha Q", RegionCode = "R1", FoundedDate = new DateTime(2000, 1, 1), EnglishName = "A" });
            int b = dal.Add(new School { Code = "CR2", Name = "Beta q", RegionCode = "R1", FoundedDate = new DateTime(2010, 1, 1), EnglishName = "B" });
            int c = dal.Add(new School { Code = "CR3", Name = "Gamma", RegionCode = "R2", FoundedDate = new DateTime(2020, 1, 1) });
            // A factory gives each check a fresh query, since AddAndCriterion changes the query it
            // is called on.
            Func<Query> codes = () => Where("Codes", new List<string> { "CR1", "CR2", "CR3" });
            Func<Query, IEnumerable<int?>> ids = q => dal.FindBy(q).Select(s => s.Id).OrderBy(i => i);

            Assert.Equal(new int?[] { a, b, c }, ids(codes()));
            var query = codes();
            query.AddAndCriterion(new Criterion("Id_NE", b));
            Assert.Equal(new int?[] { a, c }, ids(query));
            query = codes();
            // The date equal to the bound is kept, so _GE is inclusive.
            query.AddAndCriterion(new Criterion("FoundedDate_GE", new DateTime(2010, 1, 1)));
            Assert.Equal(new int?[] { b, c }, ids(query));
            query = codes();
            // IsNull with true keeps the school whose EnglishName was never set; with false it
            // keeps the others.
            query.AddAndCriterion(new Criterion("EnglishNameIsNull", true));
            Assert.Equal(new int?[] { c }, ids(query));
            query = codes();
            query.AddAndCriterion(new Criterion("EnglishNameIsNull", false));
            Assert.Equal(new int?[] { a, b }, ids(query));
            query = codes();
            // "q" matches both "Alpha Q" and "Beta q", so _MM is a case-insensitive match inside
            // the text.
            query.AddAndCriterion(new Criterion("Name_MM", "q"));
            Assert.Equal(new int?[] { a, b }, ids(query));

            query = codes();
            // false gives a descending order by name.
            query.AddOrderByClause(new OrderByClause("Name", false));
            Assert.Equal(new[] { "Gamma", "Beta q", "Alpha Q" }, dal.FindBy(query).Select(s => s.Name));
            // The column list with true is expected to return RegionCode R1 once, although two
            // schools share it.
            Assert.Equal(new[] { "R1", "R2" }, dal.FindBy(codes(), new[] { "RegionCode" }, true).Select(s => s.RegionCode).OrderBy(r => r));

            int total = 0;
            // On the descending query, the arguments 1 and 1 give the second row, Beta q, and
            // total receives the full count 3.
            var page = dal.FindBy(query, 1, 1, ref total);
            Assert.Equal(3, total);
            Assert.Equal("Beta q", Assert.Single(page).Name);
            total = 0;
            // With 0 and 0 no rows come back, but total is still set to 3.
            Assert.Empty(dal.FindBy(query, 0, 0, ref total));
            Assert.Equal(3, total);
        }

        /// <summary>
        /// Adds the criterion to the given query and returns the matching ids in ascending order.
        /// </summary>
        private static int?[] Ids<T>(DAL<T> dal, Query query, string name, object value) where T : Entity_Root, new()
        {
            query.AddAndCriterion(new Criterion(name, value));
            return dal.FindBy(query).Select(e => e.Id).OrderBy(i => i).ToArray();
        }

        [Fact]
        public void OperatorWordsOfMapNames()
        {
            var codes = new BaseCodeDAL();
            int ab = codes.Add(new BaseCode { Code_Type = "T1", Code = "OW-ab" });
            int ba = codes.Add(new BaseCode { Code_Type = "T2", Code = "OW-ba" });
            Func<Query> both = () => Where("Codes", new[] { "OW-ab", "OW-ba" });
            // Code_Type_NOT works on the column Code_Type, whose name has an underscore of its
            // own, and excludes T1.
            Assert.Equal(new int?[] { ba }, Ids(codes, both(), "Code_Type_NOT", "T1"));
            Assert.Equal(new int?[] { ba }, Ids(codes, both(), "Code_NotEqa", "OW-ab"));
            // LtMch keeps codes that start with the value: "OW-ab" starts with "OW-a", "OW-ba"
            // does not. RtMch and RtNotMch test the end of the code instead.
            Assert.Equal(new int?[] { ab }, Ids(codes, both(), "Code_LtMch", "OW-a"));
            Assert.Equal(new int?[] { ba }, Ids(codes, both(), "Code_RtMch", "ba"));
            Assert.Equal(new int?[] { ab }, Ids(codes, both(), "Code_RtNotMch", "ba"));

            var packages = new PackageDAL();
            packages.Add(new Package { GenerateState = 4201, ImportState = 1 });
            int imported = packages.Add(new Package { GenerateState = 4201, ImportState = 2 });
            // Of the two packages with GenerateState 4201, only the one whose ImportState is not 1
            // remains.
            Assert.Equal(new int?[] { imported }, Ids(packages, Where("GenerateState", 4201), "NotResultPackageImportState", 1));

            var kps = new KPDAL();
            int free = kps.Add(new KP { KPCode = "OW-K1" });
            int fixedKp = kps.Add(new KP { KPCode = "OW-K2", PaperID = 5 });
            // ExcludeID drops the given id. OnlyNonPaperProblem keeps only the point without a
            // PaperID.
            Assert.Equal(new int?[] { fixedKp }, Ids(kps, Where("KPCodes", new[] { "OW-K1", "OW-K2" }), "ExcludeID", free));
            Assert.Equal(new int?[] { free }, Ids(kps, Where("KPCodes", new[] { "OW-K1", "OW-K2" }), "OnlyNonPaperProblem", true));

            var types = new ProblemExtendPropertyTypeDAL();
            var typeIds = new[] { types.Add(new ProblemExtendPropertyType()), types.Add(new ProblemExtendPropertyType()) };
            Assert.Equal(new int?[] { typeIds[1] }, Ids(types, Where("Ids", typeIds), "ExcludeIds", new List<int> { typeIds[0] }));

            var parameters = new PaperParamDAL();
            int one = parameters.Add(new PaperParamBasic { Name = "OW param one" });
            int two = parameters.Add(new PaperParamBasic { Name = "OW param two" });
            // Both names contain "param", so only IdIsNot decides the result.
            Assert.Equal(new int?[] { two }, Ids(parameters, Where("SolutionNameKeyWords", "param"), "IdIsNot", one));

            var problems = new ProblemDAL();
            var p = Enumerable.Range(0, 3).Select(i => problems.AddBasicInfo(new Problem { State = 1 }, true)).ToArray();
            int paper = new PaperDAL().Add(new Paper { ProbsCollection = p.Select((id, i) => new PaperDetails { ProblemId = id, InnerIndex = i + 1 }).ToList() });
            var query = Where("PaperId", paper);
            query.AddAndCriterion(new Criterion("GreaterOrEqualThanInnerIndex", 2));
            // InnerIndex values 1 to 3 were stored, and the filter keeps 2 and 3.
            Assert.Equal(new int?[] { 2, 3 }, new PaperDetailsDAL().FindBy(query).Select(d => d.InnerIndex).OrderBy(i => i));

            var backups = new DBBackUpDAL();
            var backupIds = Enumerable.Range(1, 3).Select(m => backups.Add(new DBBackUp { BackUpTime = new DateTime(2026, m, 1) })).ToArray();
            // The range's end equals the third backup's time and that backup is kept, so the end
            // is inclusive. The first backup, before the start, is dropped.
            Assert.Equal(backupIds.Skip(1).Cast<int?>(), Ids(backups, Where("Ids", backupIds), "BackUpTimeRange", new[] { new DateTime(2026, 1, 15), new DateTime(2026, 3, 1) }));

            int alpha = problems.AddFullEntity(new Problem { ProContentText = "OW alpha text", KPIDs = "81" });
            int beta = problems.AddFullEntity(new Problem { ProContentText = "OW beta text", KPIDs = "81", PaperID = paper });
            Func<string, object, IEnumerable<int?>> find = (name, value) =>
            {
                var q = Where("ProblemIds", new[] { alpha, beta });
                q.AddAndCriterion(new Criterion(name, value));
                return problems.FindBy(q, true).Select(e => e.Id);
            };
            Assert.Equal(new int?[] { beta }, find("NotInProblemIds", new[] { alpha }));
            Assert.Equal(new int?[] { alpha }, find("ProblemKeywords", "alpha"));
            // Only beta has a PaperID, so alpha is the one not fixed to a paper. The keyword
            // search matches the content text.
            Assert.Equal(new int?[] { alpha }, find("IsNotFixedPaperProblem", true));
        }

        [Fact]
        public void CriterionOnMissingColumnThrowsSqlException()
        {
            // A criterion on an unknown column is not ignored: the database error reaches the
            // caller as SqlException, for both FindBy and the query form of Save.
            Assert.Throws<SqlException>(() => new SchoolDAL().FindBy(Where("NoSuchColumn", 1)));
            Assert.Throws<SqlException>(() => new SchoolDAL().Save(new School { Name = "x" }, Where("NoSuchColumn_GT", 1)));
        }

        [Fact]
        public void ViewDalsReadFromViewsAndWriteTables()
        {
            int paper = new PaperDAL().Add(new Paper { ProbsCollection = new List<PaperDetails>() });
            int problem = new ProblemDAL().AddBasicInfo(new Problem { State = 1 }, true);
            var details = new PaperDetailsDAL();
            int detailId = details.Add(new PaperDetails { PaperId = paper, ProblemId = problem, InnerIndex = 2 });
            var detail = Assert.Single(details.FindBy(Where("PaperId", paper)));
            // The detail added through its DAL is read back through the same DAL by PaperId with
            // its id, problem and index intact.
            Assert.Equal((detailId, problem, 2), (detail.Id.Value, detail.ProblemId.Value, detail.InnerIndex.Value));

            var sessions = new ExamSessionDAL();
            int sessionId = sessions.Add(new ExamSession());
            Assert.Equal(sessionId, Assert.Single(sessions.FindBy(Where("Ids", new[] { sessionId }))).Id);

            int classId = new ClasseDAL().Add(new Classe { ClassName = "Class 4102", GradeCode = "G1" });
            int userId = new UserInfoDAL<UserInfo>().Add(new UserInfo { UserName = "user4102", RealName = "Cai" });
            new StudentUserAndClassBindinfoDAL().Add(new StudentUserAndClassBindinfo { UserID = userId, ClassID = classId });
            // The binding row is expected to come back with the class's ClassName and GradeCode
            // and the user's RealName, joined in.
            var student = Assert.Single(new StudentUserAndClassBindinfo_ViewDAL().FindBy(Where("ClassIDs", new[] { classId })));
            Assert.Equal(("Class 4102", "G1", classId, "Cai"), (student.ClassName, student.GradeCode, student.ClassID.Value, student.RealName));

            int sheetId = new AnswerSheetDAL().Add(new AnswerSheet { ExamID = 4103, StudentName = "Dan" });
            // For a sheet added with only StudentName, the view is expected to show that name as
            // RealName.
            Assert.Equal("Dan", new AnswerSheetWithUserInfoDAL().FindBy(sheetId).RealName);
            // A raw insert skips AnswerSheetDetailDAL, whose Add throws while no answer directory
            // is set in this class.
            SqlHelper.ExecuteNonQuery(ConnectionClass.ConnectionString, CommandType.Text,
                "INSERT INTO AnswerSheetDetail (AnswerSheetID, ExamID) VALUES (@sheet, 4103)", new SqlParameter("@sheet", sheetId));
            Assert.Single(new AnswerSheetDetailWithSheetAndExamInfoDAL().FindBy(Where("ExamIDs", new[] { 4103 })));
        }

        [Fact]
        public void CustomIpBaseRemoveAllEmptiesTable()
        {
            var dal = new CustomIpBaseDAL();
            dal.Add(new List<CustomIpBase> { new CustomIpBase(), new CustomIpBase() });
            // An empty Query has no criteria and returns every row, here at least the two just
            // added.
            Assert.NotEmpty(dal.FindBy(new Query()));
            dal.RemoveAll();
            Assert.Empty(dal.FindBy(new Query()));
        }

        [Fact]
        public void PaperProblemSaveUpdatesRowBehindView()
        {
            int problem = new ProblemDAL().AddBasicInfo(new Problem { State = 1 }, true);
            new Prob_KPDAL().Add(new Prob_KP { ProblemID = problem, KPId = 1, ProblemTypeId = 1 });
            var dal = new PaperProblemDAL();
            dal.Save(new PaperProblem { Id = problem, ProblemTypeId = 5 });
            Assert.Equal(5, dal.FindBy(problem).ProblemTypeId);
            // PaperProblem's Id is the problem id. Saving ProblemTypeId 5 through it is expected
            // to change the Prob_KP row behind it, as both reads show.
            Assert.Equal(5, Assert.Single(new Prob_KPDAL().FindBy(Where("ID", problem))).ProblemTypeId);
        }
    }
}
