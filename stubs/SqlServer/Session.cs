// Stand-in for SQL Server used to run CentroVentas on Linux: one client session over a SQLite connection. Runs the
// translated statements, keeps transaction / identity / row-count state, and writes TDS result tokens whose column
// types follow the declared T-SQL types.
using System.Globalization;
using System.Numerics;
using System.Text;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStub;

sealed class Param { public string Name, Type; public object Value; }

sealed class Session : IDisposable
{
    const int MORE = 0x01, ERROR = 0x02, COUNT = 0x10;
    static long txCounter;
    readonly Server srv;
    SqliteConnection db;
    public Catalog Cat;
    public readonly Ctx Ctx = new();
    public bool InTx;
    long txId;

    public Session(Server srv, Catalog cat) { this.srv = srv; Open(cat); }

    public void Dispose() { try { if (InTx && !Autocommit) NonQuery("ROLLBACK"); } catch { } db?.Dispose(); db = null; }

    bool Autocommit => raw.sqlite3_get_autocommit(db.Handle) != 0;

    void Open(Catalog cat)
    {
        if (cat.IsMaster)
        {
            // master holds sys.databases, whose names ObjectContext.DatabaseExists reads
            db = new SqliteConnection("Data Source=:memory:;Pooling=False");
            db.Open();
            NonQuery("CREATE TABLE sys_databases (name nvarchar(128) COLLATE NOCASE);\n"
                     + string.Concat(srv.Names().Select(n => $"INSERT INTO sys_databases VALUES ({Sql.Lit(n)});\n")));
            cat.Load(db);
        }
        else
        {
            db = new SqliteConnection($"Data Source={cat.File};Mode=ReadWrite;Pooling=False");
            db.Open();
            // Lock waits end after 20 seconds and come back as error 1222 (see Errors), whereas
            // SQL Server by default waits for a lock without limit.
            raw.sqlite3_busy_timeout(db.Handle, 20000);
            NonQuery("PRAGMA foreign_keys=ON");
            if (cat.Tables == null) cat.Load(db);
        }
        Cat = cat;
    }

    void NonQuery(string sql)
    {
        using var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        cmd.CommandTimeout = 20;
        cmd.ExecuteNonQuery();
    }

    /// <summary>The client asked for a connection reset (pooled connection reused).</summary>
    public void Reset(bool keepTx, Tw tw)
    {
        if (InTx && !keepTx) { if (!Autocommit) NonQuery("ROLLBACK"); InTx = false; }
        tw.EnvChangeBytes(18, Array.Empty<byte>(), Array.Empty<byte>());
    }

    public void Begin(Tw tw)
    {
        // A second BEGIN while a transaction is open does nothing, so the first COMMIT ends all
        // the work; SQL Server instead counts nested BEGINs in @@TRANCOUNT and commits only at the
        // outermost COMMIT.
        if (!InTx) { NonQuery("BEGIN IMMEDIATE"); InTx = true; txId = Interlocked.Increment(ref txCounter); }
        tw.EnvChangeBytes(8, BitConverter.GetBytes(txId), Array.Empty<byte>());
    }

    public void Commit(Tw tw)
    {
        if (!InTx) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (!Autocommit) NonQuery("COMMIT");
        InTx = false;
        tw.EnvChangeBytes(9, Array.Empty<byte>(), BitConverter.GetBytes(txId));
    }

    public void Rollback(Tw tw)
    {
        if (!InTx) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (!Autocommit) NonQuery("ROLLBACK");
        InTx = false;
        tw.EnvChangeBytes(10, Array.Empty<byte>(), BitConverter.GetBytes(txId));
    }

    /// <summary>Runs a SQL batch (rpc=false) or the statement of an sp_executesql call (rpc=true).</summary>
    public void Execute(string sql, List<Param> ps, Tw tw, bool rpc)
    {
        Ctx.Params = new(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < ps.Count; i++) Ctx.Params[ps[i].Name] = (i, ps[i].Type);
        Ctx.ScopeIdentity = null;
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        int n = 0;
        string current = sql;
        long mark = tw.Position;
        try
        {
            foreach (var toks in Sql.Split(Lexer.Lex(sql)))
            {
                current = Sql.Join(toks);
                mark = tw.Position;
                RunOne(toks, ps, tw, done);
                n++;
            }
            if (rpc) { tw.ReturnStatus(0); tw.Done(0xFE, 0, 0xE0, 0); }
            else if (n == 0) tw.Done(0xFD, 0, 0, 0);
            else tw.ClearMore();
        }
        catch (Exception e)
        {
            var err = e as SqlError ?? (e is SqliteException se ? Errors.FromSqlite(se.Message) : null);
            if (err == null)
            {
                Console.Error.WriteLine($"[{Cat.Name}] stand-in failure: {e}");
                err = new SqlError(50000, "The SQL Server stand-in could not run this statement: " + e.Message);
            }
            Console.Error.WriteLine($"[{Cat.Name}] error {err.Number}: {err.Message}\n    in: {current}");
            // The first failing statement ends the whole batch and its partial output is cut away,
            // while statements already run keep their results; SQL Server goes on with the next
            // statement after statement-level errors such as key or constraint violations. Every
            // error here is sent with severity 16.
            tw.Truncate(mark);
            tw.Error(err.Number, 1, 16, err.Message, 1);
            tw.Done(rpc ? (byte)0xFE : (byte)0xFD, ERROR, 0, 0);
        }
    }

    void RunOne(List<Tok> toks, List<Param> ps, Tw tw, byte done)
    {
        Ctx.Cat = Cat;
        Run(Sql.Translate(toks, Ctx), ps, tw, done);
    }

    void Run(Stmt st, List<Param> ps, Tw tw, byte done)
    {
        var h = db.Handle;
        if (raw.sqlite3_prepare_v2(h, st.Sql, out sqlite3_stmt s) != raw.SQLITE_OK) throw Errors.FromSqlite(raw.sqlite3_errmsg(h).utf8_to_string());
        try
        {
            for (int i = 0; i < ps.Count; i++)
            {
                int idx = raw.sqlite3_bind_parameter_index(s, "@p" + i);
                if (idx <= 0) continue;
                switch (ps[i].Value)
                {
                    case null: raw.sqlite3_bind_null(s, idx); break;
                    case long l: raw.sqlite3_bind_int64(s, idx, l); break;
                    case double d: raw.sqlite3_bind_double(s, idx, d); break;
                    case byte[] b: raw.sqlite3_bind_blob(s, idx, b); break;
                    default: raw.sqlite3_bind_text(s, idx, Convert.ToString(ps[i].Value, CultureInfo.InvariantCulture)); break;
                }
            }
            int n = raw.sqlite3_column_count(s);
            var names = new string[n];
            var decl = new string[n];
            var origin = new string[n];
            for (int i = 0; i < n; i++)
            {
                names[i] = raw.sqlite3_column_name(s, i).utf8_to_string();
                decl[i] = raw.sqlite3_column_decltype(s, i).utf8_to_string();
                string tbl = raw.sqlite3_column_table_name(s, i).utf8_to_string();
                origin[i] = tbl == null ? null : Cat.Table(tbl)?.Col(raw.sqlite3_column_origin_name(s, i).utf8_to_string())?.Type;
            }
            var rows = new List<object[]>();
            int rc;
            while ((rc = raw.sqlite3_step(s)) == raw.SQLITE_ROW)
            {
                var row = new object[n];
                for (int i = 0; i < n; i++)
                    row[i] = raw.sqlite3_column_type(s, i) switch
                    {
                        raw.SQLITE_INTEGER => raw.sqlite3_column_int64(s, i),
                        raw.SQLITE_FLOAT => raw.sqlite3_column_double(s, i),
                        raw.SQLITE_TEXT => raw.sqlite3_column_text(s, i).utf8_to_string(),
                        raw.SQLITE_BLOB => raw.sqlite3_column_blob(s, i).ToArray(),
                        _ => null,
                    };
                rows.Add(row);
            }
            if (rc != raw.SQLITE_DONE) throw Errors.FromSqlite(raw.sqlite3_errmsg(h).utf8_to_string());
            int cmd = st.Kind switch { "SELECT" => 0xC1, "INSERT" => 0xC3, _ => 0xC5 };
            if (n == 0)
            {
                long changes = raw.sqlite3_changes(h);
                if (st.Kind == "INSERT" && changes > 0 && Cat.Table(st.Table)?.HasIdentity == true)
                    Ctx.ScopeIdentity = raw.sqlite3_last_insert_rowid(h);
                Ctx.LastRows = changes;
                tw.Done(done, MORE | COUNT, cmd, changes);
                return;
            }
            var types = new ColType[n];
            for (int i = 0; i < n; i++)
            {
                string hint = null, hintName = null;
                if (st.Hints != null)
                {
                    if (!st.Star && st.Hints.Count == n) (hintName, hint) = st.Hints[i];
                    else hint = st.Hints.Find(x => x.Name.Equals(names[i], StringComparison.OrdinalIgnoreCase)).Type;
                }
                // When neither the source column, the declared type nor a hint gives a type, it is
                // taken from the values: an unnamed expression whose first non-null value is
                // 5000000000 goes out as bigint, and a column holding only NULLs goes out as int.
                // SQL Server types results from the query alone.
                string type = origin[i] ?? (decl[i] != null && decl[i] != "INTEGER" ? decl[i] : null) ?? hint
                              ?? (decl[i] != null ? "int" : null) ?? ColType.FromValues(rows, i);
                types[i] = ColType.Of(type, rows, i);
                if (origin[i] == null && hintName == "") names[i] = "";
            }
            tw.ColMetadata(types, names);
            foreach (var row in rows)
            {
                tw.B(0xD1);
                for (int i = 0; i < n; i++) types[i].Write(tw, row[i]);
            }
            Ctx.LastRows = rows.Count;
            tw.Done(done, MORE | COUNT, cmd, rows.Count);
        }
        finally { raw.sqlite3_finalize(s); }
    }
}

/// <summary>SQLite error messages mapped to SQL Server error numbers and texts.</summary>
static class Errors
{
    public static SqlError FromSqlite(string msg)
    {
        int q = msg.IndexOf('\'');
        if (msg.StartsWith("SQLite Error") && q > 0) msg = msg[(q + 1)..].TrimEnd('.').TrimEnd('\'');
        string Arg(string prefix) => msg[(msg.IndexOf(prefix, StringComparison.Ordinal) + prefix.Length)..].Trim();
        if (msg.Contains("no such table: ")) return new SqlError(208, $"Invalid object name '{Arg("no such table: ")}'.");
        if (msg.Contains("no such column: ")) return new SqlError(207, $"Invalid column name '{Arg("no such column: ").Split('.')[^1]}'.");
        if (msg.Contains("UNIQUE constraint failed: "))
        {
            string cols = Arg("UNIQUE constraint failed: ");
            // Every UNIQUE failure, a primary key included, is reported as 2627 and lists column
            // names, where SQL Server names the constraint and gives the duplicate values; the 547
            // text below likewise names no constraint.
            return new SqlError(2627, $"Violation of UNIQUE KEY constraint. Cannot insert duplicate key in object 'dbo.{cols.Split('.')[0]}'. The duplicate key is in ({cols}).");
        }
        if (msg.Contains("NOT NULL constraint failed: "))
        {
            var p = Arg("NOT NULL constraint failed: ").Split('.');
            return new SqlError(515, $"Cannot insert the value NULL into column '{p[^1]}', table '{p[0]}'; column does not allow nulls. INSERT fails.");
        }
        if (msg.Contains("FOREIGN KEY constraint failed")) return new SqlError(547, "The statement conflicted with a FOREIGN KEY constraint. The statement has been terminated.");
        if (msg.Contains("incomplete input")) return new SqlError(102, "Incorrect syntax near the end of the statement.");
        if (msg.Contains("syntax error"))
        {
            int a = msg.IndexOf('"'), b = msg.LastIndexOf('"');
            return new SqlError(102, $"Incorrect syntax near '{(a >= 0 && b > a ? msg[(a + 1)..b] : msg)}'.");
        }
        if (msg.Contains("database is locked") || msg.Contains("busy")) return new SqlError(1222, "Lock request time out period exceeded.");
        return new SqlError(50000, msg);
    }
}

/// <summary>A result column's TDS type (nullable variants) and the encoding of its values.</summary>
sealed class ColType
{
    public const byte INTN = 0x26, BITN = 0x68, DECIMALN = 0x6A, FLTN = 0x6D, MONEYN = 0x6E, DATETIMN = 0x6F,
        DATEN = 0x28, DATETIME2N = 0x2A, NVARCHAR = 0xE7, BIGVARBIN = 0xA5, GUID = 0x24;
    public byte Tds;
    public int Len; // -1 = PLP (max)
    public byte Prec, Scale;
    public string Type;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly DateTime Base1900 = new(1900, 1, 1);

    public static string FromValues(List<object[]> rows, int i)
    {
        foreach (var r in rows)
            switch (r[i])
            {
                case long: return rows.All(x => x[i] is not long l || (l >= int.MinValue && l <= int.MaxValue)) ? "int" : "bigint";
                case double: return "float";
                case string: return "nvarchar(4000)";
                case byte[]: return "varbinary(-1)";
            }
        return "int";
    }

    public static ColType Of(string type, List<object[]> rows, int col)
    {
        var c = new ColType { Type = type };
        var a = Types.Args(type);
        int A0 = a.Length > 0 ? a[0] : 0;
        switch (Types.Base(type))
        {
            case "bigint": c.Tds = INTN; c.Len = 8; break;
            case "int": c.Tds = INTN; c.Len = 4; break;
            case "smallint": c.Tds = INTN; c.Len = 2; break;
            case "tinyint": c.Tds = INTN; c.Len = 1; break;
            case "bit": c.Tds = BITN; c.Len = 1; break;
            case "decimal": case "numeric":
                c.Tds = DECIMALN; c.Len = 17;
                c.Scale = (byte)Math.Clamp(a.Length > 1 ? a[1] : 0, 0, 38);
                c.Prec = (byte)Math.Clamp(A0 > 0 ? A0 : 18, Math.Max((int)c.Scale, 1), 38);
                break;
            case "money": c.Tds = MONEYN; c.Len = 8; break;
            case "smallmoney": c.Tds = MONEYN; c.Len = 4; break;
            case "float": c.Tds = FLTN; c.Len = A0 > 0 && A0 <= 24 ? 4 : 8; break;
            case "real": c.Tds = FLTN; c.Len = 4; break;
            case "datetime": case "smalldatetime": c.Tds = DATETIMN; c.Len = 8; break;
            // datetimeoffset is sent as datetime2 without its offset, and time has no case here,
            // so it falls to the default and goes out as nvarchar; SQL Server sends both in their
            // own TDS types.
            case "datetime2": case "datetimeoffset": c.Tds = DATETIME2N; c.Scale = 7; break;
            case "date": c.Tds = DATEN; break;
            case "uniqueidentifier": c.Tds = GUID; c.Len = 16; break;
            case "varbinary": case "binary": case "image": case "timestamp": case "rowversion":
                c.Tds = BIGVARBIN; c.Len = A0 > 0 && A0 <= 8000 ? A0 : -1; break;
            default:
                // Non-Unicode char, varchar and text columns also go out as UTF-16 nvarchar here,
                // where SQL Server sends them as their own non-Unicode types.
                c.Tds = NVARCHAR;
                int n = A0 != 0 ? A0 : Types.Base(type) is "text" or "ntext" or "xml" ? -1 : Types.Base(type) is "char" or "nchar" ? 1 : 4000;
                c.Len = n > 0 && n <= 4000 ? n * 2 : -1;
                break;
        }
        // widen where the stored values do not fit the declared size
        foreach (var r in rows)
        {
            var v = r[col];
            if (v == null) continue;
            // SQLite does not enforce declared lengths, so a 12-character value in an nvarchar(10)
            // column raises Len from 20 to 8000 bytes; SQL Server would have refused to store it.
            if (c.Tds == INTN && v is long l && c.Len < 8 && (l < int.MinValue || l > int.MaxValue || (c.Len == 2 && (l < short.MinValue || l > short.MaxValue)) || (c.Len == 1 && (l < 0 || l > 255)))) c.Len = l < int.MinValue || l > int.MaxValue ? 8 : 4;
            else if (c.Tds == NVARCHAR && c.Len > 0 && v is string s && s.Length * 2 > c.Len) c.Len = s.Length <= 4000 ? 8000 : -1;
            else if (c.Tds == BIGVARBIN && c.Len > 0 && v is byte[] b && b.Length > c.Len) c.Len = b.Length <= 8000 ? 8000 : -1;
            else if (c.Tds == DECIMALN && v is not string && c.Prec < 38)
            {
                try { if (IntDigits(ToDec(v)) > c.Prec - c.Scale) c.Prec = 38; } catch { }
            }
        }
        return c;
    }

    static int IntDigits(decimal d) => decimal.Truncate(Math.Abs(d)).ToString(CultureInfo.InvariantCulture).Length;

    public void WriteInfo(Tw w)
    {
        w.B(Tds);
        switch (Tds)
        {
            case INTN: case BITN: case FLTN: case MONEYN: case DATETIMN: case GUID: w.B((byte)Len); break;
            case DECIMALN: w.B(17); w.B(Prec); w.B(Scale); break;
            case DATETIME2N: w.B(Scale); break;
            case DATEN: break;
            case NVARCHAR: w.U16(Len < 0 ? 0xFFFF : Len); w.Bytes(Collation); break;
            case BIGVARBIN: w.U16(Len < 0 ? 0xFFFF : Len); break;
        }
    }

    public void Write(Tw w, object v)
    {
        object x = null;
        if (v != null)
        {
            // A stored value that cannot be read as the column's type is sent as NULL with a log
            // line; SQL Server holds only values of the declared type, so it never meets this
            // case.
            try
            {
                x = Tds switch
                {
                    INTN => ToLong(v),
                    BITN => ToLong(v) != 0,
                    FLTN => ToDouble(v),
                    MONEYN or DECIMALN => ToDec(v),
                    DATETIMN or DATETIME2N or DATEN => ToDate(v),
                    GUID => v is byte[] gb && gb.Length == 16 ? new Guid(gb) : Guid.Parse(ToStr(v)),
                    BIGVARBIN => v is byte[] bb ? bb : Encoding.UTF8.GetBytes(ToStr(v)),
                    _ => ToStr(v),
                };
            }
            catch (Exception) { Console.Error.WriteLine($"value '{v}' cannot be read as {Type}; sent as NULL"); }
        }
        if (x == null)
        {
            if (Tds is NVARCHAR or BIGVARBIN) { if (Len < 0) w.I64(-1); else w.U16(0xFFFF); }
            else w.B(0);
            return;
        }
        switch (Tds)
        {
            case INTN:
                long l = (long)x;
                w.B((byte)Len);
                if (Len == 1) w.B((byte)l); else if (Len == 2) w.U16((ushort)(short)l); else if (Len == 4) w.I32((int)l); else w.I64(l);
                break;
            case BITN: w.B(1); w.B((bool)x ? (byte)1 : (byte)0); break;
            case FLTN: w.B((byte)Len); if (Len == 4) w.W.Write((float)(double)x); else w.W.Write((double)x); break;
            case MONEYN:
                long m = (long)Math.Round((decimal)x * 10000m, MidpointRounding.AwayFromZero);
                if (Len == 4) { w.B(4); w.I32((int)m); } else { w.B(8); w.I32((int)(m >> 32)); w.I32((int)m); }
                break;
            case DECIMALN:
                {
                    // Scale is capped at 28 and the value is held in a .NET decimal, so digits
                    // beyond about 28 significant ones are lost, while a SQL Server decimal keeps
                    // up to 38.
                    decimal d = Math.Round((decimal)x, Math.Min((int)Scale, 28), MidpointRounding.AwayFromZero);
                    int[] bits = decimal.GetBits(d);
                    var mant = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
                    mant *= BigInteger.Pow(10, Scale - ((bits[3] >> 16) & 0xFF));
                    var mb = mant.ToByteArray(isUnsigned: true, isBigEndian: false);
                    var buf = new byte[16];
                    Array.Copy(mb, buf, Math.Min(16, mb.Length));
                    w.B(17); w.B(d < 0 ? (byte)0 : (byte)1); w.Bytes(buf);
                    break;
                }
            case DATETIMN:
                {
                    var dt = (DateTime)x;
                    int days = (dt.Date - Base1900).Days;
                    long ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    if (ticks >= 300L * 86400) { days++; ticks = 0; }
                    w.B(8); w.I32(days); w.I32((int)ticks);
                    break;
                }
            case DATETIME2N:
                {
                    var dt = (DateTime)x;
                    w.B(8);
                    long t = dt.TimeOfDay.Ticks;
                    for (int i = 0; i < 5; i++) w.B((byte)(t >> (8 * i)));
                    Days3(w, dt);
                    break;
                }
            case DATEN: w.B(3); Days3(w, (DateTime)x); break;
            case GUID: w.B(16); w.Bytes(((Guid)x).ToByteArray()); break;
            default:
                {
                    var bytes = x as byte[] ?? Encoding.Unicode.GetBytes((string)x);
                    if (Len < 0)
                    {
                        w.I64(bytes.Length);
                        if (bytes.Length > 0) { w.I32(bytes.Length); w.Bytes(bytes); }
                        w.I32(0);
                    }
                    else { w.U16(bytes.Length); w.Bytes(bytes); }
                    break;
                }
        }
    }

    static void Days3(Tw w, DateTime dt)
    {
        int days = (dt.Date - DateTime.MinValue).Days;
        w.B((byte)days); w.B((byte)(days >> 8)); w.B((byte)(days >> 16));
    }

    static long ToLong(object v) => v switch
    {
        long l => l,
        double d => (long)d,
        string s when long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var l) => l,
        string s when bool.TryParse(s.Trim(), out var b) => b ? 1 : 0,
        string s => (long)double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture),
        _ => throw new FormatException(),
    };

    static double ToDouble(object v) => v switch
    {
        long l => l,
        double d => d,
        string s => double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture),
        _ => throw new FormatException(),
    };

    static decimal ToDec(object v) => v switch
    {
        long l => l,
        double d => (decimal)d,
        string s => decimal.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture),
        _ => throw new FormatException(),
    };

    static string ToStr(object v) => v switch
    {
        string s => s,
        double d => d.ToString("R", CultureInfo.InvariantCulture),
        byte[] b => Encoding.UTF8.GetString(b),
        _ => Convert.ToString(v, CultureInfo.InvariantCulture),
    };

    static readonly string[] IsoFormats =
    {
        "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss",
        "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.FFF",
    };

    public static DateTime ToDate(object v)
    {
        if (v is long or double) return Base1900.AddDays(Convert.ToDouble(v));
        string s = ToStr(v).Trim();
        if (DateTime.TryParseExact(s, IsoFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) return d;
        if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
        if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
        return DateTime.Parse(s, CultureInfo.GetCultureInfo("es-CL"));
    }
}
