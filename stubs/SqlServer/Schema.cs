// Stand-in for SQL Server used to run CentroVentas on Linux: turns a catalog's T-SQL schema script (CREATE TABLE
// with PRIMARY KEY / FOREIGN KEY constraints, INSERT data) into a SQLite file. Declared T-SQL column types are kept
// as the SQLite declared types (e.g. money, datetime, nvarchar(50)); IDENTITY columns become INTEGER PRIMARY KEY
// AUTOINCREMENT and their T-SQL type is kept in the side table __tsql_identity.
using Microsoft.Data.Sqlite;

namespace SqlServerStub;

static class Schema
{
    public sealed class Col { public string Name, Type, Default; public bool Identity, NotNull; }
    public sealed class Table
    {
        public string Name;
        public List<Col> Cols = new();
        public List<string> Pk;
        public List<string> Extra = new();
    }

    public static void Load(SqliteConnection db, string script, Catalog cat, Action<string> warn)
    {
        var tables = new List<Table>();
        var later = new List<List<Tok>>();
        foreach (var st in Sql.Split(Lexer.Lex(script)))
        {
            try
            {
                Sql.Normalize(st);
                // ALTER TABLE, CREATE INDEX and other statements are dropped silently; SQL Server
                // would run them.
                if (st[0].Is("CREATE") && st.Count > 1 && st[1].Is("TABLE")) tables.Add(ParseCreate(st));
                else if (st[0].Is("INSERT")) later.Add(st);
            }
            catch (Exception e) { warn(e.Message + " in: " + Sql.Join(st.Take(10))); }
        }
        Exec(db, "PRAGMA journal_mode=WAL");
        Exec(db, "BEGIN");
        foreach (var tb in tables)
        {
            try { Exec(db, CreateSql(tb)); }
            catch (Exception e) { warn($"table {tb.Name}: {e.Message}"); }
        }
        cat.Load(db);
        var ctx = new Ctx { Cat = cat };
        foreach (var st in later)
        {
            try { Exec(db, Sql.Translate(st, ctx).Sql); }
            catch (Exception e) { warn(e.Message + " in: " + Sql.Join(st.Take(10))); }
        }
        Exec(db, "COMMIT");
    }

    static void Exec(SqliteConnection db, string sql)
    {
        using var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    static Table ParseCreate(List<Tok> t)
    {
        if (t.Count < 4 || t[3].K != K.LP) throw new SqlError(102, "Incorrect syntax near 'TABLE'.");
        var tb = new Table { Name = t[2].V };
        int e = Sql.Match(t, 3);
        foreach (var r in Sql.SplitRange(t, 4, e - 1)) Item(Sql.Range(t, r), tb);
        return tb;
    }

    static string Cols(IEnumerable<string> names) => string.Join(", ", names.Select(n => "[" + n + "]"));

    /// <summary>One item of a CREATE TABLE list: a column, or a CONSTRAINT .. PRIMARY KEY / FOREIGN KEY.</summary>
    static void Item(List<Tok> it, Table tb)
    {
        if (it[0].Is("CONSTRAINT"))
        {
            if (it[2].Is("PRIMARY"))
            {
                int lp = it.FindIndex(x => x.K == K.LP);
                tb.Pk = Sql.SplitRange(it, lp + 1, Sql.Match(it, lp) - 1).Select(r => it[r.A].V).ToList();
            }
            else tb.Extra.Add(Sql.Join(it.Skip(2)));
            return;
        }
        var c = new Col { Name = it[0].V };
        int i = 2;
        if (i < it.Count && it[i].K == K.LP) i = Sql.Match(it, i) + 1;
        c.Type = Types.Norm(it, 1, i - 1);
        // A PRIMARY KEY, UNIQUE or REFERENCES written on the column itself is skipped here, unlike
        // SQL Server, which enforces it.
        while (i < it.Count)
        {
            var x = it[i];
            // IDENTITY seed and increment are skipped; SQLite's AUTOINCREMENT numbering applies
            // instead.
            if (x.Is("IDENTITY")) { c.Identity = true; i = Sql.Match(it, i + 1) + 1; }
            else if (x.Is("NOT") && i + 1 < it.Count && it[i + 1].Is("NULL")) { c.NotNull = true; i += 2; }
            else if (x.Is("DEFAULT")) { c.Default = it[i + 1].ToString(); i += 2; }
            else i++;
        }
        tb.Cols.Add(c);
    }

    static string ColumnSql(Col c) =>
        c.Identity ? $"[{c.Name}] INTEGER PRIMARY KEY AUTOINCREMENT"
        : $"[{c.Name}] {c.Type}" + (c.NotNull ? " NOT NULL" : "") + (c.Default != null ? $" DEFAULT ({c.Default})" : "")
          + (Types.IsChar(c.Type) ? " COLLATE NOCASE" : "");

    static string CreateSql(Table tb)
    {
        var id = tb.Cols.Find(c => c.Identity);
        var parts = tb.Cols.Select(ColumnSql).ToList();
        // When an IDENTITY column is present, it becomes the key, and a PRIMARY KEY constraint on
        // other columns is dropped, unlike SQL Server.
        if (tb.Pk != null && id == null) parts.Add("PRIMARY KEY (" + Cols(tb.Pk) + ")");
        parts.AddRange(tb.Extra);
        string sql = $"CREATE TABLE [{tb.Name}] (\n  {string.Join(",\n  ", parts)}\n);\n";
        if (id != null)
            sql += "CREATE TABLE IF NOT EXISTS __tsql_identity (tbl TEXT, col TEXT, type TEXT);\n"
                 + $"INSERT INTO __tsql_identity VALUES ({Sql.Lit(tb.Name)}, {Sql.Lit(id.Name)}, {Sql.Lit(id.Type)});\n";
        return sql;
    }
}
