/*
 * Runs one sync profile while the dialog is open and reports its outcome. Showing the form
 * subscribes to the profile's FinishedSync event and starts the sync. The handler then shows an
 * error, a cancellation or the counts, logs the counts and enables the close button, which the
 * designer creates disabled. Both Cancel and any close attempt during a run request cancellation,
 * and closing is refused while the profile reports running.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;

namespace BrareNix
{
    /// <summary>
    /// Manuelle Synchronisierung eines Profils mit Fortschritt, Abbruch und Ergebnis
    /// </summary>
    public partial class FormSync : MetroForm
    {
        private readonly ResourceManager rm = new ResourceManager("BrareNix.ResourceStringtable", typeof(FormSync).Assembly);
        private ClassSettings clSettings;
        private BrataVanSyncProfile cspSync;
        private ServerLog Log;

        /// <summary>
        /// Synchronisierungsfenster für ein Profil
        /// </summary>
        /// <param name="clSettings">Einstellungen</param>
        /// <param name="cspSync">Zu synchronisierendes Profil</param>
        /// <param name="Log">Server Log</param>
        public FormSync(ClassSettings clSettings, BrataVanSyncProfile cspSync, ServerLog Log)
        {
            InitializeComponent();

            this.clSettings = clSettings;
            this.cspSync = cspSync;
            this.Log = Log;
        }

        // ************************************************************************** Synchronisierung beim Anzeigen starten
        private void FormSync_Shown(object sender, EventArgs e)
        {
            labelXstatus.Text = string.Format(rm.GetString("SyncRunning"), cspSync.Name);
            // Subscribing before StartSync lets a sync that finishes quickly still reach the
            // handler.
            cspSync.FinishedSync += CspSync_FinishedSync;
            cspSync.StartSync();
        }

        // ************************************************************************** Synchronisierung beendet
        private void CspSync_FinishedSync(object sender, EventArgs e)
        {
            // Unsubscribing keeps a later sync of the same profile object from updating this form.
            cspSync.FinishedSync -= CspSync_FinishedSync;

            // Switching from marquee to blocks at full value shows the bar as finished.
            progressBarXsync.Style = ProgressBarStyle.Blocks;
            progressBarXsync.Value = progressBarXsync.Maximum;

            // An error message takes precedence over cancellation, which takes precedence over the
            // result counts.
            if (cspSync.LastSyncError != string.Empty)
            {
                labelXstatus.Text = string.Format(rm.GetString("SyncFailed"), cspSync.LastSyncError);
            }
            else if (cspSync.SyncCancelled)
            {
                labelXstatus.Text = rm.GetString("SyncCancelledText");
            }
            else
            {
                labelXstatus.Text = string.Format(rm.GetString("SyncResult"), cspSync.LastSyncResult.New, cspSync.LastSyncResult.Actualized, cspSync.LastSyncResult.Deleted);
            }

            // The log line is written for every outcome, including errors and cancellation, with
            // whatever counts LastSyncResult holds.
            Log.WriteMessage(string.Format(rm.GetString("ProfileSyncLog"), cspSync.Name, cspSync.LastSyncResult.New, cspSync.LastSyncResult.Actualized, cspSync.LastSyncResult.Deleted));

            buttonXcancel.Enabled = false;
            buttonXclose.Enabled = true;
        }

        // ************************************************************************** Abbrechen
        private void buttonXcancel_Click(object sender, EventArgs e)
        {
            buttonXcancel.Enabled = false;
            cspSync.CancelSync();
        }

        // ************************************************************************** Schließen nur nach dem Ende der Synchronisierung
        private void FormSync_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cspSync.SyncRunning)
            {
                buttonXcancel.Enabled = false;
                cspSync.CancelSync();
                // The close is refused while the run is going; the dialog can close once the
                // profile no longer reports running.
                e.Cancel = true;
            }
        }
    }
}
