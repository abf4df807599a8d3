/*
 * Runs database-stored sync profiles one after another on a repeating interval, driven by a
 * Windows Forms timer. Each tick stops the timer, reloads every profile, and starts them in order.
 * An enabled profile syncs until its FinishedSync event moves the shared index on, while a
 * disabled one is skipped at once. When the list ends or a sync is cancelled, the timer restarts
 * for another interval. clSettings and clBrataVanCheck must be set before StartService is called,
 * and ServiceStateChanged tells listeners about status changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Resources;
using System.Windows.Forms;

namespace BrareNix
{
    public class ClassSyncService
    {
        /// <summary>
        /// Data Base
        /// </summary>
        public GarveZa.HsDatabase Database;
        /// <summary>
        /// Stringtable
        /// </summary>
        private ResourceManager rm = new ResourceManager("BrareNix.ResourceStringtable", typeof(FormStatus).Assembly);

        /// <summary>
        /// Locale settings
        /// </summary>
        public ClassSettings clSettings;
        /// <summary>
        /// ownLog
        /// </summary>
        public ServerLog Log;
        /// <summary>
        /// Lizenzprüfung, an jedes Profil weitergegeben
        /// </summary>
        public ClassBrataVanCheck clBrataVanCheck;

        #region Sync Timer/Profiles

        /// <summary>
        /// Read through ActualStatus; WaitState means the timer is counting down to the next pass.
        /// </summary>
        public enum SyncStatus
        {
            Stopped = 1,
            WaitState = 2,
            Running = 3,
            Error = 4,
            NoProfiles = 5,
        }

        public SyncStatus ActualStatus { get; private set; }

        /// <summary>
        /// Holds the profiles loaded at the last tick, and iActualIndex points at the one being
        /// handled; StartProfileSync and RunningProfile_FinishedSync share both.
        /// </summary>
        private List<BrataVanSyncProfile> lstProfiles;
        public BrataVanSyncProfile RunningProfile { get; private set; }
        private int iActualIndex;

        /// <summary>
        /// Used as a one-shot timer: the tick stops it, and it is only started again once a whole
        /// pass over the profiles has finished.
        /// </summary>
        private Timer tmSync = new Timer();

        public ClassSyncService()
        {
            RunningProfile = null;
            tmSync.Tick += TmSync_Tick;
            // MinValue shows that no run has been scheduled yet.
            NextServiceRun = DateTime.MinValue;
        }

        private void WriteLog(string sMessage)
        {
            if (Log != null)
            {
                Log.WriteMessage(sMessage);
            }
        }

        public event EventHandler ServiceStateChanged;

        private void OnServiceStateChanged()
        {
            if (ServiceStateChanged != null)
            {
                ServiceStateChanged(this, null);
            }
        }

        public void StartService()
        {
            // Stopping first makes the new interval count from now instead of from an earlier
            // start.
            if (tmSync != null && tmSync.Enabled)
            {
                tmSync.Stop();
            }

            // Profiles are loaded here only to check that at least one exists; the tick loads them
            // again.
            if (GetProfiles().Count > 0)
            {
                tmSync.Interval = clSettings.ServerSyncInterval;
                // With an interval of 60000 ms, the next run is one minute after the call.
                NextServiceRun = DateTime.Now.AddMilliseconds(clSettings.ServerSyncInterval);
                tmSync.Start();
                ActualStatus = SyncStatus.WaitState;
                WriteLog(rm.GetString("ServiceStartedLog"));
            }
            else
            {
                // The timer is not started, so the service stays idle until StartService or
                // RestartService is called again.
                ActualStatus = SyncStatus.NoProfiles;
            }
            OnServiceStateChanged();
        }

        public void RestartService()
        {
            StopService();
            StartService();
        }

        public void StopService()
        {
            // A running profile is cancelled first, so that a restart does not leave it syncing in
            // the background, and detached, so that its finish does not restart the stopped timer.
            if (RunningProfile != null && RunningProfile.SyncRunning)
            {
                RunningProfile.CancelSync();
                RunningProfile.FinishedSync -= RunningProfile_FinishedSync;
                RunningProfile = null;
            }

            if (tmSync != null && tmSync.Enabled)
            {
                tmSync.Stop();
            }
            ActualStatus = SyncStatus.Stopped;
            WriteLog(rm.GetString("ServiceStoppedLog"));
            OnServiceStateChanged();
        }

        public DateTime NextServiceRun { get; private set; }

        private void TmSync_Tick(object sender, EventArgs e)
        {
            // Stopping here prevents a second pass from starting while a profile is still syncing.
            tmSync.Stop();

            // Reloading on each tick picks up profiles that were added, removed or edited since
            // the last pass.
            lstProfiles = GetProfiles();

            iActualIndex = 0;

            if (lstProfiles.Count > 0)
            {
                ActualStatus = SyncStatus.Running;
                StartProfileSync(iActualIndex);
            }
            else
            {
                // The timer stays stopped in this case, and no ServiceStateChanged event is
                // raised.
                ActualStatus = SyncStatus.NoProfiles;
            }
        }

        private List<BrataVanSyncProfile> GetProfiles()
        {
            List<BrataVanSyncProfile> lstProfiles = new List<BrataVanSyncProfile>();

            DataSet dsProfiles = clSettings.Database.Query("SELECT id_profile FROM [P0100_Profiles] ");

            if (dsProfiles.Tables.Count > 0 && dsProfiles.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsProfiles.Tables[0].Rows)
                {
                    // Every profile shares the settings database and the licence-check object.
                    BrataVanSyncProfile clProfile = new BrataVanSyncProfile();
                    clProfile.Database = clSettings.Database;
                    clProfile.clBrataVanCheck = clBrataVanCheck;
                    clProfile.LoadProfile(Convert.ToInt32(dr["id_profile"]));
                    lstProfiles.Add(clProfile);
                }
            }

            return lstProfiles;
        }

        private void StartProfileSync(int iIndex)
        {
            RunningProfile = lstProfiles[iIndex];

            if (RunningProfile.SyncEnabled)
            {
                ActualStatus = SyncStatus.Running;
                // Removing the handler before adding it keeps it attached only once if the same
                // object is started again.
                RunningProfile.FinishedSync -= RunningProfile_FinishedSync;
                RunningProfile.FinishedSync += RunningProfile_FinishedSync;
                RunningProfile.StartSync();
            }
            else
            {
                ActualStatus = SyncStatus.WaitState;
                // Disabled profiles are skipped by recursion. With three profiles where the first
                // two are disabled, the calls go through index 1 and then start index 2.
                iActualIndex++;
                if (iActualIndex < lstProfiles.Count)
                {
                    StartProfileSync(iActualIndex);
                    // Returning here stops ServiceStateChanged from being raised a second time,
                    // because the nested call has already raised it.
                    return;
                }
                RunningProfile = null;
                NextServiceRun = DateTime.Now.AddMilliseconds(clSettings.ServerSyncInterval);
                tmSync.Start();
            }

            OnServiceStateChanged();
        }

        /// <summary>
        /// For three profiles, finishing index 1 starts index 2, and finishing index 2 moves the
        /// index to 3 and restarts the timer.
        /// </summary>
        private void RunningProfile_FinishedSync(object sender, EventArgs e)
        {
            ActualStatus = SyncStatus.WaitState;
            WriteLog(string.Format(rm.GetString("ProfileSyncLog"), RunningProfile.Name, RunningProfile.LastSyncResult.New, RunningProfile.LastSyncResult.Actualized, RunningProfile.LastSyncResult.Deleted));
            iActualIndex++;
            // A cancelled sync skips the rest of this pass, but the timer is still restarted.
            if (iActualIndex < lstProfiles.Count && !RunningProfile.SyncCancelled)
            {
                StartProfileSync(iActualIndex);
            }
            else
            {
                RunningProfile.FinishedSync -= RunningProfile_FinishedSync;
                RunningProfile = null;
                NextServiceRun = DateTime.Now.AddMilliseconds(clSettings.ServerSyncInterval);
                tmSync.Start();
                OnServiceStateChanged();
            }
        }

        public bool SyncRunning
        {
            get
            {
                // Returns false between passes, because RunningProfile is null then.
                return RunningProfile != null && RunningProfile.SyncRunning;
            }
        }

        public bool SyncCancelled
        {
            get
            {
                return RunningProfile != null && RunningProfile.SyncCancelled;
            }
        }

        public string LastSyncError
        {
            get
            {
                // Once a pass ends, RunningProfile is null, so the last profile's error is no
                // longer returned.
                if (RunningProfile != null)
                {
                    return RunningProfile.LastSyncError;
                }
                return string.Empty;
            }
        }

        #endregion
    }
}
