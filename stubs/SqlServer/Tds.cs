// Stand-in for SQL Server's network side: the TDS 7.x protocol as Mono's System.Data.SqlClient speaks it
// (PRELOGIN answered "encryption not supported", LOGIN7, SQL batches, RPC sp_executesql with typed
// parameters, transaction manager requests, attention), with result sets typed as SqlDataReader reads them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>Collects the tokens of one response.</summary>
    class TokenWriter
    {
        readonly MemoryStream m = new MemoryStream();
        public bool Rpc;
        long lastDone = -1; bool error;
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };   // Chinese_PRC_CI_AS: varchar parameters come in code page 936

        public void B(int b) { m.WriteByte((byte)b); }
        public void U16(int v) { B(v); B(v >> 8); }
        public void I32(int v) { m.Write(BitConverter.GetBytes(v), 0, 4); }
        public void I64(long v) { m.Write(BitConverter.GetBytes(v), 0, 8); }
        public void Raw(byte[] b) { m.Write(b, 0, b.Length); }
        public void BStr(string s) { B(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
        public void UsStr(string s) { U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

        public void Done(int status, int cmd, long count)
        {
            B(Rpc ? 0xFF : 0xFD); lastDone = m.Position; U16(status | 0x01 | (error ? 0x02 : 0)); U16(cmd); I64(count);
        }

        public void Error(int number, string msg)
        {
            if (msg.Length > 4000) msg = msg.Substring(0, 4000);
            const string server = "SQLSTANDIN";
            B(0xAA); U16(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + 4);
            I32(number); B(1); B(16); UsStr(msg); BStr(server); B(0); I32(1);
            error = true; Done(0x02, 0, 0);
        }

        public void EnvStr(int type, string nv, string ov) { B(0xE3); U16(3 + 2 * (nv.Length + ov.Length)); B(type); BStr(nv); BStr(ov); }
        public void EnvBytes(int type, byte[] nv, byte[] ov) { B(0xE3); U16(3 + nv.Length + ov.Length); B(type); B(nv.Length); Raw(nv); B(ov.Length); Raw(ov); }
        public void EnvDb(string nv, string ov) { EnvStr(1, nv, ov); }
        public void EnvTran(int type, long id)
        {
            var b = BitConverter.GetBytes(id);
            if (type == 8) EnvBytes(8, b, new byte[0]); else EnvBytes(type, new byte[0], b);
        }

        public void Login(string db, int packetSize)
        {
            EnvStr(1, db, "master");
            EnvBytes(7, Collation, new byte[0]);
            EnvStr(2, "us_english", "");
            const string prog = "Microsoft SQL Server";
            B(0xAD); U16(1 + 4 + 1 + prog.Length * 2 + 4); B(1); Raw(new byte[] { 0x74, 0x00, 0x00, 0x04 }); BStr(prog); Raw(new byte[] { 13, 0, 0x0F, 0xA0 });
            EnvStr(4, packetSize.ToString(), "4096");
            Done(0, 0, 0);
        }

        public byte[] Finish()
        {
            if (Rpc) { B(0x79); I32(error ? -6 : 0); B(0xFE); lastDone = m.Position; U16(error ? 0x02 : 0); U16(0xE0); I64(0); }
            else if (lastDone < 0) Done(0, 0, 0);
            var r = m.ToArray();
            r[lastDone] &= 0xFE;
            return r;
        }

        // ---------- result sets ----------
        const byte INTN = 0x26, BITN = 0x68, FLTN = 0x6D, MONEYN = 0x6E, DECN = 0x6A, DATETIMN = 0x6F, GUID = 0x24, NVARCHAR = 0xE7, VARBIN = 0xA5;

        class Col { public byte Kind; public int Size; public int Scale; public bool Plp; }

        static Col Decide(string decl, int ci, List<object[]> rows)
        {
            string d = (decl ?? "").ToLowerInvariant(); int p = d.IndexOf('(');
            string bt = (p >= 0 ? d.Substring(0, p) : d).Trim();
            var vals = rows.Select(r => r[ci]).Where(v => v != null).ToList();
            Col c;
            switch (bt)
            {
                case "int": case "integer": case "mediumint": c = new Col { Kind = INTN, Size = 4 }; break;
                case "bigint": c = new Col { Kind = INTN, Size = 8 }; break;
                case "smallint": c = new Col { Kind = INTN, Size = 2 }; break;
                case "tinyint": c = new Col { Kind = INTN, Size = 1 }; break;
                case "bit": case "boolean": return new Col { Kind = BITN, Size = 1 };
                case "float": case "double": return new Col { Kind = FLTN, Size = 8 };
                case "real": return new Col { Kind = FLTN, Size = 4 };
                case "money": case "smallmoney": return new Col { Kind = MONEYN, Size = 8 };
                case "decimal": case "numeric":
                    {
                        int sc = 0; var parts = p >= 0 ? d.Substring(p + 1).TrimEnd(')').Split(',') : new string[0];
                        if (parts.Length > 1) int.TryParse(parts[1], out sc);
                        return new Col { Kind = DECN, Size = 17, Scale = Math.Min(sc, 20) };
                    }
                case "datetime": case "smalldatetime": case "date": case "datetime2": case "datetimeoffset": return new Col { Kind = DATETIMN, Size = 8 };
                case "uniqueidentifier": return new Col { Kind = GUID, Size = 16 };
                case "image": case "varbinary": case "binary": case "blob": case "timestamp": case "rowversion": c = new Col { Kind = VARBIN }; break;
                case "":
                    if (vals.Count > 0 && vals.All(v => v is long)) c = new Col { Kind = INTN, Size = 4 };
                    else if (vals.Count > 0 && vals.All(v => v is long || v is double)) return new Col { Kind = FLTN, Size = 8 };
                    else if (vals.Count > 0 && vals.All(v => v is string && TSql.LooksIsoDate((string)v))) return new Col { Kind = DATETIMN, Size = 8 };
                    else if (vals.Count > 0 && vals.All(v => v is byte[])) c = new Col { Kind = VARBIN };
                    else c = new Col { Kind = NVARCHAR };
                    break;
                default: c = new Col { Kind = NVARCHAR }; break;
            }
            if (c.Kind == INTN && c.Size < 8 && vals.Any(v => { var l = ToLong(v); return l.HasValue && (l < int.MinValue || l > int.MaxValue); })) c.Size = 8;
            if (c.Kind == NVARCHAR) { c.Plp = vals.Any(v => Text(v).Length > 4000); c.Size = 8000; }
            if (c.Kind == VARBIN) { c.Plp = vals.Any(v => Bin(v).Length > 8000); c.Size = 8000; }
            return c;
        }

        static long? ToLong(object v)
        {
            if (v is long) return (long)v;
            if (v is double) return (long)Math.Truncate((double)v);
            long l; double x; var s = (v as string ?? "").Trim();
            if (long.TryParse(s, out l)) return l;
            if (double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x)) return (long)x;
            var b = Functions.ToBool(v); return b.HasValue ? (long?)(b.Value ? 1 : 0) : null;
        }

        static double? ToDouble(object v)
        {
            if (v is long || v is double) return Convert.ToDouble(v);
            double x; return double.TryParse((v as string ?? "").Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x) ? (double?)x : null;
        }

        static string Text(object v) { return v is byte[] ? BitConverter.ToString((byte[])v).Replace("-", "") : v is double ? ((double)v).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture); }
        static byte[] Bin(object v) { return v as byte[] ?? Encoding.Unicode.GetBytes(Text(v)); }

        static string ColName(string n)
        {
            if (n == null || n.IndexOfAny("()'+-*/|".ToCharArray()) >= 0 || (n.Length > 0 && char.IsDigit(n[0]))) return "";
            return n;
        }

        public void Result(string[] names, string[] decls, List<object[]> rows)
        {
            var cols = names.Select((n, i) => Decide(decls[i], i, rows)).ToArray();
            B(0x81); U16(cols.Length);
            for (int i = 0; i < cols.Length; i++)
            {
                var c = cols[i]; I32(0); U16(0x0001 | 0x0008); B(c.Kind);
                if (c.Kind == NVARCHAR) { U16(c.Plp ? 0xFFFF : c.Size); Raw(Collation); }
                else if (c.Kind == VARBIN) U16(c.Plp ? 0xFFFF : c.Size);
                else if (c.Kind == DECN) { B(17); B(38); B(c.Scale); }
                else B(c.Size);
                BStr(ColName(names[i]));
            }
            foreach (var r in rows)
            {
                B(0xD1);
                for (int i = 0; i < cols.Length; i++) Value(cols[i], r[i]);
            }
        }

        void Value(Col c, object v)
        {
            switch (c.Kind)
            {
                case INTN:
                    {
                        var l = v == null ? null : ToLong(v);
                        if (l == null) { B(0); return; }
                        B(c.Size); var b = BitConverter.GetBytes(l.Value); m.Write(b, 0, c.Size); return;
                    }
                case BITN:
                    {
                        var b = v == null ? null : Functions.ToBool(v);
                        if (b == null) B(0); else { B(1); B(b.Value ? 1 : 0); }
                        return;
                    }
                case FLTN:
                    {
                        var x = v == null ? null : ToDouble(v);
                        if (x == null) B(0); else if (c.Size == 4) { B(4); Raw(BitConverter.GetBytes((float)x.Value)); } else { B(8); Raw(BitConverter.GetBytes(x.Value)); }
                        return;
                    }
                case MONEYN:
                    {
                        var x = v == null ? null : ToDouble(v);
                        if (x == null || Math.Abs(x.Value) > 9e14) { B(0); return; }
                        long mv = (long)Math.Round((decimal)x.Value * 10000m); B(8); I32((int)(mv >> 32)); I32((int)(mv & 0xFFFFFFFF));
                        return;
                    }
                case DECN:
                    {
                        var x = v == null ? null : ToDouble(v);
                        if (x == null) { B(0); return; }
                        if (Math.Abs(x.Value) > 7.9e27) { B(0); return; }
                        decimal dv = Math.Round((decimal)x.Value, c.Scale, MidpointRounding.AwayFromZero);
                        int[] bits = decimal.GetBits(dv);
                        var mant = (new BigInteger((uint)bits[2]) << 64) | (new BigInteger((uint)bits[1]) << 32) | (uint)bits[0];
                        var bytes = (mant * BigInteger.Pow(10, c.Scale - ((bits[3] >> 16) & 0xFF))).ToByteArray(); var b16 = new byte[16]; Array.Copy(bytes, b16, Math.Min(16, bytes.Length));
                        B(17); B(dv < 0 ? 0 : 1); Raw(b16);
                        return;
                    }
                case DATETIMN:
                    {
                        var d = v == null ? null : Functions.ToDate(v);
                        if (d == null || d.Value.Year < 1753) { B(0); return; }
                        var t = d.Value; int days = (t.Date - new DateTime(1900, 1, 1)).Days; long ticks = (long)Math.Round(t.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                        if (ticks >= 25920000) { days++; ticks = 0; }
                        B(8); I32(days); I32((int)ticks);
                        return;
                    }
                case GUID:
                    {
                        Guid g;
                        if (v is byte[] && ((byte[])v).Length == 16) g = new Guid((byte[])v);
                        else if (v == null || !Guid.TryParse(Text(v), out g)) { B(0); return; }
                        B(16); Raw(g.ToByteArray());
                        return;
                    }
                default:
                    {
                        byte[] b = v == null ? null : c.Kind == VARBIN ? Bin(v) : Encoding.Unicode.GetBytes(Text(v));
                        if (!c.Plp) { if (b == null) U16(0xFFFF); else { U16(b.Length); Raw(b); } return; }
                        if (b == null) { I64(-1); return; }
                        I64(b.Length); if (b.Length > 0) { I32(b.Length); Raw(b); } I32(0);
                        return;
                    }
            }
        }
    }

    /// <summary>One client connection: reads TDS messages, answers them.</summary>
    class TdsConnection
    {
        readonly TcpClient client; readonly NetworkStream s;
        readonly Session db = new Session();
        int packetSize = 4096; byte packetId; volatile bool attention;
        static int spids = 50;

        public TdsConnection(TcpClient c) { client = c; s = c.GetStream(); db.Spid = Interlocked.Increment(ref spids); }

        public void Run()
        {
            // A reader thread takes the messages off the socket, so that an attention can interrupt the statement being run.
            var queue = new BlockingCollection<Tuple<byte, byte, byte[]>>();
            new Thread(() =>
            {
                try
                {
                    byte t, st; byte[] d;
                    while (Read(out t, out st, out d)) { if (t == 0x06) { attention = true; db.Interrupt(); if (Session.Trace) Console.Error.WriteLine("[" + db.Spid + "] attention"); } queue.Add(Tuple.Create(t, st, d)); }
                }
                catch (Exception) { }
                queue.CompleteAdding();
            }) { IsBackground = true }.Start();
            try
            {
                foreach (var msg in queue.GetConsumingEnumerable())
                {
                    byte type = msg.Item1, status = msg.Item2; byte[] data = msg.Item3;
                    var w = new TokenWriter();
                    if ((status & 0x18) != 0 && (type == 0x01 || type == 0x03 || type == 0x0E)) { db.Reset(); w.EnvBytes(18, new byte[0], new byte[0]); }
                    switch (type)
                    {
                        case 0x12: Send(0x04, PreLogin()); continue;
                        case 0x10: Login(data, w); break;
                        case 0x06: attention = false; w.Done(0x20, 0, 0); break;
                        case 0x01: db.Batch(Encoding.Unicode.GetString(data, Headers(data), data.Length - Headers(data)), w); break;
                        case 0x03: w.Rpc = true; Rpc(data, w); break;
                        case 0x0E: Transaction(data, w); break;
                        default: w.Error(50000, "TDS message type " + type + " is not supported by the SQL Server stand-in."); break;
                    }
                    if (!attention) Send(0x04, w.Finish());   // an attention throws the answer away: the client waits for the attention's DONE
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine("[" + db.Spid + "] connection error: " + e); }
            finally { db.Dispose(); client.Close(); }
        }

        bool Fill(byte[] b, int n)
        {
            int got = 0;
            while (got < n) { int k = s.Read(b, got, n - got); if (k <= 0) return false; got += k; }
            return true;
        }

        bool Read(out byte type, out byte status, out byte[] data)
        {
            var ms = new MemoryStream(); type = 0; status = 0; data = null; bool first = true; var h = new byte[8];
            while (true)
            {
                if (!Fill(h, 8)) return false;
                if (first) { type = h[0]; status = h[1]; first = false; }
                int len = (h[2] << 8) | h[3]; var b = new byte[Math.Max(0, len - 8)];
                if (!Fill(b, b.Length)) return false;
                ms.Write(b, 0, b.Length);
                if ((h[1] & 1) != 0) break;
            }
            data = ms.ToArray(); return true;
        }

        void Send(byte type, byte[] payload)
        {
            int max = packetSize - 8, off = 0;
            do
            {
                int n = Math.Min(max, payload.Length - off); bool last = off + n >= payload.Length;
                var p = new byte[n + 8];
                p[0] = type; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                p[4] = (byte)(db.Spid >> 8); p[5] = (byte)db.Spid; p[6] = ++packetId; p[7] = 0;
                Array.Copy(payload, off, p, 8, n); s.Write(p, 0, p.Length); off += n;
            } while (off < payload.Length);
            s.Flush();
        }

        static byte[] PreLogin()
        {
            // VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS, terminator
            var data = new List<byte[]> { new byte[] { 13, 0, 0x0F, 0xA0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            var r = new List<byte>(); int off = data.Count * 5 + 1;
            for (int i = 0; i < data.Count; i++) { r.Add((byte)i); r.Add((byte)(off >> 8)); r.Add((byte)off); r.Add(0); r.Add((byte)data[i].Length); off += data[i].Length; }
            r.Add(0xFF); foreach (var d in data) r.AddRange(d);
            return r.ToArray();
        }

        void Login(byte[] d, TokenWriter w)
        {
            int ps = BitConverter.ToInt32(d, 8);
            int dbOff = BitConverter.ToUInt16(d, 68), dbLen = BitConverter.ToUInt16(d, 70);
            string name = dbLen > 0 ? Encoding.Unicode.GetString(d, dbOff, dbLen * 2) : "master";
            try { db.Open(name); db.LoginDb = db.Db; }
            catch (Exception e) { w.Error(4060, "Cannot open database \"" + name + "\" requested by the login. " + e.Message); return; }
            packetSize = ps >= 512 && ps <= 32767 ? ps : 4096;
            w.Login(db.Db, packetSize);
        }

        static int Headers(byte[] d) { return d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0; }

        void Transaction(byte[] d, TokenWriter w)
        {
            int type = BitConverter.ToUInt16(d, Headers(d));
            db.SetWriter(w);
            try
            {
                if (type == 5) db.Begin();
                else if (type == 7) db.Commit();
                else if (type == 8 && db.TranCount > 0) db.Rollback();
                w.Done(0, 0, 0);
            }
            catch (Exception e) { db.Fail(e); }
        }

        // ---------- RPC ----------
        class Rd
        {
            public byte[] D; public int P;
            public int U8() { return D[P++]; }
            public int U16() { int v = BitConverter.ToUInt16(D, P); P += 2; return v; }
            public int I32() { int v = BitConverter.ToInt32(D, P); P += 4; return v; }
            public long I64() { long v = BitConverter.ToInt64(D, P); P += 8; return v; }
            public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(D, P, b, 0, n); P += n; return b; }
            public string Uni(int chars) { var s = Encoding.Unicode.GetString(D, P, chars * 2); P += chars * 2; return s; }
            public byte[] Plp()
            {
                long total = I64(); if (total == -1) return null;
                var ms = new MemoryStream();
                while (true) { int n = I32(); if (n == 0) break; ms.Write(D, P, n); P += n; }
                return ms.ToArray();
            }
            public long UInt(int n) { long v = 0; for (int i = 0; i < n; i++) v |= (long)D[P + i] << (8 * i); P += n; return v; }
        }

        void Rpc(byte[] d, TokenWriter w)
        {
            var r = new Rd { D = d, P = Headers(d) };
            db.SetWriter(w);
            try
            {
                int nl = r.U16();
                string proc = nl == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "#proc") : r.Uni(nl);
                r.U16();
                var names = new List<string>(); var vals = new List<object>(); var strs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                while (r.P < d.Length)
                {
                    if (d[r.P] == 0xFF || d[r.P] == 0xFE) break;
                    string pn = r.Uni(r.U8()); r.U8(); bool isStr;
                    vals.Add(Param(r, out isStr)); names.Add(pn);
                    if (isStr) strs.Add(pn);
                }
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    var ps = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 2; i < names.Count; i++) ps[names[i]] = vals[i];
                    db.Batch(Convert.ToString(vals[0]), w, ps, strs);
                }
                else { db.Proc(TSql.ObjName(proc), vals); }
            }
            catch (Exception e) { db.Fail(e); }
        }

        static readonly Encoding Gbk = CodePagesEncodingProvider.Instance.GetEncoding(936);

        static object Param(Rd r, out bool isStr)
        {
            int type = r.U8(); isStr = false;
            switch (type)
            {
                case 0x26: { r.U8(); int n = r.U8(); if (n == 0) return null; long v = r.UInt(n); return n == 1 ? v : n == 2 ? (short)v : n == 4 ? (long)(int)v : v; }
                case 0x68: { r.U8(); int n = r.U8(); return n == 0 ? null : (object)(r.U8() != 0); }
                case 0x6D: { r.U8(); int n = r.U8(); if (n == 0) return null; var b = r.Bytes(n); return n == 4 ? (double)BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0); }
                case 0x6E: { r.U8(); int n = r.U8(); if (n == 0) return null; if (n == 4) return r.I32() / 10000m; long hi = r.I32(); long lo = (uint)r.I32(); return ((hi << 32) | lo) / 10000m; }
                case 0x6F:
                    {
                        r.U8(); int n = r.U8(); if (n == 0) return null;
                        if (n == 4) { int dd = r.U16(), mi = r.U16(); return new DateTime(1900, 1, 1).AddDays(dd).AddMinutes(mi); }
                        int days = r.I32(); long t = (uint)r.I32();
                        return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(t * (double)TimeSpan.TicksPerSecond / 300.0 / 10000.0) * 10000);
                    }
                case 0x6A: case 0x6C:
                    {
                        r.U8(); r.U8(); int scale = r.U8(); int n = r.U8(); if (n == 0) return null;
                        int sign = r.U8(); var mag = new BigInteger(r.Bytes(n - 1).Concat(new byte[] { 0 }).ToArray());
                        decimal v = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
                        return sign == 0 ? -v : v;
                    }
                case 0x24: { r.U8(); int n = r.U8(); return n == 0 ? null : (object)new Guid(r.Bytes(16)); }
                case 0x28: { int n = r.U8(); return n == 0 ? null : (object)new DateTime(1, 1, 1).AddDays(r.UInt(3)); }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = r.U8(); int n = r.U8(); if (n == 0) return null;
                        int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        long t = r.UInt(tl); for (int i = scale; i < 7; i++) t *= 10;
                        if (type == 0x29) return new TimeSpan(t).ToString();
                        var dt = new DateTime(1, 1, 1).AddDays(r.UInt(3)).AddTicks(t);
                        if (type == 0x2B) dt = dt.AddMinutes((short)r.U16());
                        return dt;
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                    {
                        int max = r.U16(); r.Bytes(5); isStr = true;
                        byte[] b; if (max == 0xFFFF) b = r.Plp(); else { int n = r.U16(); b = n == 0xFFFF ? null : r.Bytes(n); }
                        if (b == null) return null;
                        return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(b) : Gbk.GetString(b);
                    }
                case 0xA5: case 0xAD:
                    {
                        int max = r.U16();
                        if (max == 0xFFFF) return r.Plp();
                        int n = r.U16(); return n == 0xFFFF ? null : r.Bytes(n);
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        r.I32(); if (type != 0x22) { r.Bytes(5); isStr = true; }
                        int n = r.I32(); if (n == -1) return null;
                        var b = r.Bytes(n);
                        return type == 0x22 ? (object)b : type == 0x63 ? Encoding.Unicode.GetString(b) : Gbk.GetString(b);
                    }
            }
            throw new SqlError(50000, "Parameter type 0x" + type.ToString("X2") + " is not supported by the SQL Server stand-in.");
        }
    }
}
