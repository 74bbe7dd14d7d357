// Stand-in for SQL Server used to run CentroVentas on Linux: the TDS 7.4 side. Packets, PRELOGIN (no encryption),
// LOGIN7, SQL batches, RPC sp_executesql with typed parameters and transaction-manager requests.
using System.Globalization;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStub;

/// <summary>Builds the token stream of one response.</summary>
sealed class Tw
{
    readonly MemoryStream m = new();
    public readonly BinaryWriter W;
    long lastDone = -1;
    public Tw() { W = new BinaryWriter(m); }
    public void B(byte b) => W.Write(b);
    public void U16(int v) => W.Write((ushort)v);
    public void I32(int v) => W.Write(v);
    public void I64(long v) => W.Write(v);
    public void Bytes(byte[] b) => W.Write(b);
    public void BVar(string s) { s ??= ""; if (s.Length > 255) s = s[..255]; B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public byte[] ToArray() => m.ToArray();
    public long Position => m.Position;
    public void Truncate(long at) { m.SetLength(at); m.Position = at; }

    public void EnvChange(byte type, string nv, string ov)
    {
        B(0xE3); U16(3 + 2 * (nv.Length + ov.Length)); B(type); BVar(nv); BVar(ov);
    }

    public void EnvChangeBytes(byte type, byte[] nv, byte[] ov)
    {
        B(0xE3); U16(3 + nv.Length + ov.Length); B(type); B((byte)nv.Length); Bytes(nv); B((byte)ov.Length); Bytes(ov);
    }

    public void Done(byte token, int status, int cmd, long count)
    {
        B(token); lastDone = m.Position; U16(status); U16(cmd); I64(count);
    }

    /// <summary>Clears DONE_MORE on the final DONE token of a batch.</summary>
    public void ClearMore()
    {
        if (lastDone >= 0 && lastDone + 12 == m.Length) m.GetBuffer()[lastDone] &= 0xFE;
    }

    public void Error(int number, byte state, byte cls, string msg, int line)
    {
        // The server name in every error token is always "localhost" in this stub, whereas SQL
        // Server reports its own server name.
        const string server = "localhost";
        B(0xAA);
        U16(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + 4);
        I32(number); B(state); B(cls); UsVar(msg); BVar(server); BVar(""); I32(line);
    }

    public void ReturnStatus(int v) { B(0x79); I32(v); }

    public void ColMetadata(ColType[] types, string[] names)
    {
        B(0x81); U16(types.Length);
        for (int i = 0; i < types.Length; i++)
        {
            I32(0);
            U16(0x0009);
            types[i].WriteInfo(this);
            BVar(names[i]);
        }
    }
}

sealed class TdsConnection
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    static readonly Encoding Cp1252 = Encoding.GetEncoding(1252);
    readonly Server srv;
    readonly TcpClient tcp;
    NetworkStream ns;
    Session s;
    int pktSize = 4096;
    byte pktId = 1;

    public TdsConnection(Server srv, TcpClient tcp) { this.srv = srv; this.tcp = tcp; }

    public void Run()
    {
        try
        {
            tcp.NoDelay = true;
            ns = tcp.GetStream();
            while (Read() is var (type, status, data))
            {
                var tw = new Tw();
                if (type is 0x01 or 0x03 or 0x0E && s == null) return;
                if ((status & 0x18) != 0 && s != null) s.Reset((status & 0x10) != 0, tw);
                switch (type)
                {
                    case 0x12: Prelogin(); break;
                    case 0x10: if (!Login(data)) return; break;
                    case 0x01: s.Execute(Encoding.Unicode.GetString(data, SkipHeaders(data), data.Length - SkipHeaders(data)), new List<Param>(), tw, false); Send(tw); break;
                    case 0x03: Rpc(data, tw); Send(tw); break;
                    case 0x0E: Tm(data, tw); Send(tw); break;
                    // Any other message type, attention included, closes the connection in this
                    // stub, whereas SQL Server answers an attention by cancelling the running
                    // request and sending a DONE token with the attention flag.
                    default: Console.Error.WriteLine($"unsupported TDS message type 0x{type:X2}; closing"); return;
                }
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine("connection error: " + e); }
        finally { s?.Dispose(); tcp.Close(); }
    }

    (byte Type, byte Status, byte[] Data)? Read()
    {
        var ms = new MemoryStream();
        byte type = 0, status = 0;
        bool first = true;
        while (true)
        {
            var h = ReadExact(8);
            if (h == null) return null;
            if (first) { type = h[0]; status = h[1]; first = false; }
            var body = ReadExact(((h[2] << 8) | h[3]) - 8);
            if (body == null) return null;
            ms.Write(body);
            if ((h[1] & 1) != 0) return (type, status, ms.ToArray());
        }
    }

    byte[] ReadExact(int n)
    {
        var b = new byte[Math.Max(n, 0)];
        for (int o = 0; o < n;)
        {
            int r = ns.Read(b, o, n - o);
            if (r <= 0) return null;
            o += r;
        }
        return b;
    }

    void Send(Tw tw) => Send(0x04, tw.ToArray());

    void Send(byte type, byte[] data)
    {
        int max = pktSize - 8, off = 0;
        do
        {
            int n = Math.Min(max, data.Length - off);
            var p = new byte[n + 8];
            p[0] = type;
            p[1] = (byte)(off + n >= data.Length ? 1 : 0);
            p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
            // The SPID in every packet header is fixed at 51 here, while SQL Server puts each
            // session's own ID there.
            p[5] = 51;
            p[6] = pktId++;
            Array.Copy(data, off, p, 8, n);
            ns.Write(p);
            off += n;
        } while (off < data.Length);
        ns.Flush();
    }

    static int SkipHeaders(byte[] d)
    {
        if (d.Length < 4) return 0;
        int total = BitConverter.ToInt32(d, 0);
        return total >= 4 && total <= d.Length && total < 1024 ? total : 0;
    }

    void Prelogin()
    {
        var opts = new (byte Token, byte[] Data)[]
        {
            (0, new byte[] { 10, 50, 0x06, 0x40, 0, 0 }), // version 10.50.1600
            (1, new byte[] { 2 }),                         // ENCRYPT_NOT_SUP
            (2, new byte[] { 0 }),                         // instance ok
            (4, new byte[] { 0 }),                         // no MARS
        };
        var b = new List<byte>();
        int off = opts.Length * 5 + 1;
        foreach (var (token, data) in opts)
        {
            b.Add(token); b.Add((byte)(off >> 8)); b.Add((byte)off); b.Add(0); b.Add((byte)data.Length);
            off += data.Length;
        }
        b.Add(0xFF);
        foreach (var o in opts) b.AddRange(o.Data);
        Send(0x04, b.ToArray());
    }

    bool Login(byte[] d)
    {
        string Str(int off)
        {
            int ib = BitConverter.ToUInt16(d, off), cch = BitConverter.ToUInt16(d, off + 2);
            return cch == 0 || ib + cch * 2 > d.Length ? "" : Encoding.Unicode.GetString(d, ib, cch * 2);
        }
        int size = BitConverter.ToInt32(d, 8);
        // Only the user and database names are read, and the password is never checked, unlike SQL
        // Server, which rejects a login whose credentials fail.
        string user = Str(40), dbName = Str(68);
        var tw = new Tw();
        Catalog cat;
        try { cat = srv.Find(dbName); s = cat == null ? null : new Session(srv, cat); }
        catch (Exception e) { Console.Error.WriteLine($"cannot open catalog {dbName}: {e.Message}"); cat = null; s = null; }
        if (s == null)
        {
            tw.Error(4060, 1, 11, $"Cannot open database \"{dbName}\" requested by the login. The login failed.", 1);
            tw.Error(18456, 1, 14, $"Login failed for user '{user}'.", 1);
            tw.Done(0xFD, 0x02, 0, 0);
            Send(tw);
            return false;
        }
        if (size < 512 || size > 32767) size = 4096;
        tw.EnvChange(1, cat.Name, "master");
        tw.EnvChangeBytes(7, Collation, Array.Empty<byte>());
        tw.EnvChange(2, "us_english", "");
        const string prog = "Microsoft SQL Server";
        tw.B(0xAD); tw.U16(1 + 4 + 1 + prog.Length * 2 + 4);
        tw.B(1); tw.Bytes(new byte[] { 0x74, 0, 0, 4 }); tw.BVar(prog); tw.Bytes(new byte[] { 10, 50, 0x06, 0x40 });
        if ((d[27] & 0x10) != 0) { tw.B(0xAE); tw.B(0xFF); } // FEATUREEXTACK: nothing acknowledged
        tw.EnvChange(4, size.ToString(CultureInfo.InvariantCulture), "4096");
        tw.Done(0xFD, 0, 0, 0);
        Send(tw);
        pktSize = size;
        return true;
    }

    void Rpc(byte[] d, Tw tw)
    {
        int p = SkipHeaders(d);
        while (p < d.Length)
        {
            int nl = BitConverter.ToUInt16(d, p);
            p += 2;
            string name = null;
            int procId = 0;
            if (nl == 0xFFFF) { procId = BitConverter.ToUInt16(d, p); p += 2; }
            else { name = Encoding.Unicode.GetString(d, p, nl * 2); p += nl * 2; }
            p += 2; // option flags
            var ps = new List<Param>();
            try
            {
                while (p < d.Length && d[p] is not (0xFF or 0xFE or 0x80)) ps.Add(ReadParam(d, ref p));
            }
            catch (SqlError e) { tw.Error(e.Number, 1, 16, e.Message, 1); tw.Done(0xFE, 0x02, 0, 0); return; }
            if (p < d.Length) p++; // batch separator
            string proc = (name ?? "").Replace("[", "").Replace("]", "").ToLowerInvariant();
            // Only sp_executesql is run, called either by name or as procedure ID 10. Any other
            // procedure gets error 2812 here, while SQL Server runs every stored procedure that
            // exists.
            if (procId == 10 || proc == "sp_executesql" || proc.EndsWith(".sp_executesql"))
            {
                string sql = ps.Count > 0 ? Convert.ToString(ps[0].Value) ?? "" : "";
                var args = ps.Skip(2).ToList();
                if (ps.Count > 1 && ps[1].Value is string decl)
                {
                    var dt = Lexer.Lex(decl);
                    var declNames = Sql.SplitRange(dt, 0, dt.Count - 1).Select(r => dt[r.A].V).ToList();
                    for (int i = 0; i < args.Count && i < declNames.Count; i++) if (string.IsNullOrEmpty(args[i].Name)) args[i].Name = declNames[i];
                }
                s.Execute(sql, args, tw, true);
            }
            else
            {
                tw.Error(2812, 62, 16, $"Could not find stored procedure '{name ?? "#" + procId}'.", 1);
                tw.Done(0xFE, 0x02, 0, 0);
            }
        }
    }

    void Tm(byte[] d, Tw tw)
    {
        int p = SkipHeaders(d);
        int req = BitConverter.ToUInt16(d, p);
        p += 2;
        try
        {
            // Only begin, commit and rollback requests are handled. SQL Server also serves other
            // transaction manager requests, such as saving a savepoint, which this stub answers
            // with error 8525.
            switch (req)
            {
                case 5: s.Begin(tw); break;
                case 7: s.Commit(tw); break;
                case 8: s.Rollback(tw); break;
                default: throw new SqlError(8525, $"Transaction manager request {req} is not supported by the stand-in.");
            }
            tw.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e) when (e is SqlError or SqliteException)
        {
            var err = e as SqlError ?? Errors.FromSqlite(e.Message);
            tw.Error(err.Number, 1, 16, err.Message, 1);
            tw.Done(0xFD, 0x02, 0, 0);
        }
    }

    // ----- RPC parameters: the types SqlClient sends for the project's SqlDbType values and EF4's model columns -----
    static Param ReadParam(byte[] d, ref int p)
    {
        int nl = d[p++];
        var prm = new Param { Name = Encoding.Unicode.GetString(d, p, nl * 2) };
        p += nl * 2;
        p++; // status flags
        byte t = d[p++];
        int len = 0;
        byte prec = 0, scale = 0;
        bool plp = false;
        switch (t)
        {
            case 0x26: case 0x68: case 0x6E: case 0x6F: len = d[p++]; break;
            case 0x6A: case 0x6C: len = d[p++]; prec = d[p++]; scale = d[p++]; break;
            case 0x2A: scale = d[p++]; break;
            case 0xA7: case 0xAF: case 0xE7: len = BitConverter.ToUInt16(d, p); p += 7; plp = len == 0xFFFF; break;
            case 0xA5: len = BitConverter.ToUInt16(d, p); p += 2; plp = len == 0xFFFF; break;
            // A parameter of any TDS type not listed above ends the whole RPC with error 8009 in
            // this stub, while SQL Server accepts every parameter type the protocol defines.
            default: throw new SqlError(8009, $"Parameter {prm.Name} has TDS type 0x{t:X2}, which the stand-in does not read.");
        }
        byte[] v;
        if (plp)
        {
            ulong total = BitConverter.ToUInt64(d, p);
            p += 8;
            if (total == ulong.MaxValue) v = null;
            else
            {
                var ms = new MemoryStream();
                while (true)
                {
                    int cl = BitConverter.ToInt32(d, p);
                    p += 4;
                    if (cl == 0) break;
                    ms.Write(d, p, cl);
                    p += cl;
                }
                v = ms.ToArray();
            }
        }
        else if (t is 0xA7 or 0xAF or 0xE7 or 0xA5) { int n = BitConverter.ToUInt16(d, p); p += 2; v = n == 0xFFFF ? null : d[p..(p + n)]; p += n == 0xFFFF ? 0 : n; }
        else { int n = d[p++]; v = n == 0 ? null : d[p..(p + n)]; p += n; }

        prm.Type = t switch
        {
            0x26 => "int",
            0x68 => "bit",
            0x6E => "money",
            0x6F => "datetime",
            0x6A or 0x6C => $"decimal({prec},{scale})",
            0x2A => "datetime2",
            0xE7 => plp ? "nvarchar(-1)" : $"nvarchar({len / 2})",
            0xA7 => plp ? "varchar(-1)" : $"varchar({len})",
            0xAF => $"char({len})",
            _ => plp ? "varbinary(-1)" : $"varbinary({len})",
        };
        prm.Value = v == null ? null : Value(t, v, scale);
        return prm;
    }

    static readonly DateTime Base1900 = new(1900, 1, 1);
    const string DateFmt = "yyyy-MM-dd HH:mm:ss.fff";

    /// <summary>A parameter value as SQLite stores it: long, double, ISO text, text or blob.</summary>
    static object Value(byte t, byte[] v, byte scale)
    {
        switch (t)
        {
            case 0x26: return (long)BitConverter.ToInt32(v);
            case 0x68: return v[0] != 0 ? 1L : 0L;
            case 0x6E: return (double)(((long)BitConverter.ToInt32(v, 0) << 32 | BitConverter.ToUInt32(v, 4)) / 10000m);
            case 0x6F:
                return Base1900.AddDays(BitConverter.ToInt32(v, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(v, 4) * (TimeSpan.TicksPerSecond / 300.0))).ToString(DateFmt, CultureInfo.InvariantCulture);
            case 0x6A: case 0x6C:
                {
                    var mag = new BigInteger(v.AsSpan(1), isUnsigned: true);
                    if (v[0] == 0) mag = -mag;
                    return (double)mag / Math.Pow(10, scale);
                }
            case 0x2A:
                {
                    int tl = v.Length - 3;
                    long ticks = 0;
                    for (int i = tl - 1; i >= 0; i--) ticks = (ticks << 8) | v[i];
                    for (int i = scale; i < 7; i++) ticks *= 10;
                    return DateTime.MinValue.AddDays(v[tl] | (v[tl + 1] << 8) | (v[tl + 2] << 16)).AddTicks(ticks).ToString(DateFmt, CultureInfo.InvariantCulture);
                }
            case 0xA5: return v;
            case 0xA7: case 0xAF: return Cp1252.GetString(v);
            default: return Encoding.Unicode.GetString(v);
        }
    }
}
