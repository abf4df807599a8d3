/*
 * Keeps a list of sync profiles in sync with the profile table and shows service and licence state
 * around it. ReloadAll is the main refresh: it rebuilds profile nodes, then writes each node's
 * status and the status-bar text from the sync service, then the licence banner, then toolbar
 * enablement. Each tree node carries its BrataVanSyncProfile in Tag, and handlers cast it back to
 * edit, delete or sync that profile. Handlers that open a dialog stop the service first and start
 * it again afterwards only if buttonItemServiceStatus.Tag is true. Column widths, order, sort and
 * window bounds are copied into the shared settings, which are saved on close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using Microsoft.Exchange.WebServices.Data;

namespace BrareNix
{
    public partial class FormStatus : MetroForm
    {
        /// <summary>
        /// All user-visible texts, including status-bar and banner texts, are looked up by key in
        /// this resource table.
        /// </summary>
        private readonly ResourceManager rm = new ResourceManager("BrareNix.ResourceStringtable", typeof(FormStatus).Assembly);
        ClassSettings clSettings = new ClassSettings();
        ClassBrataVanCheck clBrataVanCheck;
        ClassSyncService clSyncService = new ClassSyncService();
        ServerLog Log = new ServerLog();
        /// <summary>
        /// True while the list is being rebuilt; advTreeMain_ColumnResized checks it so widths
        /// applied from settings during loading are not copied back over the stored ones.
        /// </summary>
        private bool bReload = false;
        /// <summary>
        /// Cleared by ReloadSyncStatus while the service reports Running; SetToolbarButtons and
        /// Item_MouseUp read it to disable manual sync during a service run.
        /// </summary>
        private bool bManualEnabled = true;

        /// <summary>
        /// Built once in FormStatus_Load and attached to each new profile node in ReloadProfiles,
        /// so they must exist before the first reload.
        /// </summary>
        private ElementStyle elementStyleProfile;
        private ElementStyle elementStyleProfileSelected;


        /// <summary>
        /// The field-initialized instances are replaced by the caller's, so this form shares
        /// settings, licence check, sync service and log with the caller.
        /// </summary>
        public FormStatus(ClassSettings clSettings, ClassBrataVanCheck clBrataVanCheck, ClassSyncService clSyncService, ServerLog Log)
        {
            InitializeComponent();

            this.clSettings = clSettings;
            this.clBrataVanCheck = clBrataVanCheck;
            this.clSyncService = clSyncService;
            this.Log = Log;
        }


        #region Form status methods
        // ************************************************************************** Form laden
        private void FormStatus_Load(object sender, EventArgs e)
        {
            // Set before SetColumns so width changes made while loading are not written back into
            // the settings.
            bReload = true;

            // Formulargröße/position herstellen
            SetWindowState();

            #region Group Style
            // Normal node style: black text with a dashed bottom border; the selected style below
            // differs in border color and white text.
            elementStyleProfile = new ElementStyle();
            elementStyleProfile.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dash;
            elementStyleProfile.BorderBottomColor = System.Drawing.SystemColors.ControlDark;
            elementStyleProfile.BorderBottomWidth = 1;
            elementStyleProfile.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyleProfile.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            elementStyleProfile.Name = "elementStyleQuestionStandard";
            elementStyleProfile.PaddingBottom = 2;
            elementStyleProfile.PaddingTop = 2;
            elementStyleProfile.TextColor = System.Drawing.Color.Black;
            elementStyleProfile.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            elementStyleProfile.WordWrap = true;

            elementStyleProfileSelected = new ElementStyle();
            elementStyleProfileSelected.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dash;
            elementStyleProfileSelected.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ControlBorder;
            elementStyleProfileSelected.BorderBottomWidth = 1;
            elementStyleProfileSelected.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyleProfileSelected.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            elementStyleProfileSelected.Name = "elementStyleQuestionStandardSelected";
            elementStyleProfileSelected.PaddingBottom = 2;
            elementStyleProfileSelected.PaddingTop = 2;
            elementStyleProfileSelected.TextColor = System.Drawing.Color.White;
            elementStyleProfileSelected.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            elementStyleProfileSelected.WordWrap = true;
            #endregion

            // Each column gets an ascending and a descending sorter bound to its position, e.g.
            // the fourth column gets index 3, compared with the configured culture.
            int iCol = 0;
            if (clSettings != null)
            {
                // Sortierung nach Spalten aktivieren
                foreach (DevComponents.AdvTree.ColumnHeader typColumn in advTreeMain.Columns)
                {
                    typColumn.SortComparer = new GarveZa.AdvTreeViewColumnSorter(SortOrder.Ascending, iCol, clSettings.UsedCulture);
                    typColumn.SortComparerReverse = new GarveZa.AdvTreeViewColumnSorter(SortOrder.Descending, iCol, clSettings.UsedCulture);
                    iCol++;
                }
            }
            // Applies stored widths, display order and sort column before any nodes are added.
            SetColumns();

            // Liste leeren
            advTreeMain.BeginUpdate();
            // Clearing removes the designer's placeholder node, whose Tag holds no
            // BrataVanSyncProfile and would break the casts in ReloadProfiles and
            // ReloadSyncStatus.
            advTreeMain.Nodes.Clear();
            advTreeMain.EndUpdate();
            advTreeMain.Refresh();

            // The service is assumed wanted on start; handlers cast this Tag to bool, so it must
            // be set before any of them run.
            buttonItemServiceStatus.Tag = true;

            bReload = false;
            // bReload is reset first, but ReloadAll sets it again for the duration of the refresh.
            ReloadAll();
        }


        // ************************************************************************** Formulargröße/-position herstellen
        private void SetWindowState()
        {
            // Form auf sichtbaren Bereich überprüfen bzw. korrigieren
            Screen screen = Screen.FromControl(this);
            // Stored bounds are applied only if they land inside the current screen's working
            // area; otherwise the form keeps its centered start position.
            int iLeft = clSettings.MainWindowLeft;
            int iTop = clSettings.MainWindowTop;
            int iWidth = clSettings.MainWindowWidth;
            int iHeight = clSettings.MainWindowHeight;
            if (iLeft > screen.WorkingArea.Left)
            {
                // Example: working area 0..1920, stored left 50 gives 50 > 0 and 50 < 1910, so it
                // is applied; 1915 fails and is ignored. A stored left of exactly 0 also fails the
                // strict test.
                if (iLeft < screen.WorkingArea.Right - 10)
                {
                    this.Left = iLeft;
                }
            }
            if (iTop > screen.WorkingArea.Top)
            {
                if (iTop < screen.WorkingArea.Bottom - 10)
                {
                    this.Top = iTop;
                }
            }
            // Sizes must exceed the form's minimum of 600 by 400; a stored width of 600 or less,
            // such as an unset 0, keeps the designer size.
            if (iWidth > 600)
            {
                this.Width = iWidth;
            }
            if (iHeight > 400)
            {
                this.Height = iHeight;
            }
            // Set last, so a maximized state is applied over the restored normal bounds.
            this.WindowState = clSettings.MainWindowState;
        }


        // ************************************************************************** Spalten setzen
        public void SetColumns()       // Tabellenspalten herstellen
        {
            // Settings arrays shorter than the column count leave the remaining columns at their
            // designer values; extra entries are ignored.
            int iColCount = advTreeMain.Columns.Count;

            for (int i = 0; i < iColCount; i++)    // Spaltenbreite 
            {
                if (i < clSettings.StatusColumnWidths.Length)
                {
                    advTreeMain.Columns[i].Width.Absolute = clSettings.StatusColumnWidths[i];
                }
            }
            for (int i = 0; i < iColCount; i++)    // Spaltenreihenfolge
            {
                if (i < clSettings.StatusColumnDisplayIndexes.Length)
                {
                    advTreeMain.Columns[i].DisplayIndex = clSettings.StatusColumnDisplayIndexes[i];
                }
            }
            // Marks the stored sort column and sorts by it, so nodes added later are ordered by
            // Nodes.Sort in ReloadProfiles.
            advTreeMain.Columns[clSettings.StatusColumSortIndex].SortDirection = clSettings.StatusColumSortDirection;
            advTreeMain.Columns[clSettings.StatusColumSortIndex].Sort();
        }


        // ************************************************************************** Formular wird geschlossen
        private void FormStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (clSettings != null)
            {
                // Fensterkoordinaten speichern
                if (this.WindowState != FormWindowState.Maximized)
                {
                    // Bounds are skipped while maximized so the stored values stay the
                    // normal-window size that SetWindowState restores.
                    clSettings.MainWindowLeft = this.Left;
                    clSettings.MainWindowTop = this.Top;
                    clSettings.MainWindowWidth = this.Width;
                    clSettings.MainWindowHeight = this.Height;
                }
                // The state is saved in every case, so a maximized window reopens maximized over
                // the last normal bounds.
                clSettings.MainWindowState = this.WindowState;
                // Also persists the column widths, order and sort that the column handlers copied
                // into the settings.
                clSettings.SaveChanges();
            }
        }


        // ************************************************************************** Liste laden
        public void ReloadAll()
        {
            // The order below matters: SetToolbarButtons reads bManualEnabled set by
            // ReloadSyncStatus and the licence status refreshed by ReloadLicenceStatus.
            bReload = true;

            ReloadProfiles();
            ReloadSyncStatus();
            ReloadLicenceStatus();

            // This runs after ReloadSyncStatus, so its licence-based Enabled value for the service
            // button replaces the one ReloadSyncStatus chose.
            SetToolbarButtons();

            bReload = false;
        }


        // ************************************************************************** Profilliste laden
        private void ReloadProfiles()
        {
            // Nodes are reconciled rather than rebuilt, so selection and the node objects survive
            // a reload.
            advTreeMain.BeginUpdate();

            // Starts as every current node; each node matched to a database row is removed, and
            // what remains belongs to deleted profiles.
            List<Node> lProfilesExisting = new List<Node>();
            foreach (Node nItem in advTreeMain.Nodes)
            {
                lProfilesExisting.Add(nItem);
            }

            // Only ids are read; each profile's full data comes from LoadProfile. An empty result
            // leaves every node in lProfilesExisting, so all are removed.
            DataSet dsData = clSettings.Database.Query("SELECT id_profile FROM [P0100_Profiles] ");
            if (dsData.Tables.Count > 0)
            {
                if (dsData.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsData.Tables[0].Rows)
                    {
                        // A fresh profile object is loaded on every reload and replaces the Tag
                        // even on reused nodes, so the list always shows stored data.
                        BrataVanSyncProfile cspProfile = new BrataVanSyncProfile();
                        cspProfile.Database = clSettings.Database;
                        cspProfile.clBrataVanCheck = clBrataVanCheck;
                        cspProfile.LoadProfile(Convert.ToInt32(dr["id_profile"]));

                        // Discarded when a matching node is found; only an unmatched profile keeps
                        // and adds this new node.
                        Node noItem = new Node();

                        bool bNew = true;
                        foreach (Node itmNode in advTreeMain.Nodes)
                        {
                            // Existing nodes are matched by ProfileID and reused, so selection and
                            // sort survive a reload; every node's Tag must hold a
                            // BrataVanSyncProfile or this cast throws.
                            if (((BrataVanSyncProfile)itmNode.Tag).ProfileID == cspProfile.ProfileID)
                            {
                                bNew = false;
                                noItem = itmNode;
                                lProfilesExisting.Remove(itmNode);
                                break;
                            }
                        }

                        if (bNew == true)       // neues Item
                        {
                            // Five cells are added beside the node's own first cell, giving
                            // indices 1 to 5 for the six columns written below.
                            for (int i = 0; i < 5; i++)
                            {
                                noItem.Cells.Add(new Cell());
                            }
                            noItem.Style = elementStyleProfile;
                            noItem.StyleSelected = elementStyleProfileSelected;
                            // The handler is attached only when a node is created, so a reused
                            // node never gets a second subscription.
                            noItem.NodeMouseUp += new MouseEventHandler(Item_MouseUp);
                        }

                        noItem.Tag = cspProfile;
                        noItem.Text = cspProfile.Name;
                        // Shows the server together with the user name, falling back to the e-mail
                        // address when the user name is blank or only spaces.
                        noItem.Cells[1].Text = string.Format(rm.GetString("ProfileExchangeName"), cspProfile.ExchangeServer, (cspProfile.ExchangeUserName.Trim() != string.Empty ? cspProfile.ExchangeUserName : cspProfile.ExchangeEmail));
                        noItem.Cells[2].Text = string.Format(rm.GetString("ProfileJtlName"), cspProfile.JtlServer, cspProfile.JtlUser);
                        // DateTime.MinValue marks a profile that was never synchronized and shows
                        // the never-synced text instead of a date.
                        if (cspProfile.LastSync == DateTime.MinValue)
                        {
                            noItem.Cells[3].Text = rm.GetString("SyncLastNever");
                        }
                        else
                        {
                            noItem.Cells[3].Text = string.Format("{0:g}", cspProfile.LastSync);
                        }

                        // Reset to idle on every reload; only ReloadSyncStatus marks the running
                        // profile, so callers that reload only profiles show idle until the next
                        // status update.
                        noItem.Cells[4].Text = rm.GetString("SyncStatusIdle");
                        if (cspProfile.SyncEnabled)
                        {
                            noItem.Cells[5].Text = rm.GetString("SyncEnabled");
                        }
                        else
                        {
                            noItem.Cells[5].Text = rm.GetString("SyncDisabled");
                        }


                        // Reused nodes are already in the tree and only had their texts updated
                        // above.
                        if (bNew == true)       // neues Item
                        {
                            advTreeMain.Nodes.Add(noItem);
                        }
                    }
                }
            }

            // übrig gebliebene Profile löschen
            foreach (Node nProfile in lProfilesExisting)
            {
                // Removes nodes whose profile id the query no longer returned, such as profiles
                // just deleted.
                advTreeMain.Nodes.Remove(nProfile);
            }

            // Reapplies the current column sort so new and renamed profiles land in order.
            advTreeMain.Nodes.Sort();
            advTreeMain.EndUpdate();
            advTreeMain.Refresh();
        }


        #endregion


        #region Status-Funktionen
        // ************************************************************************** Servicestatusänderung
        public void ClSyncService_ServiceStateChanged(object sender, EventArgs e)
        {
            // Refreshes only service-related texts and buttons, not the profile list or licence
            // banner.
            ReloadSyncStatus();
        }


        // ************************************************************************** Systemstatusanzeige laden
        public void ReloadSyncStatus()
        {
            // Stopped offers start; NoProfiles shows the start icon but disables the button; any
            // other state offers stop.
            if (clSyncService.ActualStatus == ClassSyncService.SyncStatus.Stopped)
            {
                buttonItemServiceStatus.Image = Properties.Resources.appbar_timer_play;
                buttonItemServiceStatus.Tooltip = rm.GetString("ServiceStart");
                buttonItemServiceStatus.Enabled = true;
            }
            else if (clSyncService.ActualStatus == ClassSyncService.SyncStatus.NoProfiles)
            {
                buttonItemServiceStatus.Image = Properties.Resources.appbar_timer_play;
                buttonItemServiceStatus.Tooltip = rm.GetString("ServiceStart");
                buttonItemServiceStatus.Enabled = false;
            }
            else
            {
                buttonItemServiceStatus.Image = Properties.Resources.appbar_timer_pause;
                buttonItemServiceStatus.Tooltip = rm.GetString("ServiceStop");
                buttonItemServiceStatus.Enabled = true;
            }

            string desc = string.Empty;
            // Reset each time so manual sync is re-enabled once the service leaves Running.
            bManualEnabled = true;
            foreach (Node aItem in advTreeMain.Nodes)
            {
                BrataVanSyncProfile aProfile = (BrataVanSyncProfile)aItem.Tag;
                // A node is marked running only when the service is Running and its profile id
                // matches the running profile; all others are set to idle.
                if (clSyncService.ActualStatus == ClassSyncService.SyncStatus.Running && clSyncService.RunningProfile != null && aProfile.ProfileID == clSyncService.RunningProfile.ProfileID)
                {
                    aItem.Cells[4].Text = rm.GetString("SyncStatusRunning");
                }
                else
                {
                    aItem.Cells[4].Text = rm.GetString("SyncStatusIdle");
                }
            }

            // Builds the suffix for the status text: the running profile's name, the next run time
            // while waiting, or the last error text; Stopped and NoProfiles leave it empty.
            if (clSyncService.ActualStatus == ClassSyncService.SyncStatus.Running)
            {
                bManualEnabled = false;
                if (clSyncService.RunningProfile != null)
                {
                    desc = string.Format(" - {0}", clSyncService.RunningProfile.Name);
                }
                else
                {
                    desc = rm.GetString("ProfileErrorName");
                }
            }
            else if (clSyncService.ActualStatus == ClassSyncService.SyncStatus.WaitState)
            {
                // A next run of DateTime.MinValue means no time is known, so the suffix stays
                // empty.
                if (clSyncService.NextServiceRun != DateTime.MinValue)
                {
                    desc = string.Format(rm.GetString("ServiceNextExecution"), clSyncService.NextServiceRun);
                }
            }
            else if (clSyncService.ActualStatus == ClassSyncService.SyncStatus.Error)
            {
                if (clSyncService.LastSyncError != string.Empty)
                {
                    desc = string.Format(" - {0}", clSyncService.LastSyncError);
                }
            }

            // The marquee bar follows SyncRunning, which is read separately from ActualStatus.
            progressBarItemProfileSync.Visible = clSyncService.SyncRunning;

            // Manual start needs exactly one selected node and no running service.
            buttonItemStartSync.Enabled = bManualEnabled && advTreeMain.SelectedNodes.Count == 1;

            // The state name is read by numeric enum value, e.g. a status with value 2 reads key
            // ServiceState2, so a key must exist for every status value.
            string sStatus = string.Format(rm.GetString("ServiceStatus"), rm.GetString("ServiceState" + (int)clSyncService.ActualStatus), desc);
            labelItemStatusLeft.Text = sStatus;

            metroStatusBarMain.Refresh();
        }


        // ************************************************************************** Lizenzstatusanzeige laden
        public void ReloadLicenceStatus()
        {
            // Settings are reloaded before the licence check runs.
            clSettings.Load();

            clBrataVanCheck.UpdateLicenseStatus();
            // Only Active hides the banner; every other status shows it with a matching text.
            if (clBrataVanCheck.LicenseStatus == ClassBrataVanCheck.StatusType.Active)
            {
                panelExDemo.Visible = false;
            }
            else
            {
                panelExDemo.Visible = true;
                if (clBrataVanCheck.LicenseStatus == ClassBrataVanCheck.StatusType.WrongProduct)
                {
                    panelExDemo.Text = rm.GetString("LicenceStatusWrongProduct");
                }
                else if (clBrataVanCheck.LicenseStatus == ClassBrataVanCheck.StatusType.Blocked)
                {
                    panelExDemo.Text = rm.GetString("LicenceStatusWrongBlocked");
                }
                else if (clBrataVanCheck.LicenseStatus == ClassBrataVanCheck.StatusType.Expired)
                {
                    panelExDemo.Text = rm.GetString("LicenceStatusWrongExpired");
                }
                else
                {
                    // Demo and any status not handled above share the demo banner text.
                    panelExDemo.Text = rm.GetString("LicenceStatusDemo");
                }
            }
        }

        #endregion


        // ************************************************************************** Toolbar Aktualisieren
        private void buttonItemRefreshAll_Click(object sender, EventArgs e)
        {
            ReloadAll();
        }


        // ************************************************************************** Toolbar neues Synchronisierungsprofil
        private void buttonItemAddSyncProfile_Click(object sender, EventArgs e)
        {
            // A limit of 0 allows any number of profiles; otherwise e.g. a limit of 3 allows
            // adding with 2 nodes and refuses with 3.
            if (clBrataVanCheck.MaxProfiles == 0 || clBrataVanCheck.MaxProfiles > advTreeMain.Nodes.Count)
            {
                BrataVanSyncProfile cspSync = new BrataVanSyncProfile();
                // The new profile starts with id 0 and no loaded row.
                cspSync.ProfileID = 0;
                cspSync.Database = clSettings.Database;
                cspSync.clBrataVanCheck = clBrataVanCheck;
                OpenProfile(cspSync);
            }
            else
            {
                MessageBoxEx.Show(string.Format(rm.GetString("ProfileErrorLessLicences"), clBrataVanCheck.MaxProfiles), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        // ************************************************************************** Synchronisierungsprofil bearbeiten bei Doppelklick
        private void advTreeMain_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            // The profile comes from SelectedNode, so with several nodes selected nothing opens.
            if (advTreeMain.SelectedNodes.Count == 1)
            {
                BrataVanSyncProfile cspSync = (BrataVanSyncProfile)advTreeMain.SelectedNode.Tag;
                OpenProfile(cspSync);
            }
        }


        // ************************************************************************** Toolbar Synchronisierungsprofil bearbeiten
        private void buttonItemEditSyncProfile_Click(object sender, EventArgs e)
        {
            if (advTreeMain.SelectedNodes.Count == 1)
            {
                BrataVanSyncProfile cspSync = (BrataVanSyncProfile)advTreeMain.SelectedNode.Tag;
                OpenProfile(cspSync);
            }
        }


        // ************************************************************************** Toolbar Synchronisierungsprofil löschen
        private void buttonItemDeleteSyncProfile_Click(object sender, EventArgs e)
        {
            // The resource key picks the singular or plural confirmation text.
            string secure = "ConfirmDeleteProfile";
            if (advTreeMain.SelectedNodes.Count > 1)
            {
                secure = "ConfirmDeleteProfiles";
            }

            if (MessageBoxEx.Show(rm.GetString(secure), rm.GetString("SecurityQuestion"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Every selected profile is deleted, so this works for multi-selection, unlike
                // edit and start.
                foreach (Node nNode in advTreeMain.SelectedNodes)
                {
                    ((BrataVanSyncProfile)nNode.Tag).DeleteProfile();
                }
                // Reload drops nodes whose profiles the query no longer returns.
                ReloadProfiles();
            }
        }


        // ************************************************************************** Toolbar Synchronisierung-Profil starten
        private void buttonItemStartSync_Click(object sender, EventArgs e)
        {
            if (advTreeMain.SelectedNodes.Count == 1)
            {
                // The service is stopped so it cannot run alongside the modal manual sync.
                clSyncService.StopService();
                BrataVanSyncProfile cspSync = (BrataVanSyncProfile)advTreeMain.SelectedNode.Tag;
                FormSync frmSync = new FormSync(clSettings, cspSync, Log);
                // Modal: the code below runs only after the sync dialog closes.
                frmSync.ShowDialog();

                // Reloads so the last-sync time written by the sync shows in the list.
                ReloadProfiles();

                // Tag records whether the user wants the service running; a service the user
                // stopped stays stopped.
                if ((bool)buttonItemServiceStatus.Tag == true)
                {
                    clSyncService.StartService();
                }
            }
        }


        // ************************************************************************** Toolbar Synchronisierungsdienst Starten/Stoppen
        private void buttonItemServiceStatus_Click(object sender, EventArgs e)
        {
            // Only Stopped starts the service; every other state, including NoProfiles, Running
            // and Error, stops it.
            if (clSyncService.ActualStatus == ClassSyncService.SyncStatus.Stopped)
            {
                // Settings are reloaded so the service starts with the current values.
                clSettings.Load();

                clSyncService.StartService();
                buttonItemServiceStatus.Tag = true;
            }
            else
            {
                // Tag false keeps later dialogs from restarting the service after they close.
                clSyncService.StopService();
                buttonItemServiceStatus.Tag = false;
            }
        }


        // ************************************************************************** Toolbar Programm-Einstellungen
        private void buttonItemSettings_Click(object sender, EventArgs e)
        {
            FormSettings frmSetting = new FormSettings(clSettings);
            // On OK the service restarts to pick up the changed settings and the whole view
            // refreshes; on cancel nothing changes.
            if (frmSetting.ShowDialog() == DialogResult.OK)
            {
                clSyncService.RestartService();
                ReloadAll();
            }
        }


        private void advTreeMain_SelectionChanged(object sender, EventArgs e)
        {
            SetToolbarButtons();
        }


        /// <summary>
        /// A licence counts as usable when Active or Demo; the service button is enabled only then.
        /// </summary>
        private void SetToolbarButtons()
        {
            bool bLicenseActive = false;
            if (clBrataVanCheck.LicenseStatus == ClassBrataVanCheck.StatusType.Active || clBrataVanCheck.LicenseStatus == ClassBrataVanCheck.StatusType.Demo)
            {
                bLicenseActive = true;
            }

            buttonItemServiceStatus.Enabled = bLicenseActive;

            if (advTreeMain.SelectedNodes.Count < 1)
            {
                buttonItemEditSyncProfile.Enabled = false;
                buttonItemDeleteSyncProfile.Enabled = false;
                buttonItemStartSync.Enabled = false;
            }
            else if (advTreeMain.SelectedNodes.Count == 1)
            {
                buttonItemEditSyncProfile.Enabled = true;
                buttonItemDeleteSyncProfile.Enabled = true;
                // Manual start also requires bManualEnabled, which ReloadSyncStatus clears while
                // the service is running.
                buttonItemStartSync.Enabled = (bManualEnabled && bLicenseActive == true);
            }
            else
            {
                buttonItemEditSyncProfile.Enabled = false;
                buttonItemDeleteSyncProfile.Enabled = true;
                // A manual sync runs one selected profile only.
                buttonItemStartSync.Enabled = false;
            }
        }


        // ************************************************************************** Kontextmenü für einzelnen Profileintrag
        public void Item_MouseUp(object sender, MouseEventArgs e)
        {
            bool bLicenseActive = false;
            if (clBrataVanCheck.LicenseStatus == ClassBrataVanCheck.StatusType.Active || clBrataVanCheck.LicenseStatus == ClassBrataVanCheck.StatusType.Demo)
            {
                bLicenseActive = true;
            }

            // Only a right click opens the menu; the start entry's state is recomputed on each
            // opening.
            if (e.Button == MouseButtons.Right)
            {
                // Same rule as the toolbar start button: usable licence, no running service,
                // exactly one selected node.
                buttonItemProfileStartSync.Enabled = (bManualEnabled && bLicenseActive == true && advTreeMain.SelectedNodes.Count == 1);
                ShowContextMenu(buttonItemContextProfile);
            }
        }


        // ************************************************************************** Kontextmenü anzeigen
        private void ShowContextMenu(ButtonItem cm)
        {
            // Opens the menu at the cursor's screen position at the time of the call.
            cm.Popup(Control.MousePosition);
        }


        // ************************************************************************** Öffnet das Formular für die Profileinstellungen
        private void OpenProfile(BrataVanSyncProfile cspSelected)
        {
            // The service stays stopped while the profile dialog is open and restarts below only
            // if the user wants it running.
            clSyncService.StopService();
            FormProfile frmProfile = new FormProfile(clSettings, cspSelected);
            if (frmProfile.ShowDialog() == DialogResult.OK)
            {
                ReloadProfiles();

                // With no application id stored, a licence is requested using the first node's
                // profile, which is first in the current sort order, and the banner is refreshed.
                if (clSettings.AppGuid == string.Empty)
                {
                    if (advTreeMain.Nodes.Count > 0)
                    {
                        BrataVanSyncProfile csFirst = (BrataVanSyncProfile)advTreeMain.Nodes[0].Tag;
                        clBrataVanCheck.RequestLicence(csFirst);
                        ReloadLicenceStatus();
                    }
                }
            }
            else
            {
                // The dialog writes its fields into the profile while testing; after a cancel the
                // list takes the stored profile again, so a manual sync runs what was saved.
                ReloadProfiles();
            }

            // Runs after both OK and cancel, so the service resumes either way if the user had it
            // running.
            if ((bool)buttonItemServiceStatus.Tag == true)
            {
                clSyncService.StartService();
            }
        }


        private void buttonItemHelp_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Shows the about dialog modally with the shared licence check.
        /// </summary>
        private void buttonItemAbout_Click(object sender, EventArgs e)
        {
            FormAbout frmInfo = new FormAbout(clBrataVanCheck);
            frmInfo.ShowDialog();
        }


        /// <summary>
        /// After a left click on a header, the first column that has a sort direction is stored.
        /// Example: if the fourth column sorts descending, index 3 and Descending are stored; if no
        /// column sorts, nothing changes.
        /// </summary>
        private void advTreeMain_ColumnHeaderMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int iColIndex = 0;
                foreach (DevComponents.AdvTree.ColumnHeader typColumn in advTreeMain.Columns)
                {
                    if (typColumn.SortDirection != eSortDirection.None)
                    {
                        clSettings.StatusColumSortDirection = typColumn.SortDirection;
                        clSettings.StatusColumSortIndex = iColIndex;
                        break;
                    }
                    else
                    {
                        iColIndex++;
                    }
                }
            }
        }

        // Spaltenreihenfolge merken
        private void advTreeMain_ColumnMoved(object sender, ColumnMovedEventArgs ea)
        {
            // Copies each column's current display position into the settings by column index, so
            // SetColumns restores the order on the next load.
            int iColCount = advTreeMain.Columns.Count;
            for (int i = 0; i < iColCount; i++)    // Spaltenreihenfolge
            {
                if (i < clSettings.StatusColumnWidths.Length)
                {
                    clSettings.StatusColumnDisplayIndexes[i] = advTreeMain.Columns[i].DisplayIndex;
                }
            }
        }


        // Spaltenbreiten merken
        private void advTreeMain_ColumnResized(object sender, EventArgs e)
        {
            // Skipped while loading so applying stored widths cannot overwrite entries not yet
            // applied; otherwise every column width is copied into the settings.
            if (!bReload)
            {
                int iColCount = advTreeMain.Columns.Count;
                for (int i = 0; i < iColCount; i++)    // Spaltenbreiten
                {
                    if (i < clSettings.StatusColumnWidths.Length)
                    {
                        clSettings.StatusColumnWidths[i] = advTreeMain.Columns[i].Width.Absolute;
                    }
                }
            }
        }
    }
}
