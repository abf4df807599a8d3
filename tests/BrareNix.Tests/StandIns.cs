using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using GarveZa;

// EWS_STANDIN_DIR is one value per process, so the tests run one after another
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BrareNix.Tests
{
    /// <summary>
    /// Starts the stand-ins for one test: the JTL TDS server on a free port with fresh data, the
    /// Exchange store as a fresh copy of the seed, and a fresh settings database.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        public readonly string sTempDir = Path.Combine(Path.GetTempPath(), "brarenix-test-" + Guid.NewGuid().ToString("N"));
        public readonly int iJtlPort;
        public readonly ClassSettings clSettings = new ClassSettings();
        private readonly Process pJtl;

        public StandIns()
        {
            string sRoot = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(sRoot, "BrataVan-ContactSync.sln")))
            {
                sRoot = Path.GetDirectoryName(sRoot);
            }
            CopyDirectory(Path.Combine(sRoot, "stubs", "Exchange", "seed"), Path.Combine(sTempDir, "ews"));
            Environment.SetEnvironmentVariable("EWS_STANDIN_DIR", Path.Combine(sTempDir, "ews"));

            TcpListener tlFree = new TcpListener(IPAddress.Loopback, 0);
            tlFree.Start();
            iJtlPort = ((IPEndPoint)tlFree.LocalEndpoint).Port;
            tlFree.Stop();
            pJtl = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JtlServer.exe"), iJtlPort, Path.Combine(sTempDir, "jtl")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string sLine;
            while ((sLine = pJtl.StandardOutput.ReadLine()) != null && !sLine.Contains("listening"))
            {
            }

            clSettings.Load(Path.Combine(sTempDir, "ContactSync.cid"));
        }

        /// <summary>
        /// A profile with the values a user types in to reach the stand-ins
        /// </summary>
        public BrataVanSyncProfile NewProfile(string sName = "Testprofil")
        {
            return new BrataVanSyncProfile
            {
                Database = clSettings.Database,
                clBrataVanCheck = new ClassBrataVanCheck(clSettings),
                Name = sName,
                ExchangeServer = "localhost",
                ExchangeEmail = "anna.becker@brarenix.test",
                ExchangeUserPassword = "Kontakte2026!",
                JtlServer = "127.0.0.1," + iJtlPort,
                JtlClient = "eazybusiness",
                JtlUser = "sa",
                JtlPassword = "JtlWawi2026!",
                SyncLimit = 0
            };
        }

        /// <summary>
        /// Direct access to a JTL database of the stand-in, through the SQL Server path
        /// </summary>
        public HsDatabase Jtl(string sDatabase = "eazybusiness")
        {
            return new HsDatabase { DbType = HsDatabase.DatabaseType.SQLServer, Server = "127.0.0.1," + iJtlPort, Database = sDatabase, User = "sa", Password = "JtlWawi2026!" };
        }

        /// <summary>
        /// Pumps the message loop until the condition holds (or 30 s pass)
        /// </summary>
        public static void WaitFor(Func<bool> fCondition)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!fCondition() && sw.Elapsed.TotalSeconds < 30)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs a sync and waits for FinishedSync
        /// </summary>
        public static void Sync(BrataVanSyncProfile cspProfile)
        {
            bool bFinished = false;
            EventHandler ehFinished = (s, e) => bFinished = true;
            cspProfile.FinishedSync += ehFinished;
            cspProfile.StartSync();
            WaitFor(() => bFinished);
            cspProfile.FinishedSync -= ehFinished;
        }

        /// <summary>
        /// Reads a private field of a form or class
        /// </summary>
        public static T Field<T>(object oOwner, string sName)
        {
            return (T)oOwner.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(oOwner);
        }

        private static void CopyDirectory(string sFrom, string sTo)
        {
            Directory.CreateDirectory(sTo);
            foreach (string sFile in Directory.GetFiles(sFrom))
            {
                File.Copy(sFile, Path.Combine(sTo, Path.GetFileName(sFile)));
            }
            foreach (string sDir in Directory.GetDirectories(sFrom))
            {
                CopyDirectory(sDir, Path.Combine(sTo, Path.GetFileName(sDir)));
            }
        }

        public void Dispose()
        {
            try
            {
                pJtl.Kill();
                pJtl.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            Directory.Delete(sTempDir, true);
        }
    }
}
