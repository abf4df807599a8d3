// Stand-in for JTL-Wawi's SQL Server: one client connection speaking TDS 7.4 (MS-TDS), answered from SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace JtlServer
{
    /// <summary>Serves one TDS connection: PRELOGIN, LOGIN7, SQL batches, RPC sp_executesql, attention.</summary>
    public class TdsSession
    {
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        const byte TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF;

        readonly TcpClient client;
        readonly NetworkStream net;
        int packetSize = 4096;
        string loginDatabase, database;
        SqliteConnection sqlite;

        /// <summary>Creates the session for an accepted client.</summary>
        public TdsSession(TcpClient client)
        {
            this.client = client;
            net = client.GetStream();
        }

        /// <summary>Reads and answers messages until the client goes away.</summary>
        public void Run()
        {
            try
            {
                while (true)
                {
                    byte[] msg = ReadMessage(out byte type, out byte status);
                    if (msg == null) break;
                    if ((status & 0x02) != 0) continue; // message ignored by the client
                    var w = new TokenWriter();
                    // A reset here only returns to the login database, while SQL Server's
                    // connection reset also clears session state such as SET options and temporary
                    // tables.
                    if ((status & 0x18) != 0 && sqlite != null) ResetConnection(w);
                    switch (type)
                    {
                        case 0x12: Send(PreloginResponse()); break;
                        case 0x10: if (!Login(msg, w)) { Send(w.ToArray()); return; } break;
                        case 0x01: Batch(msg, w); break;
                        case 0x03: Rpc(msg, w); break;
                        // Each request runs to its end before the next message is read, so an
                        // attention only gets its acknowledgement here and cancels nothing,
                        // whereas SQL Server stops the running request.
                        case 0x06: w.Done(TokDone, DoneAttn, 0, 0); break;
                        default:
                            w.Error(50000, 16, "Request type " + type + " is not supported by this server.");
                            w.Done(TokDone, DoneError, 0, 0);
                            break;
                    }
                    if (type != 0x12) Send(w.ToArray());
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                sqlite?.Dispose();
                client.Close();
            }
        }

        #region Packets

        byte[] ReadExact(int n)
        {
            var buf = new byte[n];
            for (int off = 0; off < n;)
            {
                int r = net.Read(buf, off, n - off);
                if (r <= 0) return null;
                off += r;
            }
            return buf;
        }

        /// <summary>Reads packets up to the end of a message; null at end of stream.</summary>
        byte[] ReadMessage(out byte type, out byte status)
        {
            var ms = new MemoryStream();
            type = status = 0;
            for (bool first = true; ; first = false)
            {
                byte[] h = ReadExact(8);
                byte[] body = h == null ? null : ReadExact(((h[2] << 8) | h[3]) - 8);
                if (body == null) return null;
                if (first) type = h[0];
                status |= h[1];
                ms.Write(body, 0, body.Length);
                if ((h[1] & 0x01) != 0) return ms.ToArray();
            }
        }

        /// <summary>Sends a tabular result (type 4) in packets of the negotiated size.</summary>
        void Send(byte[] data)
        {
            int max = packetSize - 8, off = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                var p = new byte[n + 8];
                p[0] = 0x04; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = id++;
                Buffer.BlockCopy(data, off, p, 8, n);
                net.Write(p, 0, p.Length);
                off += n;
            } while (off < data.Length);
        }

        #endregion

        #region Login

        /// <summary>
        /// ENCRYPTION is answered as not supported, so a client that requires encryption cannot
        /// connect, unlike SQL Server, which can negotiate TLS.
        /// </summary>
        static byte[] PreloginResponse()
        {
            // Options VERSION, ENCRYPTION (ENCRYPT_NOT_SUP), INSTOPT, THREADID (empty), MARS (off).
            byte[][] values = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            var ms = new MemoryStream();
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                ms.Write(new[] { (byte)i, (byte)(offset >> 8), (byte)offset, (byte)0, (byte)values[i].Length }, 0, 5);
                offset += values[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (byte[] v in values) ms.Write(v, 0, v.Length);
            return ms.ToArray();
        }

        /// <summary>Checks LOGIN7 and answers LOGINACK etc. or the error; false when the login failed.</summary>
        bool Login(byte[] m, TokenWriter w)
        {
            string Field(int pos, bool password = false)
            {
                int off = BitConverter.ToUInt16(m, pos), len = BitConverter.ToUInt16(m, pos + 2) * 2;
                var b = new byte[len];
                Array.Copy(m, off, b, 0, len);
                if (password)
                    for (int i = 0; i < len; i++)
                    {
                        int x = b[i] ^ 0xA5;
                        b[i] = (byte)(((x << 4) & 0xF0) | (x >> 4));
                    }
                return Encoding.Unicode.GetString(b);
            }
            string user = Field(40), password = Field(44, true), db = Field(68);
            // Only the one fixed login is accepted here, while SQL Server checks the login against
            // its own logins.
            if (!string.Equals(user, Program.LoginUser, StringComparison.OrdinalIgnoreCase) || password != Program.LoginPassword)
            {
                w.Error(18456, 14, "Login failed for user '" + user + "'.");
                w.Done(TokDone, DoneError, 0, 0);
                return false;
            }
            string found = Program.FindDatabase(db);
            if (found == null)
            {
                w.Error(4060, 11, "Cannot open database \"" + db + "\" requested by the login. The login failed.");
                w.Done(TokDone, DoneError, 0, 0);
                return false;
            }
            int requested = BitConverter.ToInt32(m, 8);
            loginDatabase = database = found;
            sqlite = Program.OpenDatabase(found);
            w.EnvChange(1, found, "master");
            w.EnvChangeCollation(TdsValues.Collation);
            w.LoginAck();
            if (requested >= 512 && requested <= 32767)
            {
                w.EnvChange(4, requested.ToString(CultureInfo.InvariantCulture), packetSize.ToString(CultureInfo.InvariantCulture));
                packetSize = requested;
            }
            w.Done(TokDone, 0, 0, 0);
            return true;
        }

        /// <summary>Pooled connection reused: back to the login database, acknowledged.</summary>
        void ResetConnection(TokenWriter w)
        {
            if (database != loginDatabase)
            {
                sqlite.Dispose();
                sqlite = Program.OpenDatabase(database = loginDatabase);
            }
            w.EnvChange(18, null, null);
        }

        #endregion

        #region Requests

        static int SkipAllHeaders(byte[] m) => m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0;

        void Batch(byte[] m, TokenWriter w)
        {
            int start = SkipAllHeaders(m);
            string sql = Encoding.Unicode.GetString(m, start, m.Length - start);
            Execute(sql, new Dictionary<string, object>(), w, false);
            w.EndBatch();
        }

        void Rpc(byte[] m, TokenWriter w)
        {
            var r = new BinaryReader(new MemoryStream(m, SkipAllHeaders(m), m.Length - SkipAllHeaders(m)), Encoding.Unicode);
            int nameLen = r.ReadUInt16();
            string proc = nameLen == 0xFFFF ? "#" + r.ReadUInt16() : Encoding.Unicode.GetString(r.ReadBytes(nameLen * 2));
            r.ReadUInt16(); // option flags
            var values = new List<KeyValuePair<string, object>>();
            try
            {
                while (r.BaseStream.Position < r.BaseStream.Length)
                {
                    string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                    // The status flags are ignored and no RETURNVALUE token is ever written, so
                    // output parameters get nothing back, unlike SQL Server.
                    r.ReadByte(); // status flags
                    values.Add(new KeyValuePair<string, object>(name, TdsValues.ReadParameter(r)));
                }
            }
            catch (Exception ex)
            {
                w.Error(50000, 16, "Parameter could not be read: " + ex.Message);
                w.Done(TokDoneProc, DoneError, 0, 0);
                return;
            }
            // Only sp_executesql, by name or as procedure id 10, runs here; any other procedure
            // gets error 2812, where SQL Server would execute it.
            if ((proc != "#10" && !proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase)) || values.Count == 0)
            {
                w.Error(2812, 16, "Could not find stored procedure '" + proc + "'.");
                w.Done(TokDoneProc, DoneError, 0, 0);
                return;
            }
            var pars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 2; i < values.Count; i++) pars[values[i].Key] = values[i].Value;
            bool ok = Execute(Convert.ToString(values[0].Value), pars, w, true);
            if (ok) w.ReturnStatus(0);
            w.Done(TokDoneProc, ok ? (ushort)0 : DoneError, 0, 0);
        }

        /// <summary>Runs each statement of the batch on SQLite and writes its results; false after an error.</summary>
        bool Execute(string sql, Dictionary<string, object> pars, TokenWriter w, bool inProc)
        {
            byte done = inProc ? TokDoneInProc : TokDone;
            try
            {
                foreach (string stmt in TSql.Translate(sql))
                {
                    string verb = Regex.Match(stmt, @"^\w+").Value.ToUpperInvariant();
                    // SET statements are only acknowledged with a DONE and change nothing, whereas
                    // SQL Server applies the option to the session.
                    if (verb == "SET")
                    {
                        w.Done(done, DoneMore, 0, 0);
                        continue;
                    }
                    using (var cmd = new SqliteCommand(stmt, sqlite))
                    {
                        foreach (var p in pars)
                            if (Regex.IsMatch(stmt, Regex.Escape(p.Key) + @"(?![\w@#$])", RegexOptions.IgnoreCase))
                                cmd.Parameters.Add(new SqliteParameter(p.Key, p.Value ?? DBNull.Value));
                        using (SqliteDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.FieldCount > 0)
                            {
                                long rows = TdsValues.WriteResult(reader, w);
                                w.Done(done, DoneMore | DoneCount, 0xC1, rows);
                            }
                            else
                            {
                                ushort cur = verb == "INSERT" ? (ushort)0xC3 : verb == "DELETE" ? (ushort)0xC4 : verb == "UPDATE" ? (ushort)0xC5 : (ushort)0;
                                int n = reader.RecordsAffected;
                                w.Done(done, cur != 0 ? (ushort)(DoneMore | DoneCount) : DoneMore, cur, cur != 0 ? Math.Max(n, 0) : 0);
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                w.Error(50000, 16, ex.Message.Replace("\r", "").Replace("\n", ": "));
                w.Done(done, DoneError, 0, 0);
                return false;
            }
        }

        #endregion
    }
}
