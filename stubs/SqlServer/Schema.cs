// Stand-in for SQL Server used to run CentroVentas on Linux: turns a catalog's T-SQL schema script (CREATE TABLE,
// ALTER TABLE .. ADD CONSTRAINT, CREATE INDEX, INSERT data) into a SQLite file. Declared T-SQL column types are kept
// as the SQLite declared types (e.g. money, datetime, nvarchar(50)); IDENTITY columns become INTEGER PRIMARY KEY
// AUTOINCREMENT and their T-SQL type is kept in the side table __tsql_identity.
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStub;

static class Schema
{
    public sealed class Col { public string Name, Type, Default; public bool Identity, NotNull, Unique, NoCase = true; public long Seed = 1; }
    public sealed class Table
    {
        public string Name;
        public List<Col> Cols = new();
        public List<string> Pk;
        public List<string> Extra = new();
        public Col Col(string n) => Cols.Find(c => c.Name.Equals(n, StringComparison.OrdinalIgnoreCase));
    }

    public static void Load(SqliteConnection db, string script, Catalog cat, Action<string> warn)
    {
        var tables = new List<Table>();
        var later = new List<List<Tok>>();
        foreach (var batch in Regex.Split(script, @"^\s*GO\s*\d*\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
            List<Tok> toks;
            try { toks = Lexer.Lex(batch); } catch (Exception e) { warn(e.Message); continue; }
            if (toks.Count == 0) continue;
            int k = toks[0].Is("CREATE") || toks[0].Is("ALTER") ? 1 : -1;
            if (k > 0 && toks.Count > 3 && toks[k].Is("OR")) k += 2;
            if (k > 0 && toks.Count > k && toks[k].V.ToUpperInvariant() is "PROC" or "PROCEDURE" or "FUNCTION" or "TRIGGER")
            { warn($"skipped {toks[k].V} {(toks.Count > k + 1 ? toks[k + 1].V : "")}"); continue; }
            foreach (var st in Sql.Split(toks))
            {
                try
                {
                    Sql.Normalize(st);
                    string w = st[0].V.ToUpperInvariant(), w1 = st.Count > 1 ? st[1].V.ToUpperInvariant() : "";
                    if (w == "CREATE" && w1 == "TABLE") tables.Add(ParseCreate(st));
                    else if (w == "ALTER" && w1 == "TABLE")
                    {
                        var tb = tables.Find(x => x.Name.Equals(st[2].V, StringComparison.OrdinalIgnoreCase));
                        if (tb == null) warn("ALTER TABLE of unknown table " + st[2].V); else AlterModel(st, tb, warn);
                    }
                    else if (w is "INSERT" or "UPDATE" or "DELETE" || (w == "CREATE" && w1 is "INDEX" or "UNIQUE" or "CLUSTERED" or "NONCLUSTERED" or "VIEW"))
                        later.Add(st);
                }
                catch (Exception e) { warn(e.Message + " in: " + Sql.Join(st.Take(10))); }
            }
        }
        Exec(db, "PRAGMA journal_mode=WAL");
        Exec(db, "BEGIN");
        foreach (var tb in tables)
        {
            try { Exec(db, CreateSql(tb)); }
            catch (Exception e) { warn($"table {tb.Name}: {e.Message}"); }
        }
        cat.Load(db);
        var ctx = new Ctx { Cat = cat, DbName = cat.Name };
        foreach (var st in later)
        {
            try
            {
                var s = Sql.Translate(st, ctx);
                if (s.Sql != null) Exec(db, s.Sql);
                if (s.Kind == "DDL") cat.Load(db);
            }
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

    public static Table ParseCreate(List<Tok> t)
    {
        if (t.Count < 4 || t[3].K != K.LP) throw new SqlError(102, "Incorrect syntax near 'TABLE'.");
        var tb = new Table { Name = t[2].V };
        int e = Sql.Match(t, 3);
        foreach (var r in Sql.SplitRange(t, 4, e - 1)) Item(Sql.Range(t, r), tb);
        return tb;
    }

    static List<string> Names(List<Tok> it, int lp)
    {
        int e = Sql.Match(it, lp);
        return Sql.SplitRange(it, lp + 1, e - 1).Select(r => it[r.A].V).ToList();
    }

    static string Cols(IEnumerable<string> names) => string.Join(", ", names.Select(n => "[" + n + "]"));

    /// <summary>One item of a CREATE TABLE list or of ALTER TABLE .. ADD: a column or a table constraint.</summary>
    static void Item(List<Tok> it, Table tb)
    {
        int i = it[0].Is("CONSTRAINT") ? 2 : 0;
        var w = it[i];
        if (w.Is("PRIMARY")) { tb.Pk = Names(it, it.FindIndex(i, x => x.K == K.LP)); return; }
        if (w.Is("UNIQUE")) { tb.Extra.Add("UNIQUE (" + Cols(Names(it, it.FindIndex(i, x => x.K == K.LP))) + ")"); return; }
        if (w.Is("FOREIGN")) { tb.Extra.Add(Fk(it, i)); return; }
        if (w.Is("CHECK") || w.Is("INDEX")) return;
        if (w.Is("DEFAULT"))
        {
            int f = it.FindLastIndex(x => x.Is("FOR"));
            var col = tb.Col(it[f + 1].V) ?? throw new SqlError(1752, "Column " + it[f + 1].V + " does not exist.");
            col.Default = Sql.Expr(it.GetRange(i + 1, f - i - 1), new Ctx());
            return;
        }
        if (it.Count > 1 && it[1].Is("AS")) throw new SqlError(50000, "computed column " + it[0].V + " is not supported by the stand-in");
        var c = new Col { Name = it[0].V };
        i = 1;
        int ts = i;
        i++;
        if (i + 1 < it.Count && it[i].K == K.Dot) { ts = i + 1; i += 2; }
        if (i < it.Count && it[i].K == K.LP) i = Sql.Match(it, i) + 1;
        c.Type = Types.Norm(it, ts, i - 1);
        while (i < it.Count)
        {
            var x = it[i];
            if (x.Is("IDENTITY"))
            {
                c.Identity = true;
                i++;
                if (i < it.Count && it[i].K == K.LP) { long.TryParse(it[i + 1].V, out c.Seed); i = Sql.Match(it, i) + 1; }
            }
            else if (x.Is("NOT") && i + 1 < it.Count && it[i + 1].Is("NULL")) { c.NotNull = true; i += 2; }
            else if (x.Is("CONSTRAINT")) i += 2;
            else if (x.Is("DEFAULT"))
            {
                int s = ++i;
                if (it[i].K == K.Op) i++;
                if (it[i].K == K.LP) i = Sql.Match(it, i) + 1;
                else if (it[i].K == K.Word && i + 1 < it.Count && it[i + 1].K == K.LP) i = Sql.Match(it, i + 1) + 1;
                else i++;
                c.Default = Sql.Expr(it.GetRange(s, i - s), new Ctx());
            }
            else if (x.Is("PRIMARY")) { tb.Pk = new List<string> { c.Name }; i += 2; }
            else if (x.Is("UNIQUE")) { c.Unique = true; i++; }
            else if (x.Is("REFERENCES"))
            {
                int s = i;
                i += 2;
                if (i < it.Count && it[i].K == K.LP) i = Sql.Match(it, i) + 1;
                while (i + 2 < it.Count && it[i].Is("ON"))
                    i += it[i + 2].Is("NO") || it[i + 2].Is("SET") ? 4 : 3;
                tb.Extra.Add($"FOREIGN KEY ([{c.Name}]) " + Sql.Join(it.GetRange(s, i - s)));
            }
            else if (x.Is("CHECK") && i + 1 < it.Count && it[i + 1].K == K.LP) i = Sql.Match(it, i + 1) + 1;
            else if (x.Is("COLLATE")) { c.NoCase = !it[i + 1].V.Contains("_CS", StringComparison.OrdinalIgnoreCase); i += 2; }
            else if (x.K == K.LP) i = Sql.Match(it, i) + 1;
            else i++;
        }
        tb.Cols.Add(c);
    }

    static string Fk(List<Tok> it, int i)
    {
        var toks = it.Skip(i).ToList();
        int nfr = toks.FindIndex(x => x.Is("NOT"));
        if (nfr > 0 && nfr + 2 < toks.Count && toks[nfr + 1].Is("FOR")) toks.RemoveRange(nfr, 3);
        return Sql.Join(toks);
    }

    static string ColumnSql(Col c, bool identityPk) =>
        c.Identity && identityPk ? $"[{c.Name}] INTEGER PRIMARY KEY AUTOINCREMENT"
        : $"[{c.Name}] {c.Type}" + (c.NotNull ? " NOT NULL" : "") + (c.Default != null ? $" DEFAULT ({c.Default})" : "")
          + (Types.IsChar(c.Type) && c.NoCase ? " COLLATE NOCASE" : "") + (c.Unique ? " UNIQUE" : "");

    public static string CreateSql(Table tb)
    {
        var id = tb.Cols.Find(c => c.Identity);
        var parts = tb.Cols.Select(c => ColumnSql(c, true)).ToList();
        if (tb.Pk != null && !(id != null && tb.Pk.Count == 1 && tb.Pk[0].Equals(id.Name, StringComparison.OrdinalIgnoreCase)))
            parts.Add((id != null ? "UNIQUE (" : "PRIMARY KEY (") + Cols(tb.Pk) + ")");
        parts.AddRange(tb.Extra);
        string sql = $"CREATE TABLE [{tb.Name}] (\n  {string.Join(",\n  ", parts)}\n);\n";
        if (id != null)
        {
            sql += "CREATE TABLE IF NOT EXISTS __tsql_identity (tbl TEXT, col TEXT, type TEXT);\n"
                 + $"INSERT INTO __tsql_identity VALUES ({Sql.Lit(tb.Name)}, {Sql.Lit(id.Name)}, {Sql.Lit(id.Type)});\n";
            if (id.Seed != 1) sql += $"INSERT INTO sqlite_sequence (name, seq) VALUES ({Sql.Lit(tb.Name)}, {id.Seed - 1});\n";
        }
        return sql;
    }

    /// <summary>ALTER TABLE inside a schema script: folded into the table model before the table is created.</summary>
    static void AlterModel(List<Tok> t, Table tb, Action<string> warn)
    {
        int i = 3;
        if (i < t.Count && t[i].Is("WITH")) i += 2;
        if (i < t.Count && t[i].Is("ADD"))
        {
            foreach (var r in Sql.SplitRange(t, i + 1, t.Count - 1)) Item(Sql.Range(t, r), tb);
        }
        else if (i + 1 < t.Count && t[i].Is("ALTER") && t[i + 1].Is("COLUMN"))
        {
            var tmp = new Table();
            Item(t.GetRange(i + 2, t.Count - i - 2), tmp);
            var c = tb.Col(tmp.Cols[0].Name);
            if (c != null) { c.Type = tmp.Cols[0].Type; c.NotNull = tmp.Cols[0].NotNull; }
        }
        else if (!(i < t.Count && (t[i].Is("CHECK") || t[i].Is("NOCHECK"))))
            warn("ignored: " + Sql.Join(t.Take(8)));
    }

    /// <summary>ALTER TABLE sent by a client at run time: only ADD column is carried out.</summary>
    public static string AlterSql(List<Tok> t, Catalog cat)
    {
        int i = 3;
        if (i < t.Count && t[i].Is("WITH")) i += 2;
        if (i >= t.Count || !t[i].Is("ADD") || i + 1 >= t.Count) return null;
        if (t[i + 1].V.ToUpperInvariant() is "CONSTRAINT" or "PRIMARY" or "UNIQUE" or "FOREIGN" or "CHECK" or "DEFAULT") return null;
        var sb = new List<string>();
        foreach (var r in Sql.SplitRange(t, i + 1, t.Count - 1))
        {
            var tmp = new Table();
            Item(Sql.Range(t, r), tmp);
            foreach (var c in tmp.Cols) sb.Add($"ALTER TABLE [{t[2].V}] ADD COLUMN " + ColumnSql(c, false) + ";");
        }
        return string.Join("\n", sb);
    }

    public static string IndexSql(List<Tok> t)
    {
        int i = 1;
        bool unique = false;
        if (t[i].Is("UNIQUE")) { unique = true; i++; }
        if (t[i].Is("CLUSTERED") || t[i].Is("NONCLUSTERED")) i++;
        if (!t[i].Is("INDEX") || i + 4 >= t.Count || !t[i + 2].Is("ON")) throw new SqlError(102, "Incorrect syntax near 'INDEX'.");
        string name = t[i + 1].V, table = t[i + 3].V;
        int lp = i + 4;
        var cols = Sql.SplitRange(t, lp + 1, Sql.Match(t, lp) - 1).Select(r => Sql.Join(Sql.Range(t, r)));
        return $"CREATE {(unique ? "UNIQUE " : "")}INDEX IF NOT EXISTS [{table}_{name}] ON [{table}] ({string.Join(", ", cols)})";
    }
}
