// Stand-in for a SQL Server session and its databases: runs the T-SQL of one login against SQLite,
// one SQLite file a database (<data folder>/<name>.db), with SQL Server's transactions, identity,
// system views (sysobjects, syscolumns, INFORMATION_SCHEMA) and BACKUP / RESTORE DATABASE to disk files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
    class ReturnSignal : Exception { }

    class Session : IDisposable
    {
        public static string DataDir;
        public static bool Trace;
        static long txnCounter;

        public string LoginDb, Db;
        public int Spid, TranCount;
        public long TxnId;
        SqliteConnection conn;
        sqlite3 H;
        bool noCount;
        Dictionary<string, object> vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        HashSet<string> strVars = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, object> pars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        HashSet<string> strPars = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, string> colTypes;
        Translator tr;
        TokenWriter w;

        public Session()
        {
            tr = new Translator { ColType = ColType, StrVar = n => strPars.Contains(n) || strVars.Contains(n), Global = Global,
                NumVar = n => (pars.ContainsKey(n) && !strPars.Contains(n)) || (vars.ContainsKey(n) && !strVars.Contains(n)) };
        }

        // ---------- databases ----------
        static string FileFor(string name)
        {
            var clean = new string(TSql.ObjName(name).Select(c => char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == '.' ? c : '_').ToArray());
            if (clean.Length == 0) clean = "master";
            foreach (var f in Directory.GetFiles(DataDir, "*.db"))
                if (Path.GetFileNameWithoutExtension(f).Equals(clean, StringComparison.OrdinalIgnoreCase)) return f;
            return Path.Combine(DataDir, clean + ".db");
        }

        static SqliteConnection OpenFile(string file)
        {
            var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString());
            c.Open();
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "PRAGMA busy_timeout=30000; PRAGMA journal_mode=WAL; PRAGMA synchronous=NORMAL;";
                cmd.ExecuteNonQuery();
            }
            return c;
        }

        public void Open(string name)
        {
            var file = FileFor(name);
            var c = OpenFile(file);
            if (conn != null) conn.Dispose();
            conn = c; H = c.Handle; Db = Path.GetFileNameWithoutExtension(file);
            Functions.Register(c, () => Db);
            Exec0(SysViews);
        }

        public void Interrupt() { var h = H; if (h != null) raw.sqlite3_interrupt(h); }

        public void SetWriter(TokenWriter writer) { w = writer; }

        public void Dispose() { if (conn != null) conn.Dispose(); conn = null; }

        /// <summary>The pool's sp_reset_connection: drop the open transaction, back to the login's database.</summary>
        public void Reset()
        {
            if (TranCount > 0 && raw.sqlite3_get_autocommit(H) == 0) Exec0("ROLLBACK");
            TranCount = 0; noCount = false; vars.Clear(); strVars.Clear();
            if (!string.Equals(Db, LoginDb, StringComparison.OrdinalIgnoreCase)) Open(LoginDb);
        }

        const string SysViews = @"
CREATE TEMP VIEW IF NOT EXISTS sysobjects AS SELECT name COLLATE NOCASE AS name, rowid AS id, CASE type WHEN 'view' THEN 'V' ELSE 'U' END AS xtype,
  CASE type WHEN 'view' THEN 'V' ELSE 'U' END AS type, 1 AS uid, 0 AS parent_obj, 0 AS status, NULL AS crdate
  FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%';
CREATE TEMP VIEW IF NOT EXISTS syscolumns AS SELECT m.rowid AS id, p.name COLLATE NOCASE AS name, p.cid + 1 AS colid, p.cid + 1 AS colorder,
  txtype(p.type) AS xtype, txtype(p.type) AS xusertype, tlength(p.type) AS length, CASE p.""notnull"" WHEN 1 THEN 0 ELSE 1 END AS isnullable
  FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table','view') AND m.name NOT LIKE 'sqlite%';
CREATE TEMP VIEW IF NOT EXISTS sys_objects AS SELECT name, id AS object_id, xtype AS type, CASE xtype WHEN 'V' THEN 'VIEW' ELSE 'USER_TABLE' END AS type_desc FROM sysobjects;
CREATE TEMP VIEW IF NOT EXISTS sys_tables AS SELECT name, object_id, type, type_desc FROM sys_objects WHERE type = 'U';
CREATE TEMP VIEW IF NOT EXISTS sys_columns AS SELECT id AS object_id, name, colid AS column_id, isnullable AS is_nullable, length AS max_length FROM syscolumns;
CREATE TEMP VIEW IF NOT EXISTS information_schema_tables AS SELECT tdbname() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME,
  CASE xtype WHEN 'V' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM sysobjects;
CREATE TEMP VIEW IF NOT EXISTS information_schema_columns AS SELECT tdbname() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME,
  p.name COLLATE NOCASE AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT, CASE p.""notnull"" WHEN 1 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE,
  tbasetype(p.type) AS DATA_TYPE, tcharlen(p.type) AS CHARACTER_MAXIMUM_LENGTH
  FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table','view') AND m.name NOT LIKE 'sqlite%';";

        // ---------- batches ----------
        public void Batch(string sql, TokenWriter writer, Dictionary<string, object> ps = null, HashSet<string> strPs = null)
        {
            w = writer; pars = ps ?? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            strPars = strPs ?? new HashSet<string>(StringComparer.OrdinalIgnoreCase); colTypes = null;
            foreach (var n in strPars)   // a date in another form ('12/11/2026 3:40:00', DateTime.ToString()) as date literals are kept
            { object o; string d; if (pars.TryGetValue(n, out o) && o is string && (d = TSql.NormDate((string)o)) != null) pars[n] = d; }
            if (Trace) Console.Error.WriteLine("[" + Spid + " " + Db + "] " + sql.Trim());
            try { foreach (var s in TSql.Parse(TSql.Lex(sql))) Exec(s); }
            catch (ReturnSignal) { }
            catch (Exception e) { Fail(e); }
        }

        public void Fail(Exception e)
        {
            var se = e as SqlError;
            Console.Error.WriteLine("[" + Spid + " " + Db + "] error: " + e.Message);
            w.Error(se != null ? se.Number : 50000, e.Message);
            if (TranCount > 0 && H != null && raw.sqlite3_get_autocommit(H) != 0) { TranCount = 0; w.EnvTran(10, TxnId); }
        }

        void Exec(Stmt s)
        {
            if (s == null) return;
            if (s.Block != null) { foreach (var b in s.Block) Exec(b); return; }
            if (s.Cond != null)
            {
                var v = Scalar("SELECT CASE WHEN " + tr.Dml(s.Cond) + " THEN 1 ELSE 0 END");
                if (Convert.ToInt64(v) == 1) Exec(s.Then); else Exec(s.Else);
                return;
            }
            Simple(s.Toks);
        }

        void Simple(List<Tok> t)
        {
            switch (t[0].U)
            {
                case "SELECT":
                    if (t.Count > 2 && t[1].K == TK.Var && t[2].IsOp("="))
                    {
                        var rows = Query("SELECT " + tr.Dml(t.GetRange(3, t.Count - 3)));
                        if (rows.Count > 0) Assign(t[1].T, rows[rows.Count - 1][0]);
                        Done(0, 0xC1, 0); return;
                    }
                    Run(tr.Dml(t), 0xC1); return;
                case "WITH": Run(tr.Dml(t), 0xC1); return;
                case "INSERT": if (!t[1].Is("INTO")) t.Insert(1, new Tok(TK.Word, "INTO")); Run(tr.Dml(t), 0xC3); return;
                case "UPDATE": Run(tr.Dml(t), 0xC5); return;
                case "DELETE": if (!t[1].Is("FROM")) t.Insert(1, new Tok(TK.Word, "FROM")); Run(tr.Dml(t), 0xC4); return;
                case "CREATE": Create(t); return;
                case "DROP": Drop(t); return;
                case "ALTER": Alter(t); return;
                case "TRUNCATE":
                    {
                        TSql.StripSchema(t); string tb = t[2].T;
                        Exec0("DELETE FROM " + TSql.Quote(tb));
                        if (Scalar("SELECT count(*) FROM main.sqlite_master WHERE name = 'sqlite_sequence'") is long n && n > 0)
                            Exec0("DELETE FROM main.sqlite_sequence WHERE name = '" + tb.Replace("'", "''") + "' COLLATE NOCASE");
                        Done(0, 0, 0); return;
                    }
                case "SET": Set(t); return;
                case "DECLARE": Declare(t); return;
                case "BEGIN": Begin(); Done(0, 0, 0); return;
                case "COMMIT": Commit(); Done(0, 0, 0); return;
                case "ROLLBACK": Rollback(); Done(0, 0, 0); return;
                case "SAVE": case "GRANT": case "DENY": case "REVOKE": case "DUMP": case "PRINT": Done(0, 0, 0); return;
                case "USE": Use(t[1].T); Done(0, 0, 0); return;
                case "EXEC": case "EXECUTE": Execute(t); return;
                case "BACKUP": Backup(t); Done(0, 0, 0); return;
                case "RESTORE": Restore(t); Done(0, 0, 0); return;
                case "DBCC": Dbcc(t); Done(0, 0, 0); return;
                case "RETURN": throw new ReturnSignal();
                case "RAISERROR": throw new SqlError(50000, t.Count > 2 && t[2].K == TK.Str ? t[2].T : "RAISERROR");
            }
            throw new SqlError(102, "Incorrect syntax near '" + t[0].T + "'.");
        }

        void Done(int status, int cmd, long count) { w.Done(status, cmd, count); }

        // ---------- SQLite ----------
        SqlError Err(string sql)
        {
            string m = raw.sqlite3_errmsg(H).utf8_to_string();
            int n = m.StartsWith("no such table") ? 208 : m.StartsWith("no such column") ? 207 : m.Contains("UNIQUE constraint") ? 2627
                : m.Contains("syntax error") ? 102 : m.Contains("NOT NULL constraint") ? 515 : m.Contains("already exists") ? 2714 : 50000;
            if (Trace) Console.Error.WriteLine("    failed: " + sql);
            return new SqlError(n, m);
        }

        sqlite3_stmt Prepare(string sql)
        {
            sqlite3_stmt st; string tail;
            if (raw.sqlite3_prepare_v2(H, sql, out st, out tail) != raw.SQLITE_OK) { st?.Dispose(); throw Err(sql); }
            int n = raw.sqlite3_bind_parameter_count(st);
            for (int i = 1; i <= n; i++)
            {
                string name = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string(); object v;
                if (!pars.TryGetValue(name, out v) && !vars.TryGetValue(name, out v))
                { st.Dispose(); throw new SqlError(137, "Must declare the scalar variable \"" + name + "\"."); }
                Bind(st, i, v);
            }
            return st;
        }

        static void Bind(sqlite3_stmt st, int i, object v)
        {
            if (v == null || v is DBNull) raw.sqlite3_bind_null(st, i);
            else if (v is bool) raw.sqlite3_bind_int64(st, i, (bool)v ? 1 : 0);
            else if (v is long || v is int || v is short || v is byte) raw.sqlite3_bind_int64(st, i, Convert.ToInt64(v));
            else if (v is double || v is float || v is decimal) raw.sqlite3_bind_double(st, i, Convert.ToDouble(v));
            else if (v is DateTime) raw.sqlite3_bind_text(st, i, TSql.FormatDate((DateTime)v));
            else if (v is Guid) raw.sqlite3_bind_text(st, i, v.ToString().ToUpperInvariant());
            else if (v is byte[]) raw.sqlite3_bind_blob(st, i, (byte[])v);
            else raw.sqlite3_bind_text(st, i, Convert.ToString(v, CultureInfo.InvariantCulture));
        }

        List<object[]> Query(string sql, Action<sqlite3_stmt> meta = null)
        {
            var st = Prepare(sql);
            using (st)
            {
                int n = raw.sqlite3_column_count(st), rc;
                if (meta != null) meta(st);
                var rows = new List<object[]>();
                while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
                {
                    var r = new object[n];
                    for (int i = 0; i < n; i++)
                        switch (raw.sqlite3_column_type(st, i))
                        {
                            case raw.SQLITE_INTEGER: r[i] = raw.sqlite3_column_int64(st, i); break;
                            case raw.SQLITE_FLOAT: r[i] = raw.sqlite3_column_double(st, i); break;
                            case raw.SQLITE_TEXT: r[i] = raw.sqlite3_column_text(st, i).utf8_to_string(); break;
                            case raw.SQLITE_BLOB: r[i] = raw.sqlite3_column_blob(st, i).ToArray(); break;
                        }
                    rows.Add(r);
                }
                if (rc != raw.SQLITE_DONE) throw Err(sql);
                return rows;
            }
        }

        void Exec0(string sql)
        {
            foreach (var part in SplitSql(sql)) Query(part);
        }

        static IEnumerable<string> SplitSql(string sql)
        {
            return sql.Split(new[] { ";\r\n", ";\n" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim().TrimEnd(';')).Where(x => x.Length > 0);
        }

        object Scalar(string sql)
        {
            var rows = Query(sql);
            return rows.Count > 0 && rows[0].Length > 0 ? rows[0][0] : null;
        }

        /// <summary>Runs one statement and sends its result set or its row count.</summary>
        void Run(string sql, int cmd)
        {
            if (Trace) Console.Error.WriteLine("    -> " + sql);
            string[] names = null, decls = null;
            var rows = Query(sql, st =>
            {
                int n = raw.sqlite3_column_count(st);
                if (n == 0) return;
                names = new string[n]; decls = new string[n];
                for (int i = 0; i < n; i++)
                {
                    names[i] = raw.sqlite3_column_name(st, i).utf8_to_string();
                    decls[i] = raw.sqlite3_column_decltype(st, i).utf8_to_string();
                }
            });
            if (names != null) { w.Result(names, decls, rows); Done(noCount ? 0 : 0x10, 0xC1, rows.Count); }
            else if (cmd != 0xC1) Done(noCount ? 0 : 0x10, cmd, raw.sqlite3_changes(H));
            else Done(0, 0, 0);
        }

        string ColType(string name)
        {
            if (colTypes == null)
            {
                colTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var r in Query("SELECT p.name, p.type FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table'"))
                {
                    string ty = ((r[1] as string) ?? "").ToUpperInvariant(), k = ty.Contains("CHAR") || ty.Contains("TEXT") ? "text" : ty == "BIT" ? "bit" : "num";
                    string old; string n = (string)r[0];
                    colTypes[n] = colTypes.TryGetValue(n, out old) && old != k ? "?" : k;
                }
            }
            string v; return colTypes.TryGetValue(name, out v) && v != "?" ? v : null;
        }

        Tok Global(string name)
        {
            switch (name)
            {
                case "@@TRANCOUNT": return new Tok(TK.Num, TranCount.ToString());
                case "@@SPID": return new Tok(TK.Num, Spid.ToString());
                case "DB_NAME()": return new Tok(TK.Str, Db);
                case "USER_NAME()": return new Tok(TK.Str, "dbo");
                case "SUSER_SNAME()": return new Tok(TK.Str, "sa");
                case "HOST_NAME()": return new Tok(TK.Str, Environment.MachineName);
                case "APP_NAME()": return new Tok(TK.Str, "");
            }
            return null;
        }

        // ---------- transactions ----------
        public void Begin()
        {
            if (TranCount == 0) { Exec0("BEGIN IMMEDIATE"); TxnId = Interlocked.Increment(ref txnCounter); w.EnvTran(8, TxnId); }
            TranCount++;
        }

        public void Commit()
        {
            if (TranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (--TranCount == 0) { Exec0("COMMIT"); w.EnvTran(9, TxnId); }
        }

        public void Rollback()
        {
            if (TranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            TranCount = 0;
            if (raw.sqlite3_get_autocommit(H) == 0) Exec0("ROLLBACK");
            w.EnvTran(10, TxnId);
        }

        void Use(string name)
        {
            string old = Db; Open(name); w.EnvDb(Db, old);
        }

        // ---------- SET / DECLARE ----------
        void Set(List<Tok> t)
        {
            if (t.Count > 2 && t[1].K == TK.Var && t[2].IsOp("="))
                Assign(t[1].T, Scalar("SELECT " + tr.Dml(t.GetRange(3, t.Count - 3))));
            else if (t.Count > 2 && t[1].Is("NOCOUNT")) noCount = t[2].Is("ON");
            // IDENTITY_INSERT, ANSI_NULLS, QUOTED_IDENTIFIER, XACT_ABORT, DATEFORMAT, TRANSACTION ISOLATION LEVEL ...: nothing to do here
            Done(0, 0, 0);
        }

        void Assign(string name, object v) { if (pars.ContainsKey(name)) pars[name] = v; else vars[name] = v; }

        void Declare(List<Tok> t)
        {
            foreach (var d in TSql.Split(t, 1, t.Count))
            {
                if (d.Count < 2 || d[0].K != TK.Var) throw new SqlError(102, "Incorrect syntax near 'DECLARE'.");
                string ty = d[1].T.ToUpperInvariant(); if (d[1].Is("AS") && d.Count > 2) ty = d[2].T.ToUpperInvariant();
                if (ty.Contains("CHAR") || ty.Contains("TEXT")) strVars.Add(d[0].T);
                int eq = d.FindIndex(x => x.IsOp("="));
                vars[d[0].T] = eq > 0 ? Scalar("SELECT " + tr.Dml(d.GetRange(eq + 1, d.Count - eq - 1))) : null;
            }
            Done(0, 0, 0);
        }

        // ---------- DDL ----------
        void Create(List<Tok> t)
        {
            string what = t[1].U;
            if (what == "UNIQUE" || what == "CLUSTERED" || what == "NONCLUSTERED" || what == "INDEX") Exec0(tr.CreateIndex(t));
            else if (what == "TABLE") { foreach (var s in tr.CreateTable(t)) Query(s); }
            else if (what == "VIEW")
            {
                TSql.StripSchema(t); int a = t.FindIndex(x => x.Is("AS"));
                Query("CREATE VIEW " + TSql.Quote(t[2].T) + " AS " + tr.Dml(t.GetRange(a + 1, t.Count - a - 1)));
            }
            else if (what == "DATABASE") { OpenFile(FileFor(t[2].T)).Dispose(); }
            else if (what == "USER" || what == "LOGIN" || what == "SCHEMA" || what == "ROLE") { }
            else throw new SqlError(50000, "CREATE " + t[1].T + " is not supported by the SQL Server stand-in.");
            colTypes = null; Done(0, 0, 0);
        }

        void Drop(List<Tok> t)
        {
            TSql.StripSchema(t);
            string what = t[1].U;
            if (what == "TABLE" || what == "VIEW")
            {
                int i = 2; bool ifExists = t[2].Is("IF"); if (ifExists) i = 4;
                foreach (var n in TSql.Split(t, i, t.Count))
                    Query("DROP " + what + (ifExists ? " IF EXISTS " : " ") + TSql.Quote(n[n.Count - 1].T));
            }
            else if (what == "INDEX")
            {
                int i = t[2].Is("IF") ? 4 : 2; string name;
                if (i + 2 < t.Count && t[i + 1].IsOp(".")) name = t[i].T + "." + t[i + 2].T;
                else if (i + 2 < t.Count && t[i + 1].Is("ON")) name = t[i + 2].T + "." + t[i].T;
                else name = t[i].T;
                Query("DROP INDEX IF EXISTS " + TSql.Quote(name));
            }
            else if (what == "USER" || what == "LOGIN" || what == "SCHEMA" || what == "ROLE" || what == "STATISTICS") { }
            else throw new SqlError(50000, "DROP " + t[1].T + " is not supported by the SQL Server stand-in.");
            colTypes = null; Done(0, 0, 0);
        }

        void Alter(List<Tok> t)
        {
            TSql.StripSchema(t);
            if (!t[1].Is("TABLE")) { Done(0, 0, 0); return; }   // ALTER DATABASE ... : nothing to change in a file
            string table = t[2].T, q = TSql.Quote(table); var act = t[3];
            if (act.Is("ADD"))
            {
                if (t[4].Is("CONSTRAINT"))
                {
                    var kind = t[6];
                    if (kind.Is("DEFAULT"))
                    {
                        int f = t.FindLastIndex(x => x.Is("FOR"));
                        Rebuild(table, t[f + 1].T, null, null, tr.Dml(t.GetRange(7, f - 7)));
                    }
                    else if (kind.Is("UNIQUE"))
                    {
                        int o = t.FindIndex(7, x => x.IsOp("("));
                        Query("CREATE UNIQUE INDEX " + TSql.Quote(table + "." + t[5].T) + " ON " + q + " " + TSql.Join(t.GetRange(o, TSql.Close(t, o) - o + 1)));
                    }
                    // PRIMARY KEY / FOREIGN KEY / CHECK: the identity column is already the key, references are not enforced
                }
                else
                    foreach (var item in TSql.Split(t, 4, t.Count))
                    {
                        bool ident, pk; long seed;
                        var def = tr.Column(item, out ident, out seed, out pk);
                        if (ident || pk) throw new SqlError(50000, "ALTER TABLE ADD of an IDENTITY or PRIMARY KEY column is not supported by the SQL Server stand-in.");
                        Query("ALTER TABLE " + q + " ADD COLUMN " + def);
                    }
            }
            else if (act.Is("DROP") && t[4].Is("COLUMN"))
            {
                foreach (var n in TSql.Split(t, 5, t.Count))
                {
                    string col = n[n.Count - 1].T;
                    foreach (var ix in Query("SELECT DISTINCT il.name FROM pragma_index_list('" + table.Replace("'", "''") + "') il JOIN pragma_index_info(il.name) ii WHERE ii.name = '" + col.Replace("'", "''") + "' COLLATE NOCASE AND il.origin = 'c'"))
                        Query("DROP INDEX " + TSql.Quote((string)ix[0]));
                    Query("ALTER TABLE " + q + " DROP COLUMN " + TSql.Quote(col));
                }
            }
            else if (act.Is("ALTER") && t[4].Is("COLUMN"))
            {
                var item = t.GetRange(5, t.Count - 5);
                string type = item[1].T.ToLowerInvariant();
                if (item.Count > 2 && item[2].IsOp("("))
                {
                    int e = TSql.Close(item, 2);
                    type += "(" + string.Join(",", item.GetRange(3, e - 3).Where(x => !x.IsOp(",")).Select(x => x.T.ToLowerInvariant() == "max" ? "-1" : x.T)) + ")";
                }
                bool? nn = null; int ni = item.FindIndex(x => x.Is("NULL"));
                if (ni > 0) nn = item[ni - 1].Is("NOT");
                Rebuild(table, item[0].T, type, nn, null);
            }
            else if (!(act.Is("DROP") || act.Is("WITH") || act.Is("CHECK") || act.Is("NOCHECK")))   // DROP CONSTRAINT, [NO]CHECK CONSTRAINT: defaults and references are kept with the columns
                throw new SqlError(50000, "ALTER TABLE " + act.T + " is not supported by the SQL Server stand-in.");
            colTypes = null; Done(0, 0, 0);
        }

        /// <summary>SQLite cannot change a column's type or default in place: copy the table into a new one that has it.</summary>
        void Rebuild(string table, string col, string newType, bool? notNull, string newDefault)
        {
            var info = Query("SELECT name, type, \"notnull\", dflt_value, pk FROM pragma_table_info('" + table.Replace("'", "''") + "')");
            if (info.Count == 0) throw new SqlError(4902, "Cannot find the object \"" + table + "\" because it does not exist or you do not have permissions.");
            if (!info.Any(r => ((string)r[0]).Equals(col, StringComparison.OrdinalIgnoreCase))) throw new SqlError(4924, "ALTER TABLE ALTER COLUMN failed because column '" + col + "' does not exist in table '" + table + "'.");
            string sql = (string)Scalar("SELECT sql FROM main.sqlite_master WHERE type = 'table' AND name = '" + table.Replace("'", "''") + "' COLLATE NOCASE");
            table = (string)Scalar("SELECT name FROM main.sqlite_master WHERE type = 'table' AND name = '" + table.Replace("'", "''") + "' COLLATE NOCASE");
            var pk = info.Where(r => (long)r[4] > 0).OrderBy(r => (long)r[4]).Select(r => (string)r[0]).ToList();
            var defs = new List<string>();
            foreach (var r in info)
            {
                string n = (string)r[0], type = (string)r[1], d = r[3] as string; bool nn = (long)r[2] == 1;
                if (n.Equals(col, StringComparison.OrdinalIgnoreCase)) { if (newType != null) type = newType; if (notNull.HasValue) nn = notNull.Value; if (newDefault != null) d = newDefault; }
                string def = TSql.Quote(n) + " " + type;
                if (pk.Count == 1 && pk[0] == n && type.ToUpperInvariant() == "INTEGER") def += " PRIMARY KEY" + (sql.Contains("AUTOINCREMENT") ? " AUTOINCREMENT" : "");
                else
                {
                    if (nn) def += " NOT NULL";
                    if (d != null) def += " DEFAULT (" + d + ")";
                    if (type.ToUpperInvariant().Contains("CHAR") || type.ToUpperInvariant().Contains("TEXT")) def += " COLLATE NOCASE";
                }
                defs.Add(def);
            }
            if (pk.Count > 1 || (pk.Count == 1 && !defs.Any(x => x.Contains(" PRIMARY KEY")))) defs.Add("PRIMARY KEY (" + string.Join(",", pk.Select(TSql.Quote)) + ")");
            var indexes = Query("SELECT sql FROM main.sqlite_master WHERE type = 'index' AND tbl_name = '" + table.Replace("'", "''") + "' AND sql IS NOT NULL");
            string tmp = TSql.Quote(table + "__rebuild"), cols = string.Join(",", info.Select(r => TSql.Quote((string)r[0])));
            Query("SAVEPOINT rebuild");
            try
            {
                object seq = Scalar("SELECT count(*) FROM main.sqlite_master WHERE name = 'sqlite_sequence'") is long z && z > 0
                    ? Scalar("SELECT seq FROM main.sqlite_sequence WHERE name = '" + table.Replace("'", "''") + "'") : null;
                Query("CREATE TABLE " + tmp + " (" + string.Join(", ", defs) + ")");
                Query("INSERT INTO " + tmp + " (" + cols + ") SELECT " + cols + " FROM " + TSql.Quote(table));
                Query("DROP TABLE " + TSql.Quote(table));
                Query("ALTER TABLE " + tmp + " RENAME TO " + TSql.Quote(table));
                foreach (var ix in indexes) Query((string)ix[0]);
                if (seq != null) Query("UPDATE main.sqlite_sequence SET seq = " + seq + " WHERE name = '" + table.Replace("'", "''") + "'");
                Query("RELEASE rebuild");
            }
            catch { Query("ROLLBACK TO rebuild"); Query("RELEASE rebuild"); throw; }
        }

        // ---------- EXEC ----------
        void Execute(List<Tok> t)
        {
            TSql.StripSchema(t);
            int i = 1; if (t.Count > 3 && t[1].K == TK.Var && t[2].IsOp("=")) i = 3;
            if (t[i].IsOp("("))
            {
                int e = TSql.Close(t, i);
                var sql = Convert.ToString(Scalar("SELECT " + tr.Dml(t.GetRange(i + 1, e - i - 1))));
                foreach (var s in TSql.Parse(TSql.Lex(sql))) Exec(s);
                return;
            }
            var args = new List<object>();
            foreach (var a0 in TSql.Split(t, i + 1, t.Count))
            {
                var a = a0; if (a.Count > 2 && a[0].K == TK.Var && a[1].IsOp("=")) a = a.GetRange(2, a.Count - 2);
                if (a.Count == 1 && (a[0].K == TK.Str || a[0].IsIdent)) args.Add(a[0].T);
                else args.Add(Scalar("SELECT " + tr.Dml(a)));
            }
            Proc(t[i].T, args);
        }

        public void Proc(string name, List<object> args)
        {
            switch (name.ToLowerInvariant())
            {
                case "sp_rename":
                    {
                        string obj = Convert.ToString(args[0]), newName = Convert.ToString(args[1]), type = args.Count > 2 ? Convert.ToString(args[2]) : "";
                        var parts = obj.Split('.').Select(x => x.Trim().Trim('[', ']')).ToArray();
                        if (type.Equals("COLUMN", StringComparison.OrdinalIgnoreCase))
                            Query("ALTER TABLE " + TSql.Quote(parts[parts.Length - 2]) + " RENAME COLUMN " + TSql.Quote(parts[parts.Length - 1]) + " TO " + TSql.Quote(newName));
                        else if (type.Length == 0 || type.Equals("OBJECT", StringComparison.OrdinalIgnoreCase))
                            Query("ALTER TABLE " + TSql.Quote(parts[parts.Length - 1]) + " RENAME TO " + TSql.Quote(newName));
                        colTypes = null;
                        break;
                    }
                case "sp_addrolemember": case "sp_droprolemember": case "sp_dropuser": case "sp_adduser": case "sp_addlogin": case "sp_droplogin":
                case "sp_grantdbaccess": case "sp_revokedbaccess": case "sp_change_users_login": case "sp_defaultdb": case "sp_password":
                case "sp_changedbowner": case "sp_updatestats": case "sp_recompile":
                    break;
                default: throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            }
            Done(0, 0, 0);
        }

        // ---------- BACKUP / RESTORE / DBCC ----------
        string DiskPath(List<Tok> t)
        {
            int d = t.FindIndex(x => x.Is("DISK"));
            if (d < 0 || d + 2 >= t.Count) throw new SqlError(3013, "BACKUP/RESTORE needs DISK = 'file' in the SQL Server stand-in.");
            var v = t[d + 2]; object p = v.T;
            if (v.K == TK.Var && !pars.TryGetValue(v.T, out p) && !vars.TryGetValue(v.T, out p)) throw new SqlError(137, "Must declare the scalar variable \"" + v.T + "\".");
            return Path.GetFullPath(Path.Combine(DataDir, Convert.ToString(p)));
        }

        string NameArg(Tok t)
        {
            object v; if (t.K == TK.Var && (pars.TryGetValue(t.T, out v) || vars.TryGetValue(t.T, out v))) return Convert.ToString(v);
            return t.T;
        }

        void Backup(List<Tok> t)
        {
            if (!t[1].Is("DATABASE")) return;   // BACKUP LOG: nothing kept apart from the file
            string path = DiskPath(t), file = FileFor(NameArg(t[2]));
            if (!File.Exists(file)) throw new SqlError(911, "Database '" + NameArg(t[2]) + "' does not exist.");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (File.Exists(path)) File.Delete(path);
            using (var src = OpenFile(file))
            using (var dst = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString()))
            {
                dst.Open(); src.BackupDatabase(dst);
                using (var c = dst.CreateCommand()) { c.CommandText = "PRAGMA journal_mode=DELETE"; c.ExecuteNonQuery(); }   // one plain file, no -wal/-shm beside it
            }
        }

        void Restore(List<Tok> t)
        {
            string path = DiskPath(t);
            if (!File.Exists(path)) throw new SqlError(3201, "Cannot open backup device '" + path + "'. Operating system error 2(The system cannot find the file specified.).");
            using (var src = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString()))
            {
                src.Open();
                try { using (var c = src.CreateCommand()) { c.CommandText = "SELECT count(*) FROM sqlite_master"; c.ExecuteScalar(); } }
                catch (SqliteException) { throw new SqlError(3241, "The media family on device '" + path + "' is incorrectly formed. SQL Server cannot process this media family."); }
                if (t[1].Is("VERIFYONLY")) return;
                if (!t[1].Is("DATABASE")) throw new SqlError(50000, "RESTORE " + t[1].T + " is not supported by the SQL Server stand-in.");
                using (var dst = OpenFile(FileFor(NameArg(t[2])))) src.BackupDatabase(dst);
            }
            colTypes = null;
        }

        void Dbcc(List<Tok> t)
        {
            string what = t[1].U;
            if ((what == "SHRINKDATABASE" || what == "SHRINKFILE") && TranCount == 0) Query("VACUUM");
            else if (what == "CHECKIDENT" && t.Count > 2 && t[2].IsOp("("))
            {
                var args = TSql.Split(t, 3, TSql.Close(t, 2));
                if (args.Count >= 3 && args[1].Count > 0 && args[1][0].Is("RESEED"))
                {
                    string tb = TSql.ObjName(args[0][0].T).Replace("'", "''"); string n = TSql.Join(args[2]);
                    Query("UPDATE main.sqlite_sequence SET seq = " + n + " WHERE name = '" + tb + "' COLLATE NOCASE");
                    if (raw.sqlite3_changes(H) == 0) Query("INSERT INTO main.sqlite_sequence (name, seq) VALUES ('" + tb + "', " + n + ")");
                }
            }
        }
    }
}
