/*
 * Runs the school data access once against the configured database: a database check, two inserts,
 * a filtered and ordered query, a paged query that also reports a total, a save of the first
 * school and a removal of the second, printing each result. Save, Remove and the FindBy(id)
 * lookups use the ids that Add returns, so the steps depend on this order.
 */
using System;
using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.SQLServerDAL;
using Framework.Model;

namespace BELDARIO.Exam.Example
{
    /// <summary>
    /// A caller of the library: the connection comes from App.config (LocalDB, SysConn).
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine("LocalDB: " + ConnectionClass.ConnectionString);
            new InitDAL().CheckDB();
            Console.WriteLine("CheckDB done");

            var schools = new SchoolDAL();
            int first = schools.Add(new School { Code = "EX01", Name = "North School", FoundedDate = new DateTime(1990, 9, 1) });
            int second = schools.Add(new School { Code = "EX02", Name = "South School", FoundedDate = new DateTime(2005, 9, 1) });
            Console.WriteLine("Added " + first + " and " + second);

            var query = new Query();
            query.AddAndCriterion(new Criterion("Codes", new[] { "EX01", "EX02" }));
            query.AddAndCriterion(new Criterion("Name_MM", "School"));
            query.AddOrderByClause(new OrderByClause("Name", false));
            foreach (var school in schools.FindBy(query))
            {
                Print("Found", school);
            }

            int total = 0;
            foreach (var school in schools.FindBy(query, 1, 1, ref total))
            {
                Print("Page 2 of " + total, school);
            }

            schools.Save(new School { Id = first, Name = "North School (renamed)" });
            Print("Saved", schools.FindBy(first));

            var remove = new Query();
            remove.AddAndCriterion(new Criterion("Id", second));
            schools.Remove(remove);
            // A null from FindBy(id) is taken to mean the row is gone.
            Console.WriteLine("Removed " + second + ": found " + (schools.FindBy(second) == null ? "nothing" : "it"));
        }

        private static void Print(string what, School school)
        {
            // FoundedDate is nullable; when it is null, ?. yields null and the concatenation adds
            // nothing after the name.
            Console.WriteLine(what + ": " + school.Id + " " + school.Code + " " + school.Name + " " + school.FoundedDate?.ToString("yyyy-MM-dd"));
        }
    }
}
