// Stand-in for JTL-Wawi's Microsoft SQL Server: a small TDS server on 127.0.0.1 whose databases are
// SQLite files made from the seed SQL in seed/. Start: JtlServer.exe [port] [dataDir].
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Mono.Data.Sqlite;

namespace JtlServer
{
    /// <summary>Entry point: prepares the databases and accepts TDS connections.</summary>
    public static class Program
    {
        /// <summary>The only login the server accepts (as in the seed).</summary>
        public const string LoginUser = "sa", LoginPassword = "JtlWawi2026!";

        /// <summary>The database used when the login names none.</summary>
        public const string MainDatabase = "eazybusiness";

        static readonly Dictionary<string, string> databases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Starts the server: args = [port] [dataDir].</summary>
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string dataDir = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(baseDir, "data"));
            Directory.CreateDirectory(dataDir);
            foreach (string seed in Directory.GetFiles(Path.Combine(baseDir, "seed"), "*.sql"))
            {
                string name = Path.GetFileNameWithoutExtension(seed), file = Path.Combine(dataDir, name + ".sqlite");
                if (!File.Exists(file))
                {
                    string tmp = file + ".tmp";
                    File.Delete(tmp);
                    using (var con = new SqliteConnection("Data Source=" + tmp))
                    using (var cmd = new SqliteCommand(File.ReadAllText(seed), con))
                    {
                        con.Open();
                        cmd.ExecuteNonQuery();
                    }
                    File.Move(tmp, file);
                }
            }
            foreach (string file in Directory.GetFiles(dataDir, "*.sqlite"))
                databases[Path.GetFileNameWithoutExtension(file)] = file;

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("JtlServer listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new TdsSession(client).Run()) { IsBackground = true }.Start();
            }
        }

        /// <summary>Returns the database's proper name, or null when there is no such database.</summary>
        public static string FindDatabase(string name)
        {
            if (string.IsNullOrEmpty(name)) name = MainDatabase;
            foreach (string key in databases.Keys)
                if (string.Equals(key, name, StringComparison.OrdinalIgnoreCase)) return key;
            return null;
        }

        /// <summary>Opens a new SQLite connection to the named (existing) database.</summary>
        public static SqliteConnection OpenDatabase(string name)
        {
            var con = new SqliteConnection("Data Source=" + databases[name]);
            con.Open();
            using (var cmd = new SqliteCommand("PRAGMA busy_timeout = 5000", con)) cmd.ExecuteNonQuery();
            return con;
        }
    }
}
