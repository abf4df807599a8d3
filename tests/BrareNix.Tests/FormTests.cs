/*
 * Drives the status window, the sync, settings and about dialogs, and ClassSyncService together on
 * a real message loop, so a display is needed. Controls and private fields are reached by name
 * through StandIns.Field, so renaming one breaks these tests at run time. Modal dialogs are driven
 * from a Shown handler or a Forms timer, because ShowDialog and the invoked click handler block
 * until the dialog closes. Background results are awaited with StandIns.WaitFor, which keeps
 * pumping messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Xunit;

namespace BrareNix.Tests
{
    /// <summary>
    /// The status window, the dialogs and the background service as the program joins them (needs DISPLAY)
    /// </summary>
    public class FormTests : IDisposable
    {
        private readonly StandIns siStandIns = new StandIns();
        private readonly ClassBrataVanCheck clCheck;
        private readonly ClassSyncService clService;

        public FormTests()
        {
            // The licence status is read once before the service and the forms use clCheck;
            // without a licence it stays Demo, which the status and about tests expect.
            clCheck = new ClassBrataVanCheck(siStandIns.clSettings);
            clCheck.UpdateLicenseStatus();
            clService = new ClassSyncService { clSettings = siStandIns.clSettings, Log = new ServerLog(), clBrataVanCheck = clCheck };
        }

        public void Dispose()
        {
            // The service is stopped before the per-test files are deleted, so its timer can't
            // start a run against a removed database.
            clService.StopService();
            siStandIns.Dispose();
        }

        [Fact]
        public void StatusWindowListsProfilesSortsByColumnAndShowsState()
        {
            // Started with no saved profiles, the status bar reports "Keine Profile" and the demo
            // panel is shown.
            clService.StartService();
            FormStatus frmStatus = new FormStatus(siStandIns.clSettings, clCheck, clService, new ServerLog());
            frmStatus.Show();
            Application.DoEvents();
            Assert.Contains("Keine Profile", StandIns.Field<LabelItem>(frmStatus, "labelItemStatusLeft").Text);
            Assert.True(StandIns.Field<PanelEx>(frmStatus, "panelExDemo").Visible);
            Assert.Equal("DEMO-Version", StandIns.Field<PanelEx>(frmStatus, "panelExDemo").Text);

            foreach (string sName in new[] { "Beta", "Alpha", "Gamma" })
            {
                siStandIns.NewProfile(sName).SaveProfile();
            }
            // The service is restarted after saving so it picks up the new profiles; ReloadAll
            // then rebuilds the tree from the database.
            clService.StartService();
            frmStatus.ReloadAll();
            AdvTree advTree = StandIns.Field<AdvTree>(frmStatus, "advTreeMain");
            // Profiles saved as Beta, Alpha, Gamma are listed by name, ascending.
            Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, advTree.Nodes.Cast<Node>().Select(n => n.Text));
            // The fourth cell reads "Noch nie" for a profile that has never synced.
            Assert.Equal("Noch nie", advTree.Nodes[0].Cells[3].Text);
            Assert.Contains("Wartet", StandIns.Field<LabelItem>(frmStatus, "labelItemStatusLeft").Text);

            // Setting SortDirection alone doesn't reorder the nodes; Sort has to be called.
            advTree.Columns[0].SortDirection = eSortDirection.Descending;
            advTree.Columns[0].Sort();
            Assert.Equal(new[] { "Gamma", "Beta", "Alpha" }, advTree.Nodes.Cast<Node>().Select(n => n.Text));
            frmStatus.Close();
        }

        [Fact]
        public void ManualSyncShowsCountsAndStoresTheTime()
        {
            BrataVanSyncProfile cspProfile = siStandIns.NewProfile();
            cspProfile.SaveProfile();
            FormSync frmSync = new FormSync(siStandIns.clSettings, cspProfile, new ServerLog());
            frmSync.Show();
            // FormSync starts the sync when shown and enables the close button only when it is
            // done, so waiting on that button means the run has finished.
            StandIns.WaitFor(() => StandIns.Field<ButtonX>(frmSync, "buttonXclose").Enabled);
            // The fresh JTL data yields 8 new contacts in an empty Exchange folder, and nothing
            // updated or deleted.
            Assert.Equal("Synchronisierung abgeschlossen: 8 neu, 0 aktualisiert, 0 gelöscht.", StandIns.Field<LabelX>(frmSync, "labelXstatus").Text);
            frmSync.Close();

            // Reloading into a new object shows that LastSync was written to the database, not
            // only kept in memory.
            BrataVanSyncProfile cspLoaded = new BrataVanSyncProfile { Database = siStandIns.clSettings.Database };
            cspLoaded.LoadProfile(cspProfile.ProfileID);
            Assert.NotEqual(DateTime.MinValue, cspLoaded.LastSync);
        }

        [Fact]
        public void SettingsDialogStoresTheIntervalAndTheServiceFollowsIt()
        {
            siStandIns.NewProfile().SaveProfile();
            FormSettings frmSettings = new FormSettings(siStandIns.clSettings);
            // ShowDialog blocks until the dialog closes, so the value is checked and changed, and
            // OK is clicked, from the Shown handler.
            frmSettings.Shown += (s, e) =>
            {
                DevComponents.Editors.IntegerInput iiInterval = StandIns.Field<DevComponents.Editors.IntegerInput>(frmSettings, "integerInputSyncInterval");
                // The default stored interval of 300000 appears as 5 in the dialog, and 2 is
                // stored as 120000, so the dialog shows minutes of a millisecond value.
                Assert.Equal(5, iiInterval.Value);
                iiInterval.Value = 2;
                StandIns.Field<ButtonX>(frmSettings, "buttonXOK").PerformClick();
            };
            Assert.Equal(DialogResult.OK, frmSettings.ShowDialog());

            ClassSettings clLoaded = new ClassSettings();
            // This is the same settings file siStandIns loaded, so a new ClassSettings reads what
            // the dialog saved.
            clLoaded.Load(Path.Combine(siStandIns.sTempDir, "ContactSync.cid"));
            Assert.Equal(120000, clLoaded.ServerSyncInterval);
            clService.RestartService();
            Assert.Equal(ClassSyncService.SyncStatus.WaitState, clService.ActualStatus);
            // After RestartService the next run is about 120 s away; the range 110 to 121 leaves
            // room for the time the test itself takes.
            Assert.InRange((clService.NextServiceRun - DateTime.Now).TotalSeconds, 110, 121);
        }

        [Fact]
        public void AboutShowsVersionAndDemoLicence()
        {
            FormAbout frmAbout = new FormAbout(clCheck);
            frmAbout.Show();
            // The version label must contain the assembly version as Version.ToString formats it.
            Assert.Contains(typeof(FormAbout).Assembly.GetName().Version.ToString(), StandIns.Field<LabelX>(frmAbout, "labelXversion").Text);
            Assert.Equal("Demo", StandIns.Field<LabelX>(frmAbout, "labelXstatusValue").Text);
            // With no licence, the expiry date shows as "-".
            Assert.Equal("-", StandIns.Field<LabelX>(frmAbout, "labelXexpiresValue").Text);
            frmAbout.Close();
        }

        [Fact]
        public void ServiceRunsEnabledProfilesOnItsIntervalAndLogs()
        {
            // The log file is shared and holds one day's lines, so a unique name keeps lines from
            // earlier runs from matching.
            BrataVanSyncProfile cspProfile = siStandIns.NewProfile("Dienst " + Guid.NewGuid().ToString("N"));
            cspProfile.SaveProfile();
            BrataVanSyncProfile cspDisabled = siStandIns.NewProfile("Aus");
            cspDisabled.SyncEnabled = false;
            cspDisabled.SaveProfile();
            // With 300 in the same millisecond unit, runs follow each other quickly.
            siStandIns.clSettings.ServerSyncInterval = 300;
            // As in the program, whose tray menu installs it: profile callbacks come back on this thread
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            clService.StartService();
            Assert.Equal(ClassSyncService.SyncStatus.WaitState, clService.ActualStatus);

            // The log sits under the common application data folder with the current date in its
            // name, not in the temporary test directory.
            string sLog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BrataVan-ContactSync", "Logs", string.Format("BrataVan-ContactSync log {0:yyyy-MM-dd}.txt", DateTime.Now));
            string sExpected = string.Format("\"{0}\" synchronisiert: 8 neu, 0 aktualisiert, 0 gelöscht", cspProfile.Name);
            StandIns.WaitFor(() => File.Exists(sLog) && File.ReadAllText(sLog).Contains(sExpected));
            Assert.Contains(sExpected, File.ReadAllText(sLog));
            // The disabled profile is skipped, so it never gets a "synchronisiert" line.
            Assert.DoesNotContain("\"Aus\" synchronisiert", File.ReadAllText(sLog));

            // Stopped while a profile syncs, the service stays stopped once that profile has finished
            StandIns.WaitFor(() => clService.SyncRunning);
            BrataVanSyncProfile cspRunning = clService.RunningProfile;
            clService.StopService();
            StandIns.WaitFor(() => !cspRunning.SyncRunning);
            Assert.Equal(ClassSyncService.SyncStatus.Stopped, clService.ActualStatus);
            // The sync timer must stay off; the finished run doesn't switch it back on.
            Assert.False(StandIns.Field<Timer>(clService, "tmSync").Enabled);
        }

        [Fact]
        public void EditedProfileKeepsItsSourcesOnClientRefreshAndCancelDropsTheChanges()
        {
            BrataVanSyncProfile cspProfile = siStandIns.NewProfile();
            // The stored source is checked again after the client refresh.
            cspProfile.SyncSources.Add("Amazon");
            cspProfile.SaveProfile();
            FormStatus frmStatus = new FormStatus(siStandIns.clSettings, clCheck, clService, new ServerLog());
            frmStatus.Show();
            AdvTree advTree = StandIns.Field<AdvTree>(frmStatus, "advTreeMain");
            // Selects the only profile in the tree for the edit handler to act on.
            advTree.SelectedNode = advTree.Nodes[0];

            // In the dialog: refresh the clients, then pick the other client and cancel
            string[] sCheckedAfterRefresh = null;
            // A Forms timer ticks on this thread, so it keeps running inside the modal dialog's
            // message loop; it polls every 100 ms until FormProfile is open.
            Timer tmDialog = new Timer { Interval = 100 };
            tmDialog.Tick += (s, e) =>
            {
                FormProfile frmProfile = Application.OpenForms.OfType<FormProfile>().FirstOrDefault();
                if (frmProfile == null) return;
                tmDialog.Stop();
                StandIns.Field<ButtonX>(frmProfile, "buttonXjtlRefreshClients").PerformClick();
                sCheckedAfterRefresh = StandIns.Field<AdvTree>(frmProfile, "advTreeSources").CheckedNodes.Select(n => n.Text).ToArray();
                // Picks the second client, then cancels, so the change must not reach the profile.
                StandIns.Field<DevComponents.DotNetBar.Controls.ComboBoxEx>(frmProfile, "comboBoxExJtlClient").SelectedIndex = 1;
                StandIns.Field<ButtonX>(frmProfile, "buttonXcancel").PerformClick();
            };
            tmDialog.Start();
            // Calls the private click handler by its name through reflection; it returns only
            // after the timer has cancelled the dialog.
            typeof(FormStatus).GetMethod("buttonItemEditSyncProfile_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(frmStatus, new object[] { null, EventArgs.Empty });

            Assert.Equal(new[] { "Amazon" }, sCheckedAfterRefresh);
            // The list's profile, which a manual sync runs, still holds the stored client
            Assert.Equal("eazybusiness", ((BrataVanSyncProfile)advTree.Nodes[0].Tag).JtlClient);
            frmStatus.Close();
        }
    }
}
