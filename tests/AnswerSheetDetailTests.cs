/*
 * Checks that adding or saving an answer-sheet detail throws the DAL's own exception while the
 * static subjective-answer file directory is cleared, as it is outside the answer-sheet job tests.
 */
using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.SQLServerDAL;
using Xunit;

namespace BELDARIO.Exam.Tests
{
    [Collection("Database")]
    public class AnswerSheetDetailTests
    {
        [Fact]
        public void AddAndSaveWithoutAnswerDirectoryThrow()
        {
            AnswerSheetDetailDAL.SetSubjectAnswerFileDirectory(null);
            var dal = new AnswerSheetDetailDAL();
            Assert.Throws<AnswerSheetDetailDAL.SubjectFileDirectoryDoesnotSetException>(() => dal.Add(new AnswerSheetDetail { ExamID = 1 }));
            Assert.Throws<AnswerSheetDetailDAL.SubjectFileDirectoryDoesnotSetException>(() => dal.Save(new AnswerSheetDetail { Id = 1, ExamID = 1 }));
        }
    }
}
