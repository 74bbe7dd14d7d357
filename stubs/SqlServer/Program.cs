// Stand-in for SQL Server used to run CentroVentas on Linux: a small TDS 7.4 server on 127.0.0.1 that hands
// statements to SQLite (one file per catalog). This file: command line, catalogs, listener.
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStub;

static class Program
{
    static int Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        int port = 1433;
        string data = ".";
        var catalogs = new List<(string Name, string Schema)>();
        for (int i = 0; i < args.Length; i++)
        {
            string a = args[i];
            string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("missing value after " + a);
            if (a == "--port") port = int.Parse(Next());
            else if (a == "--data") data = Next();
            else if (a == "--catalog")
            {
                string v = Next();
                int eq = v.IndexOf('=');
                if (eq <= 0) { Console.Error.WriteLine("--catalog expects NAME=PATH/TO/schema.sql"); return 2; }
                catalogs.Add((v[..eq], v[(eq + 1)..]));
            }
            else { Console.Error.WriteLine("usage: SqlServer [--port N] [--data DIR] [--catalog NAME=schema.sql]..."); return 2; }
        }
        Directory.CreateDirectory(data);
        var server = new Server(Path.GetFullPath(data));
        foreach (var (name, schema) in catalogs)
        {
            try { server.EnsureCatalog(name, schema); }
            catch (Exception e) { Console.Error.WriteLine($"catalog {name}: {e.Message}"); return 1; }
        }

        // Binds only the loopback address, so it accepts no connections from other hosts. A SQL
        // Server instance with TCP enabled listens on all of its addresses by default.
        var listener = new TcpListener(IPAddress.Loopback, port);
        try { listener.Start(); }
        catch (SocketException e) { Console.Error.WriteLine($"cannot listen on 127.0.0.1:{port}: {e.Message}"); return 1; }
        var stop = new CancellationTokenSource();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Cancel(); };
        using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Cancel(); });
        stop.Token.Register(() => listener.Stop());
        Console.WriteLine($"listening on 127.0.0.1:{port}");
        while (!stop.IsCancellationRequested)
        {
            TcpClient client;
            try { client = listener.AcceptTcpClient(); }
            catch (Exception) when (stop.IsCancellationRequested) { break; }
            catch (SocketException) { continue; }
            var conn = new TdsConnection(server, client);
            new Thread(conn.Run) { IsBackground = true, Name = "tds" }.Start();
        }
        Console.WriteLine("stopped");
        return 0;
    }
}

/// <summary>Known catalogs: master plus one SQLite file per catalog in the data folder.</summary>
sealed class Server
{
    public readonly string DataDir;
    public readonly Catalog Master = new() { Name = "master", IsMaster = true };
    readonly Dictionary<string, Catalog> catalogs = new(StringComparer.OrdinalIgnoreCase);

    public Server(string dataDir) { DataDir = dataDir; }

    public void EnsureCatalog(string name, string schemaPath)
    {
        string file = Path.Combine(DataDir, name + ".db");
        if (!File.Exists(file))
        {
            if (!File.Exists(schemaPath)) throw new FileNotFoundException("schema script not found: " + schemaPath);
            string tmp = file + ".tmp";
            foreach (var f in new[] { tmp, tmp + "-wal", tmp + "-shm", tmp + "-journal" }) File.Delete(f);
            var cat = new Catalog { Name = name, File = tmp };
            using (var c = new SqliteConnection($"Data Source={tmp};Pooling=False"))
            {
                c.Open();
                Schema.Load(c, File.ReadAllText(schemaPath), cat, w => Console.Error.WriteLine($"schema {name}: {w}"));
            }
            File.Move(tmp, file);
            Console.Error.WriteLine($"created catalog {name} from {schemaPath}");
        }
        lock (catalogs) catalogs[name] = new Catalog { Name = name, File = file };
    }

    /// <summary>Finds a catalog by name (case-insensitive).</summary>
    public Catalog Find(string name)
    {
        if (string.IsNullOrEmpty(name) || name.Equals("master", StringComparison.OrdinalIgnoreCase)) return Master;
        lock (catalogs) return catalogs.TryGetValue(name, out var c) ? c : null;
    }

    public List<string> Names()
    {
        // Lists master and the loaded catalogs only. SQL Server would also list its other system
        // databases: tempdb, model and msdb.
        lock (catalogs) return new[] { "master" }.Concat(catalogs.Keys.OrderBy(n => n, StringComparer.OrdinalIgnoreCase)).ToList();
    }
}

sealed class ColInfo { public string Name, Type, Default; public bool Identity; }

sealed class TableInfo
{
    public string Name;
    public List<ColInfo> Cols = new();
    public ColInfo Col(string n) => Cols.Find(c => c.Name.Equals(n, StringComparison.OrdinalIgnoreCase));
    public bool HasIdentity => Cols.Exists(c => c.Identity);
}

/// <summary>A catalog and the declared T-SQL types of its tables (read back from the SQLite schema).</summary>
sealed class Catalog
{
    public string Name, File;
    public bool IsMaster;
    public volatile Dictionary<string, TableInfo> Tables;

    public TableInfo Table(string n) => n != null && Tables != null && Tables.TryGetValue(n, out var t) ? t : null;
    public ColInfo AnyCol(string n) => Tables?.Values.Select(t => t.Col(n)).FirstOrDefault(c => c != null);

    public void Load(SqliteConnection db)
    {
        var tables = new Dictionary<string, TableInfo>(StringComparer.OrdinalIgnoreCase);
        var names = Query(db, "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite!_%' ESCAPE '!' AND name <> '__tsql_identity'");
        foreach (var row in names)
        {
            var t = new TableInfo { Name = (string)row[0] };
            foreach (var c in Query(db, $"PRAGMA table_info([{t.Name}])"))
                t.Cols.Add(new ColInfo { Name = (string)c[1], Type = ((c[2] as string) ?? "").ToLowerInvariant(), Default = c[4] as string });
            tables[t.Name] = t;
        }
        if (names.Count > 0 && Query(db, "SELECT 1 FROM sqlite_master WHERE name = '__tsql_identity'").Count > 0)
            foreach (var r in Query(db, "SELECT tbl, col, type FROM __tsql_identity"))
            {
                var c = tables.TryGetValue((string)r[0], out var t) ? t.Col((string)r[1]) : null;
                if (c != null) { c.Identity = true; c.Type = (string)r[2]; }
            }
        Tables = tables;
    }

    static List<object[]> Query(SqliteConnection db, string sql)
    {
        using var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        using var r = cmd.ExecuteReader();
        var rows = new List<object[]>();
        while (r.Read()) { var v = new object[r.FieldCount]; r.GetValues(v); for (int i = 0; i < v.Length; i++) if (v[i] is DBNull) v[i] = null; rows.Add(v); }
        return rows;
    }
}
