/*
 * Edits one sync profile in a dialog. Load builds the limit-mode list, then LoadProfile copies the
 * profile into the controls. While the dialog is open, the test and refresh handlers copy typed
 * credentials into cspSelected before they call its connection methods. Those values stay on the
 * profile object whatever the dialog result. On OK, FormClosing runs CheckIfValid, which
 * highlights empty fields and tests both connections. It then runs SaveProfile, which writes the
 * controls back and persists them. The bReloading flag stops programmatic changes to the client
 * combo or source radio from starting a source reload.
 */
using DevComponents.DotNetBar.Metro;
using System;
using System.Windows.Forms;
using System.Resources;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System.Collections.Generic;

namespace BrareNix {
    public partial class FormProfile : MetroForm {

        /// <summary>
        /// InitializeComponent must run first so the controls exist. The passed settings and
        /// profile then replace the instances created by the field initializers, and every handler
        /// below reads and writes the profile through cspSelected.
        /// </summary>
        public FormProfile(ClassSettings clSettings, BrataVanSyncProfile cspSelected) {

            //
            // initialize the window
            //
            InitializeComponent();

            this.clSettings = clSettings;
            this.cspSelected = cspSelected;

        }

        private void FormProfile_Load(object sender, EventArgs e) {

            //
            // prep controls
            //
            comboBoxExSyncLimitMode.BeginUpdate();
            
            // The limit-mode items are built here, before LoadProfile. LoadProfile selects among
            // them by Tag, or by index for a new profile. Clearing first keeps a repeated Load
            // from duplicating entries. Each Tag holds a LimitMode value that SaveProfile casts
            // back.
            comboBoxExSyncLimitMode.Items.Clear();

            DevComponents.DotNetBar.ComboBoxItem mode_registerd = new DevComponents.DotNetBar.ComboBoxItem();
            mode_registerd.Text = rm.GetString("SyncLimitModeRegistered");
            mode_registerd.Tag = BrataVanSyncProfile.LimitMode.RegisteredDESC;
            comboBoxExSyncLimitMode.Items.Add(mode_registerd);

            DevComponents.DotNetBar.ComboBoxItem mode_orders = new DevComponents.DotNetBar.ComboBoxItem();
            mode_orders.Text = rm.GetString("SyncLimitModeOrder");
            mode_orders.Tag = BrataVanSyncProfile.LimitMode.OrdersDESC;
            comboBoxExSyncLimitMode.Items.Add(mode_orders);

            comboBoxExSyncLimitMode.EndUpdate();
            comboBoxExSyncLimitMode.Refresh();

            // Removes the designer's placeholder node, so the tree holds only the saved sources
            // added by LoadProfile or the names fetched by RefreshSources.
            advTreeSources.Nodes.Clear();

            LoadProfile();

        }

        /// <summary>
        /// bReloading is set for the whole method. Checking the source radio below raises
        /// CheckedChanged, which then only enables the tree instead of querying JTL for sources.
        /// </summary>
        private void LoadProfile() {

            //
            // show profile
            //
            bReloading = true;

            // A ProfileID above zero marks a stored profile whose values are shown. Zero or less
            // is treated as a new profile that gets defaults instead.
            if (cspSelected.ProfileID > 0) {

                // general settings
                checkBoxXsyncEnabled.Checked = cspSelected.SyncEnabled;
                textBoxXprofileName.Text = cspSelected.Name;
                textBoxXexchangeServer.Text = cspSelected.ExchangeServer;
                textBoxXexchangeDomain.Text = cspSelected.ExchangeDomain;
                textBoxXexchangeUser.Text = cspSelected.ExchangeUserName;
                textBoxXexchangePassword.Text = cspSelected.ExchangeUserPassword;
                textBoxXexchangeEmail.Text = cspSelected.ExchangeEmail;
                
                // Only the saved folder is put into the folder combo, as a single item whose Tag
                // carries the folder ID. The full folder list appears only after the refresh
                // button is clicked.
                DevComponents.DotNetBar.ComboBoxItem exchange_folder = new ComboBoxItem();
                exchange_folder.Text = cspSelected.ExchangeFolderName;
                exchange_folder.Tag = cspSelected.ExchangeFolderID;
                comboBoxExExchangeFolder.Items.Add(exchange_folder);
                comboBoxExExchangeFolder.SelectedItem = exchange_folder;

                textBoxXjtlServer.Text = cspSelected.JtlServer;
                // The client is set as plain text with no matching item. The client list stays
                // empty until the first drop-down (see comboBoxExJtlClient_DropDown) or the
                // refresh button loads it.
                comboBoxExJtlClient.Text = cspSelected.JtlClient;
                textBoxXjtlUser.Text = cspSelected.JtlUser;
                textBoxXjtlPassword.Text = cspSelected.JtlPassword;

                checkBoxXsyncBothWays.Checked = cspSelected.SyncBothWays;
                checkBoxXsyncOrderHistory.Checked = cspSelected.SyncOrders;
                checkBoxXsyncCategories.Checked = cspSelected.SyncCategories;
                checkBoxXdeleteContacts.Checked = cspSelected.SyncDeletion;

                integerInputSyncLimit.Value = cspSelected.SyncLimit;
                foreach (DevComponents.DotNetBar.ComboBoxItem item in comboBoxExSyncLimitMode.Items) {
                    // Selects the item whose Tag equals the stored mode. If none matches, nothing
                    // is selected, and SaveProfile then leaves the profile's mode unchanged
                    // because of its null check.
                    if ((BrataVanSyncProfile.LimitMode)item.Tag == cspSelected.SyncLimitMode) {
                        comboBoxExSyncLimitMode.SelectedItem = item;
                    }
                }

                // A non-empty source list switches to the "selected only" radio and shows every
                // saved source as a checked node. An empty list leaves the designer default, the
                // "all sources" radio, which matches how SaveProfile stores that choice.
                if (cspSelected.SyncSources.Count > 0) {
                    checkBoxXjtlSourceSelected.Checked = true;
                    advTreeSources.BeginUpdate();
                    foreach (string item in cspSelected.SyncSources) {

                        Node node = new Node();
                        node.Text = item;
                        node.CheckBoxVisible = true;
                        node.Checked = true;
                        advTreeSources.Nodes.Add(node);
                    }
                    advTreeSources.EndUpdate();
                    advTreeSources.Refresh();
                }

            } else {

                // New profile: only the caption and the limit defaults are set; the other controls
                // keep their designer values, such as deletion and categories checked.
                this.Text = rm.GetString("ProfileNewCaption");
                // Index 1 is the second item added in FormProfile_Load, which is OrdersDESC.
                // Reordering those items changes this default.
                comboBoxExSyncLimitMode.SelectedIndex = 1;
                // Default limit for new profiles; the label next to the field shows that 0 means
                // no limit.
                integerInputSyncLimit.Value = 1000;

            }

            bReloading = false;
            
        }
        
        /// <summary>
        /// Validation and saving happen only when the dialog closes with OK. Setting e.Cancel when
        /// CheckIfValid returns false keeps the form open, so the user can correct the highlighted
        /// fields.
        /// </summary>
        private void FormProfile_FormClosing(object sender, FormClosingEventArgs e) {
            
            //
            // save profile
            //
            if (DialogResult == System.Windows.Forms.DialogResult.OK) {
                
                if (CheckIfValid()) {

                   SaveProfile();

                } else {

                    e.Cancel = true;

                }

            }

        }
        
        /// <summary>
        /// Returns true when the profile may be saved. Each SetErrorHighlight call always runs,
        /// because the right side of |= is always evaluated. Every field is therefore marked or
        /// unmarked in one pass, and fields fixed since the last attempt lose their red mark.
        /// </summary>
        private bool CheckIfValid() {

            //
            // check if everything valid
            //
            bool bError = false;

            bError |= SetErrorHighlight(textBoxXprofileName, textBoxXprofileName.Text == string.Empty);

            // The designer sets MinValue to 0 on this input, so this check only guards values
            // below that bound.
            bError |= SetErrorHighlight(integerInputSyncLimit, integerInputSyncLimit.Value < 0);

            // Domain and Exchange user name are not checked, so they may stay empty.
            bError |= SetErrorHighlight(textBoxXexchangeServer, textBoxXexchangeServer.Text == string.Empty);
            bError |= SetErrorHighlight(textBoxXexchangePassword, textBoxXexchangePassword.Text == string.Empty);
            bError |= SetErrorHighlight(textBoxXexchangeEmail, textBoxXexchangeEmail.Text == string.Empty);
            bError |= SetErrorHighlight(comboBoxExExchangeFolder, comboBoxExExchangeFolder.Text == string.Empty);

            bError |= SetErrorHighlight(textBoxXjtlServer, textBoxXjtlServer.Text == string.Empty);
            bError |= SetErrorHighlight(textBoxXjtlUser, textBoxXjtlUser.Text == string.Empty);
            bError |= SetErrorHighlight(textBoxXjtlPassword, textBoxXjtlPassword.Text == string.Empty);
            bError |= SetErrorHighlight(comboBoxExJtlClient, comboBoxExJtlClient.Text == string.Empty);

            // Sources are required only in "selected only" mode. Example: that radio is checked
            // and the tree lists three sources, none ticked; CheckedNodes.Count is 0, so the tree
            // is highlighted.
            bError |= SetErrorHighlight(advTreeSources, checkBoxXjtlSourceSelected.Checked && advTreeSources.CheckedNodes.Count < 1);

            if (bError == true) {

                MessageBoxEx.Show(rm.GetString("FillMarkedFieldsMessage"), rm.GetString("MissingData"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                // bError is true here, so this returns false and FormClosing cancels the close.
                return !bError;

            }

            //
            // check connection
            //
            cspSelected.ExchangeServer = textBoxXexchangeServer.Text;
            cspSelected.ExchangeDomain = textBoxXexchangeDomain.Text;
            cspSelected.ExchangeUserName = textBoxXexchangeUser.Text;
            cspSelected.ExchangeUserPassword = textBoxXexchangePassword.Text;
            cspSelected.ExchangeEmail = textBoxXexchangeEmail.Text;
            // The test methods read their connection data from the profile, so the current texts
            // are copied in first. An empty return string means success; anything else is error
            // text.
            string strConnectionErrorExchange = cspSelected.ExchangeTestConnection();

            cspSelected.JtlServer = textBoxXjtlServer.Text;
            cspSelected.JtlClient = comboBoxExJtlClient.Text;
            cspSelected.JtlUser = textBoxXjtlUser.Text;
            cspSelected.JtlPassword = textBoxXjtlPassword.Text;
            string strConnectionErrorJtl = cspSelected.JtlTestConnection();

            // keep changes
            if (strConnectionErrorExchange != string.Empty || strConnectionErrorJtl != string.Empty) {

                // Each failed test adds a new line plus its message. Example: only JTL fails, so
                // the text is one line break followed by the JTL error, and that text is inserted
                // into the ConnectionError template.
                string strConnectionError = string.Empty;
                
                if (strConnectionErrorExchange != string.Empty) {

                    strConnectionError += Environment.NewLine + strConnectionErrorExchange;

                }

                if (strConnectionErrorJtl != string.Empty) {

                    strConnectionError += Environment.NewLine + strConnectionErrorJtl;

                }
                
                DialogResult dr = MessageBoxEx.Show(string.Format(rm.GetString("ConnectionError"), strConnectionError), rm.GetString("Error"), MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                // Yes lets the profile be saved despite the failed connection. No returns false,
                // which keeps the dialog open.
                return dr == System.Windows.Forms.DialogResult.Yes;
                
            }

            // Reached only when both tests returned empty strings, so this returns true.
            return !bError;

        }

        /// <summary>
        /// Marks the control red when bHighlight is true and clears the mark otherwise. The flag is
        /// returned unchanged, so callers can OR results together.
        /// </summary>
        private bool SetErrorHighlight(Control cHighlight, bool bHighlight) {

            //
            // set settting error
            //
            if (bHighlight) {

                highlighterControl.SetHighlightColor(cHighlight, DevComponents.DotNetBar.Validator.eHighlightColor.Red);

            } else {
                
                highlighterControl.SetHighlightColor(cHighlight, DevComponents.DotNetBar.Validator.eHighlightColor.None);

            }

            return bHighlight;

        }

        /// <summary>
        /// Copies every control into cspSelected and then calls the profile's own SaveProfile to
        /// persist it. Called from FormClosing only after CheckIfValid passed.
        /// </summary>
        private void SaveProfile() {
            
            //
            // save profile
            //
            cspSelected.SyncEnabled = checkBoxXsyncEnabled.Checked;

            cspSelected.Name = textBoxXprofileName.Text;

            cspSelected.ExchangeServer = textBoxXexchangeServer.Text;
            cspSelected.ExchangeDomain = textBoxXexchangeDomain.Text;
            cspSelected.ExchangeUserName = textBoxXexchangeUser.Text;
            cspSelected.ExchangeUserPassword = textBoxXexchangePassword.Text;
            cspSelected.ExchangeEmail = textBoxXexchangeEmail.Text;

            // The folder name and ID change only when an item is selected. The ID comes from the
            // item's Tag as a string, as set by LoadProfile or the folder refresh.
            if (comboBoxExExchangeFolder.SelectedItem != null) {
                
                DevComponents.DotNetBar.ComboBoxItem selectedFolder = (DevComponents.DotNetBar.ComboBoxItem)comboBoxExExchangeFolder.SelectedItem;

                cspSelected.ExchangeFolderName = selectedFolder.Text;
                cspSelected.ExchangeFolderID = Convert.ToString(selectedFolder.Tag);

            }

            cspSelected.JtlServer = textBoxXjtlServer.Text;
            cspSelected.JtlClient = comboBoxExJtlClient.Text;
            cspSelected.JtlUser = textBoxXjtlUser.Text;
            cspSelected.JtlPassword = textBoxXjtlPassword.Text;

            cspSelected.SyncBothWays = checkBoxXsyncBothWays.Checked;
            cspSelected.SyncOrders = checkBoxXsyncOrderHistory.Checked;
            cspSelected.SyncCategories = checkBoxXsyncCategories.Checked;
            cspSelected.SyncDeletion = checkBoxXdeleteContacts.Checked;
            
            cspSelected.SyncLimit = integerInputSyncLimit.Value;

            if (comboBoxExSyncLimitMode.SelectedItem != null) {

                DevComponents.DotNetBar.ComboBoxItem selectedMode = (DevComponents.DotNetBar.ComboBoxItem)comboBoxExSyncLimitMode.SelectedItem;

                // The Tag holds the LimitMode value stored in FormProfile_Load, so this cast gets
                // back the enum value.
                cspSelected.SyncLimitMode = (BrataVanSyncProfile.LimitMode)selectedMode.Tag;

            }
            
            // Both branches clear the list first. In "selected only" mode only the ticked node
            // names are stored, and unticked listed sources are not kept. The "all" choice is
            // stored as an empty list, which LoadProfile reads back as "all".
            if (checkBoxXjtlSourceSelected.Checked) {

                cspSelected.SyncSources.Clear();

                foreach (Node node in advTreeSources.CheckedNodes) {
                    cspSelected.SyncSources.Add(node.Text);
                }

            } else {

                cspSelected.SyncSources.Clear();
                
            }
            
            cspSelected.SaveProfile();

        }

        /// <summary>
        /// Shared by all five Exchange text boxes. The test button is enabled only when server,
        /// password and e-mail are filled, matching the fields CheckIfValid requires; domain and
        /// user may stay empty.
        /// </summary>
        private void textBoxXexchange_TextChanged(object sender, EventArgs e) {

            //
            // prepare connection button
            //
            buttonXexchangeTest.Enabled = (textBoxXexchangeServer.Text != string.Empty && textBoxXexchangePassword.Text != string.Empty && textBoxXexchangeEmail.Text != string.Empty);

        }

        private void buttonXexchangeTest_Click(object sender, EventArgs e) {

            //
            // test connection
            //
            cspSelected.ExchangeServer = textBoxXexchangeServer.Text;
            cspSelected.ExchangeDomain = textBoxXexchangeDomain.Text;
            cspSelected.ExchangeUserName = textBoxXexchangeUser.Text;
            cspSelected.ExchangeUserPassword = textBoxXexchangePassword.Text;
            cspSelected.ExchangeEmail = textBoxXexchangeEmail.Text;
            // The typed values are copied into the profile first because the test method reads
            // them from there. An empty result means success.
            string strError = cspSelected.ExchangeTestConnection();

            if (strError != string.Empty) {

                MessageBoxEx.Show(string.Format(rm.GetString("ExchangeConnectionTestFail"), strError), rm.GetString("ExchangeConnectionTestCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);

            } else {

                MessageBoxEx.Show(rm.GetString("ExchangeConnectionTestSuccess"), rm.GetString("ExchangeConnectionTestCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);

            }

        }

        /// <summary>
        /// Wired to the three JTL text boxes only. The button state, which also needs client text,
        /// is recomputed only when one of those boxes changes.
        /// </summary>
        private void textBoxXjtl_TextChanged(object sender, EventArgs e) {

            //
            // prepare connection button
            //
            buttonXjtlTest.Enabled = (textBoxXjtlServer.Text != string.Empty && comboBoxExJtlClient.Text != string.Empty && textBoxXjtlUser.Text != string.Empty && textBoxXjtlPassword.Text != string.Empty);

        }

        private void buttonXjtlTest_Click(object sender, EventArgs e) {

            //
            // test connection
            //
            cspSelected.JtlServer = textBoxXjtlServer.Text;
            cspSelected.JtlClient = comboBoxExJtlClient.Text;
            cspSelected.JtlUser = textBoxXjtlUser.Text;
            cspSelected.JtlPassword = textBoxXjtlPassword.Text;
            string strError = cspSelected.JtlTestConnection();

            if (strError != string.Empty) {


                MessageBoxEx.Show(string.Format(rm.GetString("JtlConnectionTestFail"), strError), rm.GetString("JtlConnectionTestCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);

            } else {

                // show version
                System.Version versionWAWI = cspSelected.JtlGetVersion();
                labelXjtlVersion.Text = string.Format(rm.GetString("JtlConnectionVersion"), versionWAWI.Major, versionWAWI.Minor, versionWAWI.Build, versionWAWI.Revision);

                MessageBoxEx.Show(rm.GetString("JtlConnectionTestSuccess"), rm.GetString("JtlConnectionTestCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);

            }

        }

        private void checkBoxXsyncOrderHistory_CheckedChanged(object sender, EventArgs e) {

            // Taking the order history into the notes field and two-way sync are mutually
            // exclusive. Checking the history box disables two-way sync and clears it.
            checkBoxXsyncBothWays.Enabled = !checkBoxXsyncOrderHistory.Checked;
            if (!checkBoxXsyncBothWays.Enabled) {
                checkBoxXsyncBothWays.Checked = false;
            }

        }

        private void buttonXexchangeRefreshFolders_Click(object sender, EventArgs e) {

            //
            // refresh folder
            //
            cspSelected.ExchangeServer = textBoxXexchangeServer.Text;
            cspSelected.ExchangeDomain = textBoxXexchangeDomain.Text;
            cspSelected.ExchangeUserName = textBoxXexchangeUser.Text;
            cspSelected.ExchangeUserPassword = textBoxXexchangePassword.Text;
            cspSelected.ExchangeEmail = textBoxXexchangeEmail.Text;

            // refering to id, not text, to ensure selecting the right folder is it got renamed and not just the id matches a different folder
            string strExchangeSelectedFolderID = string.Empty;
            if (comboBoxExExchangeFolder.SelectedItem != null) {
                strExchangeSelectedFolderID = Convert.ToString(((DevComponents.DotNetBar.ComboBoxItem)comboBoxExExchangeFolder.SelectedItem).Tag);
            }

            List<BrareNix.BrataVanSyncProfile.ExchangeContactFolder> listFolders = cspSelected.ExchangeGetContactFolders();
            // An empty result leaves the combo untouched, so the current folder stays selected.
            if (listFolders.Count > 0) {

                comboBoxExExchangeFolder.BeginUpdate();

                comboBoxExExchangeFolder.Items.Clear();

                foreach (BrareNix.BrataVanSyncProfile.ExchangeContactFolder folder in listFolders) {

                    DevComponents.DotNetBar.ComboBoxItem item = new DevComponents.DotNetBar.ComboBoxItem();
                    item.Text = folder.Name;
                    item.Tag = folder.ID;

                    comboBoxExExchangeFolder.Items.Add(item);

                    // Reselects the previous folder by ID. If no ID matches, nothing is selected,
                    // the combo text is empty, and CheckIfValid then flags the folder field.
                    if (folder.ID == strExchangeSelectedFolderID) {
                        comboBoxExExchangeFolder.SelectedItem = item;
                    }
                }

                comboBoxExExchangeFolder.EndUpdate();
                comboBoxExExchangeFolder.Refresh();

            }

        }

        private void buttonXjtlRefreshClients_Click(object sender, EventArgs e) {

            //
            // refresh clients
            //
            RefreshClients();
        }

        /// <summary>
        /// Lists the clients using server, user and password only. JtlClient is not set because the
        /// client is not yet chosen. A failed connection test shows the error and changes nothing.
        /// </summary>
        private void RefreshClients() {

            cspSelected.JtlServer = textBoxXjtlServer.Text;
            cspSelected.JtlUser = textBoxXjtlUser.Text;
            cspSelected.JtlPassword = textBoxXjtlPassword.Text;
            string strError = cspSelected.JtlTestConnection();

            if (strError != string.Empty) {

                MessageBoxEx.Show(string.Format(rm.GetString("JtlConnectionTestFail"), strError), rm.GetString("JtlConnectionTestCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);

            } else {

                string strJtlSelectedClient = string.Empty;
                if (comboBoxExJtlClient.Text != string.Empty) {
                    strJtlSelectedClient = comboBoxExJtlClient.Text;
                }

                List<string> listJtlClients = cspSelected.JtlGetClients();
                // An empty client list leaves the combo as it was.
                if (listJtlClients.Count > 0) {

                    // Reselecting the client is no change of client, so the sources and their
                    // check marks stay.
                    bReloading = true;
                    comboBoxExJtlClient.BeginUpdate();

                    comboBoxExJtlClient.Items.Clear();

                    foreach (string strClient in listJtlClients) {

                        DevComponents.DotNetBar.ComboBoxItem item = new DevComponents.DotNetBar.ComboBoxItem();
                        item.Text = strClient;

                        comboBoxExJtlClient.Items.Add(item);

                        // The previously typed client is reselected by exact text match. Other
                        // entries are only added, not selected.
                        if (strClient == strJtlSelectedClient) {
                            comboBoxExJtlClient.SelectedItem = item;
                        }
                    }

                    comboBoxExJtlClient.EndUpdate();
                    comboBoxExJtlClient.Refresh();
                    // Cleared only inside this branch; it was set only when the list was
                    // non-empty.
                    bReloading = false;
                }

            }

        }

        private void comboBoxExJtlClient_SelectedIndexChanged(object sender, EventArgs e) {

            // A user change of client reloads the sources with bClear true. The old nodes and
            // their tick marks are dropped and replaced by the new client's list.
            if (!bReloading) RefreshSources(true);

        }

        private void checkBoxXjtlSourceSelected_CheckedChanged(object sender, EventArgs e) {

            // Runs when the radio is checked or unchecked. It merges sources without clearing, so
            // existing ticks stay, and the tree is enabled only in "selected only" mode.
            if (!bReloading) RefreshSources(false);

            advTreeSources.Enabled = checkBoxXjtlSourceSelected.Checked;

        }
        
        /// <summary>
        /// Tests the JTL connection with the current texts, then merges the source names into the
        /// tree. On failure it shows the error and leaves the tree as it is.
        /// </summary>
        private void RefreshSources(bool bClear) {

            cspSelected.JtlServer = textBoxXjtlServer.Text;
            cspSelected.JtlClient = comboBoxExJtlClient.Text;
            cspSelected.JtlUser = textBoxXjtlUser.Text;
            cspSelected.JtlPassword = textBoxXjtlPassword.Text;
            string strError = cspSelected.JtlTestConnection();

            if (strError != string.Empty) {

                MessageBoxEx.Show(string.Format(rm.GetString("JtlConnectionTestFail"), strError), rm.GetString("JtlConnectionTestCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);

            } else {

                advTreeSources.BeginUpdate();

                // With bClear true the tree is emptied first, so every source returned below is
                // added as a new, unticked node.
                if (bClear) advTreeSources.Nodes.Clear();

                List <string> listJtlSources = cspSelected.JtlGetSources();

                foreach (string strNode in listJtlSources) {
                    bool bAddNew = true;

                    // A fresh node is created for each name and added only if no existing node has
                    // the same text. Example: the tree holds "A" ticked and JTL returns A and B; A
                    // keeps its tick and B is added unticked. Nodes JTL no longer returns stay in
                    // the tree unless bClear is true.
                    Node nodeMatch = new Node();
                    foreach (Node node in advTreeSources.Nodes) {
                        if (node.Text == strNode) {
                            nodeMatch = node;
                            bAddNew = false;
                            break;
                        }
                    }
                    nodeMatch.Text = strNode;

                    // Only new nodes get a visible checkbox and are added. Matched nodes keep
                    // their checkbox and check state.
                    if (bAddNew) {
                        nodeMatch.CheckBoxVisible = true;
                        advTreeSources.Nodes.Add(nodeMatch); 
                    }

                }

                advTreeSources.EndUpdate();
                advTreeSources.Refresh();

            }

        }

        /// <summary>
        /// Loads the client list only on the first drop-down, while the combo has no items. Later
        /// updates need the refresh button, since a non-empty list is not reloaded here.
        /// </summary>
        private void comboBoxExJtlClient_DropDown(object sender, EventArgs e) {

            //
            // refresh client list on first dropdown
            //
            if (comboBoxExJtlClient.Items.Count == 0) {

                RefreshClients();

            }

        }

    }
}
