// Stand-in for SQL Server, not SQL Server: one TDS session over its own SQLite connection.
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn;

internal class Session : IDisposable
{
    private readonly TdsServer server;
    private readonly TcpClient client;
    private readonly SqliteConnection db;
    private long tranId;
    private string error;

    public Session(TdsServer server, TcpClient client)
    {
        this.server = server;
        this.client = client;
        db = new SqliteConnection(server.ConnectionString);
        db.Open();
        // getdate() returns local time as text in DateFormat here, unlike SQL Server, which
        // returns a datetime value.
        db.CreateFunction("getdate", () => DateTime.Now.ToString(Tds.DateFormat, Tds.Inv), false);
        // object_id() returns the bare name in lower case here, so a name that matches no object
        // still gives a non-null value, unlike SQL Server, which returns an integer id or NULL;
        // SysColumns.id uses the same lower-case name so the two still match.
        db.CreateFunction("object_id", (string n) => n == null ? null : TSql.Name(n).ToLowerInvariant(), false);
        Run("CREATE TEMP VIEW SysColumns AS SELECT lower(m.name) AS id, p.name COLLATE NOCASE AS name"
            + " FROM main.sqlite_master m JOIN pragma_table_info(m.name, 'main') p WHERE m.type IN ('table', 'view')");
    }

    private bool InTransaction => raw.sqlite3_get_autocommit(db.Handle) == 0;

    public void Serve()
    {
        try
        {
            var stream = client.GetStream();
            while (true)
            {
                var (type, status, data) = Read(stream);
                if ((status & 0x08) != 0 && InTransaction)
                {
                    Run("ROLLBACK"); // reset; 0x10 (reset, skip transaction) keeps it
                }
                if (type == 0x12)
                {
                    // Encryption is refused for every prelogin here, unlike SQL Server, which can
                    // negotiate TLS, so a client that requires encryption cannot connect.
                    Send(stream, new byte[] { 0x01, 0x00, 0x06, 0x00, 0x01, 0xFF, 0x02 }); // ENCRYPT_NOT_SUP
                    continue;
                }
                var t = new Tds();
                try
                {
                    Handle(type, data, t);
                }
                catch (Exception e) when (e is not IOException)
                {
                    t = new Tds();
                    t.Error(e.Message);
                    t.Done(type == 0x03 ? (byte)0xFE : (byte)0xFD, 2, 0, 0);
                }
                Send(stream, t.Finish());
            }
        }
        catch (Exception)
        {
            Dispose(); // client gone or server stopped
        }
    }

    public void Disconnect() => client?.Close();

    public void Dispose()
    {
        client?.Close();
        db.Dispose(); // rolls back an open transaction
    }

    public void RunScript(string script)
    {
        foreach (var batch in TSql.Batches(script))
        {
            if (!Batch(batch, new Tds()))
            {
                throw new InvalidOperationException($"Script batch failed: {error}\n{batch}");
            }
        }
    }

    private static (byte, byte, byte[]) Read(Stream s)
    {
        var head = new byte[8];
        var body = new MemoryStream();
        byte type = 0, status = 0;
        for (int n = 0; ; n++)
        {
            s.ReadExactly(head);
            if (n == 0)
            {
                type = head[0];
                status = head[1]; // reset flags are on the first packet
            }
            var part = new byte[(head[2] << 8 | head[3]) - 8];
            s.ReadExactly(part);
            body.Write(part);
            if ((head[1] & 0x01) != 0)
            {
                return (type, status, body.ToArray());
            }
        }
    }

    private static void Send(Stream s, byte[] payload)
    {
        const int max = 4096 - 8;
        int off = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, payload.Length - off);
            var packet = new byte[n + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(off + n == payload.Length ? 1 : 0);
            packet[2] = (byte)((n + 8) >> 8);
            packet[3] = (byte)(n + 8);
            packet[6] = id++;
            Buffer.BlockCopy(payload, off, packet, 8, n);
            s.Write(packet);
            off += n;
        }
        while (off < payload.Length);
    }

    private void Handle(byte type, byte[] data, Tds t)
    {
        switch (type)
        {
            case 0x10: // LOGIN7: any login
                t.LoginAck();
                break;
            case 0x01: // SQL batch after ALL_HEADERS
                int skip = BitConverter.ToInt32(data, 0);
                if (!Batch(Encoding.Unicode.GetString(data, skip, data.Length - skip), t))
                {
                    t.Done(0xFD, 2, 0, 0);
                }
                break;
            case 0x03:
                Rpc(data, t);
                break;
            case 0x0E:
                TransactionRequest(data, t);
                break;
            case 0x06: // attention: replies are already complete
                t.Done(0xFD, 0x20, 0, 0);
                break;
            default:
                throw new NotSupportedException($"TDS message type 0x{type:X2}");
        }
    }

    // CREATE PROC, EXEC name args, or plain statements.
    private bool Batch(string sql, Tds t)
    {
        var proc = TSql.Procedure(sql);
        if (proc != null)
        {
            // A procedure with an existing name is silently replaced here, unlike SQL Server,
            // where CREATE PROCEDURE fails if the name already exists.
            server.Procedures[proc.Name] = proc;
            return true;
        }
        var m = TSql.Exec.Match(sql);
        if (!m.Success)
        {
            return Exec(TSql.Semicolons(TSql.Translate(sql)), null, t, 0xFD);
        }
        var args = new List<(string, object)>();
        foreach (var a in TSql.Split(m.Groups[2].Value).Where(a => a.Trim() != ""))
        {
            var named = TSql.NamedArg.Match(a);
            args.Add(named.Success ? (named.Groups[1].Value, Eval(named.Groups[2].Value)) : ("", Eval(a)));
        }
        return Call(m.Groups[1].Value, args, t, 0xFD);
    }

    private void Rpc(byte[] data, Tds t)
    {
        var r = new BinaryReader(new MemoryStream(data));
        r.ReadBytes(r.ReadInt32() - 4); // ALL_HEADERS
        int len = r.ReadUInt16();
        string name = len == 0xFFFF ? "#" + r.ReadUInt16() : Chars(r, len);
        r.ReadUInt16(); // option flags
        var args = new List<(string Name, object Value)>();
        while (r.BaseStream.Position < data.Length)
        {
            string n = Chars(r, r.ReadByte());
            r.ReadByte(); // status
            args.Add((n, Tds.ReadValue(r)));
        }
        bool ok;
        if (name == "#10") // sp_executesql: statement, declarations, named parameters
        {
            var named = args.Skip(2).ToDictionary(a => a.Name, a => a.Value, StringComparer.OrdinalIgnoreCase);
            ok = Exec(TSql.Translate((string)args[0].Value), named, t, 0xFF);
        }
        else if (name.StartsWith('#'))
        {
            throw new NotSupportedException($"RPC procedure id {name[1..]}");
        }
        else
        {
            ok = Call(name, args, t, 0xFF);
        }
        if (ok)
        {
            // The return status is always 0 on success here, unlike SQL Server, which sends the
            // value of the procedure's RETURN statement.
            t.ReturnStatus(0);
        }
        t.Done(0xFE, ok ? 0 : 2, 0, 0);
    }

    private static string Chars(BinaryReader r, int n) => Encoding.Unicode.GetString(r.ReadBytes(n * 2));

    // Runs a stored procedure; unnamed arguments go by position, missing ones get their default.
    private bool Call(string name, List<(string Name, object Value)> args, Tds t, byte doneToken)
    {
        if (!server.Procedures.TryGetValue(TSql.Name(name), out var p))
        {
            error = $"Could not find stored procedure '{name}'.";
            t.Error(error);
            return false;
        }
        var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        // Surplus or unknown arguments are not errors here, and a parameter with no argument and
        // no default becomes null, unlike SQL Server, which rejects a call with too many
        // arguments, an unknown parameter name or a missing required parameter.
        for (int i = 0; i < args.Count; i++)
        {
            var n = args[i].Name != "" ? args[i].Name : i < p.Params.Count ? p.Params[i].Name : "";
            values[n.StartsWith('@') ? n : "@" + n] = args[i].Value;
        }
        foreach (var (n, d) in p.Params.Where(x => !values.ContainsKey(x.Name)))
        {
            values[n] = d == null ? null : Eval(d);
        }
        return Exec(p.Body, values, t, doneToken);
    }

    private object Eval(string expr)
    {
        using var cmd = db.CreateCommand();
        cmd.CommandText = "SELECT " + TSql.Translate(expr);
        var v = cmd.ExecuteScalar();
        return v is DBNull ? null : v;
    }

    private void Run(string sql)
    {
        if (raw.sqlite3_exec(db.Handle, sql) != raw.SQLITE_OK)
        {
            throw new InvalidOperationException(raw.sqlite3_errmsg(db.Handle).utf8_to_string());
        }
    }

    private void TransactionRequest(byte[] data, Tds t)
    {
        int p = BitConverter.ToInt32(data, 0);
        int type = BitConverter.ToUInt16(data, p);
        if (type is not (5 or 7 or 8))
        {
            throw new NotSupportedException($"Transaction manager request {type} (distributed transaction) is not supported");
        }
        if (type != 5)
        {
            if (InTransaction)
            {
                Run(type == 7 ? "COMMIT" : "ROLLBACK");
            }
            t.Transaction((byte)(type + 2), tranId);
            int flags = p + 3 + data[p + 2] * 2; // after the B_VARCHAR name
            type = flags < data.Length && (data[flags] & 1) != 0 ? 5 : 0; // fBeginXact
        }
        if (type == 5)
        {
            if (!InTransaction)
            {
                Run("BEGIN");
            }
            t.Transaction(8, ++tranId);
        }
        t.Done(0xFD, 0, 0, 0);
    }

    // UPDATE/DELETE of a one-table view go to its table.
    private string BaseTables(string sql)
    {
        if (!TSql.DmlTarget.IsMatch(sql))
        {
            return sql;
        }
        var views = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        using (var cmd = db.CreateCommand())
        {
            cmd.CommandText = "SELECT name, sql FROM sqlite_master WHERE type = 'view'";
            using var r = cmd.ExecuteReader();
            while (r.Read())
            {
                views[r.GetString(0)] = TSql.ViewBase(r.GetString(1));
            }
        }
        return TSql.DmlTarget.Replace(sql, m =>
            views.TryGetValue(TSql.Name(m.Groups[2].Value), out var b) && b != null ? m.Groups[1].Value + "[" + b + "]" : m.Value);
    }

    // Runs SQLite statements one by one: result sets, DONE counts; an error stops with an ERROR token.
    private bool Exec(string sql, Dictionary<string, object> args, Tds t, byte doneToken)
    {
        sql = BaseTables(sql);
        var h = db.Handle;
        while (!string.IsNullOrWhiteSpace(sql))
        {
            var until = DateTime.UtcNow.AddSeconds(10);
            int rc;
            sqlite3_stmt st;
            string rest;
            while (Busy(rc = raw.sqlite3_prepare_v2(h, sql, out st, out rest), until))
            {
            }
            if (rc != raw.SQLITE_OK)
            {
                return Fail(t);
            }
            if (st == null || st.IsInvalid)
            {
                return true; // only comments left
            }
            sql = rest;
            using (st)
            {
                for (int i = 1; i <= raw.sqlite3_bind_parameter_count(st); i++)
                {
                    var name = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string();
                    if (name != null && args != null && args.TryGetValue(name, out var v))
                    {
                        Bind(st, i, v);
                    }
                }
                long before = raw.sqlite3_total_changes(h);
                int n = raw.sqlite3_column_count(st);
                var rows = new List<object[]>();
                while (true)
                {
                    rc = raw.sqlite3_step(st);
                    if (rc == raw.SQLITE_ROW)
                    {
                        var row = new object[n];
                        for (int i = 0; i < n; i++)
                        {
                            row[i] = Column(st, i);
                        }
                        rows.Add(row);
                    }
                    else if (rows.Count == 0 && Busy(rc, until))
                    {
                        raw.sqlite3_reset(st);
                    }
                    else
                    {
                        break;
                    }
                }
                if (rc != raw.SQLITE_DONE)
                {
                    return Fail(t);
                }
                if (n == 0)
                {
                    t.Done(doneToken, 0x11, 0xC3, raw.sqlite3_total_changes(h) - before);
                    continue;
                }
                var names = new string[n];
                var types = new ColType[n];
                for (int i = 0; i < n; i++)
                {
                    names[i] = raw.sqlite3_column_name(st, i).utf8_to_string();
                    types[i] = TypeOf(raw.sqlite3_column_decltype(st, i).utf8_to_string(), rows, i);
                }
                t.Columns(names, types);
                foreach (var row in rows)
                {
                    t.Row(row, types);
                }
                t.Done(doneToken, 0x11, 0xC1, rows.Count);
            }
        }
        return true;
    }

    private static bool Busy(int rc, DateTime until)
    {
        if ((rc & 0xFF) is not (raw.SQLITE_BUSY or raw.SQLITE_LOCKED) || DateTime.UtcNow > until)
        {
            return false;
        }
        Thread.Sleep(10);
        return true;
    }

    private bool Fail(Tds t)
    {
        error = raw.sqlite3_errmsg(db.Handle).utf8_to_string();
        t.Error(error);
        return false;
    }

    private static void Bind(sqlite3_stmt st, int i, object v)
    {
        _ = v switch
        {
            null => raw.sqlite3_bind_null(st, i),
            long l => raw.sqlite3_bind_int64(st, i, l),
            double d => raw.sqlite3_bind_double(st, i, d),
            byte[] b => raw.sqlite3_bind_blob(st, i, b),
            _ => raw.sqlite3_bind_text(st, i, Convert.ToString(v, Tds.Inv)),
        };
    }

    private static object Column(sqlite3_stmt st, int i) => raw.sqlite3_column_type(st, i) switch
    {
        raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, i),
        raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, i),
        raw.SQLITE_TEXT => raw.sqlite3_column_text(st, i).utf8_to_string(),
        raw.SQLITE_BLOB => raw.sqlite3_column_blob(st, i).ToArray(),
        _ => null,
    };

    // From the declared type where there is one, else from the values.
    private static ColType TypeOf(string decl, List<object[]> rows, int i)
    {
        var d = (decl ?? "").ToLowerInvariant();
        var values = rows.Select(r => r[i]).Where(v => v != null).ToList();
        var type = d.Contains("bigint") ? ColType.BigInt : d.Contains("int") ? ColType.Int
            : Regex.IsMatch(d, "float|real|dec|num|double|money") ? ColType.Float : d.Contains("bit") ? ColType.Bit
            : Regex.IsMatch(d, "date|time") ? ColType.Date : Regex.IsMatch(d, "binary|image|blob") ? ColType.Binary : ColType.Text;
        if (type == ColType.Int && values.Any(v => v is long l && l != (int)l))
        {
            return ColType.BigInt;
        }
        if (d != "" || values.Count == 0)
        {
            return type;
        }
        return values.All(v => v is long) ? ColType.BigInt
            : values.All(v => v is long or double) ? ColType.Float
            : values.All(v => v is byte[]) ? ColType.Binary : ColType.Text;
    }
}
