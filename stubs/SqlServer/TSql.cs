// Stand-in for SQL Server, not SQL Server: the few T-SQL forms it accepts, rewritten into SQLite's.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

// A stored procedure: parameters (name with @, default expression or null) and a SQLite body.
internal record Procedure(string Name, List<(string Name, string Default)> Params, string Body);

internal static class TSql
{
    private const RegexOptions I = RegexOptions.IgnoreCase;
    private const RegexOptions IS = RegexOptions.IgnoreCase | RegexOptions.Singleline;

    /// <summary>
    /// Only these rewrites are made; other T-SQL reaches SQLite unchanged and may fail there.
    /// </summary>
    private static readonly (Regex, string)[] Rules =
    {
        (new(@"\[dbo\]\.|\bdbo\.", I), ""),
        (new(@"\(\s*max\s*\)", I), ""),
        (new(@"\[?\b(?:big)?int\]?\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(?:\s+NOT\s+NULL)?(?:\s+PRIMARY\s+KEY)?(?:\s+(?:NON)?CLUSTERED)?", I),
            "INTEGER PRIMARY KEY AUTOINCREMENT"),
        (new(@"\bSCOPE_IDENTITY\s*\(\s*\)", I), "last_insert_rowid()"),
        (new(@"\bISNULL\s*\(", I), "ifnull("),
        (new(@"^[ \t]*(?:SET\s+(?:NOCOUNT|ANSI_NULLS|QUOTED_IDENTIFIER|XACT_ABORT)\s+(?:ON|OFF)|USE\s+\[?\w+\]?)[ \t]*;?",
            I | RegexOptions.Multiline), ""),
    };

    private static readonly Regex NPrefix = new(@"(?<![\w@#$])N$", I);
    private static readonly Regex CreateTable = new(@"\bCREATE\s+TABLE\s+[^(]+\(", I);
    private static readonly Regex TextType = new(@"(?<=[\w\]]\s+)(?:n?varchar|n?char|n?text)\b(?:\s*\(\s*\d+\s*\))?", I);
    private static readonly Regex ProcRx = new(@"^(?:\s*--[^\n]*\n)*\s*(?:CREATE|ALTER)\s+(?:OR\s+ALTER\s+)?PROC(?:EDURE)?\s+([\w\[\]\.]+)(.*?)(?<![@\w])AS\b(.*)$", IS);
    /// <summary>
    /// OUTPUT parameters are parsed, but their values are never sent back as SQL Server would.
    /// </summary>
    private static readonly Regex ParamRx = new(@"^\s*(@\w+)\s+[^=]+?(?:=\s*(.+?))?(?:\s+OUT(?:PUT)?)?\s*$", IS);
    private static readonly Regex BeginEnd = new(@"^\s*BEGIN\b(.*)\bEND\s*;?\s*$", IS);
    private static readonly Regex StmtStart = new(@"^\s*(SELECT|INSERT|UPDATE|DELETE|WITH|CREATE|ALTER|DROP)\b", I);
    private static readonly Regex Continues = new(@"(?:\bUNION|\bALL|\bEXCEPT|\bINTERSECT|\bAS|\()\s*$", I);
    private static readonly Regex InsertSelect = new(@"^\s*INSERT\b(?![\s\S]*\bVALUES\b)", I);

    public static readonly Regex Exec = new(@"^\s*EXEC(?:UTE)?\s+([\w\[\]\.]+)\s*(.*?)\s*;?\s*$", IS);
    public static readonly Regex NamedArg = new(@"^\s*(@\w+)\s*=\s*(.+?)\s*$", IS);
    public static readonly Regex DmlTarget = new(@"\b(UPDATE\s+|DELETE\s+(?:FROM\s+)?)(\[?\w+\]?)", I);

    // Batches of a script, split on lines that hold only GO.
    public static string[] Batches(string script) => Regex.Split(script, @"^[ \t]*GO[ \t]*\r?$", I | RegexOptions.Multiline);

    // "[dbo].[X]" -> "X"
    public static string Name(string name)
    {
        name = name.Replace("[", "").Replace("]", "").Trim();
        return name[(name.LastIndexOf('.') + 1)..];
    }

    // Applies the rewrite rules outside string literals and -- comments.
    public static string Translate(string sql)
    {
        var sb = new StringBuilder();
        int i = 0;
        while (i < sql.Length)
        {
            int q = sql.IndexOf('\'', i), c = sql.IndexOf("--", i, StringComparison.Ordinal);
            int at = q < 0 ? c : c < 0 ? q : Math.Min(q, c);
            at = at < 0 ? sql.Length : at;
            var code = sql[i..at];
            foreach (var (rx, to) in Rules)
            {
                code = rx.Replace(code, to);
            }
            int end = at;
            if (at == q)
            {
                code = NPrefix.Replace(code, ""); // N'...' -> '...'
                end = q + 1;
                while (end < sql.Length && !(sql[end] == '\'' && (end + 1 == sql.Length || sql[end + 1] != '\'')))
                {
                    end += sql[end] == '\'' ? 2 : 1;
                }
                end = Math.Min(end + 1, sql.Length);
            }
            else if (at == c)
            {
                end = sql.IndexOf('\n', c);
                end = end < 0 ? sql.Length : end;
            }
            sb.Append(code).Append(sql, at, end - at);
            i = end;
        }
        return Nocase(sb.ToString());
    }

    // Text columns of CREATE TABLE compare case-insensitively, as SQL Server's default collation.
    private static string Nocase(string sql)
    {
        var sb = new StringBuilder();
        int i = 0;
        foreach (Match m in CreateTable.Matches(sql))
        {
            int end = m.Index + m.Length;
            for (int depth = 1; end < sql.Length && depth > 0; end++)
            {
                depth += sql[end] == '(' ? 1 : sql[end] == ')' ? -1 : 0;
            }
            // Only text columns declared in CREATE TABLE get NOCASE; comparing two literals or
            // parameters stays case-sensitive, unlike SQL Server's default collation.
            sb.Append(sql, i, m.Index - i).Append(TextType.Replace(sql[m.Index..end], "$0 COLLATE NOCASE"));
            i = end;
        }
        return sb.Append(sql, i, sql.Length - i).ToString();
    }

    // Splits on commas outside quotes and parentheses.
    public static List<string> Split(string s)
    {
        var parts = new List<string>();
        int depth = 0, start = 0;
        bool quoted = false;
        for (int i = 0; i < s.Length; i++)
        {
            char c = s[i];
            if (c == '\'')
            {
                quoted = !quoted;
            }
            else if (!quoted)
            {
                depth += c == '(' ? 1 : c == ')' ? -1 : 0;
                if (depth == 0 && c == ',')
                {
                    parts.Add(s[start..i]);
                    start = i + 1;
                }
            }
        }
        parts.Add(s[start..]);
        return parts;
    }

    // CREATE PROC[EDURE] name [(]@p type [= default], ...[)] AS [BEGIN] body [END], else null.
    public static Procedure Procedure(string sql)
    {
        var m = ProcRx.Match(sql);
        if (!m.Success)
        {
            return null;
        }
        var ps = m.Groups[2].Value.Trim();
        if (ps.StartsWith('(') && ps.EndsWith(')'))
        {
            ps = ps[1..^1];
        }
        var list = Split(ps).Select(p => ParamRx.Match(p)).Where(p => p.Success)
            .Select(p => (p.Groups[1].Value, p.Groups[2].Success ? p.Groups[2].Value : null)).ToList();
        var body = m.Groups[3].Value;
        var be = BeginEnd.Match(body);
        return new Procedure(Name(m.Groups[1].Value), list, Semicolons(Translate(be.Success ? be.Groups[1].Value : body)));
    }

    // Ends statements that T-SQL separates by newlines only with ';' for SQLite.
    public static string Semicolons(string body)
    {
        var sb = new StringBuilder();
        var current = "";
        int depth = 0;
        foreach (var line in body.Split('\n'))
        {
            var m = StmtStart.Match(line);
            sb.Append('\n');
            if (m.Success && depth == 0 && current.Trim() != "" && !Continues.IsMatch(current)
                && !(m.Groups[1].Value.Equals("SELECT", StringComparison.OrdinalIgnoreCase) && InsertSelect.IsMatch(current)))
            {
                sb.Append(';'); // at the line start: the previous line may end in a comment
                current = "";
            }
            sb.Append(line);
            current = line.Contains(';') ? line[(line.LastIndexOf(';') + 1)..] : current + "\n" + line;
            depth += line.Count(ch => ch == '(') - line.Count(ch => ch == ')');
        }
        return sb.ToString();
    }

    // The one base table of a view without joins, else null.
    public static string ViewBase(string viewSql)
    {
        if (Regex.IsMatch(viewSql, @"\bJOIN\b", I))
        {
            return null;
        }
        var m = Regex.Match(viewSql, @"\bFROM\s+(\[?\w+\]?)\s*(,)?", I);
        return m.Success && !m.Groups[2].Success ? Name(m.Groups[1].Value) : null;
    }
}
