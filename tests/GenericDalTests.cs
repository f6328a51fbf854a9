using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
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
            Assert.Throws<SqlException>(() => SqlHelper.ExecuteScalar(ConnectionClass.ConnectionString, CommandType.Text, select));
            new InitDAL().CheckDB();
            Assert.Equal(0, Convert.ToInt32(SqlHelper.ExecuteScalar(ConnectionClass.ConnectionString, CommandType.Text, select)));
            new InitDAL().CheckDB();
        }

        [Fact]
        public void SchoolCrudThroughMaps()
        {
            var dal = new SchoolDAL();
            var school = new School();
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

            dal.Save(new School { Id = id, Name = "Renamed" });
            read = dal.FindBy(id);
            Assert.Equal("Renamed", read.Name);
            Assert.Equal("vAddress", read.Address);

            dal.Add(new List<School> { new School { Code = "CRUD2" }, new School { Code = "CRUD3" } });
            var codes = Where("Codes", new[] { "CRUD1", "CRUD2", "CRUD3" });
            var all = dal.FindBy(codes);
            Assert.Equal(3, all.Count);

            dal.Save(new School { Phone = "555" }, codes);
            dal.Save(all.Select(s => new School { Id = s.Id, Fax = "F" + s.Id }).ToList());
            Assert.All(dal.FindBy(codes), s => Assert.Equal(("555", "F" + s.Id), (s.Phone, s.Fax)));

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
            Func<Query> codes = () => Where("Codes", new List<string> { "CR1", "CR2", "CR3" });
            Func<Query, IEnumerable<int?>> ids = q => dal.FindBy(q).Select(s => s.Id).OrderBy(i => i);

            Assert.Equal(new int?[] { a, b, c }, ids(codes()));
            var query = codes();
            query.AddAndCriterion(new Criterion("Id_NE", b));
            Assert.Equal(new int?[] { a, c }, ids(query));
            query = codes();
            query.AddAndCriterion(new Criterion("FoundedDate_GE", new DateTime(2010, 1, 1)));
            Assert.Equal(new int?[] { b, c }, ids(query));
            query = codes();
            query.AddAndCriterion(new Criterion("EnglishNameIsNull", true));
            Assert.Equal(new int?[] { c }, ids(query));
            query = codes();
            query.AddAndCriterion(new Criterion("EnglishNameIsNull", false));
            Assert.Equal(new int?[] { a, b }, ids(query));
            query = codes();
            query.AddAndCriterion(new Criterion("Name_MM", "q"));
            Assert.Equal(new int?[] { a, b }, ids(query));

            query = codes();
            query.AddOrderByClause(new OrderByClause("Name", false));
            Assert.Equal(new[] { "Gamma", "Beta q", "Alpha Q" }, dal.FindBy(query).Select(s => s.Name));
            Assert.Equal(new[] { "R1", "R2" }, dal.FindBy(codes(), new[] { "RegionCode" }, true).Select(s => s.RegionCode).OrderBy(r => r));

            int total = 0;
            var page = dal.FindBy(query, 1, 1, ref total);
            Assert.Equal(3, total);
            Assert.Equal("Beta q", Assert.Single(page).Name);
            total = 0;
            Assert.Empty(dal.FindBy(query, 0, 0, ref total));
            Assert.Equal(3, total);
        }

        [Fact]
        public void CriterionOnMissingColumnThrowsSqlException()
        {
            Assert.Throws<SqlException>(() => new SchoolDAL().FindBy(Where("NoSuchColumn", 1)));
            Assert.Throws<SqlException>(() => new SchoolDAL().Save(new School { Name = "x" }, Where("NoSuchColumn_GT", 1)));
        }

        [Fact]
        public void ViewDalsReadFromViewsAndWriteTables()
        {
            var details = new PaperDetailsDAL();
            int detailId = details.Add(new PaperDetails { PaperId = 4101, ProblemId = 77, InnerIndex = 2 });
            var detail = Assert.Single(details.FindBy(Where("PaperId", 4101)));
            Assert.Equal((detailId, 77, 2), (detail.Id.Value, detail.ProblemId.Value, detail.InnerIndex.Value));

            var sessions = new ExamSessionDAL();
            int sessionId = sessions.Add(new ExamSession());
            Assert.Equal(sessionId, Assert.Single(sessions.FindBy(Where("Ids", new[] { sessionId }))).Id);

            int classId = new ClasseDAL().Add(new Classe { ClassName = "Class 4102", GradeCode = "G1" });
            SqlHelper.ExecuteNonQuery(ConnectionClass.ConnectionString, CommandType.Text,
                "INSERT INTO StudentUserAndClassBindinfo (UserID, ClassID) VALUES (@user, @class)",
                new SqlParameter("@user", 4102), new SqlParameter("@class", classId));
            var student = Assert.Single(new StudentUserAndClassBindinfo_ViewDAL().FindBy(Where("ClassIDs", new[] { classId })));
            Assert.Equal(("Class 4102", "G1"), (student.ClassName, student.GradeCode));

            int sheetId = new AnswerSheetDAL().Add(new AnswerSheet { ExamID = 4103 });
            SqlHelper.ExecuteNonQuery(ConnectionClass.ConnectionString, CommandType.Text,
                "INSERT INTO AnswerSheetDetail (AnswerSheetID, ExamID) VALUES (@sheet, 4103)", new SqlParameter("@sheet", sheetId));
            Assert.Single(new AnswerSheetDetailWithSheetAndExamInfoDAL().FindBy(Where("ExamIDs", new[] { 4103 })));
        }

        [Fact]
        public void CustomIpBaseRemoveAllEmptiesTable()
        {
            var dal = new CustomIpBaseDAL();
            dal.Add(new List<CustomIpBase> { new CustomIpBase(), new CustomIpBase() });
            Assert.NotEmpty(dal.FindBy(new Query()));
            dal.RemoveAll();
            Assert.Empty(dal.FindBy(new Query()));
        }

        [Fact]
        public void PaperProblemSaveUpdatesRowBehindView()
        {
            new Prob_KPDAL().Add(new Prob_KP { ProblemID = 4104, KPId = 1, ProblemTypeId = 1 });
            var dal = new PaperProblemDAL();
            dal.Save(new PaperProblem { Id = 4104, ProblemTypeId = 5 });
            Assert.Equal(5, dal.FindBy(4104).ProblemTypeId);
            Assert.Equal(5, Assert.Single(new Prob_KPDAL().FindBy(Where("ID", 4104))).ProblemTypeId);
        }
    }
}
