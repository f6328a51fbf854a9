/*
 * Turns Query objects into parameterized T-SQL for SQL Server and maps result rows back onto
 * entities by reflection. A subclass supplies the connection string, table and optional view, and
 * registers names with Map; Column resolves every model name through that map. Reads go through
 * Select, Where and OrderBy to Read, which matches result columns to properties by name. Paged
 * reads first count the same select, then number it with ROW_NUMBER. Writes take their columns
 * from Values and build INSERT, UPDATE or DELETE, or pass them to a stored procedure. Each clause
 * appends to one SqlParameter list whose size names the next @pN.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Framework.Model;

namespace Framework.SQL
{
    /// <summary>
    /// Data access for one entity type. Reads use the view when one is given, else the table;
    /// writes use the table. Map(name, column) gives a model or filter name its column; a name
    /// that is not mapped is its own column. Each call opens, reads fully and closes its own
    /// connection before it returns.
    /// </summary>
    public abstract class DAL<T> where T : Entity_Root, new()
    {
        /// <summary>
        /// Name suffixes of criteria and the comparison that each gives.
        /// </summary>
        private static readonly string[][] suffixes =
        {
            new[] { "_IsNull", "IS NULL" }, new[] { "IsNull", "IS NULL" },
            new[] { "_NotIn", "NOT IN" }, new[] { "_NI", "NOT IN" },
            new[] { "_NE", "<>" }, new[] { "NotEqual", "<>" },
            new[] { "_GT", ">" }, new[] { "GreaterThan", ">" }, new[] { "_GE", ">=" },
            new[] { "_LT", "<" }, new[] { "LessThan", "<" }, new[] { "_LE", "<=" },
            new[] { "_MM", "LIKE" }, new[] { "Like", "LIKE" },
        };

        /// <summary>
        /// The operator words of the other map names, as patterns of the name, tried before the
        /// suffixes; a third item is the LIKE pattern of the value (else contains).
        /// </summary>
        private static readonly string[][] words =
        {
            new[] { "^(Not(?=[A-Z])|Exclude)|(IsNot|_NOT|_NotEqa)$", "<>" },
            new[] { "^GreaterOrEqualThan", ">=" }, new[] { "Key[Ww]ords$", "LIKE" },
            new[] { "_(LtMch|LfMh)$", "LIKE", "{0}%" }, new[] { "_RtMch$", "LIKE", "%{0}" }, new[] { "_RtNotMch$", "NOT LIKE", "%{0}" },
            new[] { "Range$", "BETWEEN" }, new[] { "^(OnlyNonPaperProblem|IsNotFixedPaperProblem)$", "IS NULL" },
        };

        /// <summary>
        /// Precedence list for Condition, which takes the first pattern that matches: first the
        /// word patterns as written, then each suffix escaped and anchored at the end, e.g. _NE
        /// becomes _NE$. Because _IsNull$ comes before IsNull$, a name like Score_IsNull loses its
        /// underscore too and yields column Score, not Score_. Being static, it is built once per
        /// closed type T.
        /// </summary>
        private static readonly string[][] rules = words.Concat(suffixes.Select(s => new[] { Regex.Escape(s[0]) + "$", s[1] })).ToArray();

        /// <summary>
        /// The properties that are columns: value types, strings and byte arrays, not collections.
        /// </summary>
        private static readonly PropertyInfo[] properties = typeof(T).GetProperties()
            .Where(p => p.CanRead && p.CanWrite && (p.PropertyType.IsValueType || p.PropertyType == typeof(string) || p.PropertyType == typeof(byte[])))
            .ToArray();

        private readonly string connectionString;
        /// <summary>
        /// Target of every INSERT, UPDATE and DELETE of the public methods, and the read source
        /// when viewName is null or empty.
        /// </summary>
        private readonly string tableName;
        private readonly string viewName;
        /// <summary>
        /// Name-to-column pairs of this instance, read by Column on every query and write, so a Map
        /// call made after a query has run affects only later calls.
        /// </summary>
        private readonly Dictionary<string, string> map = new Dictionary<string, string>();

        protected DAL(string connectionString, string tableName, string viewName)
        {
            this.connectionString = connectionString;
            this.tableName = tableName;
            this.viewName = viewName;
        }

        /// <summary>
        /// Pairs a name with its column; mapping a name again replaces its column.
        /// </summary>
        protected void Map(string name, string column)
        {
            map[name] = column;
        }

        private string ReadSource
        {
            // Used by the public FindBy overloads; the protected _Base reads take their source as
            // an argument.
            get { return string.IsNullOrEmpty(viewName) ? tableName : viewName; }
        }

        private string IdColumn
        {
            // Mapped column of the key, used for the default paging order, for an explicit id on
            // insert and for the WHERE of an update by id.
            get { return Column("Id"); }
        }

        private string Column(string name)
        {
            string column;
            // An unmapped name is used unchanged, e.g. Column("Score") is Score unless Score was
            // mapped; comparisons with result columns elsewhere ignore case.
            return map.TryGetValue(name, out column) ? column : name;
        }

        private static string Quote(string name)
        {
            // Brackets a name for T-SQL and doubles any closing bracket, e.g. a]b becomes [a]]b];
            // the whole string becomes one identifier, so a dotted name stays one bracketed name.
            return "[" + name.Replace("]", "]]") + "]";
        }

        #region Reads

        protected IList<T> FindAll_Base(string tableOrView)
        {
            // A null query gives no WHERE and no ORDER BY, so all rows come back in whatever order
            // the database returns.
            return FindBy_Base(null, tableOrView);
        }

        protected IList<T> FindAll_Base(string tableOrView, int index, int count, ref int total)
        {
            // With no query and no property names, the paging order falls back to the id column.
            return FindBy_Base(null, index, count, ref total, tableOrView);
        }

        protected IList<T> FindBy_Base(Query query, string tableOrView, IEnumerable<string> propertyNames = null)
        {
            return Find(query, tableOrView, propertyNames, false);
        }

        /// <summary>
        /// Rows index+1 to index+count in the query's order (else by id); total is the number of
        /// all matching rows. A count of 0 returns no rows, only the total.
        /// </summary>
        protected IList<T> FindBy_Base(Query query, int index, int count, ref int total, string tableOrView, IEnumerable<string> propertyNames = null, CommandType commandType = CommandType.Text, bool distinct = false)
        {
            var parameters = new List<SqlParameter>();
            // The count wraps the same select, DISTINCT and WHERE included, as derived table a;
            // ORDER BY stays out because it does not change the count and SQL Server rejects it in
            // a derived table without TOP.
            total = Convert.ToInt32(SqlHelper.ExecuteScalar(connectionString, CommandType.Text,
                "SELECT COUNT(*) FROM (" + Select(query, tableOrView, propertyNames, distinct, parameters) + ") a", parameters.ToArray()));
            // A negative count is handled like 0.
            if (count <= 0)
            {
                return new List<T>();
            }
            // The row query builds its parameters again from @p0 in new SqlParameter objects,
            // since one SqlParameter can belong to only one command's collection.
            parameters = new List<SqlParameter>();
            string select = Select(query, tableOrView, propertyNames, distinct, parameters);
            string order = OrderBy(query);
            if (order == null)
            {
                var columns = Columns(propertyNames);
                // Without order clauses it orders by the id column when every column or the id
                // column is selected, else by the first selected column, because ROW_NUMBER can
                // only order by a column of the inner select; e.g. names {Score, Name} order by
                // [Score].
                order = columns == null || columns.Contains(Quote(IdColumn), StringComparer.OrdinalIgnoreCase) ? Quote(IdColumn) : columns[0];
            }
            // index is zero-based: index 20 and count 10 give RowNo 21 to 30. The outer ORDER BY
            // RowNo keeps that order, and Read ignores the extra RowNo column unless some
            // property's column is named RowNo.
            string sql = "SELECT * FROM (SELECT *, ROW_NUMBER() OVER (ORDER BY " + order + ") AS RowNo FROM (" + select + ") a) b"
                + " WHERE RowNo BETWEEN " + AddParameter(parameters, index + 1) + " AND " + AddParameter(parameters, index + count) + " ORDER BY RowNo";
            return Read(sql, CommandType.Text, parameters.ToArray(), null);
        }

        protected T FindBy_Base(string tableOrView, int id, IEnumerable<string> propertyNames = null)
        {
            var query = new Query();
            query.AddAndCriterion(new Criterion("Id", id));
            // Returns null when no row has that id.
            return Find(query, tableOrView, propertyNames, false).FirstOrDefault();
        }

        protected IList<T> FindBySP_Base(string procedure, int? timeout, params SqlParameter[] parameters)
        {
            // A null timeout leaves the command's default; result columns map to properties by
            // name as in any read.
            return Read(procedure, CommandType.StoredProcedure, parameters, timeout);
        }

        public IList<T> FindBy(Query query, IEnumerable<string> propertyNames = null, bool distinct = false)
        {
            return Find(query, ReadSource, propertyNames, distinct);
        }

        public IList<T> FindBy(Query query, int index, int count, ref int total, IEnumerable<string> propertyNames = null, bool distinct = false)
        {
            return FindBy_Base(query, index, count, ref total, ReadSource, propertyNames, CommandType.Text, distinct);
        }

        public T FindBy(int id, IEnumerable<string> propertyNames = null, bool distinct = false)
        {
            return FindBy_Base(ReadSource, id, propertyNames);
        }

        private List<T> Find(Query query, string tableOrView, IEnumerable<string> propertyNames, bool distinct)
        {
            var parameters = new List<SqlParameter>();
            string sql = Select(query, tableOrView, propertyNames, distinct, parameters);
            string order = OrderBy(query);
            // Without order clauses no ORDER BY is added, so row order is whatever the database
            // returns.
            return Read(order == null ? sql : sql + " ORDER BY " + order, CommandType.Text, parameters.ToArray(), null);
        }

        /// <summary>
        /// DISTINCT compares the entity's own columns, so that the rows a view repeats for one
        /// entity (e.g. one per knowledge point) are merged.
        /// </summary>
        private string Select(Query query, string tableOrView, IEnumerable<string> propertyNames, bool distinct, List<SqlParameter> parameters)
        {
            // DISTINCT over * would compare every column of the view, so with no names given it
            // selects only the columns that have a property.
            if (distinct && (propertyNames == null || !propertyNames.Any()))
            {
                propertyNames = EntityColumns(tableOrView);
            }
            var columns = Columns(propertyNames);
            // The WHERE adds its parameters to the caller's list, which is why each command builds
            // a list of its own.
            return "SELECT " + (distinct ? "DISTINCT " : "") + (columns == null ? "*" : string.Join(", ", columns))
                + " FROM " + Quote(tableOrView) + Where(query, parameters);
        }

        /// <summary>
        /// The names of the properties whose columns the table or view has.
        /// </summary>
        private List<string> EntityColumns(string tableOrView)
        {
            // WHERE 1 = 0 returns no rows but still yields the column names of the table or view,
            // at the cost of one extra round trip per distinct read without names.
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand("SELECT * FROM " + Quote(tableOrView) + " WHERE 1 = 0", connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    var names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList();
                    // Compares each property's mapped column with the result names ignoring case,
                    // and returns property names because Columns maps them again.
                    return properties.Select(p => p.Name).Where(n => names.Contains(Column(n), StringComparer.OrdinalIgnoreCase)).ToList();
                }
            }
        }

        private List<string> Columns(IEnumerable<string> propertyNames)
        {
            // Null or empty means all columns, written as *.
            if (propertyNames == null || !propertyNames.Any())
            {
                return null;
            }
            // Quoting comes before Distinct, so two names mapped to one column select it only
            // once.
            return propertyNames.Select(name => Quote(Column(name))).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        private string OrderBy(Query query)
        {
            if (query == null || query.OrderByClauses.Count == 0)
            {
                return null;
            }
            // Each clause becomes its quoted column with ASC or DESC in list order, e.g. Score
            // descending then Id ascending gives [Score] DESC, [Id] ASC.
            return string.Join(", ", query.OrderByClauses.Select(o => Quote(Column(o.propertyName)) + (o.ascending ? " ASC" : " DESC")));
        }

        /// <summary>
        /// Each result column sets every property whose column it is; NULL leaves it null.
        /// </summary>
        private List<T> Read(string sql, CommandType commandType, SqlParameter[] parameters, int? timeout)
        {
            var entities = new List<T>();
            using (var connection = new SqlConnection(connectionString))
            using (var command = SqlHelper.CreateCommand(connection, commandType, sql, parameters, timeout))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    // Per result column, worked out once per read: the properties whose mapped
                    // column has that name, ignoring case. A column with no property gets an empty
                    // set and is skipped, and Map can point two properties at one column.
                    var targets = Enumerable.Range(0, reader.FieldCount)
                        .Select(i => properties.Where(p => string.Equals(Column(p.Name), reader.GetName(i), StringComparison.OrdinalIgnoreCase)).ToArray())
                        .ToArray();
                    while (reader.Read())
                    {
                        var entity = new T();
                        for (int i = 0; i < targets.Length; i++)
                        {
                            // NULL leaves the property at its default, which is null for the
                            // nullable properties of the entities.
                            if (!reader.IsDBNull(i))
                            {
                                foreach (var property in targets[i])
                                {
                                    property.SetValue(entity, ConvertTo(reader.GetValue(i), property.PropertyType));
                                }
                            }
                        }
                        entities.Add(entity);
                    }
                }
            }
            return entities;
        }

        private static object ConvertTo(object value, Type type)
        {
            // A nullable target converts to its underlying type, e.g. int? to int; SetValue then
            // stores it in the nullable property.
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsEnum)
            {
                // An enum property is built from the integral value, e.g. a stored 2 becomes the
                // member with value 2, whatever the column's integer type.
                return Enum.ToObject(target, Convert.ToInt64(value));
            }
            // A value already of the target type passes through; others, such as a decimal column
            // into a double property, go through Convert.ChangeType, which throws when no
            // conversion exists.
            return target.IsInstanceOfType(value) ? value : Convert.ChangeType(value, target);
        }

        #endregion

        #region Criteria

        private string Where(Query query, List<SqlParameter> parameters)
        {
            // Otherwise each criterion is ANDed in list order, and its parameters are appended to
            // the shared list.
            if (query == null || query.AndCriterias.Count == 0)
            {
                return "";
            }
            return " WHERE " + string.Join(" AND ", query.AndCriterias.Select(c => Condition(c, parameters)));
        }

        /// <summary>
        /// The column is the mapped column of the whole name, else that of the name without its
        /// operator word. A collection value gives IN (NOT IN for _NotIn, _NI and the not-equal
        /// names); a range takes two items, from and to.
        /// </summary>
        private string Condition(Criterion criterion, List<SqlParameter> parameters)
        {
            string name = criterion.propertyName;
            // The first matching rule wins, matching is case-sensitive, and a name that matches no
            // rule compares with =.
            var rule = rules.FirstOrDefault(r => Regex.IsMatch(name, r[0]));
            string op = rule == null ? "=" : rule[1];
            // A mapped full name wins; otherwise the matched operator text is cut from the name
            // before mapping, e.g. NotStatus gives Status, Name_LtMch gives Name and Id_NE gives
            // Id. The two whole-name IS NULL words leave an empty name, so they get a column only
            // through a Map entry of their own.
            string column = map.ContainsKey(name) || rule == null ? Column(name) : Column(Regex.Replace(name, rule[0], ""));
            column = Quote(column);
            object value = criterion.value;
            if (op == "IS NULL")
            {
                // The value is read as a boolean: true gives IS NULL, false gives IS NOT NULL, and
                // no parameter is added.
                return column + (Convert.ToBoolean(value) ? " IS NULL" : " IS NOT NULL");
            }
            if (op == "BETWEEN")
            {
                var range = ((IEnumerable)value).Cast<object>().ToList();
                // E.g. ScoreRange with {60, 80}, as the first criterion, gives [Score] BETWEEN @p0
                // AND @p1.
                return column + " BETWEEN " + AddParameter(parameters, range[0]) + " AND " + AddParameter(parameters, range[1]);
            }
            // Strings and byte arrays are enumerable but are compared as single values; any other
            // enumerable becomes a list of parameters, e.g. Id with {3, 5} gives [Id] IN (@p0,
            // @p1).
            if (value is IEnumerable && !(value is string) && !(value is byte[]))
            {
                bool not = op == "NOT IN" || op == "<>";
                var names = ((IEnumerable)value).Cast<object>().Select(v => AddParameter(parameters, v)).ToList();
                if (names.Count == 0)
                {
                    // An empty list can't form IN (), so it becomes a constant: no row matches IN
                    // and every row matches NOT IN.
                    return not ? "1 = 1" : "1 = 0";
                }
                return column + (not ? " NOT IN (" : " IN (") + string.Join(", ", names) + ")";
            }
            // A single value under _NotIn or _NI compares with <>.
            if (op == "NOT IN")
            {
                op = "<>";
            }
            if (op.EndsWith("LIKE"))
            {
                // EndsWith also catches NOT LIKE. The value is wrapped by the rule's pattern, by
                // default on both sides, e.g. ab becomes %ab% for Like, ab% for _LtMch and %ab for
                // _RtMch.
                value = string.Format(rule.Length > 2 ? rule[2] : "%{0}%", value);
            }
            return column + " " + op + " " + AddParameter(parameters, value);
        }

        private static string AddParameter(List<SqlParameter> parameters, object value)
        {
            // Names come from the list's current size, e.g. the third parameter is @p2, so names
            // stay unique only while every parameter of a command is added through this one list.
            string name = "@p" + parameters.Count;
            parameters.Add(new SqlParameter(name, ToDb(value)));
            return name;
        }

        private static object ToDb(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            // An enum goes as its underlying integral value; null goes as DBNull.
            return value is Enum ? Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType())) : value;
        }

        #endregion

        #region Writes

        /// <summary>
        /// The columns and values of the properties that are written: not Id, not [Extend], and
        /// not null unless all is set. A column is written once.
        /// </summary>
        private List<KeyValuePair<string, object>> Values(T entity, bool all)
        {
            var values = new List<KeyValuePair<string, object>>();
            foreach (var property in properties)
            {
                // Id is left to the Add_Base paths that add it explicitly.
                if (property.Name == "Id" || property.IsDefined(typeof(ExtendAttribute), true))
                {
                    continue;
                }
                object value = property.GetValue(entity);
                string column = Column(property.Name);
                // The first property in reflection order claims a column, and a later property
                // mapped to the same column (compared ignoring case) is dropped. With all set,
                // null values stay in and are sent as NULL.
                if ((value != null || all) && !values.Exists(v => string.Equals(v.Key, column, StringComparison.OrdinalIgnoreCase)))
                {
                    values.Add(new KeyValuePair<string, object>(column, value));
                }
            }
            return values;
        }

        private static SqlParameter[] ProcedureParameters(List<KeyValuePair<string, object>> values)
        {
            // Null values are left out even when saveNull kept them, so the procedure gets no
            // parameter for them; parameters carry column names, e.g. column Score gives @Score.
            return values.Where(v => v.Value != null).Select(v => new SqlParameter("@" + v.Key, ToDb(v.Value))).ToArray();
        }

        /// <summary>
        /// Inserts the entity and returns the new id. With a stored procedure, the properties go
        /// as @column parameters (and @Id unless idIgnore) and the id is what the procedure
        /// selects.
        /// </summary>
        protected int Add_Base(T entity, string tableOrProcedure, CommandType commandType = CommandType.Text, bool idIgnore = true)
        {
            var values = Values(entity, false);
            var parameters = new List<SqlParameter>();
            string sql = tableOrProcedure;
            if (commandType == CommandType.StoredProcedure)
            {
                // The id the method returns is whatever the procedure selects first.
                parameters.AddRange(ProcedureParameters(values));
                if (!idIgnore)
                {
                    parameters.Add(new SqlParameter("@Id", ToDb(entity.Id)));
                }
            }
            else
            {
                if (!idIgnore)
                {
                    // When the caller supplies the id, it is written first under the mapped id
                    // column, even if it is null.
                    values.Insert(0, new KeyValuePair<string, object>(IdColumn, entity.Id));
                }
                // With nothing to write the insert uses DEFAULT VALUES. SELECT SCOPE_IDENTITY() in
                // the same batch returns the identity made by this insert, e.g. INSERT INTO [T]
                // ([A]) VALUES (@p0); SELECT SCOPE_IDENTITY().
                sql = "INSERT INTO " + Quote(tableOrProcedure) + (values.Count == 0 ? " DEFAULT VALUES" : " (" + string.Join(", ", values.Select(v => Quote(v.Key)))
                    + ") VALUES (" + string.Join(", ", values.Select(v => AddParameter(parameters, v.Value))) + ")") + "; SELECT SCOPE_IDENTITY()";
            }
            object id = SqlHelper.ExecuteScalar(connectionString, commandType, sql, parameters.ToArray());
            // A batch or procedure that yields no row, or NULL, gives 0; the decimal from
            // SCOPE_IDENTITY converts to int.
            return id == null || id is DBNull ? 0 : Convert.ToInt32(id);
        }

        public int Add(T entity, bool ignoreId = true)
        {
            return Add_Base(entity, tableName, CommandType.Text, ignoreId);
        }

        public void Add(ICollection<T> entities, bool ignoreId = true)
        {
            // Each insert runs on its own connection with no shared transaction, so a failure
            // leaves the earlier rows inserted; the new ids are not returned.
            foreach (var entity in entities)
            {
                Add(entity, ignoreId);
            }
        }

        /// <summary>
        /// For a table: UPDATE SET the properties that are not null (all when saveNull) WHERE the
        /// query, else WHERE id = @Id; Id is never set. For a stored procedure: the properties
        /// that are not null as @column parameters, and @Id when withId.
        /// </summary>
        protected void Save_Base(T entity, string tableOrProcedure, CommandType commandType = CommandType.Text, bool saveNull = false, Query query = null, bool withId = true)
        {
            Update(entity, tableOrProcedure, commandType, saveNull, query, withId, null);
        }

        protected void Save_Base(IEnumerable<T> entities, string table)
        {
            foreach (var entity in entities)
            {
                // Each entity is updated by its own id, and its null properties leave their
                // columns unchanged.
                Save_Base(entity, table);
            }
        }

        private void Update(T entity, string tableOrProcedure, CommandType commandType, bool saveNull, Query query, bool withId, int? timeout)
        {
            var values = Values(entity, saveNull);
            var parameters = new List<SqlParameter>();
            string sql = tableOrProcedure;
            if (commandType == CommandType.StoredProcedure)
            {
                parameters.AddRange(ProcedureParameters(values));
                if (withId)
                {
                    parameters.Add(new SqlParameter("@Id", ToDb(entity.Id)));
                }
            }
            else
            {
                // With no column to set there is no valid UPDATE, so nothing runs; the procedure
                // path above still calls the procedure.
                if (values.Count == 0)
                {
                    return;
                }
                // SET parameters are added first and WHERE parameters after, e.g. two columns give
                // @p0 and @p1 and the id @p2. With a query the entity's id is not used, so every
                // matching row gets the same values.
                sql = "UPDATE " + Quote(tableOrProcedure) + " SET " + string.Join(", ", values.Select(v => Quote(v.Key) + " = " + AddParameter(parameters, v.Value)))
                    + (query != null ? Where(query, parameters) : " WHERE " + Quote(IdColumn) + " = " + AddParameter(parameters, entity.Id));
            }
            // Runs outside a transaction, with a 30-second timeout unless one is passed.
            SqlHelper.ExecuteNonQuery(connectionString, commandType, sql, parameters.ToArray(), false, timeout ?? 30);
        }

        public void Save(T entity)
        {
            Save_Base(entity, tableName);
        }

        public void Save(T entity, Query query)
        {
            Save_Base(entity, tableName, CommandType.Text, false, query);
        }

        public void Save(IEnumerable<T> entities, int? timeout = null)
        {
            foreach (var entity in entities)
            {
                // Calls Update directly so that the timeout reaches each command; each entity is a
                // command of its own.
                Update(entity, tableName, CommandType.Text, false, null, true, timeout);
            }
        }

        public void Save(IEnumerable<T> entities, Query query)
        {
            foreach (var entity in entities)
            {
                // Each entity's values go to every row the query matches, so where entities set
                // the same column the last one stays.
                Save_Base(entity, tableName, CommandType.Text, false, query);
            }
        }

        /// <summary>
        /// Deletes by id; a stored procedure gets the id as @id.
        /// </summary>
        protected void Remove_Base(int id, string tableOrProcedure, CommandType commandType = CommandType.Text)
        {
            if (commandType == CommandType.StoredProcedure)
            {
                // The procedure's parameter is named @id in lower case, unlike the @Id of the
                // insert and update paths.
                SqlHelper.ExecuteNonQuery(connectionString, commandType, tableOrProcedure, new SqlParameter("@id", id));
                return;
            }
            var query = new Query();
            query.AddAndCriterion(new Criterion("Id", id));
            // Goes through the query path, so the id criterion uses the mapped id column.
            Remove_Base(query, tableOrProcedure);
        }

        /// <summary>
        /// Deletes the rows that the query matches; an empty query deletes all rows.
        /// </summary>
        protected void Remove_Base(Query query, string table)
        {
            var parameters = new List<SqlParameter>();
            // The WHERE follows the same criterion rules as reads.
            string sql = "DELETE FROM " + Quote(table) + Where(query, parameters);
            SqlHelper.ExecuteNonQuery(connectionString, CommandType.Text, sql, parameters.ToArray());
        }

        public void Remove(Query query)
        {
            Remove_Base(query, tableName);
        }

        protected int ExecSP_Base(string procedure, params SqlParameter[] parameters)
        {
            // Returns the count that ExecuteNonQuery reports for the procedure.
            return SqlHelper.ExecuteNonQuery(connectionString, CommandType.StoredProcedure, procedure, parameters);
        }

        #endregion
    }
}
