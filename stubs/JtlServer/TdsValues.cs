// Stand-in for JTL-Wawi's SQL Server: TDS tokens, typed RPC parameter values and result sets (MS-TDS).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace JtlServer
{
    /// <summary>Builds a TDS token stream.</summary>
    public class TokenWriter
    {
        readonly MemoryStream ms = new MemoryStream();
        readonly BinaryWriter w;
        long lastDone = -1;

        /// <summary>Creates an empty token stream.</summary>
        public TokenWriter() { w = new BinaryWriter(ms, Encoding.Unicode); }

        /// <summary>The underlying writer for row data.</summary>
        public BinaryWriter Out => w;

        /// <summary>The tokens written so far.</summary>
        public byte[] ToArray() => ms.ToArray();

        /// <summary>Writes a string with a one-byte character count.</summary>
        public void BVarChar(string s)
        {
            s = s ?? "";
            w.Write((byte)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        /// <summary>Writes a string with a two-byte character count.</summary>
        public void UsVarChar(string s)
        {
            w.Write((ushort)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        /// <summary>Writes a token with a two-byte length built by <paramref name="body"/>.</summary>
        void Token(byte token, Action body)
        {
            w.Write(token);
            long pos = ms.Position;
            w.Write((ushort)0);
            body();
            long end = ms.Position;
            ms.Position = pos;
            w.Write((ushort)(end - pos - 2));
            ms.Position = end;
        }

        /// <summary>ENVCHANGE with string values (database, packet size, reset ack).</summary>
        public void EnvChange(byte type, string newValue, string oldValue) => Token(0xE3, () => { w.Write(type); BVarChar(newValue); BVarChar(oldValue); });

        /// <summary>ENVCHANGE of the SQL collation.</summary>
        public void EnvChangeCollation(byte[] collation) => Token(0xE3, () => { w.Write((byte)7); w.Write((byte)collation.Length); w.Write(collation); w.Write((byte)0); });

        /// <summary>LOGINACK for TDS 7.4, server version 15.0.2000.</summary>
        public void LoginAck() => Token(0xAD, () => { w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 4 }); BVarChar("Microsoft SQL Server"); w.Write(new byte[] { 15, 0, 0x07, 0xD0 }); });

        /// <summary>ERROR token.</summary>
        public void Error(int number, byte cls, string message) => Token(0xAA, () =>
        {
            w.Write(number); w.Write((byte)1); w.Write(cls); UsVarChar(message); BVarChar("JtlServer"); BVarChar(""); w.Write(1);
        });

        /// <summary>RETURNSTATUS token.</summary>
        public void ReturnStatus(int value) { w.Write((byte)0x79); w.Write(value); }

        /// <summary>DONE, DONEPROC or DONEINPROC token.</summary>
        public void Done(byte token, ushort status, ushort curCmd, long rows)
        {
            lastDone = ms.Position;
            w.Write(token); w.Write(status); w.Write(curCmd); w.Write(rows);
        }

        /// <summary>Ends a SQL batch: the last DONE loses its "more" flag (or a DONE is added).</summary>
        public void EndBatch()
        {
            if (lastDone < 0) { Done(0xFD, 0, 0, 0); return; }
            byte[] b = ms.GetBuffer();
            b[lastDone + 1] &= 0xFE;
        }
    }

    /// <summary>Reads typed parameter values and writes SQLite results as TDS.</summary>
    public static class TdsValues
    {
        static readonly DateTime baseDate = new DateTime(1900, 1, 1);
        /// <summary>Collation SQL_Latin1_General_CP1_CI_AS (LCID 0x0409, flags, sort id 52).</summary>
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        #region Parameters

        /// <summary>Reads TYPE_INFO and value of one RPC parameter; the result fits an SQLite parameter.</summary>
        public static object ReadParameter(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x1F: return null;                                        // NULL
                case 0x30: return (long)r.ReadByte();                          // INT1
                case 0x32: return (long)r.ReadByte();                          // BIT
                case 0x34: return (long)r.ReadInt16();                         // INT2
                case 0x38: return (long)r.ReadInt32();                         // INT4
                case 0x7F: return r.ReadInt64();                               // INT8
                case 0x3B: return (double)r.ReadSingle();                      // FLT4
                case 0x3E: return r.ReadDouble();                              // FLT8
                // Date parameters become text to whole seconds, so the milliseconds a SQL Server
                // datetime keeps are dropped here.
                case 0x3D: return DateText(ReadDateTime(r, 8));                // DATETIME
                case 0x28: return r.ReadByte() == 0 ? null : DateText(ReadDate(r)); // DATEN
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:        // INTN, BITN, FLTN, DATETIMN, GUID
                    {
                        r.ReadByte();
                        int len = r.ReadByte();
                        if (len == 0) return null;
                        switch (type)
                        {
                            case 0x26: return len == 1 ? r.ReadByte() : len == 2 ? r.ReadInt16() : len == 4 ? r.ReadInt32() : r.ReadInt64();
                            case 0x68: return (long)r.ReadByte();
                            case 0x6D: return len == 4 ? r.ReadSingle() : r.ReadDouble();
                            case 0x6F: return DateText(ReadDateTime(r, len));
                            default: return new Guid(r.ReadBytes(16)).ToString();
                        }
                    }
                case 0x6A: case 0x6C:                                          // DECIMALN, NUMERICN
                    {
                        r.ReadByte(); r.ReadByte();
                        byte scale = r.ReadByte();
                        int len = r.ReadByte();
                        if (len == 0) return null;
                        bool positive = r.ReadByte() == 1;
                        var mag = new byte[16];
                        r.Read(mag, 0, len - 1);
                        var d = new decimal(BitConverter.ToInt32(mag, 0), BitConverter.ToInt32(mag, 4), BitConverter.ToInt32(mag, 8), !positive, scale);
                        // Decimal and numeric parameters are passed on as double, so digits beyond
                        // double precision are lost, unlike SQL Server, which keeps the exact
                        // decimal.
                        return (double)d;
                    }
                case 0x2A: case 0x29:                                          // DATETIME2N, TIMEN
                    {
                        byte scale = r.ReadByte();
                        int len = r.ReadByte();
                        if (len == 0) return null;
                        int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        var t = new byte[8];
                        r.Read(t, 0, tlen);
                        long ticks = BitConverter.ToInt64(t, 0) * (long)Math.Pow(10, 7 - scale);
                        // A time parameter is passed on as TimeSpan text, for example "13:45:00",
                        // not as a typed time value.
                        if (type == 0x29) return TimeSpan.FromTicks(ticks).ToString();
                        return DateText(ReadDate(r).AddTicks(ticks));
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // (N)VARCHAR, (N)CHAR, VARBINARY, BINARY
                    {
                        int max = r.ReadUInt16();
                        bool chars = type != 0xA5 && type != 0xAD, unicode = type == 0xE7 || type == 0xEF;
                        if (chars) r.ReadBytes(5);
                        byte[] data;
                        if (max == 0xFFFF)
                        {
                            if (r.ReadUInt64() == ulong.MaxValue) return null;
                            var ms = new MemoryStream();
                            for (int n; (n = r.ReadInt32()) != 0;) ms.Write(r.ReadBytes(n), 0, n);
                            data = ms.ToArray();
                        }
                        else
                        {
                            int len = r.ReadUInt16();
                            if (len == 0xFFFF) return null;
                            data = r.ReadBytes(len);
                        }
                        if (!chars) return data;
                        // Non-Unicode text is always decoded as code page 1252 and the collation
                        // sent with it is skipped, while SQL Server uses the code page of that
                        // collation.
                        return unicode ? Encoding.Unicode.GetString(data) : Encoding.GetEncoding(1252).GetString(data);
                    }
                default:
                    // Types not listed above, such as money or xml, are refused here, although SQL
                    // Server accepts them as parameters.
                    throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
            }
        }

        static DateTime ReadDate(BinaryReader r) => new DateTime(1, 1, 1).AddDays(r.ReadUInt16() | (r.ReadByte() << 16));

        static DateTime ReadDateTime(BinaryReader r, int len) => len == 4
            ? baseDate.AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16())
            : baseDate.AddDays(r.ReadInt32()).AddMilliseconds(r.ReadUInt32() * 10 / 3.0);

        /// <summary>Dates are kept in SQLite as 'yyyy-MM-dd HH:mm:ss' text.</summary>
        static string DateText(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        #endregion

        #region Results

        /// <summary>
        /// Every result column is sent as one of these seven kinds, so, for example, a decimal
        /// column arrives as float and a datetime2 column arrives as datetime, unlike SQL Server,
        /// which sends each column's declared type.
        /// </summary>
        enum Kind { Int4, Int8, Bit, Float, DateTime, NVarChar, NVarCharMax }

        /// <summary>Writes COLMETADATA and ROW tokens for the reader's rows; returns the row count.</summary>
        public static long WriteResult(SqliteDataReader reader, TokenWriter tw)
        {
            int n = reader.FieldCount;
            var decl = new string[n];
            var names = new string[n];
            for (int i = 0; i < n; i++)
            {
                decl[i] = (reader.GetDataTypeName(i) ?? "").ToUpperInvariant();
                names[i] = reader.GetName(i);
                // SQLite names an unaliased expression column by its own text, for example
                // "COUNT(*)", while SQL Server sends an empty name, so any name containing a
                // parenthesis is blanked.
                if (names[i].Contains("(")) names[i] = ""; // unnamed expression, as SQL Server gives it
            }
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[n];
                for (int i = 0; i < n; i++)
                {
                    try { row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i); }
                    catch (Exception ex) when (!(ex is SqliteException)) { row[i] = null; }
                }
                rows.Add(row);
            }

            var kinds = new Kind[n];
            for (int i = 0; i < n; i++) kinds[i] = ChooseKind(decl[i], rows, i);
            BinaryWriter w = tw.Out;
            w.Write((byte)0x81);
            w.Write((ushort)n);
            for (int i = 0; i < n; i++)
            {
                w.Write(0);              // user type
                w.Write((ushort)0x0009); // nullable, updatable unknown
                switch (kinds[i])
                {
                    case Kind.Int4: w.Write((byte)0x26); w.Write((byte)4); break;
                    case Kind.Int8: w.Write((byte)0x26); w.Write((byte)8); break;
                    case Kind.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
                    case Kind.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
                    case Kind.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                    default: w.Write((byte)0xE7); w.Write(kinds[i] == Kind.NVarChar ? (ushort)8000 : (ushort)0xFFFF); w.Write(Collation); break;
                }
                tw.BVarChar(names[i]);
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < n; i++) WriteValue(w, kinds[i], row[i]);
            }
            return rows.Count;
        }

        /// <summary>Column type from the declared SQLite type, else from the values (expressions).</summary>
        static Kind ChooseKind(string decl, List<object[]> rows, int col)
        {
            if (decl.Contains("BIGINT")) return Kind.Int8;
            if (decl.Contains("INT")) return Kind.Int4;
            if (decl.Contains("BIT") || decl == "BOOLEAN") return Kind.Bit;
            if (decl.Contains("DATE") || decl.Contains("TIME")) return Kind.DateTime;
            if (decl.Contains("DEC") || decl.Contains("NUM") || decl.Contains("REAL") || decl.Contains("FLOA") || decl.Contains("DOUB") || decl.Contains("MONEY")) return Kind.Float;
            bool isText = decl.Length > 0;
            Kind kind = Kind.NVarChar;
            bool typed = isText;
            foreach (object[] row in rows)
            {
                object v = row[col];
                if (v == null) continue;
                if (!typed)
                {
                    typed = true;
                    // A column with no declared type takes its kind from its first non-null value,
                    // so a column that is null in every row stays nvarchar, where SQL Server would
                    // report the expression's real type.
                    if (v is long || v is int) kind = Kind.Int4;
                    else if (v is double || v is decimal || v is float) return Kind.Float;
                    else if (v is DateTime) return Kind.DateTime;
                    else if (v is bool) return Kind.Bit;
                    else if (v is string t && Regex.IsMatch(t, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$")) return Kind.DateTime; // GETDATE(), MAX(dErstellt)
                }
                if (kind == Kind.Int4 && v is long l && (l > int.MaxValue || l < int.MinValue)) kind = Kind.Int8;
                if (kind == Kind.NVarChar && Convert.ToString(v, CultureInfo.InvariantCulture).Length > 4000) kind = Kind.NVarCharMax;
            }
            return kind;
        }

        /// <summary>The value in the column's type; null when it does not convert (so a row is never cut short).</summary>
        static object Normalize(Kind kind, object v)
        {
            var inv = CultureInfo.InvariantCulture;
            try
            {
                switch (kind)
                {
                    case Kind.Int4: return Convert.ToInt32(v, inv);
                    case Kind.Int8: return Convert.ToInt64(v, inv);
                    case Kind.Bit: return v is string s ? s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) : Convert.ToBoolean(v, inv);
                    case Kind.Float: return Convert.ToDouble(v, inv);
                    case Kind.DateTime: return v is DateTime ? v : DateTime.Parse(Convert.ToString(v, inv), inv);
                    default: return v is byte[] b ? BitConverter.ToString(b) : Convert.ToString(v, inv);
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return null;
            }
        }

        static void WriteValue(BinaryWriter w, Kind kind, object v)
        {
            v = v == null ? null : Normalize(kind, v);
            if (v == null)
            {
                if (kind == Kind.NVarChar) w.Write((ushort)0xFFFF);
                else if (kind == Kind.NVarCharMax) w.Write(ulong.MaxValue);
                else w.Write((byte)0);
                return;
            }
            switch (kind)
            {
                case Kind.Int4: w.Write((byte)4); w.Write((int)v); break;
                case Kind.Int8: w.Write((byte)8); w.Write((long)v); break;
                case Kind.Bit: w.Write((byte)1); w.Write((bool)v); break;
                case Kind.Float: w.Write((byte)8); w.Write((double)v); break;
                case Kind.DateTime:
                    {
                        var d = (DateTime)v;
                        w.Write((byte)8);
                        w.Write((d.Date - baseDate).Days);
                        // The time of day is counted in units of 1/300 second, as in SQL Server's
                        // datetime, and is capped at 25919999, which is 24 × 3600 × 300 − 1, the
                        // last unit of the day.
                        w.Write((uint)Math.Min(Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3), 25919999));
                        break;
                    }
                default:
                    {
                        byte[] b = Encoding.Unicode.GetBytes((string)v);
                        if (kind == Kind.NVarChar) w.Write((ushort)b.Length);
                        else
                        {
                            w.Write((ulong)b.Length);
                            if (b.Length > 0) w.Write(b.Length);
                        }
                        w.Write(b);
                        if (kind == Kind.NVarCharMax) w.Write(0);
                        break;
                    }
            }
        }

        #endregion
    }
}
