/*
 * Adds missing columns to existing tables. The constructor lists the columns that must exist, and
 * CheckDB walks that list, counts matching rows in SysColumns and issues ALTER TABLE for each
 * column found absent. Table and column names are bracket-quoted, while the type text comes from
 * the enum name plus the optional Size.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Framework.SQL;


using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;
using SqlHelper = Framework.SQL.SqlHelper;
using System.Data.SqlClient;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class InitDAL
    {
        private List<TableColumn> tableColumns = new List<TableColumn>();

        private class TableColumn
        {
            /// <summary>
            /// ToString writes the member name verbatim into the ALTER TABLE text, so each member
            /// must spell a SQL Server type.
            /// </summary>
            public enum Enum_SqlType
            {
                Int,
                Varchar,
                Nvarchar,
                Char,
                Nchar,
                DateTime,
                Tinyint
            }
            public string TableName
            {
                set;get;
            }
            public string ColumnName
            {
                set;
                get;
            }
            public Enum_SqlType SqlType
            {
                set;get;
            }
            /// <summary>
            /// Appended in parentheses when set, so Varchar with Size 50 gives Varchar(50).
            /// </summary>
            public int? Size
            {
                set;get;
            }
        }

        public InitDAL()
        {
            // Yields: alter table [AnswerSheet] add [StudentState] Tinyint.
            tableColumns.Add(new TableColumn
            {
                ColumnName = "StudentState",
                SqlType = TableColumn.Enum_SqlType.Tinyint,
                TableName = "AnswerSheet",
            });
        }

        /// <summary>
        /// Repeat calls add nothing once every listed column exists, since each column is checked
        /// before it is added.
        /// </summary>
        public void CheckDB()
        {
            tableColumns.ForEach(tableColumn => { 
                if(!CheckColumnExist(tableColumn.TableName, tableColumn.ColumnName))
                {
                    AddColumn(tableColumn);
                }
            });

        }

        private bool CheckColumnExist(string tableName, string columnName)
        {
            return Convert.ToInt32(
            SqlHelper.ExecuteScalar(ConnectionClass.ConnectionString, CommandType.Text, "SELECT count(name) FROM SysColumns WHERE id=Object_Id(@tableName) and name = @columnName",
                new SqlParameter("@tableName", (object)tableName ?? DBNull.Value),
                new SqlParameter("@columnName", (object)columnName ?? DBNull.Value))) > 0;
        }

        private void AddColumn(TableColumn tableColumn)
        {
            string sql = "alter table " + QuoteName(tableColumn.TableName)
                + " add " + QuoteName(tableColumn.ColumnName) + " " + tableColumn.SqlType.ToString();

            if (tableColumn.Size != null)
            {
                sql = sql + "(" + tableColumn.Size.Value + ")";
            }
            SqlHelper.ExecuteNonQuery(ConnectionClass.ConnectionString, CommandType.Text, sql);

        }

        private static string QuoteName(string name)
        {
            // Doubles each closing bracket before wrapping, so a]b becomes [a]]b].
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }
   }
}
