using System;
using System.Data;
using System.Data.SqlClient;

namespace Framework.SQL
{
    /// <summary>
    /// Runs one command on a connection of its own, opened and closed within the call.
    /// </summary>
    public static class SqlHelper
    {
        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] parameters)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = CreateCommand(connection, commandType, commandText, parameters, null))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] parameters)
        {
            return ExecuteNonQuery(connectionString, commandType, commandText, parameters, false, 30);
        }

        /// <summary>
        /// With inTransaction the command runs in a transaction of its own, committed when it
        /// succeeds. timeout is the command timeout in seconds.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, SqlParameter[] parameters, bool inTransaction, int timeout)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = CreateCommand(connection, commandType, commandText, parameters, timeout))
            {
                connection.Open();
                if (!inTransaction)
                {
                    return command.ExecuteNonQuery();
                }
                using (var transaction = connection.BeginTransaction())
                {
                    command.Transaction = transaction;
                    int rows = command.ExecuteNonQuery();
                    transaction.Commit();
                    return rows;
                }
            }
        }

        /// <summary>
        /// A parameter whose value is null is sent as DBNull.
        /// </summary>
        internal static SqlCommand CreateCommand(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] parameters, int? timeout)
        {
            var command = new SqlCommand(commandText, connection) { CommandType = commandType };
            if (timeout != null)
            {
                command.CommandTimeout = timeout.Value;
            }
            foreach (var parameter in parameters ?? new SqlParameter[0])
            {
                if (parameter.Value == null)
                {
                    parameter.Value = DBNull.Value;
                }
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
