// Stand-in for SQL Server used to run CentroVentas on Linux: T-SQL lexer, statement splitter, the T-SQL -> SQLite
// translation of the statement shapes the CentroVentas clients send, and result type inference.
using System.Globalization;
using System.Text;

namespace SqlServerStub;

sealed class SqlError : Exception
{
    public readonly int Number;
    public SqlError(int number, string message) : base(message) { Number = number; }
}

enum K { Word, Ident, Str, Num, Var, Sys, Op, LP, RP, Comma, Dot, Semi, Raw }

sealed class Tok
{
    public readonly K K;
    public readonly string V;
    public readonly bool N; // N'..' literal
    public Tok(K k, string v, bool n = false) { K = k; V = v; N = n; }
    public bool Is(string w) => K == K.Word && string.Equals(V, w, StringComparison.OrdinalIgnoreCase);
    public bool IsName => K == K.Word || K == K.Ident;
    public bool IsOp(string o) => K == K.Op && V == o;
    public static Tok Raw(string s) => new(K.Raw, s);
    public override string ToString() => K switch
    {
        K.Str => "'" + V.Replace("'", "''") + "'",
        K.Ident => V.Contains(']') ? "\"" + V.Replace("\"", "\"\"") + "\"" : "[" + V + "]",
        _ => V,
    };
}

static class Lexer
{
    static bool WordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';

    public static List<Tok> Lex(string s)
    {
        var r = new List<Tok>();
        int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i];
            char d = i + 1 < n ? s[i + 1] : '\0';
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && d == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && d == '*')
            {
                int depth = 0;
                do
                {
                    if (s[i] == '/' && i + 1 < n && s[i + 1] == '*') { depth++; i += 2; }
                    else if (s[i] == '*' && i + 1 < n && s[i + 1] == '/') { depth--; i += 2; }
                    else i++;
                } while (depth > 0 && i < n);
                continue;
            }
            if ((c == 'N' || c == 'n') && d == '\'') { i++; r.Add(new Tok(K.Str, Quoted(s, ref i, '\''), true)); continue; }
            if (c == '\'') { r.Add(new Tok(K.Str, Quoted(s, ref i, '\''))); continue; }
            if (c == '[') { r.Add(new Tok(K.Ident, Quoted(s, ref i, ']'))); continue; }
            if (c == '"') { r.Add(new Tok(K.Ident, Quoted(s, ref i, '"'))); continue; }
            if (char.IsDigit(c) || (c == '.' && char.IsDigit(d)))
            {
                int j = i;
                while (j < n && char.IsDigit(s[j])) j++;
                if (j < n && s[j] == '.') { j++; while (j < n && char.IsDigit(s[j])) j++; }
                if (j < n && (s[j] == 'e' || s[j] == 'E') && j + 1 < n && (char.IsDigit(s[j + 1]) || ((s[j + 1] == '+' || s[j + 1] == '-') && j + 2 < n && char.IsDigit(s[j + 2]))))
                { j += 2; while (j < n && char.IsDigit(s[j])) j++; }
                r.Add(new Tok(K.Num, s[i..j])); i = j; continue;
            }
            if (c == '@')
            {
                int j = i + 1;
                bool sys = d == '@';
                if (sys) j++;
                while (j < n && WordChar(s[j])) j++;
                r.Add(new Tok(sys ? K.Sys : K.Var, s[i..j])); i = j; continue;
            }
            if (char.IsLetter(c) || c == '_' || c == '#')
            {
                int j = i;
                while (j < n && WordChar(s[j])) j++;
                r.Add(new Tok(K.Word, s[i..j])); i = j; continue;
            }
            switch (c)
            {
                case '(': r.Add(new Tok(K.LP, "(")); i++; continue;
                case ')': r.Add(new Tok(K.RP, ")")); i++; continue;
                case ',': r.Add(new Tok(K.Comma, ",")); i++; continue;
                case '.': r.Add(new Tok(K.Dot, ".")); i++; continue;
                case ';': r.Add(new Tok(K.Semi, ";")); i++; continue;
            }
            string two = s.Substring(i, Math.Min(2, n - i));
            if (two is "<=" or ">=" or "<>" or "!=" or "!<" or "!>" or "||") { r.Add(new Tok(K.Op, two)); i += 2; continue; }
            r.Add(new Tok(K.Op, c.ToString())); i++;
        }
        return r;
    }

    static string Quoted(string s, ref int i, char close)
    {
        var sb = new StringBuilder();
        i++;
        while (i < s.Length)
        {
            if (s[i] == close)
            {
                if (i + 1 < s.Length && s[i + 1] == close) { sb.Append(close); i += 2; continue; }
                i++;
                return sb.ToString();
            }
            sb.Append(s[i++]);
        }
        throw new SqlError(105, $"Unclosed quotation mark after the character string '{sb}'.");
    }
}

/// <summary>Per-statement context: the catalog, the parameters and the session values the translation needs.</summary>
sealed class Ctx
{
    public Catalog Cat;
    public Dictionary<string, (int Index, string Type)> Params;
    public object ScopeIdentity;
    public long LastRows;
    public string ParamType(string name) => Params != null && Params.TryGetValue(name, out var p) ? p.Type : null;
}

/// <summary>A translated statement: what to do, the SQLite text, and type hints for its result columns.</summary>
sealed class Stmt
{
    public string Kind, Sql, Table;
    public List<(string Name, string Type)> Hints;
    public bool Star;
}

static partial class Sql
{
    static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT","FROM","WHERE","GROUP","ORDER","BY","HAVING","UNION","EXCEPT","INTERSECT","JOIN","INNER","LEFT","RIGHT",
        "FULL","OUTER","CROSS","APPLY","ON","AS","AND","OR","NOT","SET","VALUES","INTO","WITH","CASE","WHEN","THEN","ELSE",
        "END","NULL","IS","IN","LIKE","BETWEEN","EXISTS","DEFAULT","LIMIT","OUTPUT","DESC","ASC","TOP","DISTINCT","ALL",
        "INSERT","UPDATE","DELETE","ESCAPE","OVER","COLLATE",
    };
    public static bool Kw(Tok t) => t.K == K.Word && Keywords.Contains(t.V);

    public static int Match(List<Tok> t, int i)
    {
        int d = 0;
        for (int j = i; j < t.Count; j++)
        {
            if (t[j].K == K.LP) d++;
            else if (t[j].K == K.RP && --d == 0) return j;
        }
        throw new SqlError(102, "Incorrect syntax near '('.");
    }

    static int MatchBack(List<Tok> t, int i)
    {
        int d = 0;
        for (int j = i; j >= 0; j--)
        {
            if (t[j].K == K.RP) d++;
            else if (t[j].K == K.LP && --d == 0) return j;
        }
        throw new SqlError(102, "Incorrect syntax near ')'.");
    }

    /// <summary>Splits t[a..b] at depth-0 commas into inclusive ranges.</summary>
    public static List<(int A, int B)> SplitRange(List<Tok> t, int a, int b)
    {
        var r = new List<(int, int)>();
        int d = 0, s = a;
        for (int i = a; i <= b; i++)
        {
            if (t[i].K == K.LP) d++;
            else if (t[i].K == K.RP) d--;
            else if (d == 0 && t[i].K == K.Comma) { r.Add((s, i - 1)); s = i + 1; }
        }
        if (s <= b) r.Add((s, b));
        return r;
    }

    public static List<Tok> Range(List<Tok> t, (int A, int B) r) => t.GetRange(r.A, r.B - r.A + 1);
    public static string Join(IEnumerable<Tok> t) => string.Join(" ", t);

    /// <summary>Splits a batch into statements (semicolons, or SELECT at depth 0 as in EF's insert-then-select).</summary>
    public static List<List<Tok>> Split(List<Tok> toks)
    {
        var res = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0;
        foreach (var t in toks)
        {
            if (t.K == K.Semi && depth == 0) { if (cur.Count > 0) res.Add(cur); cur = new(); continue; }
            if (depth == 0 && cur.Count > 0 && t.Is("SELECT")) { res.Add(cur); cur = new(); }
            if (t.K == K.LP) depth++;
            else if (t.K == K.RP) depth--;
            cur.Add(t);
        }
        if (cur.Count > 0) res.Add(cur);
        return res;
    }

    /// <summary>Drops the dbo. prefix and maps sys.databases to sys_databases.</summary>
    public static void Normalize(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (!t[i].IsName || (i > 0 && t[i - 1].K == K.Dot) || i + 2 >= t.Count || t[i + 1].K != K.Dot || !t[i + 2].IsName) continue;
            string q = t[i].V.ToLowerInvariant();
            // Only the dbo schema is stripped; any other schema prefix is passed on to SQLite,
            // which reads it as the name of an attached database.
            if (q == "dbo") t.RemoveRange(i, 2);
            else if (q == "sys") { var name = "sys_" + t[i + 2].V.ToLowerInvariant(); t.RemoveRange(i, 3); t.Insert(i, new Tok(K.Ident, name)); }
        }
    }

    public static Stmt Translate(List<Tok> t, Ctx c)
    {
        Normalize(t);
        var st = new Stmt { Kind = t[0].K == K.Word ? t[0].V.ToUpperInvariant() : "?" };
        // Only SELECT, INSERT and UPDATE are translated; DELETE, DECLARE, SET, EXEC and every
        // other statement fail with error 102, though SQL Server runs them.
        if (st.Kind is not ("SELECT" or "INSERT" or "UPDATE")) throw new SqlError(102, $"Incorrect syntax near '{t[0].V}'.");

        var scope = new Scope(t, c);
        if (st.Kind == "SELECT")
            try { st.Hints = scope.SelectList(0, t.Count - 1, out st.Star); } catch (SqlError) { st.Hints = null; }
        Plus(t, scope);
        if (st.Kind == "INSERT") Insert(t, c, st);
        else if (st.Kind == "UPDATE") Update(t);
        Functions(t, c);
        Top(t);
        Misc(t, c);
        st.Sql = Join(t);
        return st;
    }

    // ----- + between strings -> || -----
    static void Plus(List<Tok> t, Scope sc)
    {
        for (int i = 1; i + 1 < t.Count; i++)
        {
            if (!t[i].IsOp("+")) continue;
            var p = t[i - 1];
            if (!(p.K is K.Str or K.Num or K.Var or K.Sys or K.Ident or K.RP || (p.K == K.Word && (!Kw(p) || p.Is("END"))))) continue;
            int la = i - 1;
            if (t[la].K == K.RP) { la = MatchBack(t, la); if (la > 0 && t[la - 1].K == K.Word && !Kw(t[la - 1])) la--; }
            else while (la >= 2 && t[la - 1].K == K.Dot && t[la - 2].IsName) la -= 2;
            int rb = i + 1;
            if (t[rb].K == K.Op && rb + 1 < t.Count) rb++;
            if (t[rb].K == K.Word && rb + 1 < t.Count && t[rb + 1].K == K.LP) rb = Match(t, rb + 1);
            else if (t[rb].K == K.LP) rb = Match(t, rb);
            else while (rb + 2 < t.Count && t[rb + 1].K == K.Dot && t[rb + 2].IsName) rb += 2;
            // The + becomes || only when one side's type can be inferred as character. For
            // UPPER(a) + LOWER(b), Func infers neither side, so the + stays and SQLite adds the
            // two as numbers, whereas SQL Server concatenates them.
            if (Types.IsChar(sc.TryInfer(la, i - 1)) || Types.IsChar(sc.TryInfer(i + 1, rb))) t[i] = new Tok(K.Op, "||");
        }
    }

    // ----- INSERT: INTO, positional column list without the identity column, DEFAULT in VALUES -----
    static void Insert(List<Tok> t, Ctx c, Stmt st)
    {
        if (!t[1].Is("INTO")) t.Insert(1, new Tok(K.Word, "INTO"));
        var ti = c.Cat?.Table(t[2].V) ?? throw new SqlError(208, $"Invalid object name '{t[2].V}'.");
        st.Table = ti.Name;
        int k = 3;
        List<string> cols;
        if (k < t.Count && t[k].K == K.LP)
        {
            int e = Match(t, k);
            cols = SplitRange(t, k + 1, e - 1).Select(r => t[r.B].V).ToList();
            k = e + 1;
        }
        else
        {
            cols = ti.Cols.Where(x => !x.Identity).Select(x => x.Name).ToList();
            t.Insert(3, Tok.Raw("(" + string.Join(", ", cols.Select(x => "[" + x + "]")) + ")"));
            k = 4;
        }
        if (k >= t.Count || !t[k].Is("VALUES")) return;
        var groups = new List<int>();
        for (int i = k + 1; i < t.Count && t[i].K == K.LP; i = Match(t, i) + 2) groups.Add(i);
        for (int g = groups.Count - 1; g >= 0; g--)
        {
            var args = SplitRange(t, groups[g] + 1, Match(t, groups[g]) - 1);
            for (int a = args.Count - 1; a >= 0; a--)
            {
                if (args[a].A != args[a].B || !t[args[a].A].Is("DEFAULT")) continue;
                string def = a < cols.Count ? ti.Col(cols[a])?.Default : null;
                t[args[a].A] = Tok.Raw(def == null ? "NULL" : "(" + def + ")");
            }
        }
    }

    // ----- UPDATE t SET t.c = .. FROM t, u WHERE .. -> UPDATE t SET c = .. FROM u WHERE .. -----
    static void Update(List<Tok> t)
    {
        string target = t[1].V;
        int Find(string w, int from) { int d = 0; for (int i = from; i < t.Count; i++) { if (t[i].K == K.LP) d++; else if (t[i].K == K.RP) d--; else if (d == 0 && t[i].Is(w)) return i; } return -1; }
        int set = Find("SET", 2);
        if (set < 0) return;
        int from = Find("FROM", set), where = Find("WHERE", set);
        int end = (from >= 0 ? from : where >= 0 ? where : t.Count) - 1;
        foreach (var (a, b) in SplitRange(t, set + 1, end).AsEnumerable().Reverse())
            if (b - a >= 3 && t[a].IsName && t[a + 1].K == K.Dot && t[a + 2].IsName && t[a + 3].IsOp("=")) t.RemoveRange(a, 2);
        from = Find("FROM", set);
        if (from < 0) return;
        where = Find("WHERE", from);
        int fe = (where >= 0 ? where : t.Count) - 1;
        var items = SplitRange(t, from + 1, fe).Where(r => !(r.A == r.B && t[r.A].V.Equals(target, StringComparison.OrdinalIgnoreCase))).ToList();
        var rebuilt = t.GetRange(0, from);
        if (items.Count > 0)
        {
            rebuilt.Add(new Tok(K.Word, "FROM"));
            for (int i = 0; i < items.Count; i++) { if (i > 0) rebuilt.Add(new Tok(K.Comma, ",")); rebuilt.AddRange(Range(t, items[i])); }
        }
        if (where >= 0) rebuilt.AddRange(t.GetRange(where, t.Count - where));
        t.Clear();
        t.AddRange(rebuilt);
    }

    // ----- TOP (n) -> LIMIT n -----
    static void Top(List<Tok> t)
    {
        for (int i = t.Count - 1; i >= 0; i--)
        {
            if (!t[i].Is("SELECT") || i + 2 >= t.Count || !t[i + 1].Is("TOP")) continue;
            int e = Match(t, i + 2);
            var lim = t.GetRange(i + 3, e - i - 3);
            t.RemoveRange(i + 1, e - i);
            int k = i + 1, d = 0;
            for (; k < t.Count; k++)
            {
                if (t[k].K == K.LP) d++;
                else if (t[k].K == K.RP) { if (d == 0) break; d--; }
            }
            t.Insert(k, Tok.Raw("LIMIT " + Join(lim)));
        }
    }

    public static string Lit(object v) => v switch
    {
        null => "NULL",
        string s => "'" + s.Replace("'", "''") + "'",
        _ => Convert.ToString(v, CultureInfo.InvariantCulture),
    };

    // ----- SCOPE_IDENTITY() -> the identity this batch inserted -----
    static void Functions(List<Tok> t, Ctx c)
    {
        for (int i = t.Count - 3; i >= 0; i--)
            if (t[i].Is("SCOPE_IDENTITY") && t[i + 1].K == K.LP && t[i + 2].K == K.RP && (i == 0 || t[i - 1].K != K.Dot))
            {
                t.RemoveRange(i, 3);
                t.Insert(i, Tok.Raw(Lit(c.ScopeIdentity)));
            }
    }

    // ----- variables, @@ROWCOUNT, 'alias' -----
    static void Misc(List<Tok> t, Ctx c)
    {
        for (int i = 0; i < t.Count; i++)
        {
            var x = t[i];
            if (x.K == K.Var)
            {
                // Variables resolve only to the parameters of the current call, so any other @name
                // fails with 137.
                if (c.Params == null || !c.Params.TryGetValue(x.V, out var p)) throw new SqlError(137, $"Must declare the scalar variable \"{x.V}\".");
                t[i] = Tok.Raw("@p" + p.Index);
            }
            else if (x.K == K.Sys)
            {
                // Only @@ROWCOUNT is known; any other global, such as @@IDENTITY or @@TRANCOUNT,
                // fails with error 137, unlike SQL Server. @@ROWCOUNT becomes the count from the
                // session's previous statement, read when this one is translated.
                if (!x.V.Equals("@@ROWCOUNT", StringComparison.OrdinalIgnoreCase)) throw new SqlError(137, $"Must declare the scalar variable \"{x.V}\".");
                t[i] = Tok.Raw(c.LastRows.ToString(CultureInfo.InvariantCulture));
            }
            else if (x.Is("AS") && i + 1 < t.Count && t[i + 1].K == K.Str) t[i + 1] = new Tok(K.Ident, t[i + 1].V);
        }
    }
}

/// <summary>Tables, aliases and derived tables of one statement, for inferring T-SQL types of expressions.</summary>
sealed class Scope
{
    readonly List<Tok> t;
    readonly Ctx c;
    readonly Dictionary<string, string> alias = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, Dictionary<string, string>> derived = new(StringComparer.OrdinalIgnoreCase);

    public Scope(List<Tok> toks, Ctx ctx)
    {
        t = toks; c = ctx;
        int n = t.Count;
        for (int i = 0; i < n; i++)
        {
            if (!t[i].IsName || (i > 0 && t[i - 1].K == K.Dot) || (i + 1 < n && t[i + 1].K == K.Dot)) continue;
            var ti = c.Cat?.Table(t[i].V);
            if (ti == null || !InTableList(i)) continue;
            alias[ti.Name] = ti.Name;
            int j = i + 1;
            if (j < n && t[j].Is("AS")) j++;
            if (j < n && t[j].IsName && !Sql.Kw(t[j])) alias[t[j].V] = ti.Name;
        }
        for (int i = n - 2; i >= 0; i--)
        {
            if (t[i].K != K.LP || !t[i + 1].Is("SELECT")) continue;
            int e;
            try { e = Sql.Match(t, i); } catch (SqlError) { continue; }
            int j = e + 1;
            if (j < n && t[j].Is("AS")) j++;
            if (j >= n || !t[j].IsName || Sql.Kw(t[j])) continue;
            var cols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try { foreach (var (name, type) in SelectList(i + 1, e - 1, out _)) if (name != "" && !cols.ContainsKey(name)) cols[name] = type; }
            catch (SqlError) { }
            derived[t[j].V] = cols;
        }
    }

    bool InTableList(int i)
    {
        var p = i > 0 ? t[i - 1] : null;
        if (p == null) return false;
        if (p.Is("FROM") || p.Is("JOIN") || p.Is("UPDATE") || p.Is("INTO") || p.Is("APPLY") || p.Is("INSERT")) return true;
        if (p.K != K.Comma) return false;
        int d = 0;
        for (int k = i - 1; k >= 0; k--)
        {
            if (t[k].K == K.RP) d++;
            else if (t[k].K == K.LP) { if (d == 0) return false; d--; }
            else if (d == 0 && t[k].Is("FROM")) return true;
            else if (d == 0 && Sql.Kw(t[k]) && !t[k].Is("AS")) return false;
        }
        return false;
    }

    /// <summary>Names and inferred types of the select list of the SELECT at index s (up to e).</summary>
    public List<(string Name, string Type)> SelectList(int s, int e, out bool star)
    {
        var res = new List<(string, string)>();
        star = false;
        int i = s + 1;
        if (i + 1 <= e && t[i].Is("TOP")) i = Sql.Match(t, i + 1) + 1;
        int end = i, d = 0;
        for (; end <= e; end++)
        {
            var x = t[end];
            if (x.K == K.LP) d++;
            else if (x.K == K.RP) { if (d == 0) break; d--; }
            else if (d == 0 && x.K == K.Word && x.V.ToUpperInvariant() is "FROM" or "WHERE" or "GROUP" or "ORDER" or "UNION" or "EXCEPT" or "INTERSECT" or "INTO" or "HAVING") break;
        }
        if (end <= i) return res;
        foreach (var (a, b) in Sql.SplitRange(t, i, end - 1))
        {
            if (t[b].IsOp("*") && (a == b || t[b - 1].K == K.Dot)) { star = true; res.Add(("*", null)); continue; }
            string name = "";
            int xb = b;
            if (b > a && (t[b].IsName || t[b].K == K.Str) && t[b - 1].Is("AS")) { name = t[b].V; xb = b - 2; }
            else if (b > a && (t[b].K is K.Ident or K.Str || (t[b].K == K.Word && !Sql.Kw(t[b]))) && t[b - 1].K != K.Dot && t[b - 1].K != K.Op && !t[b - 1].Is("CASE")) { name = t[b].V; xb = b - 1; }
            else if (t[b].IsName && (a == b || t[b - 1].K == K.Dot)) name = t[b].V;
            res.Add((name, Infer(a, xb)));
        }
        return res;
    }

    string Col(string q, string col)
    {
        if (q != null)
        {
            if (derived.TryGetValue(q, out var dc)) return dc.TryGetValue(col, out var dt) ? dt : null;
            return c.Cat?.Table(alias.TryGetValue(q, out var tn) ? tn : q)?.Col(col)?.Type;
        }
        foreach (var tn in alias.Values.Distinct())
        {
            var ci = c.Cat?.Table(tn)?.Col(col);
            if (ci != null) return ci.Type;
        }
        foreach (var dc in derived.Values) if (dc.TryGetValue(col, out var dt)) return dt;
        return c.Cat?.AnyCol(col)?.Type;
    }

    int CaseEnd(int i)
    {
        int d = 0;
        for (int k = i; k < t.Count; k++)
        {
            if (t[k].Is("CASE")) d++;
            else if (t[k].Is("END") && --d == 0) return k;
        }
        return t.Count - 1;
    }

    public string TryInfer(int a, int b)
    {
        try { return Infer(a, b); } catch (SqlError) { return null; } catch (ArgumentException) { return null; }
    }

    /// <summary>The T-SQL type of expression t[a..b], or null when it cannot be told.</summary>
    public string Infer(int a, int b)
    {
        while (a < b && t[a].K == K.LP && Sql.Match(t, a) == b) { a++; b--; }
        if (a > b || b >= t.Count) return null;
        var x = t[a];
        // A literal gets a fixed length here, so 'abc' is varchar(8000), where SQL Server types it
        // as varchar(3).
        if (a == b)
            return x.K switch
            {
                K.Str => x.N ? "nvarchar(4000)" : "varchar(8000)",
                K.Num => Types.OfNumber(x.V),
                K.Var => c.ParamType(x.V),
                K.Word when x.Is("NULL") => null,
                K.Word or K.Ident => Col(null, x.V),
                _ => null,
            };
        if (b == a + 2 && x.IsName && t[a + 1].K == K.Dot && t[b].IsName) return Col(x.V, t[b].V);
        // A CASE takes the type of its first THEN or ELSE branch that can be inferred, so CASE
        // WHEN x THEN 1 ELSE 2.5 END is int here, while SQL Server uses the highest-precedence
        // branch type, a decimal.
        if (x.Is("CASE") && CaseEnd(a) == b)
        {
            int d = 0;
            for (int k = a + 1; k < b; k++)
            {
                if (t[k].Is("CASE")) { k = CaseEnd(k); continue; }
                if (t[k].K == K.LP) d++;
                else if (t[k].K == K.RP) d--;
                else if (d == 0 && (t[k].Is("THEN") || t[k].Is("ELSE")))
                {
                    int m = k + 1, dd = 0;
                    for (; m < b; m++)
                    {
                        if (t[m].Is("CASE")) { m = CaseEnd(m); continue; }
                        if (t[m].K == K.LP) dd++;
                        else if (t[m].K == K.RP) dd--;
                        else if (dd == 0 && (t[m].Is("WHEN") || t[m].Is("ELSE"))) break;
                    }
                    var ty = Infer(k + 1, m - 1);
                    if (ty != null) return ty;
                }
            }
            return null;
        }
        if (x.K == K.Word && t[a + 1].K == K.LP && Sql.Match(t, a + 1) == b)
            return Func(x.V.ToUpperInvariant(), a, Sql.Match(t, a + 1));
        var segs = new List<(int, int)>();
        bool plus = false, concat = false;
        int st = a, depth = 0;
        for (int i = a; i <= b; i++)
        {
            if (t[i].Is("CASE")) { i = CaseEnd(i); continue; }
            if (t[i].K == K.LP) depth++;
            else if (t[i].K == K.RP) depth--;
            else if (depth == 0 && t[i].K == K.Op)
            {
                if (t[i].V == "+") plus = true;
                if (t[i].V == "||") concat = true;
                if (i > st) segs.Add((st, i - 1));
                st = i + 1;
            }
        }
        if (st <= b) segs.Add((st, b));
        if (segs.Count == 1 && segs[0] == (a, b)) return null;
        if (concat) return "nvarchar(4000)";
        string best = null;
        foreach (var (p, q) in segs)
        {
            var ty = Infer(p, q);
            if (ty == null) continue;
            // A + with any character operand gives nvarchar(4000), even for two varchar(10)
            // operands, which SQL Server types as varchar(20).
            if (plus && Types.IsChar(ty)) return "nvarchar(4000)";
            if (best == null || Types.Precedence(ty) < Types.Precedence(best)) best = ty;
        }
        return best;
    }

    /// <summary>
    /// Only COUNT, SUM and MAX are typed. SUM and MAX keep the argument's type, so SUM over
    /// decimal(18,2) stays decimal(18,2) where SQL Server returns decimal(38,2), and MIN, AVG and
    /// all other functions give null.
    /// </summary>
    string Func(string f, int a, int e)
    {
        var args = Sql.SplitRange(t, a + 2, e - 1);
        return f switch
        {
            "COUNT" => "int",
            "SUM" or "MAX" when args.Count > 0 => Infer(args[0].A, args[0].B),
            _ => null,
        };
    }
}

/// <summary>Helpers over T-SQL type names such as "nvarchar(50)", "decimal(18,2)", "nvarchar(-1)" (max).</summary>
static class Types
{
    static readonly string[] Order =
    {
        "datetimeoffset", "datetime2", "datetime", "smalldatetime", "date", "time", "float", "real", "decimal", "numeric",
        "money", "smallmoney", "bigint", "int", "smallint", "tinyint", "bit", "ntext", "text", "image", "uniqueidentifier",
        "nvarchar", "nchar", "varchar", "char", "varbinary", "binary",
    };

    public static string Base(string t)
    {
        if (t == null) return null;
        int p = t.IndexOf('(');
        return (p < 0 ? t : t[..p]).Trim().ToLowerInvariant();
    }

    public static int Precedence(string t) { int i = Array.IndexOf(Order, Base(t)); return i < 0 ? 100 : i; }

    public static bool IsChar(string t) => Base(t) is "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext" or "sysname" or "xml";

    public static int[] Args(string t)
    {
        int p = t?.IndexOf('(') ?? -1;
        if (p < 0) return Array.Empty<int>();
        return t[(p + 1)..].TrimEnd(')').Split(',').Select(x => int.TryParse(x.Trim(), out var v) ? v : -1).ToArray();
    }

    public static string OfNumber(string v)
    {
        if (v.Contains('e') || v.Contains('E')) return "float";
        int dot = v.IndexOf('.');
        // An integer literal above int's range becomes bigint here; 3000000000, for example, is
        // typed by SQL Server as numeric(10,0).
        if (dot < 0) return long.TryParse(v, out var l) && l <= int.MaxValue ? "int" : "bigint";
        int scale = v.Length - dot - 1, prec = Math.Max(v.Replace(".", "").TrimStart('0').Length, scale);
        return $"decimal({Math.Max(1, prec)},{scale})";
    }

    /// <summary>Normalizes type tokens t[a..b] ("[nvarchar] ( max )") to "nvarchar(-1)".</summary>
    public static string Norm(List<Tok> t, int a, int b)
    {
        if (a > b) return null;
        string s = t[a].V.ToLowerInvariant();
        int i = a + 1;
        if (i <= b && t[i].K == K.LP)
            s += "(" + string.Join(",", t.Skip(i + 1).Take(b - i - 1).Where(x => x.K != K.Comma).Select(x => x.Is("max") ? "-1" : x.V)) + ")";
        return s;
    }
}
