/*
 * Computes knowledge-point score statistics for an exam by running a stored procedure, then reads
 * the stored results from ScoreStatisticsResult through FindBy. Which procedure runs depends on
 * VersionIsCenter, and the same three parameters go to either one, so ExecKpStatistics must run
 * before FindBy can return fresh results.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using Framework.Model;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class ScoreStaticsDAL : DAL_Root<KpScoreStatisticsResult>
    {
        /// <summary>
        /// 统计考试之属性下的得分，存储过程将会把结果插入到 其表中
        /// </summary>
        /// <param name="ExamID">考试ID</param>
        /// <param name="firstThisExam">是否首次统计本考试成绩，如果是，其他考试该学校的有关KP的结果会被删除</param>
        /// <param name="GroupID">组ID 为null 则统计改考试到所有记录，如果有组ID 则指统计该考试一个班的学生成绩</param>
        /// <param name="VersionIsCenter">是否是一个考试大厅服务器</param>
        public void ExecKpStatistics(int ExamID, bool firstThisExam,int? GroupID=null,bool VersionIsCenter = false)
        {
            // Parameter names must match the stored procedures' own parameter names; ExamID is
            // sent as Int32.
            SqlParameter examIdParam = new SqlParameter();
            examIdParam.DbType = DbType.Int32;
            examIdParam.ParameterName = "@examid";
            examIdParam.SqlValue = ExamID;

            SqlParameter firstThisExamParam = new SqlParameter();
            firstThisExamParam.SqlDbType = SqlDbType.Bit;
            firstThisExamParam.ParameterName = "@firstThisExam";
            // The bool is sent as 1 or 0 for the bit parameter.
            firstThisExamParam.SqlValue = firstThisExam ? 1 : 0;

            SqlParameter groupIdParam = new SqlParameter();
            groupIdParam.DbType = DbType.Int32;
            groupIdParam.ParameterName = "@GroupID";
            groupIdParam.SqlValue = GroupID;
            // The branches differ only in the procedure name: the _school procedure when
            // VersionIsCenter is false, the _center one otherwise.
            if (!VersionIsCenter)
            {
                SqlHelper.ExecuteNonQuery(ConnectionClass.ConnectionString, CommandType.StoredProcedure, "Procedure_GetScoreStatistics_school", new SqlParameter[] { examIdParam, firstThisExamParam, groupIdParam }, false, 60);
            }
            else
            {
                SqlHelper.ExecuteNonQuery(ConnectionClass.ConnectionString, CommandType.StoredProcedure, "Procedure_GetScoreStatistics_center", new SqlParameter[] { examIdParam, firstThisExamParam, groupIdParam }, false, 60);
            }
        }
        public ScoreStaticsDAL() : base("ScoreStatisticsResult")
        {
            // The GroupIDIsNull name uses the GroupID column.
            Map("GroupIDIsNull", "GroupID");
         }

        /// <summary>
        /// Forwards the query unchanged to the base FindBy.
        /// </summary>
        public IList<KpScoreStatisticsResult> FindBy(Query q)
        {
            return base.FindBy(q);
        }
    }
}
