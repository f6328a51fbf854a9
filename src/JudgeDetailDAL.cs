/*
 * Binds JudgeDetail entities to the JudgeDetails table and pairs four names, including ScoreIsNull
 * and JudgeTimes_NE, with columns such as Score and JudgeTimes.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
	public class JudgeDetailDAL : DAL_Root<JudgeDetail>
	{
		public JudgeDetailDAL() : base("JudgeDetails")
		{
			this.Map("Judgers", "Judger");
			this.Map("AnswerSheetDetailIDs", "AnswerSheetDetailID");
			this.Map("ScoreIsNull", "Score");
            this.Map("JudgeTimes_NE", "JudgeTimes");
		}
	}
}
