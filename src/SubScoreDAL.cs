/*
 * Binds SubScore to the SubScore table, pairing IDcards with IDCardNumber and TimeGreaterThan with
 * the DateTime column.
 */
using System;

using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
	public class SubScoreDAL : DAL_Root<SubScore>
	{
		public SubScoreDAL() : base("SubScore")
		{
			this.Map("IDcards", "IDCardNumber");
			this.Map("TimeGreaterThan", "DateTime");
		}
	}
}
