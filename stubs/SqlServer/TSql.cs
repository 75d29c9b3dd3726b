// Stand-in for SQL Server's T-SQL language: reads the T-SQL that ObriLin sends (its pages, its data layer,
// install/ObriLin.sql) and turns it into statements SQLite runs. Only the forms the project uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    enum TK { Word, Name, Str, Num, Var, Op, Bin }

    class Tok
    {
        public TK K; public string T;
        public Tok(TK k, string t) { K = k; T = t; }
        public bool Is(string w) { return K == TK.Word && string.Equals(T, w, StringComparison.OrdinalIgnoreCase); }
        public bool IsOp(string o) { return K == TK.Op && T == o; }
        public bool IsIdent { get { return K == TK.Word || K == TK.Name; } }
        public string U { get { return T.ToUpperInvariant(); } }
        public override string ToString()
        {
            switch (K)
            {
                case TK.Name: return "\"" + T.Replace("\"", "\"\"") + "\"";
                case TK.Str: return "'" + T.Replace("'", "''") + "'";
                case TK.Bin: return "X'" + T + "'";
                default: return T;
            }
        }
    }

    /// <summary>A statement: simple (Toks), IF (Cond/Then/Else) or BEGIN...END block (Block).</summary>
    class Stmt
    {
        public List<Tok> Toks, Cond; public Stmt Then, Else; public List<Stmt> Block;
    }

    class SqlError : Exception
    {
        public int Number;
        public SqlError(int number, string msg) : base(msg) { Number = number; }
    }

    static class TSql
    {
        public static List<Tok> Lex(string s)
        {
            var r = new List<Tok>(); int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; continue; }
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'' || c == '[' || c == '"')
                {
                    char end = c == '[' ? ']' : c; var sb = new StringBuilder(); i++;
                    while (i < n)
                    {
                        if (s[i] == end) { if (i + 1 < n && s[i + 1] == end) { sb.Append(end); i += 2; continue; } break; }
                        sb.Append(s[i++]);
                    }
                    if (i >= n) throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
                    i++; r.Add(new Tok(c == '\'' ? TK.Str : TK.Name, sb.ToString())); continue;
                }
                int st = i;
                if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                {
                    i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                    string h = s.Substring(st + 2, i - st - 2); r.Add(new Tok(TK.Bin, h.Length % 2 == 1 ? "0" + h : h)); continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '-' || s[i + 1] == '+') && i + 2 < n && char.IsDigit(s[i + 2]))))
                    { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                    r.Add(new Tok(TK.Num, s.Substring(st, i - st))); continue;
                }
                if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    i++; if (c == '@' && i < n && s[i] == '@') i++;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                    r.Add(new Tok(c == '@' ? TK.Var : TK.Word, s.Substring(st, i - st))); continue;
                }
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" || two == "||")
                { r.Add(new Tok(TK.Op, two)); i += 2; continue; }
                r.Add(new Tok(TK.Op, c.ToString())); i++;
            }
            return r;
        }

        // ---------- statements ----------
        static readonly HashSet<string> Starts = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "SELECT","INSERT","UPDATE","DELETE","CREATE","DROP","ALTER","IF","ELSE","SET","DECLARE","EXEC","EXECUTE",
            "BEGIN","COMMIT","ROLLBACK","TRUNCATE","USE","BACKUP","RESTORE","DBCC","PRINT","RETURN","END","GRANT","DUMP","SAVE","WHILE","RAISERROR" };

        public static List<Stmt> Parse(List<Tok> t)
        {
            var list = new List<Stmt>(); int i = 0;
            while (i < t.Count) { var s = ParseOne(t, ref i); if (s != null) list.Add(s); }
            return list;
        }

        static Stmt ParseOne(List<Tok> t, ref int i)
        {
            while (i < t.Count && t[i].IsOp(";")) i++;
            if (i >= t.Count) return null;
            if (t[i].Is("IF"))
            {
                i++; var s = new Stmt { Cond = Collect(t, ref i, true) };
                s.Then = ParseOne(t, ref i);
                while (i < t.Count && t[i].IsOp(";")) i++;
                if (i < t.Count && t[i].Is("ELSE")) { i++; s.Else = ParseOne(t, ref i); }
                return s;
            }
            if (t[i].Is("BEGIN") && !(i + 1 < t.Count && (t[i + 1].Is("TRAN") || t[i + 1].Is("TRANSACTION") || t[i + 1].Is("DISTRIBUTED"))))
            {
                i++; var b = new Stmt { Block = new List<Stmt>() };
                while (true)
                {
                    while (i < t.Count && t[i].IsOp(";")) i++;
                    if (i >= t.Count || t[i].Is("END")) break;
                    b.Block.Add(ParseOne(t, ref i));
                }
                i++; return b;
            }
            if (t[i].Is("ELSE") || t[i].Is("END")) throw new SqlError(156, "Incorrect syntax near the keyword '" + t[i].T + "'.");
            return new Stmt { Toks = Collect(t, ref i, false) };
        }

        static List<Tok> Collect(List<Tok> t, ref int i, bool cond)
        {
            var r = new List<Tok>(); int depth = 0, cases = 0;
            string first = cond ? "IF" : t[i].U;
            for (; i < t.Count; i++)
            {
                var k = t[i];
                if (k.IsOp("(")) depth++;
                else if (k.IsOp(")")) depth--;
                else if (depth == 0 && (r.Count > 0 || cond))
                {
                    if (k.IsOp(";")) break;
                    if (k.Is("CASE")) cases++;
                    else if (k.Is("END") && cases > 0) cases--;
                    else if (cases == 0 && k.K == TK.Word && Starts.Contains(k.T) && !Continues(first, r, t, i)) break;
                }
                r.Add(k);
            }
            return r;
        }

        static bool Continues(string first, List<Tok> r, List<Tok> t, int i)
        {
            string u = t[i].U; var prev = r.Count > 0 ? r[r.Count - 1] : null;
            var next = i + 1 < t.Count ? t[i + 1] : null;
            if (prev != null && prev.Is("ON") && (u == "DELETE" || u == "UPDATE")) return true;
            if (u == "SET" && prev != null && (prev.Is("DELETE") || prev.Is("UPDATE")) && r.Count > 1 && r[r.Count - 2].Is("ON")) return true;
            switch (u)
            {
                case "SELECT":
                    if (prev != null && (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.Is("AS"))) return true;
                    if (first == "WITH") return prev != null && prev.IsOp(")") && !TopLevel(r, "SELECT");
                    return first == "INSERT" && !r.Any(x => x.Is("VALUES") || x.Is("SELECT"));
                case "SET": return (first == "UPDATE" && !r.Any(x => x.Is("SET"))) || first == "ALTER";
                case "DROP": return first == "ALTER" && next != null && (next.Is("COLUMN") || next.Is("CONSTRAINT"));
                case "ALTER": return first == "ALTER" && next != null && next.Is("COLUMN");
                case "IF": return prev != null && (prev.Is("TABLE") || prev.Is("VIEW") || prev.Is("INDEX"));
                case "ROLLBACK": return prev != null && prev.Is("WITH");   // ALTER DATABASE ... SET OFFLINE WITH ROLLBACK IMMEDIATE
            }
            return false;
        }

        static bool TopLevel(List<Tok> r, string word)
        {
            int d = 0;
            foreach (var x in r) { if (x.IsOp("(")) d++; else if (x.IsOp(")")) d--; else if (d == 0 && x.Is(word)) return true; }
            return false;
        }

        // ---------- helpers ----------
        public static int Close(List<Tok> t, int open)
        {
            int d = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) d++;
                else if (t[i].IsOp(")") && --d == 0) return i;
            }
            throw new SqlError(102, "Incorrect syntax: missing ')'.");
        }

        /// <summary>Splits t[from..to) by commas that are not inside parentheses.</summary>
        public static List<List<Tok>> Split(List<Tok> t, int from, int to)
        {
            var r = new List<List<Tok>>(); var cur = new List<Tok>(); int d = 0;
            for (int i = from; i < to; i++)
            {
                if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
                if (d == 0 && t[i].IsOp(",")) { r.Add(cur); cur = new List<Tok>(); } else cur.Add(t[i]);
            }
            if (cur.Count > 0 || r.Count > 0) r.Add(cur);
            return r;
        }

        public static string Join(IEnumerable<Tok> t) { return string.Join(" ", t.Select(x => x.ToString())); }

        public static string Quote(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }

        /// <summary>Removes dbo. / db.dbo. / db.. prefixes.</summary>
        public static void StripSchema(List<Tok> t)
        {
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (t[i].IsOp(".") && t[i + 1].IsOp(".") && i > 0 && t[i - 1].IsIdent) { t.RemoveRange(i - 1, 3); i = Math.Max(-1, i - 3); continue; }
                if (t[i].IsIdent && t[i].T.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[i + 1].IsOp("."))
                {
                    t.RemoveRange(i, 2);
                    if (i >= 2 && t[i - 1].IsOp(".") && t[i - 2].IsIdent) { t.RemoveRange(i - 2, 2); i -= 2; }
                    i--;
                }
            }
        }

        /// <summary>Object name as the code writes it ('[dbo].[X]', 'dbo.X', 'X') to the bare table name.</summary>
        public static string ObjName(string s)
        {
            if (s == null) return null;
            var parts = s.Split('.'); string last = parts[parts.Length - 1].Trim();
            return last.Trim('[', ']', '"');
        }

        static readonly Regex IsoDate = new Regex(@"^\d{4}-\d{2}-\d{2}( \d{2}:\d{2}:\d{2}(\.\d{1,7})?)?$");
        static readonly Regex Ymd = new Regex(@"^(\d{4})[-/](\d{1,2})[-/](\d{1,2})(?:[ T](\d{1,2}):(\d{2})(?::(\d{2})(?:\.(\d{1,7}))?)?\s*([AaPp][Mm])?)?$");
        static readonly Regex Mdy = new Regex(@"^(\d{1,2})/(\d{1,2})/(\d{4})(?: (\d{1,2}):(\d{2})(?::(\d{2})(?:\.(\d{1,7}))?)?\s*([AaPp][Mm])?)?$");

        /// <summary>A date literal in another form ('2024/1/5 9:03:00', '1/5/2024 9:03:00 AM') to the form dates are kept in.</summary>
        public static string NormDate(string s)
        {
            if (IsoDate.IsMatch(s))
            {
                DateTime iso;
                if (s.Length == 10 || s.Length == 23 || !DateTime.TryParseExact(s, new[] { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out iso)) return s;
                return FormatDate(iso);
            }
            var m = Ymd.Match(s); int y, mo, d;
            if (m.Success) { y = int.Parse(m.Groups[1].Value); mo = int.Parse(m.Groups[2].Value); d = int.Parse(m.Groups[3].Value); }
            else
            {
                m = Mdy.Match(s); if (!m.Success) return null;
                y = int.Parse(m.Groups[3].Value); mo = int.Parse(m.Groups[1].Value); d = int.Parse(m.Groups[2].Value);
            }
            if (mo < 1 || mo > 12 || d < 1 || d > DateTime.DaysInMonth(y, mo)) return null;
            var dt = new DateTime(y, mo, d);
            if (!m.Groups[4].Success) return dt.ToString("yyyy-MM-dd");
            int h = int.Parse(m.Groups[4].Value), mi = int.Parse(m.Groups[5].Value), sec = m.Groups[6].Success ? int.Parse(m.Groups[6].Value) : 0;
            string ap = m.Groups[8].Value.ToUpperInvariant();
            if (ap == "PM" && h < 12) h += 12; else if (ap == "AM" && h == 12) h = 0;
            if (h > 23 || mi > 59 || sec > 59) return null;
            dt = dt.AddHours(h).AddMinutes(mi).AddSeconds(sec);
            if (m.Groups[7].Success) dt = dt.AddTicks((long)(double.Parse("0." + m.Groups[7].Value, CultureInfo.InvariantCulture) * TimeSpan.TicksPerSecond));
            return FormatDate(dt);
        }

        public static string FormatDate(DateTime d) { return d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture); }

        /// <summary>A text value as dates are kept (yyyy-MM-dd HH:mm:ss.fff): an expression giving one is sent back as a datetime.</summary>
        public static bool LooksIsoDate(string s) { return s.Length == 23 && s[19] == '.' && IsoDate.IsMatch(s); }

        public static readonly string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";

    }

    /// <summary>Turns one T-SQL statement's tokens into SQLite text, knowing the session's column types and parameters.</summary>
    class Translator
    {
        public Func<string, string> ColType = n => null;      // column name -> "text" / "bit" / "num" / null
        public Func<string, bool> StrVar = n => false;        // parameter/variable holding a string?
        public Func<string, bool> NumVar = n => false;        // parameter/variable holding a number or date?
        public Func<string, Tok> Global = n => null;          // @@TRANCOUNT and the like

        public string Dml(List<Tok> src)
        {
            var t = new List<Tok>(src);
            TSql.StripSchema(t);
            Rewrite(t);
            Top(t);
            Offset(t);
            Concat(t);
            return TSql.Join(t);
        }

        void Rewrite(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i]; bool call = i + 1 < t.Count && t[i + 1].IsOp("(");
                // WITH (NOLOCK) and (NOLOCK) table hints
                if (k.IsOp("(") && i + 2 < t.Count && t[i + 1].K == TK.Word && Hints.Contains(t[i + 1].T))
                {
                    int e = TSql.Close(t, i); bool hint = true;
                    for (int j = i + 1; j < e; j++) if (!(t[j].IsOp(",") || (t[j].K == TK.Word && Hints.Contains(t[j].T)))) hint = false;
                    if (hint) { int s = i > 0 && t[i - 1].Is("WITH") ? i - 1 : i; t.RemoveRange(s, e - s + 1); i = s - 1; continue; }
                }
                if (k.K == TK.Var && k.T.StartsWith("@@"))
                {
                    var g = Global(k.T.ToUpperInvariant());
                    if (g != null) { t[i] = g; continue; }
                    string rep = null;
                    switch (k.T.ToUpperInvariant())
                    {
                        case "@@IDENTITY": rep = "last_insert_rowid()"; break;
                        case "@@ROWCOUNT": rep = "changes()"; break;
                        case "@@ERROR": rep = "0"; break;
                        case "@@VERSION": rep = "'Microsoft SQL Server stand-in on SQLite ' || sqlite_version()"; break;
                        case "@@SERVERNAME": rep = "'127.0.0.1'"; break;
                        case "@@DATEFIRST": rep = "7"; break;
                    }
                    if (rep == null) throw new SqlError(137, "Must declare the scalar variable \"" + k.T + "\".");
                    Replace(t, i, 1, rep); continue;
                }
                if (k.K == TK.Str) { var d = TSql.NormDate(k.T); if (d != null) t[i] = new Tok(TK.Str, d); BoolLiteral(t, i); continue; }
                if (k.IsIdent && i + 2 < t.Count && t[i + 1].IsOp(".") && t[i + 2].IsIdent &&
                    (k.T.Equals("sys", StringComparison.OrdinalIgnoreCase) || k.T.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)))
                { t[i] = new Tok(TK.Name, (k.T + "_" + t[i + 2].T).ToLowerInvariant()); t.RemoveRange(i + 1, 2); continue; }
                if (k.K != TK.Word) continue;
                string u = k.U;
                if (u == "CURRENT_TIMESTAMP") { Replace(t, i, 1, TSql.Now); continue; }
                if (!call) continue;
                int close = TSql.Close(t, i + 1);
                switch (u)
                {
                    case "SCOPE_IDENTITY": k.T = "last_insert_rowid"; break;
                    case "GETDATE": case "SYSDATETIME": Replace(t, i, close - i + 1, TSql.Now); break;
                    case "GETUTCDATE": Replace(t, i, close - i + 1, "strftime('%Y-%m-%d %H:%M:%f','now')"); break;
                    case "ISNULL": k.T = "ifnull"; break;
                    case "LEFT": k.T = "tleft"; break;
                    case "RIGHT": k.T = "tright"; break;
                    case "CEILING": k.T = "ceil"; break;
                    case "POWER": k.T = "pow"; break;
                    case "COUNT_BIG": k.T = "count"; break;
                    case "ASCII": case "UNICODE": k.T = "unicode"; break;
                    case "NCHAR": k.T = "char"; break;
                    case "DB_NAME": case "USER_NAME": case "SUSER_SNAME": case "HOST_NAME": case "APP_NAME": var g = Global(u + "()"); if (g != null) { t.RemoveRange(i + 1, close - i); t[i] = g; } break;
                    case "DATEDIFF": case "DATEADD": case "DATEPART": case "DATENAME":
                        if (t[i + 2].IsIdent) t[i + 2] = new Tok(TK.Str, t[i + 2].T.ToLowerInvariant());
                        break;
                    case "CONVERT":
                        {
                            int c = i + 2; while (c < close && !t[c].IsOp(",")) { if (t[c].IsOp("(")) c = TSql.Close(t, c); c++; }
                            string type = string.Join("", t.GetRange(i + 2, c - i - 2).Select(x => x.T));
                            t.RemoveRange(i + 2, c - i - 2); t.Insert(i + 2, new Tok(TK.Str, type.ToLowerInvariant()));
                            k.T = "tconvert"; break;
                        }
                    case "CAST":
                        {
                            int a = i + 2, d = 0;
                            for (; a < close; a++) { if (t[a].IsOp("(")) d++; else if (t[a].IsOp(")")) d--; else if (d == 0 && t[a].Is("AS")) break; }
                            if (a >= close) break;
                            string type = string.Join("", t.GetRange(a + 1, close - a - 1).Select(x => x.T));
                            t.RemoveRange(a, close - a);
                            t.Insert(i + 2, new Tok(TK.Str, type.ToLowerInvariant())); t.Insert(i + 3, new Tok(TK.Op, ","));
                            k.T = "tconvert"; break;
                        }
                    case "OBJECT_ID":
                        {
                            var args = TSql.Split(t, i + 2, close);
                            var rep = TSql.Lex("(SELECT rowid FROM main.sqlite_master WHERE name = tobjname(X) COLLATE NOCASE)");
                            int x = rep.FindIndex(z => z.T == "X"); rep.RemoveAt(x); rep.InsertRange(x, args[0]);
                            t.RemoveRange(i, close - i + 1); t.InsertRange(i, rep); break;
                        }
                    case "IDENT_CURRENT":
                        {
                            var args = TSql.Split(t, i + 2, close);
                            var rep = TSql.Lex("(SELECT seq FROM main.sqlite_sequence WHERE name = tobjname(X) COLLATE NOCASE)");
                            int x = rep.FindIndex(z => z.T == "X"); rep.RemoveAt(x); rep.InsertRange(x, args[0]);
                            t.RemoveRange(i, close - i + 1); t.InsertRange(i, rep); break;
                        }
                    case "OBJECTPROPERTY":
                        {
                            var args = TSql.Split(t, i + 2, close);
                            var rep = TSql.Lex("tobjprop((SELECT type FROM main.sqlite_master WHERE rowid = (A)), B)");
                            int x = rep.FindIndex(z => z.T == "B"); rep.RemoveAt(x); rep.InsertRange(x, args[1]);
                            x = rep.FindIndex(z => z.T == "A"); rep.RemoveAt(x); rep.InsertRange(x, args[0]);
                            t.RemoveRange(i, close - i + 1); t.InsertRange(i, rep); break;
                        }
                }
            }
        }

        static void Replace(List<Tok> t, int i, int count, string sql) { t.RemoveRange(i, count); t.InsertRange(i, TSql.Lex(sql)); }

        /// <summary>'True'/'False' compared with (or assigned to) a bit column becomes 1/0.</summary>
        void BoolLiteral(List<Tok> t, int i)
        {
            string v = t[i].T.ToLowerInvariant(); if (v != "true" && v != "false") return;
            bool bit = (i >= 2 && (t[i - 1].IsOp("=") || t[i - 1].IsOp("<>") || t[i - 1].IsOp("!=")) && t[i - 2].IsIdent && ColType(t[i - 2].T) == "bit")
                    || (i + 2 < t.Count && (t[i + 1].IsOp("=") || t[i + 1].IsOp("<>") || t[i + 1].IsOp("!=")) && t[i + 2].IsIdent && ColType(t[i + 2].T) == "bit");
            if (bit) t[i] = new Tok(TK.Num, v == "true" ? "1" : "0");
        }

        /// <summary>SELECT [DISTINCT] TOP n ... becomes SELECT ... LIMIT n at the end of that SELECT.</summary>
        static void Top(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("SELECT")) continue;
                int j = i + 1; if (j < t.Count && (t[j].Is("DISTINCT") || t[j].Is("ALL"))) j++;
                if (j >= t.Count || !t[j].Is("TOP")) continue;
                int k = j + 1; List<Tok> n;
                if (t[k].IsOp("(")) { int e = TSql.Close(t, k); n = t.GetRange(k, e - k + 1); k = e + 1; }
                else { n = new List<Tok> { t[k] }; k++; }
                bool pct = k < t.Count && t[k].Is("PERCENT"); if (pct) k++;
                if (k + 1 < t.Count && t[k].Is("WITH") && t[k + 1].Is("TIES")) k += 2;
                t.RemoveRange(j, k - j);
                if (pct) continue;
                int d = 0, end = j;
                for (; end < t.Count; end++)
                {
                    if (t[end].IsOp("(")) d++;
                    else if (t[end].IsOp(")")) { if (d == 0) break; d--; }
                    else if (d == 0 && t[end].IsOp(";")) break;
                }
                t.Insert(end, new Tok(TK.Word, "LIMIT")); t.InsertRange(end + 1, n);
            }
        }

        /// <summary>ORDER BY ... OFFSET m ROWS [FETCH NEXT n ROWS ONLY] becomes LIMIT n OFFSET m.</summary>
        static void Offset(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("OFFSET")) continue;
                int r = t.FindIndex(i + 1, x => x.Is("ROWS") || x.Is("ROW")); if (r < 0) continue;
                var skip = t.GetRange(i + 1, r - i - 1); var take = new List<Tok> { new Tok(TK.Num, "-1") }; int end = r + 1;
                if (end + 1 < t.Count && t[end].Is("FETCH"))
                {
                    int r2 = t.FindIndex(end + 2, x => x.Is("ROWS") || x.Is("ROW")); if (r2 < 0) continue;
                    take = t.GetRange(end + 2, r2 - end - 2); end = r2 + 1;
                    if (end < t.Count && t[end].Is("ONLY")) end++;
                }
                t.RemoveRange(i, end - i);
                var rep = new List<Tok> { new Tok(TK.Word, "LIMIT") }; rep.AddRange(take); rep.Add(new Tok(TK.Word, "OFFSET")); rep.AddRange(skip);
                t.InsertRange(i, rep); i += rep.Count - 1;
            }
        }

        /// <summary>'a' + b between strings becomes 'a' || b.</summary>
        void Concat(List<Tok> t)
        {
            int chainEnd = -2;
            for (int i = 1; i + 1 < t.Count; i++)
            {
                if (!t[i].IsOp("+")) continue;
                var p = t[i - 1];
                if (!(p.IsIdent || p.K == TK.Str || p.K == TK.Num || p.K == TK.Var || p.IsOp(")")) || (p.K == TK.Word && IsKeyword(p.T))) continue;
                int rEnd = OperandEnd(t, i + 1);
                int lStart = OperandStart(t, i - 1);
                if (Numeric(t, lStart, i - 1) || Numeric(t, i + 1, rEnd)) continue;   // T-SQL adds when either side is a number
                if (chainEnd == i - 1 || Stringy(t, lStart, i - 1) || Stringy(t, i + 1, rEnd))
                { t[i] = new Tok(TK.Op, "||"); chainEnd = rEnd; }
            }
        }

        static bool IsKeyword(string w)
        {
            switch (w.ToUpperInvariant()) { case "SELECT": case "WHERE": case "AND": case "OR": case "SET": case "THEN": case "ELSE": case "WHEN": case "ON": case "BY": case "RETURN": case "NOT": case "LIKE": case "IN": case "IS": case "VALUES": return true; }
            return false;
        }

        static int OperandEnd(List<Tok> t, int s)
        {
            if (s >= t.Count) return s - 1;
            if (t[s].IsOp("-") || t[s].IsOp("+")) return OperandEnd(t, s + 1);
            if (t[s].IsOp("(")) return TSql.Close(t, s);
            if (t[s].K == TK.Word && s + 1 < t.Count && t[s + 1].IsOp("(")) return TSql.Close(t, s + 1);
            while (s + 2 < t.Count && t[s + 1].IsOp(".") && t[s + 2].IsIdent) s += 2;
            return s;
        }

        static int OperandStart(List<Tok> t, int e)
        {
            if (t[e].IsOp(")"))
            {
                int d = 0, s = e;
                for (; s >= 0; s--) { if (t[s].IsOp(")")) d++; else if (t[s].IsOp("(") && --d == 0) break; }
                if (s > 0 && t[s - 1].K == TK.Word) s--;
                return Math.Max(s, 0);
            }
            while (e >= 2 && t[e - 1].IsOp(".") && t[e - 2].IsIdent) e -= 2;
            return e;
        }

        bool Numeric(List<Tok> t, int s, int e)
        {
            if (s != e || s < 0 || e >= t.Count) return false;
            var f = t[s];
            return f.K == TK.Num || (f.K == TK.Var && NumVar(f.T)) || (f.IsIdent && ColType(f.T) == "num");
        }

        bool Stringy(List<Tok> t, int s, int e)
        {
            if (s > e || s < 0 || e >= t.Count) return false;
            var f = t[s];
            if (s == e)
            {
                if (f.K == TK.Str) return true;
                if (f.K == TK.Var) return StrVar(f.T);
                if (f.IsIdent) return ColType(f.T) == "text";
                return false;
            }
            if (f.IsIdent && t[e].IsIdent && e >= 2 && t[e - 1].IsOp(".")) return ColType(t[e].T) == "text";
            if (f.K == TK.Word && t[s + 1].IsOp("("))
            {
                string fn = f.T.ToLowerInvariant();
                if (StrFuncs.Contains(fn)) return true;
                if (fn == "tconvert" && t[s + 2].K == TK.Str) return t[s + 2].T.Contains("char") || t[s + 2].T.Contains("text");
                if (fn == "ifnull" || fn == "coalesce" || fn == "nullif")
                    return TSql.Split(t, s + 2, e).Any(a => a.Count > 0 && (a[0].K == TK.Str || (a.Count == 1 && a[0].IsIdent && ColType(a[0].T) == "text") || (a.Count == 1 && a[0].K == TK.Var && StrVar(a[0].T))));
                return false;
            }
            if (f.IsOp("(") && !(s + 1 < e && t[s + 1].Is("SELECT")))
            {
                int d = 0;
                for (int i = s; i <= e; i++) { if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--; else if (d == 1 && (t[i].IsOp("||") || t[i].K == TK.Str)) return true; }
            }
            return false;
        }

        static readonly HashSet<string> Hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "NOLOCK","READPAST","ROWLOCK","UPDLOCK","HOLDLOCK","TABLOCK","TABLOCKX","PAGLOCK","READUNCOMMITTED","READCOMMITTED","XLOCK","NOWAIT","SERIALIZABLE","REPEATABLEREAD" };
        static readonly HashSet<string> StrFuncs = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "ltrim","rtrim","trim","substring","substr","replace","upper","lower","tleft","tright","replicate","space","newid","char","reverse" };

        // ---------- DDL ----------
        static bool IsTextType(string type) { var u = type.ToUpperInvariant(); return u.Contains("CHAR") || u.Contains("TEXT") || u == "XML"; }

        /// <summary>One column definition: returns its SQLite text; tells whether it is IDENTITY (and its seed) or an inline primary key.</summary>
        public string Column(List<Tok> item, out bool identity, out long seed, out bool pk)
        {
            identity = false; seed = 1; pk = false;
            string name = item[0].T; int k = 1;
            string type = item.Count > 1 ? item[k++].T.ToLowerInvariant() : "nvarchar";
            if (type == "double" && k < item.Count && item[k].Is("precision")) k++;
            if (k < item.Count && item[k].IsOp("("))
            {
                int e = TSql.Close(item, k);
                type += "(" + string.Join(",", item.GetRange(k + 1, e - k - 1).Where(x => !x.IsOp(",")).Select(x => x.T.ToLowerInvariant() == "max" ? "-1" : x.T)) + ")";
                k = e + 1;
            }
            bool notNull = false, unique = false; string dflt = null;
            while (k < item.Count)
            {
                var w = item[k];
                if (w.Is("IDENTITY"))
                {
                    identity = true; k++;
                    if (k < item.Count && item[k].IsOp("(")) { int e = TSql.Close(item, k); if (item[k + 1].K == TK.Num) long.TryParse(item[k + 1].T, out seed); k = e + 1; }
                }
                else if (w.Is("NOT") && k + 1 < item.Count && item[k + 1].Is("NULL")) { notNull = true; k += 2; }
                else if (w.Is("DEFAULT"))
                {
                    k++; int s = k;
                    if (item[k].IsOp("(")) k = TSql.Close(item, k) + 1;
                    else if (item[k].IsOp("-")) k += 2;
                    else if (item[k].K == TK.Word && k + 1 < item.Count && item[k + 1].IsOp("(")) k = TSql.Close(item, k + 1) + 1;
                    else k++;
                    dflt = Dml(item.GetRange(s, k - s));
                }
                else if (w.Is("PRIMARY")) { pk = true; k += 2; }
                else if (w.Is("UNIQUE")) { unique = true; k++; }
                else if (w.Is("CONSTRAINT") || w.Is("COLLATE")) k += 2;
                else if (w.Is("REFERENCES") || w.Is("FOREIGN")) break;
                else if (w.Is("CHECK") && k + 1 < item.Count && item[k + 1].IsOp("(")) k = TSql.Close(item, k + 1) + 1;
                else if (w.IsOp("(")) k = TSql.Close(item, k) + 1;   // WITH (...) etc.
                else k++;
            }
            if (identity) return TSql.Quote(name) + " INTEGER PRIMARY KEY AUTOINCREMENT";
            var sb = new StringBuilder(TSql.Quote(name) + " " + type);
            if (notNull) sb.Append(" NOT NULL");
            if (dflt != null) sb.Append(" DEFAULT (" + dflt + ")");
            if (pk) sb.Append(" PRIMARY KEY");
            if (unique) sb.Append(" UNIQUE");
            if (IsTextType(type) || type == "uniqueidentifier") sb.Append(" COLLATE NOCASE");
            return sb.ToString();
        }

        static List<string> NameList(List<Tok> t, int open)
        {
            int e = TSql.Close(t, open);
            return t.GetRange(open + 1, e - open - 1).Where(x => x.IsIdent && !x.Is("ASC") && !x.Is("DESC")).Select(x => x.T).ToList();
        }

        /// <summary>CREATE TABLE name (...) [ON ...] -> SQLite statements (the table, then its identity seed).</summary>
        public List<string> CreateTable(List<Tok> t)
        {
            TSql.StripSchema(t);
            string table = t[2].T; int open = 3;
            if (open >= t.Count || !t[open].IsOp("(")) throw new SqlError(102, "Incorrect syntax near '" + table + "'.");
            int close = TSql.Close(t, open);
            var cols = new List<string>(); var tail = new List<string>(); List<string> pkCols = null; string identCol = null; long seed = 1;
            foreach (var item in TSql.Split(t, open + 1, close))
            {
                if (item.Count == 0) continue;
                int k = item[0].Is("CONSTRAINT") ? 2 : 0;
                var w = item[k];
                if (w.Is("PRIMARY") || w.Is("UNIQUE"))
                {
                    int o = item.FindIndex(k, x => x.IsOp("("));
                    var names = NameList(item, o);
                    if (w.Is("PRIMARY")) pkCols = names; else tail.Add("UNIQUE (" + string.Join(",", names.Select(TSql.Quote)) + ")");
                    continue;
                }
                if (w.Is("FOREIGN") || w.Is("CHECK")) continue;
                bool ident, pk; long sd;
                cols.Add(Column(item, out ident, out sd, out pk));
                if (ident) { identCol = item[0].T; seed = sd; }
            }
            if (pkCols != null)
            {
                if (identCol == null) tail.Insert(0, "PRIMARY KEY (" + string.Join(",", pkCols.Select(TSql.Quote)) + ")");
                else if (!(pkCols.Count == 1 && pkCols[0].Equals(identCol, StringComparison.OrdinalIgnoreCase)))
                    tail.Insert(0, "UNIQUE (" + string.Join(",", pkCols.Select(TSql.Quote)) + ")");
            }
            var r = new List<string> { "CREATE TABLE " + TSql.Quote(table) + " (" + string.Join(", ", cols.Concat(tail)) + ")" };
            if (identCol != null && seed != 1)
                r.Add("INSERT INTO sqlite_sequence (name, seq) VALUES ('" + table.Replace("'", "''") + "', " + (seed - 1) + ")");
            return r;
        }

        /// <summary>CREATE [UNIQUE] [CLUSTERED] INDEX name ON table (cols) [...]</summary>
        public string CreateIndex(List<Tok> t)
        {
            TSql.StripSchema(t);
            bool unique = t.Take(4).Any(x => x.Is("UNIQUE"));
            int ix = t.FindIndex(x => x.Is("INDEX")), on = t.FindIndex(x => x.Is("ON"));
            string name = t[ix + 1].T, table = t[on + 1].T;
            int open = on + 2, close = TSql.Close(t, open);
            return "CREATE " + (unique ? "UNIQUE " : "") + "INDEX " + TSql.Quote(table + "." + name) + " ON " + TSql.Quote(table) + " " + TSql.Join(t.GetRange(open, close - open + 1));
        }
    }

    /// <summary>T-SQL built-in functions that SQLite lacks (LEN, CHARINDEX, DATEDIFF, DATEADD, CONVERT/CAST, NEWID, ...).</summary>
    static class Functions
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly string[] Fmts = { "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyyMMdd" };
        [ThreadStatic] static Random rnd;

        public static DateTime? ToDate(object v)
        {
            var s = v as string; DateTime d;
            if (s == null) return v is DateTime ? (DateTime?)v : null;
            s = s.Trim();
            if (s.Length == 0) return new DateTime(1900, 1, 1);   // SQL Server reads '' as 1900-01-01
            if (DateTime.TryParseExact(s, Fmts, Inv, DateTimeStyles.None, out d)) return d;
            var n = TSql.NormDate(s);
            if (n != null && DateTime.TryParseExact(n, Fmts, Inv, DateTimeStyles.None, out d)) return d;
            if (DateTime.TryParse(s, Inv, DateTimeStyles.None, out d)) return d;
            return null;
        }

        public static bool? ToBool(object v)
        {
            if (v is long) return (long)v != 0;
            if (v is double) return (double)v != 0;
            var s = (v as string ?? "").Trim().ToLowerInvariant();
            if (s == "true" || s == "1") return true;
            if (s == "false" || s == "0" || s == "") return false;
            double x; if (double.TryParse(s, NumberStyles.Float, Inv, out x)) return x != 0;
            return null;
        }

        static string Str(object v)
        {
            if (v == null) return null;
            if (v is double) return ((double)v).ToString("R", Inv);
            if (v is byte[]) return Encoding.Unicode.GetString((byte[])v);
            return Convert.ToString(v, Inv);
        }

        static string BaseType(string type) { int p = type.IndexOf('('); return (p < 0 ? type : type.Substring(0, p)).Trim().ToLowerInvariant(); }
        static int? TypeLen(string type)
        {
            int p = type.IndexOf('('); if (p < 0) return null;
            int n; return int.TryParse(type.Substring(p + 1).TrimEnd(')').Split(',')[0], out n) ? (int?)n : null;
        }

        static SqlError ConvErr(object v, string type) { return new SqlError(245, "Conversion failed when converting the value '" + Str(v) + "' to data type " + BaseType(type) + "."); }

        public static object ConvertTo(string type, object v, object style)
        {
            if (v == null) return null;
            string bt = BaseType(type); int? len = TypeLen(type);
            switch (bt)
            {
                case "int": case "bigint": case "smallint": case "tinyint": case "integer":
                    {
                        if (v is long) return v;
                        if (v is double) return (long)Math.Truncate((double)v);
                        long l; double x; var s = Str(v).Trim();
                        if (long.TryParse(s, NumberStyles.Integer, Inv, out l)) return l;
                        if (double.TryParse(s, NumberStyles.Float, Inv, out x)) return (long)Math.Truncate(x);
                        throw ConvErr(v, type);
                    }
                case "bit": { var b = ToBool(v); if (b == null) throw ConvErr(v, type); return b.Value ? 1L : 0L; }
                case "decimal": case "numeric": case "money": case "smallmoney": case "float": case "real":
                    {
                        double x;
                        if (v is long || v is double) x = Convert.ToDouble(v);
                        else if (!double.TryParse(Str(v).Trim(), NumberStyles.Float, Inv, out x)) throw ConvErr(v, type);
                        if (bt == "decimal" || bt == "numeric") { int sc = 0; var m = Regex.Match(type, @",\s*(\d+)"); if (m.Success) sc = int.Parse(m.Groups[1].Value); x = Math.Round(x, sc, MidpointRounding.AwayFromZero); }
                        if (bt == "money" || bt == "smallmoney") x = Math.Round(x, 4, MidpointRounding.AwayFromZero);
                        return x;
                    }
                case "datetime": case "smalldatetime": case "datetime2": case "date":
                    {
                        var bin = v as byte[]; DateTime? d;
                        if (bin != null && bin.Length == 8)   // CAST(0x0000A1B200000000 AS DateTime) in generated scripts: days, then 1/300 s
                            d = new DateTime(1900, 1, 1).AddDays((bin[0] << 24) | (bin[1] << 16) | (bin[2] << 8) | bin[3]).AddMilliseconds(Math.Round((uint)((bin[4] << 24) | (bin[5] << 16) | (bin[6] << 8) | bin[7]) / 0.3));
                        else d = ToDate(v);
                        if (d == null) throw ConvErr(v, type);
                        return bt == "date" ? d.Value.ToString("yyyy-MM-dd", Inv) : TSql.FormatDate(d.Value);
                    }
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext":
                    {
                        string s = Str(v); DateTime? d;
                        if (style != null && v is string && (d = ToDate(v)) != null) s = d.Value.ToString(StyleFormat(Convert.ToInt32(style)), Inv);
                        if (len.HasValue && len.Value > 0 && s.Length > len.Value) s = s.Substring(0, len.Value);
                        if ((bt == "char" || bt == "nchar") && len.HasValue && s.Length < len.Value) s = s.PadRight(len.Value);
                        return s;
                    }
                case "uniqueidentifier": { Guid g; if (!Guid.TryParse(Str(v), out g)) throw ConvErr(v, type); return g.ToString().ToUpperInvariant(); }
                case "varbinary": case "binary": case "image": return v is byte[] ? v : Encoding.Unicode.GetBytes(Str(v));
            }
            return v;
        }

        static string StyleFormat(int style)
        {
            switch (style)
            {
                case 0: case 100: return "MMM d yyyy h:mmtt";
                case 101: return "MM/dd/yyyy";
                case 102: return "yyyy.MM.dd";
                case 103: return "dd/MM/yyyy";
                case 104: return "dd.MM.yyyy";
                case 108: case 8: return "HH:mm:ss";
                case 111: return "yyyy/MM/dd";
                case 112: return "yyyyMMdd";
                case 21: case 121: return "yyyy-MM-dd HH:mm:ss.fff";
                case 23: return "yyyy-MM-dd";
                case 126: return "yyyy-MM-ddTHH:mm:ss.fff";
                default: return "yyyy-MM-dd HH:mm:ss";
            }
        }

        static string Unit(object u)
        {
            switch ((Str(u) ?? "").ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "y";
                case "quarter": case "qq": case "q": return "q";
                case "month": case "mm": case "m": return "m";
                case "dayofyear": case "dy": case "y": return "dy";
                case "day": case "dd": case "d": return "d";
                case "week": case "wk": case "ww": return "w";
                case "weekday": case "dw": return "dw";
                case "hour": case "hh": return "h";
                case "minute": case "mi": case "n": return "mi";
                case "second": case "ss": case "s": return "s";
                case "millisecond": case "ms": return "ms";
            }
            throw new SqlError(155, "'" + Str(u) + "' is not a recognized datepart option.");
        }

        static object DateDiff(object u, object a, object b)
        {
            var x = ToDate(a); var y = ToDate(b); if (x == null || y == null) return null;
            DateTime p = x.Value, q = y.Value;
            switch (Unit(u))
            {
                case "y": return (long)(q.Year - p.Year);
                case "q": return (long)((q.Year * 4 + (q.Month - 1) / 3) - (p.Year * 4 + (p.Month - 1) / 3));
                case "m": return (long)((q.Year * 12 + q.Month) - (p.Year * 12 + p.Month));
                case "w": return (long)((q.Date.AddDays(-(int)q.DayOfWeek) - p.Date.AddDays(-(int)p.DayOfWeek)).Days / 7);
                case "h": return q.Ticks / TimeSpan.TicksPerHour - p.Ticks / TimeSpan.TicksPerHour;
                case "mi": return q.Ticks / TimeSpan.TicksPerMinute - p.Ticks / TimeSpan.TicksPerMinute;
                case "s": return q.Ticks / TimeSpan.TicksPerSecond - p.Ticks / TimeSpan.TicksPerSecond;
                case "ms": return q.Ticks / TimeSpan.TicksPerMillisecond - p.Ticks / TimeSpan.TicksPerMillisecond;
                default: return (long)(q.Date - p.Date).Days;
            }
        }

        static object DateAdd(object u, object n, object d)
        {
            var x = ToDate(d); if (x == null || n == null) return null;
            int k = Convert.ToInt32(n is string ? double.Parse((string)n, Inv) : Convert.ToDouble(n));
            DateTime r;
            switch (Unit(u))
            {
                case "y": r = x.Value.AddYears(k); break;
                case "q": r = x.Value.AddMonths(3 * k); break;
                case "m": r = x.Value.AddMonths(k); break;
                case "w": r = x.Value.AddDays(7 * k); break;
                case "h": r = x.Value.AddHours(k); break;
                case "mi": r = x.Value.AddMinutes(k); break;
                case "s": r = x.Value.AddSeconds(k); break;
                case "ms": r = x.Value.AddMilliseconds(k); break;
                default: r = x.Value.AddDays(k); break;
            }
            return TSql.FormatDate(r);
        }

        static object DatePart(object u, object d)
        {
            var x = ToDate(d); if (x == null) return null; var v = x.Value;
            switch (Unit(u))
            {
                case "y": return (long)v.Year;
                case "q": return (long)((v.Month - 1) / 3 + 1);
                case "m": return (long)v.Month;
                case "dy": return (long)v.DayOfYear;
                case "w": return (long)((v.DayOfYear + (int)new DateTime(v.Year, 1, 1).DayOfWeek - 1) / 7 + 1);
                case "dw": return (long)v.DayOfWeek + 1;
                case "h": return (long)v.Hour;
                case "mi": return (long)v.Minute;
                case "s": return (long)v.Second;
                case "ms": return (long)v.Millisecond;
                default: return (long)v.Day;
            }
        }

        static long TypeCode(string t)
        {
            switch (BaseType(t ?? ""))
            {
                case "int": case "integer": return 56; case "bigint": return 127; case "smallint": return 52; case "tinyint": return 48;
                case "bit": return 104; case "money": return 60; case "smallmoney": return 122; case "decimal": return 106; case "numeric": return 108;
                case "float": return 62; case "real": return 59; case "datetime": return 61; case "smalldatetime": return 58; case "date": return 40;
                case "varchar": return 167; case "nchar": return 239; case "char": return 175; case "ntext": return 99; case "text": return 35;
                case "image": return 34; case "varbinary": return 165; case "binary": return 173; case "uniqueidentifier": return 36;
                default: return 231;
            }
        }

        static long TypeLength(string t)
        {
            string bt = BaseType(t ?? ""); int? n = TypeLen(t ?? "");
            if (n.HasValue) return n.Value < 0 ? -1 : (bt.StartsWith("n") ? 2 * n.Value : n.Value);
            switch (bt)
            {
                case "tinyint": case "bit": return 1; case "smallint": return 2; case "int": case "integer": case "real": case "smalldatetime": case "smallmoney": return 4;
                case "uniqueidentifier": case "ntext": case "text": case "image": return 16;
                default: return 8;
            }
        }

        public static void Register(SqliteConnection c, Func<string> db)
        {
            Func<object[], object[]> clean = a => a.Select(x => x is DBNull ? null : x).ToArray();
            Action<string, Func<object[], object>, bool> f = (name, fn, det) => c.CreateFunction<object>(name, a => fn(clean(a)), det);
            f("len", a => a[0] == null ? null : (object)(long)Str(a[0]).TrimEnd(' ').Length, true);
            f("datalength", a => a[0] == null ? null : (object)(long)(a[0] is byte[] ? ((byte[])a[0]).Length : Encoding.Unicode.GetByteCount(Str(a[0]))), true);
            f("charindex", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                string s = Str(a[1]); int start = a.Length > 2 && a[2] != null ? Math.Max(0, Convert.ToInt32(a[2]) - 1) : 0;
                return start > s.Length ? 0L : (long)(s.IndexOf(Str(a[0]), start, StringComparison.OrdinalIgnoreCase) + 1);
            }, true);
            f("tleft", a => a[0] == null || a[1] == null ? null : (object)new string(Str(a[0]).Take(Math.Max(0, Convert.ToInt32(a[1]))).ToArray()), true);
            f("tright", a => { if (a[0] == null || a[1] == null) return null; var s = Str(a[0]); int n = Math.Min(s.Length, Math.Max(0, Convert.ToInt32(a[1]))); return s.Substring(s.Length - n); }, true);
            f("datediff", a => DateDiff(a[0], a[1], a[2]), true);
            f("dateadd", a => DateAdd(a[0], a[1], a[2]), true);
            f("datepart", a => DatePart(a[0], a[1]), true);
            f("datename", a => { var x = DatePart(a[0], a[1]); return x == null ? null : Str(x); }, true);
            f("year", a => DatePart("yy", a[0]), true);
            f("month", a => DatePart("mm", a[0]), true);
            f("day", a => DatePart("dd", a[0]), true);
            f("tconvert", a => ConvertTo(Str(a[0]), a[1], a.Length > 2 ? a[2] : null), true);
            f("isnumeric", a => { double x; return a[0] is long || a[0] is double || (a[0] is string && double.TryParse((string)a[0], NumberStyles.Float, Inv, out x)) ? 1L : 0L; }, true);
            f("isdate", a => a[0] is string && ToDate(a[0]) != null ? 1L : 0L, true);
            f("space", a => a[0] == null ? null : new string(' ', Math.Max(0, Convert.ToInt32(a[0]))), true);
            f("replicate", a => a[0] == null || a[1] == null ? null : string.Concat(Enumerable.Repeat(Str(a[0]), Math.Max(0, Convert.ToInt32(a[1])))), true);
            f("newid", a => Guid.NewGuid().ToString().ToUpperInvariant(), false);
            f("rand", a => (rnd ?? (rnd = new Random())).NextDouble(), false);
            f("tobjname", a => TSql.ObjName(Str(a[0])), true);
            f("tobjprop", a =>
            {
                string p = (Str(a[1]) ?? "").ToLowerInvariant(), t = Str(a[0]);
                if (t == null) return null;
                return (p == "isusertable" || p == "istable") ? (t == "table" ? 1L : 0L) : p == "isview" ? (t == "view" ? 1L : 0L) : 0L;
            }, true);
            f("txtype", a => TypeCode(Str(a[0])), true);
            f("tlength", a => TypeLength(Str(a[0])), true);
            f("tbasetype", a => { string t = BaseType(Str(a[0]) ?? ""); return t == "integer" ? "int" : t; }, true);   // an IDENTITY key is SQLite INTEGER; SQL Server calls it int
            f("tcharlen", a => { var t = Str(a[0]) ?? ""; var bt = BaseType(t); if (!(bt.Contains("char") || bt.Contains("text"))) return null; var n = TypeLen(t); return n.HasValue ? (object)(long)n.Value : bt.Contains("text") ? (object)1073741823L : null; }, true);
            f("tdbname", a => db(), false);
        }
    }
}
