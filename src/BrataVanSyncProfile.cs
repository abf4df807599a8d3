/*
 * Keeps one sync profile's settings, stores them as a row of P0100_Profiles through the local
 * HsDatabase, and copies customers with their default address from the client database into an
 * Exchange contacts folder. LoadProfile fills the properties from a row, and SaveProfile inserts
 * or updates that row. The sync runs on a BackgroundWorker started by StartSync and ends by
 * raising FinishedSync. RunSync first collects every contact in the folder that carries the
 * customer-key property, then handles each selected customer row by creating, updating or writing
 * back a contact, and can hard-delete contacts whose key no longer exists. Database must be set
 * before any load, save or sync call; clBrataVanCheck may stay null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Text;
using GarveZa;
using Microsoft.Exchange.WebServices.Data;

namespace BrareNix
{
    /// <summary>
    /// Synchronisierungsprofil: Verbindung zu Exchange und JTL-Wawi, Speicherung in P0100_Profiles und der Abgleich selbst
    /// </summary>
    public class BrataVanSyncProfile
    {
        #region Typen

        /// <summary>
        /// Auswahl der Kunden bei begrenzter Anzahl
        /// </summary>
        public enum LimitMode
        {
            /// <summary>
            /// Newest customers first, by creation date dErstellt descending; see JtlGetCustomers.
            /// </summary>
            RegisteredDESC,
            /// <summary>
            /// Customers with the most orders in tBestellung first; LoadProfile also uses this mode
            /// when the stored value is NULL.
            /// </summary>
            OrdersDESC
        }

        /// <summary>
        /// Kontaktordner eines Postfachs
        /// </summary>
        public class ExchangeContactFolder
        {
            public string Name { get; set; }
            public string ID { get; set; }
        }

        /// <summary>
        /// Ergebnis eines Abgleichs
        /// </summary>
        public class SyncResult
        {
            public int New { get; set; }
            public int Actualized { get; set; }
            public int Deleted { get; set; }
        }

        #endregion

        #region Variablen

        /// <summary>
        /// Erweiterte Eigenschaft, die den Kundenschlüssel (kKunde) am Kontakt trägt
        /// </summary>
        private static readonly ExtendedPropertyDefinition epdCustomerKey = new ExtendedPropertyDefinition(new Guid("6f1b9d52-0c3e-4a57-9d2b-3c8e1f7a4b60"), "BrataVanCustomerKey", MapiPropertyType.String);

        /// <summary>
        /// Hauptdatenbank der JTL-Wawi (Mandantenliste)
        /// </summary>
        private const string sJtlMainDatabase = "eazybusiness";

        /// <summary>
        /// Resource strings of the assembly; ApplyCustomer reads the SyncOrderLine format from
        /// here.
        /// </summary>
        private readonly ResourceManager rm = new ResourceManager("BrareNix.ResourceStringtable", typeof(BrataVanSyncProfile).Assembly);
        /// <summary>
        /// Worker of the current run; StartSync replaces it on every start, so CancelSync acts on
        /// the latest run.
        /// </summary>
        private BackgroundWorker bwSync;

        /// <summary>
        /// Lokale Einstellungsdatenbank
        /// </summary>
        public HsDatabase Database;

        /// <summary>
        /// Lizenzprüfung (MaxSyncAmount)
        /// </summary>
        public ClassBrataVanCheck clBrataVanCheck;

        #endregion

        #region Eigenschaften

        public int ProfileID { get; set; }
        public string Name { get; set; } = string.Empty;
        public bool SyncEnabled { get; set; } = true;
        /// <summary>
        /// DateTime.MinValue means never synced; in that case RunSync skips the write-back branch
        /// even when SyncBothWays is set.
        /// </summary>
        public DateTime LastSync { get; set; } = DateTime.MinValue;

        public string ExchangeServer { get; set; } = string.Empty;
        public string ExchangeDomain { get; set; } = string.Empty;
        public string ExchangeUserName { get; set; } = string.Empty;
        public string ExchangeUserPassword { get; set; } = string.Empty;
        public string ExchangeEmail { get; set; } = string.Empty;
        public string ExchangeFolderID { get; set; } = string.Empty;
        public string ExchangeFolderName { get; set; } = string.Empty;

        public string JtlServer { get; set; } = string.Empty;
        public string JtlClient { get; set; } = string.Empty;
        public string JtlUser { get; set; } = string.Empty;
        public string JtlPassword { get; set; } = string.Empty;

        public bool SyncBothWays { get; set; }
        public bool SyncOrders { get; set; }
        public bool SyncCategories { get; set; }
        public bool SyncDeletion { get; set; }
        /// <summary>
        /// Maximum number of customers per run; 0 or less means no profile limit, though the
        /// license limit can still apply in JtlGetCustomers.
        /// </summary>
        public int SyncLimit { get; set; } = 1000;
        public LimitMode SyncLimitMode { get; set; } = LimitMode.OrdersDESC;
        /// <summary>
        /// Address origins (cHerkunft) to include; an empty list selects customers of every origin.
        /// Stored as one newline-separated string.
        /// </summary>
        public List<string> SyncSources { get; set; } = new List<string>();

        /// <summary>
        /// Counters of the current or last run; StartSync replaces them with a fresh object and the
        /// worker thread increments them.
        /// </summary>
        public SyncResult LastSyncResult { get; private set; } = new SyncResult();
        /// <summary>
        /// Message of the exception that ended the last run, empty if there was none.
        /// </summary>
        public string LastSyncError { get; private set; } = string.Empty;
        /// <summary>
        /// True from StartSync until the completion handler runs; while it is set, StartSync
        /// returns without doing anything.
        /// </summary>
        public bool SyncRunning { get; private set; }
        /// <summary>
        /// Set when the worker saw a cancel request; that run skips deletions and does not write
        /// profile_lastsync.
        /// </summary>
        public bool SyncCancelled { get; private set; }

        /// <summary>
        /// Wird nach dem Abgleich im startenden Thread ausgelöst
        /// </summary>
        public event EventHandler FinishedSync;

        #endregion

        #region Speicherung

        /// <summary>
        /// Lädt das Profil aus P0100_Profiles
        /// </summary>
        /// <param name="iProfileID">id_profile</param>
        public void LoadProfile(int iProfileID)
        {
            // A missing row leaves every property unchanged, including ProfileID.
            DataSet ds = Database.Query("SELECT * FROM [P0100_Profiles] WHERE id_profile = @id", new Dictionary<string, object> { { "@id", iProfileID } });
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            ProfileID = Convert.ToInt32(dr["id_profile"]);
            Name = Convert.ToString(dr["profile_name"]);
            // The column holds round-trip text written by RunSync; empty or unparsable text leaves
            // TryParse's out value at DateTime.MinValue, which counts as never synced.
            DateTime.TryParse(Convert.ToString(dr["profile_lastsync"]), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime dtLast);
            LastSync = dtLast;
            ExchangeServer = Convert.ToString(dr["profile_exchange_server"]);
            ExchangeDomain = Convert.ToString(dr["profile_exchange_domain"]);
            ExchangeUserName = Convert.ToString(dr["profile_exchange_user"]);
            ExchangeUserPassword = Convert.ToString(dr["profile_exchange_password"]);
            ExchangeEmail = Convert.ToString(dr["profile_exchange_mail"]);
            ExchangeFolderID = Convert.ToString(dr["profile_exchange_folder_id"]);
            ExchangeFolderName = Convert.ToString(dr["profile_exchange_folder_name"]);
            JtlServer = Convert.ToString(dr["profile_jtl_server"]);
            JtlClient = Convert.ToString(dr["profile_jtl_client"]);
            JtlUser = Convert.ToString(dr["profile_jtl_user"]);
            JtlPassword = Convert.ToString(dr["profile_jtl_password"]);
            SyncBothWays = ToBool(dr["profile_sync_both"]);
            SyncOrders = ToBool(dr["profile_sync_orders"]);
            SyncCategories = ToBool(dr["profile_sync_categories"]);
            SyncDeletion = ToBool(dr["profile_sync_deletion"]);
            // NULL becomes 0, meaning no profile limit, unlike the in-memory default of 1000.
            SyncLimit = dr["profile_sync_limit"] == DBNull.Value ? 0 : Convert.ToInt32(dr["profile_sync_limit"]);
            // The column holds the enum's integer value, as written by SaveProfile.
            SyncLimitMode = dr["profile_sync_limit_mode"] == DBNull.Value ? LimitMode.OrdersDESC : (LimitMode)Convert.ToInt32(dr["profile_sync_limit_mode"]);
            // A NULL column converts to an empty string, and RemoveEmptyEntries then yields an
            // empty list, which means all origins.
            SyncSources = new List<string>(Convert.ToString(dr["profile_sync_sources"]).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            SyncEnabled = ToBool(dr["profile_enabled"]);
        }

        /// <summary>
        /// Speichert das Profil (neu bei ProfileID 0, sonst Aktualisierung); profile_lastsync schreibt nur der Sync-Lauf
        /// </summary>
        public void SaveProfile()
        {
            // Parameter names double as column names: each key without its leading @ is the
            // column, so a new setting needs one entry here and a matching table column.
            Dictionary<string, object> dicValues = new Dictionary<string, object>
            {
                { "@profile_name", Name },
                { "@profile_exchange_server", ExchangeServer },
                { "@profile_exchange_domain", ExchangeDomain },
                { "@profile_exchange_user", ExchangeUserName },
                { "@profile_exchange_password", ExchangeUserPassword },
                { "@profile_exchange_mail", ExchangeEmail },
                { "@profile_exchange_folder_id", ExchangeFolderID },
                { "@profile_exchange_folder_name", ExchangeFolderName },
                { "@profile_jtl_server", JtlServer },
                { "@profile_jtl_client", JtlClient },
                { "@profile_jtl_user", JtlUser },
                { "@profile_jtl_password", JtlPassword },
                { "@profile_sync_both", SyncBothWays ? 1 : 0 },
                { "@profile_sync_orders", SyncOrders ? 1 : 0 },
                { "@profile_sync_categories", SyncCategories ? 1 : 0 },
                { "@profile_sync_deletion", SyncDeletion ? 1 : 0 },
                { "@profile_sync_limit", SyncLimit },
                { "@profile_sync_limit_mode", (int)SyncLimitMode },
                { "@profile_sync_sources", string.Join("\n", SyncSources) },
                { "@profile_enabled", SyncEnabled ? 1 : 0 }
            };
            List<string> lstColumns = new List<string>();
            foreach (string sKey in dicValues.Keys)
            {
                // Example: @profile_name becomes profile_name.
                lstColumns.Add(sKey.Substring(1));
            }

            // ProfileID 0 marks a profile that has not been stored yet.
            if (ProfileID == 0)
            {
                // Builds INSERT INTO [P0100_Profiles] (profile_name, profile_exchange_server, ...)
                // VALUES (@profile_name, @profile_exchange_server, ...); the format string
                // supplies the first @ and the Join supplies the rest.
                Database.NonQuery(string.Format("INSERT INTO [P0100_Profiles] ({0}) VALUES (@{1})", string.Join(", ", lstColumns), string.Join(", @", lstColumns)), dicValues);
                // Takes the highest id in the table as the id of the row just inserted.
                ProfileID = Convert.ToInt32(Database.Query("SELECT MAX(id_profile) AS id_profile FROM [P0100_Profiles]").Tables[0].Rows[0]["id_profile"]);
            }
            else
            {
                // Added after lstColumns was built, so id_profile appears only in WHERE and not in
                // SET.
                dicValues.Add("@id_profile", ProfileID);
                // Produces profile_name = @profile_name, ... with one pair for every column.
                Database.NonQuery(string.Format("UPDATE [P0100_Profiles] SET {0} WHERE id_profile = @id_profile", string.Join(", ", lstColumns.ConvertAll(s => s + " = @" + s))), dicValues);
            }
        }

        /// <summary>
        /// Löscht das Profil
        /// </summary>
        public void DeleteProfile()
        {
            // Removes only the profile row; ProfileID keeps its value, and no Exchange contact is
            // touched.
            Database.NonQuery("DELETE FROM [P0100_Profiles] WHERE id_profile = @id", new Dictionary<string, object> { { "@id", ProfileID } });
        }

        /// <summary>
        /// NULL counts as false, and any nonzero number counts as true.
        /// </summary>
        private static bool ToBool(object oValue)
        {
            return oValue != DBNull.Value && Convert.ToInt32(oValue) != 0;
        }

        #endregion

        #region Exchange

        /// <summary>
        /// Dienst für den Exchange-Server des Profils (ohne Benutzer meldet sich die E-Mail-Adresse an)
        /// </summary>
        private ExchangeService ExchangeConnect()
        {
            // Uses the Exchange 2010 SP2 request schema. Each call builds a new service object.
            ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
            // A blank or whitespace-only user name falls back to the mailbox address as the login.
            string sUser = ExchangeUserName.Trim() != string.Empty ? ExchangeUserName : ExchangeEmail;
            service.Credentials = new WebCredentials(sUser, ExchangeUserPassword, ExchangeDomain);
            // ExchangeServer must be a bare host name, because the scheme and the EWS path are
            // added here.
            service.Url = new Uri(string.Format("https://{0}/EWS/Exchange.asmx", ExchangeServer));
            return service;
        }

        /// <summary>
        /// Testet die Verbindung zum Postfach
        /// </summary>
        /// <returns>Leer bei Erfolg, sonst der Fehlertext</returns>
        public string ExchangeTestConnection()
        {
            try
            {
                // Binding the mailbox's default contacts folder tests URL, credentials and access
                // to ExchangeEmail in one request; the folder itself is discarded.
                Folder.Bind(ExchangeConnect(), new FolderId(WellKnownFolderName.Contacts, new Mailbox(ExchangeEmail)));
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Callers must treat an empty string as success and anything else as the error
                // text.
                return ex.Message;
            }
        }

        /// <summary>
        /// Alle Kontaktordner des Postfachs
        /// </summary>
        public List<ExchangeContactFolder> ExchangeGetContactFolders()
        {
            List<ExchangeContactFolder> lstFolders = new List<ExchangeContactFolder>();
            try
            {
                ExchangeService service = ExchangeConnect();
                // Deep traversal finds contact folders at any depth below the mailbox root, 100
                // per page.
                FolderView fvView = new FolderView(100) { Traversal = FolderTraversal.Deep };
                FindFoldersResults ffResults;
                do
                {
                    // The filter on folder class IPF.Contact restricts results to contact folders.
                    ffResults = service.FindFolders(new FolderId(WellKnownFolderName.MsgFolderRoot, new Mailbox(ExchangeEmail)), new SearchFilter.IsEqualTo(FolderSchema.FolderClass, "IPF.Contact"), fvView);
                    foreach (Folder fFolder in ffResults.Folders)
                    {
                        lstFolders.Add(new ExchangeContactFolder { Name = fFolder.DisplayName, ID = fFolder.Id.UniqueId });
                    }
                    // The next page starts at the offset the server reports; the loop ends once
                    // MoreAvailable is false.
                    fvView.Offset = ffResults.NextPageOffset ?? 0;
                }
                while (ffResults.MoreAvailable);
            }
            catch (Exception)
            {
                // Ohne Verbindung bleibt die Liste leer
            }
            // After a failure, the folders read before the error are returned, possibly none, so
            // callers cannot tell a failure from an empty mailbox.
            return lstFolders;
        }

        #endregion

        #region JTL-Wawi

        /// <summary>
        /// Datenbankzugriff auf den Mandanten des Profils oder die Hauptdatenbank
        /// </summary>
        private HsDatabase JtlConnect(bool bMainDatabase)
        {
            // The main database is used when bMainDatabase is true or JtlClient is empty;
            // JtlGetClients relies on this to read tMandant before a client is chosen.
            return new HsDatabase
            {
                DbType = HsDatabase.DatabaseType.SQLServer,
                Server = JtlServer,
                Database = bMainDatabase || string.IsNullOrEmpty(JtlClient) ? sJtlMainDatabase : JtlClient,
                User = JtlUser,
                Password = JtlPassword
            };
        }

        /// <summary>
        /// Testet die Verbindung zur JTL-Datenbank
        /// </summary>
        /// <returns>Leer bei Erfolg, sonst der Fehlertext</returns>
        public string JtlTestConnection()
        {
            try
            {
                // A trivial query that succeeds only when server, credentials and database are all
                // reachable.
                JtlConnect(false).Query("SELECT 1 AS nOk");
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Mandanten (Datenbanknamen) aus tMandant
        /// </summary>
        public List<string> JtlGetClients()
        {
            // Reads the main database, whatever JtlClient holds.
            return JtlGetList(true, "SELECT cDB FROM dbo.tMandant ORDER BY kMandant");
        }

        /// <summary>
        /// Vorkommende Adressherkünfte der Kunden
        /// </summary>
        public List<string> JtlGetSources()
        {
            // Lists the distinct non-empty origins in the client database, the choices for
            // SyncSources.
            return JtlGetList(false, "SELECT DISTINCT cHerkunft FROM dbo.tkunde WHERE cHerkunft IS NOT NULL AND cHerkunft <> '' ORDER BY cHerkunft");
        }

        /// <summary>
        /// Version der JTL-Wawi
        /// </summary>
        public Version JtlGetVersion()
        {
            List<string> lstVersion = JtlGetList(false, "SELECT TOP 1 cVersion FROM dbo.tVersion");
            return lstVersion.Count > 0 && Version.TryParse(lstVersion[0], out Version version) ? version : new Version(0, 0, 0, 0);
        }

        /// <summary>
        /// Firmenname des Mandanten
        /// </summary>
        public string JtlGetCompanyName()
        {
            List<string> lstName = JtlGetList(false, "SELECT TOP 1 cName FROM dbo.tFirma");
            return lstName.Count > 0 ? lstName[0] : string.Empty;
        }

        /// <summary>
        /// Erste Spalte einer Abfrage als Liste (leer bei Fehlern)
        /// </summary>
        private List<string> JtlGetList(bool bMainDatabase, string sSQL)
        {
            List<string> lstValues = new List<string>();
            try
            {
                // Only the first column of each row is kept; NULL converts to an empty string.
                foreach (DataRow dr in JtlConnect(bMainDatabase).Query(sSQL).Tables[0].Rows)
                {
                    lstValues.Add(Convert.ToString(dr[0]));
                }
            }
            catch (Exception)
            {
                // Ohne Verbindung bleibt die Liste leer
            }
            // After an error, the values read so far are returned, usually none.
            return lstValues;
        }

        #endregion

        #region Synchronisierung

        /// <summary>
        /// Startet den Abgleich im Hintergrund
        /// </summary>
        public void StartSync()
        {
            // A call during a running sync is ignored, not queued.
            if (SyncRunning)
            {
                return;
            }
            // Flags and counters are reset on the calling thread before the worker starts, so
            // readers see the new run at once.
            SyncRunning = true;
            SyncCancelled = false;
            LastSyncError = string.Empty;
            LastSyncResult = new SyncResult();
            // WorkerSupportsCancellation lets CancelSync request a stop, which RunSync polls once
            // per customer.
            bwSync = new BackgroundWorker { WorkerSupportsCancellation = true };
            bwSync.DoWork += BwSync_DoWork;
            bwSync.RunWorkerCompleted += BwSync_RunWorkerCompleted;
            bwSync.RunWorkerAsync();
        }

        /// <summary>
        /// Bricht den laufenden Abgleich ab
        /// </summary>
        public void CancelSync()
        {
            // Only requests a stop; RunSync finishes the current customer before it checks the
            // flag. bwSync is null before the first start.
            if (bwSync != null && bwSync.IsBusy)
            {
                bwSync.CancelAsync();
            }
        }

        private void BwSync_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread; an exception from RunSync is not caught here and
            // arrives in RunWorkerCompleted as e.Error.
            RunSync(bwSync);
        }

        private void BwSync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run has no error and shows only through SyncCancelled.
            if (e.Error != null)
            {
                LastSyncError = e.Error.Message;
            }
            // Cleared before the event, so a FinishedSync handler can call StartSync again.
            SyncRunning = false;
            FinishedSync?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Der Abgleich: Kunden des Mandanten in den Kontaktordner
        /// </summary>
        private void RunSync(BackgroundWorker bwWorker)
        {
            // One database object and one service object are created per run and shared by all
            // steps.
            HsDatabase hsJtl = JtlConnect(false);
            ExchangeService service = ExchangeConnect();
            // Without a stored folder ID, the mailbox's default contacts folder is used.
            FolderId fidFolder = string.IsNullOrEmpty(ExchangeFolderID) ? new FolderId(WellKnownFolderName.Contacts, new Mailbox(ExchangeEmail)) : new FolderId(ExchangeFolderID);

            // Kontakte des Ordners mit Kundenschlüssel
            Dictionary<string, Contact> dicContacts = new Dictionary<string, Contact>();
            // Pages of 100 items that load the first-class properties together with the customer
            // key, so the key can be read without another request.
            ItemView ivView = new ItemView(100) { PropertySet = new PropertySet(BasePropertySet.FirstClassProperties, epdCustomerKey) };
            FindItemsResults<Item> fiResults;
            do
            {
                fiResults = service.FindItems(fidFolder, ivView);
                foreach (Item item in fiResults.Items)
                {
                    // Only contacts with a non-empty key take part in the sync; other contacts and
                    // non-contact items are never updated or deleted. If two contacts carry the
                    // same key, the later one replaces the earlier one in the dictionary.
                    if (item is Contact contact && contact.TryGetProperty(epdCustomerKey, out string sKey) && !string.IsNullOrEmpty(sKey))
                    {
                        dicContacts[sKey] = contact;
                    }
                }
                // The next page starts at the offset the server reports.
                ivView.Offset = fiResults.NextPageOffset ?? 0;
            }
            while (fiResults.MoreAvailable);

            // Kategorien des Postfachs
            MasterCategoryList mclCategories = null;
            // The master category list is loaded only for category sync; a null list tells
            // ApplyCustomer to leave categories alone.
            if (SyncCategories)
            {
                mclCategories = new MasterCategoryList(service, new Mailbox(ExchangeEmail));
                mclCategories.Load();
            }

            // Customers arrive filtered, ordered and limited by JtlGetCustomers.
            foreach (DataRow drCustomer in JtlGetCustomers(hsJtl).Rows)
            {
                // Checked before each customer; returning here skips deletion and leaves LastSync
                // and profile_lastsync unchanged, so the next run compares against the old time.
                if (bwWorker.CancellationPending)
                {
                    SyncCancelled = true;
                    return;
                }
                string sKey = Convert.ToString(drCustomer["kKunde"]);
                // No contact carries this key yet, so a new contact is created, tagged with the
                // key, filled and saved into the folder.
                if (!dicContacts.TryGetValue(sKey, out Contact contact))
                {
                    contact = new Contact(service);
                    contact.SetExtendedProperty(epdCustomerKey, sKey);
                    ApplyCustomer(contact, drCustomer, hsJtl, mclCategories);
                    contact.Save(fidFolder);
                    LastSyncResult.New++;
                }
                else if (SyncBothWays && LastSync != DateTime.MinValue && contact.LastModifiedTime > LastSync)
                {
                    // In Exchange geändert: zurück an die Standardadresse des Kunden
                    if (JtlWriteBack(hsJtl, sKey, contact))
                    {
                        // Example: LastSync at 10:00 and a contact modified at 10:05 makes the
                        // contact's values overwrite the default address, and the customer row is
                        // not applied to the contact in this run. The counter rises only if the
                        // UPDATE changed a row.
                        LastSyncResult.Actualized++;
                    }
                }
                else if (ApplyCustomer(contact, drCustomer, hsJtl, mclCategories))
                {
                    // Reached for an existing contact outside the write-back case. Update is sent
                    // only when ApplyCustomer reported a change, and AlwaysOverwrite replaces the
                    // server copy even if it changed in the meantime.
                    contact.Update(ConflictResolutionMode.AlwaysOverwrite);
                    LastSyncResult.Actualized++;
                }
            }

            // Deletion checks against every customer in tkunde, not only the selected ones, so
            // customers left out by the limit or the origin filter keep their contacts.
            if (SyncDeletion)
            {
                HashSet<string> hsKeys = new HashSet<string>();
                foreach (DataRow dr in hsJtl.Query("SELECT kKunde FROM dbo.tkunde").Tables[0].Rows)
                {
                    hsKeys.Add(Convert.ToString(dr["kKunde"]));
                }
                foreach (KeyValuePair<string, Contact> kvp in dicContacts)
                {
                    if (!hsKeys.Contains(kvp.Key))
                    {
                        // HardDelete removes the contact permanently rather than moving it to
                        // Deleted Items.
                        kvp.Value.Delete(DeleteMode.HardDelete);
                        LastSyncResult.Deleted++;
                    }
                }
            }

            // Local time at the end of the run, stored as round-trip text ("o") that LoadProfile
            // parses back with RoundtripKind.
            LastSync = DateTime.Now;
            Database.NonQuery("UPDATE [P0100_Profiles] SET profile_lastsync = @last WHERE id_profile = @id", new Dictionary<string, object> { { "@last", LastSync.ToString("o", CultureInfo.InvariantCulture) }, { "@id", ProfileID } });
        }

        /// <summary>
        /// Kunden mit Standardadresse nach Herkunft, Sortierung und Begrenzung des Profils
        /// </summary>
        private DataTable JtlGetCustomers(HsDatabase hsJtl)
        {
            // Example: with MaxSyncAmount 500, SyncLimit 0 gives 500, SyncLimit 200 gives 200, and
            // SyncLimit 800 gives 500. A MaxSyncAmount of 0, or no check object, leaves SyncLimit
            // as it is.
            int iLimit = SyncLimit;
            int iMax = clBrataVanCheck != null ? clBrataVanCheck.MaxSyncAmount : 0;
            if (iMax != 0 && (iLimit <= 0 || iLimit > iMax))
            {
                iLimit = iMax;
            }

            Dictionary<string, object> dicParameters = new Dictionary<string, object>();
            StringBuilder sbSQL = new StringBuilder("SELECT ");
            // A limit of 0 or less adds no TOP clause, so every matching customer is returned.
            if (iLimit > 0)
            {
                sbSQL.Append("TOP (@iLimit) ");
                dicParameters.Add("@iLimit", iLimit);
            }
            sbSQL.Append("k.kKunde, a.cFirma, a.cVorname, a.cName, a.cStrasse, a.cPLZ, a.cOrt, a.cLand, a.cTel, a.cMobil, a.cFax, a.cMail, g.cName AS cGruppe ");
            // The inner join on the default address (nStandard = 1) drops customers that have
            // none; the left join keeps customers without a group, whose cGruppe is then NULL.
            sbSQL.Append("FROM dbo.tkunde k INNER JOIN dbo.tAdresse a ON a.kKunde = k.kKunde AND a.nStandard = 1 LEFT JOIN dbo.tKundenGruppe g ON g.kKundenGruppe = k.kKundenGruppe");
            if (SyncSources.Count > 0)
            {
                List<string> lstNames = new List<string>();
                // One parameter per origin, @s0, @s1 and so on, so the origin values stay out of
                // the SQL text.
                for (int i = 0; i < SyncSources.Count; i++)
                {
                    lstNames.Add("@s" + i);
                    dicParameters.Add("@s" + i, SyncSources[i]);
                }
                sbSQL.AppendFormat(" WHERE k.cHerkunft IN ({0})", string.Join(", ", lstNames));
            }
            // kKunde as the second sort key fixes the order among ties, and with it which
            // customers fall inside TOP.
            sbSQL.Append(SyncLimitMode == LimitMode.RegisteredDESC
                ? " ORDER BY k.dErstellt DESC, k.kKunde"
                : " ORDER BY (SELECT COUNT(*) FROM dbo.tBestellung b WHERE b.tKunde_kKunde = k.kKunde) DESC, k.kKunde");
            return hsJtl.Query(sbSQL.ToString(), dicParameters).Tables[0];
        }

        /// <summary>
        /// Überträgt die Kundendaten auf den Kontakt
        /// </summary>
        /// <returns>true, wenn sich am Kontakt etwas geändert hat</returns>
        private bool ApplyCustomer(Contact contact, DataRow drCustomer, HsDatabase hsJtl, MasterCategoryList mclCategories)
        {
            // The |= operator does not short-circuit, so every setter runs, and bChanged stays
            // true once any field differed.
            bool bChanged = false;
            bChanged |= SetValue(contact.CompanyName, drCustomer["cFirma"], v => contact.CompanyName = v);
            bChanged |= SetValue(contact.GivenName, drCustomer["cVorname"], v => contact.GivenName = v);
            bChanged |= SetValue(contact.Surname, drCustomer["cName"], v => contact.Surname = v);

            // A missing first e-mail entry leaves eaMail null, which SetValue compares like an
            // empty string.
            contact.EmailAddresses.TryGetValue(EmailAddressKey.EmailAddress1, out EmailAddress eaMail);
            bChanged |= SetValue(eaMail?.Address, drCustomer["cMail"], v => contact.EmailAddresses[EmailAddressKey.EmailAddress1] = new EmailAddress(v));

            bChanged |= SetPhone(contact, PhoneNumberKey.BusinessPhone, drCustomer["cTel"]);
            bChanged |= SetPhone(contact, PhoneNumberKey.MobilePhone, drCustomer["cMobil"]);
            bChanged |= SetPhone(contact, PhoneNumberKey.BusinessFax, drCustomer["cFax"]);

            // Works on the existing business address or on a new empty entry; the entry is put
            // back into the contact only when one of its fields changed.
            if (!contact.PhysicalAddresses.TryGetValue(PhysicalAddressKey.Business, out PhysicalAddressEntry paeAddress) || paeAddress == null)
            {
                paeAddress = new PhysicalAddressEntry();
            }
            bool bAddress = false;
            bAddress |= SetValue(paeAddress.Street, drCustomer["cStrasse"], v => paeAddress.Street = v);
            bAddress |= SetValue(paeAddress.PostalCode, drCustomer["cPLZ"], v => paeAddress.PostalCode = v);
            bAddress |= SetValue(paeAddress.City, drCustomer["cOrt"], v => paeAddress.City = v);
            bAddress |= SetValue(paeAddress.CountryOrRegion, drCustomer["cLand"], v => paeAddress.CountryOrRegion = v);
            // With no existing address and an empty customer address, all four fields compare
            // equal to empty and nothing is assigned.
            if (bAddress)
            {
                contact.PhysicalAddresses[PhysicalAddressKey.Business] = paeAddress;
                bChanged = true;
            }

            // The notes are rebuilt on every run from all of the customer's orders, newest first,
            // and replace the whole body text.
            if (SyncOrders)
            {
                StringBuilder sbNotes = new StringBuilder();
                foreach (DataRow drOrder in hsJtl.Query("SELECT cBestellNr, dErstellt, fGesamtsumme FROM dbo.tBestellung WHERE tKunde_kKunde = @kKunde ORDER BY dErstellt DESC",
                    new Dictionary<string, object> { { "@kKunde", Convert.ToInt32(drCustomer["kKunde"]) } }).Tables[0].Rows)
                {
                    // Date, order number and total are passed as format arguments 0, 1 and 2 of
                    // the SyncOrderLine resource; a NULL total is passed as 0.
                    sbNotes.AppendLine(string.Format(rm.GetString("SyncOrderLine"), Convert.ToDateTime(drOrder["dErstellt"]), drOrder["cBestellNr"], drOrder["fGesamtsumme"] == DBNull.Value ? 0m : Convert.ToDecimal(drOrder["fGesamtsumme"])));
                }
                // A customer without orders yields an empty wanted text, so an existing body is
                // cleared.
                string sBody = contact.Body == null ? null : contact.Body.Text;
                bChanged |= SetValue(sBody, sbNotes.ToString(), v => contact.Body = new MessageBody(BodyType.Text, v));
            }

            if (mclCategories != null)
            {
                string sGroup = Convert.ToString(drCustomer["cGruppe"]);
                List<string> lstWanted = new List<string>();
                // The customer group becomes a category only if a master category of that name
                // exists; otherwise the wanted list stays empty.
                if (sGroup != string.Empty && mclCategories.TryGetCategory(sGroup, out Category category))
                {
                    lstWanted.Add(category.Name);
                }
                List<string> lstActual = contact.Categories == null ? new List<string>() : new List<string>(contact.Categories);
                // The lists are compared as newline-joined strings, so order matters. On any
                // difference the contact ends up with only the group category or none, which also
                // drops categories set in Exchange.
                if (string.Join("\n", lstActual) != string.Join("\n", lstWanted))
                {
                    contact.Categories = new StringList(lstWanted);
                    bChanged = true;
                }
            }

            return bChanged;
        }

        /// <summary>
        /// Setzt einen Wert, wenn er sich unterscheidet (leer und null gelten als gleich)
        /// </summary>
        private static bool SetValue(string sActual, object oWanted, Action<string> aSet)
        {
            // Example: actual null and wanted DBNull both become empty, so nothing is set; actual
            // "A" and wanted "B" calls aSet with "B".
            string sWanted = oWanted == DBNull.Value ? string.Empty : Convert.ToString(oWanted);
            if ((sActual ?? string.Empty) == sWanted)
            {
                return false;
            }
            aSet(sWanted);
            return true;
        }

        private static bool SetPhone(Contact contact, PhoneNumberKey pnkKey, object oWanted)
        {
            // A missing phone entry leaves sActual null, which is treated as empty.
            contact.PhoneNumbers.TryGetValue(pnkKey, out string sActual);
            return SetValue(sActual, oWanted, v => contact.PhoneNumbers[pnkKey] = v);
        }

        /// <summary>
        /// Schreibt den in Exchange geänderten Kontakt in die Standardadresse des Kunden zurück
        /// </summary>
        /// <returns>true, wenn eine Adresse geändert wurde</returns>
        private bool JtlWriteBack(HsDatabase hsJtl, string sKey, Contact contact)
        {
            // A missing e-mail, phone or address entry becomes an empty string in the UPDATE.
            contact.EmailAddresses.TryGetValue(EmailAddressKey.EmailAddress1, out EmailAddress eaMail);
            contact.PhoneNumbers.TryGetValue(PhoneNumberKey.BusinessPhone, out string sTel);
            contact.PhoneNumbers.TryGetValue(PhoneNumberKey.MobilePhone, out string sMobil);
            contact.PhoneNumbers.TryGetValue(PhoneNumberKey.BusinessFax, out string sFax);
            contact.PhysicalAddresses.TryGetValue(PhysicalAddressKey.Business, out PhysicalAddressEntry paeAddress);
            paeAddress = paeAddress ?? new PhysicalAddressEntry();
            // All eleven fields of the default address are overwritten, with empty strings where
            // the contact lacks a value. The result is true when NonQuery reports more than zero
            // affected rows.
            return hsJtl.NonQuery("UPDATE dbo.tAdresse SET cFirma = @cFirma, cVorname = @cVorname, cName = @cName, cStrasse = @cStrasse, cPLZ = @cPLZ, cOrt = @cOrt, cLand = @cLand, cTel = @cTel, cMobil = @cMobil, cFax = @cFax, cMail = @cMail WHERE kKunde = @kKunde AND nStandard = 1",
                new Dictionary<string, object>
                {
                    { "@cFirma", contact.CompanyName ?? string.Empty },
                    { "@cVorname", contact.GivenName ?? string.Empty },
                    { "@cName", contact.Surname ?? string.Empty },
                    { "@cStrasse", paeAddress.Street ?? string.Empty },
                    { "@cPLZ", paeAddress.PostalCode ?? string.Empty },
                    { "@cOrt", paeAddress.City ?? string.Empty },
                    { "@cLand", paeAddress.CountryOrRegion ?? string.Empty },
                    { "@cTel", sTel ?? string.Empty },
                    { "@cMobil", sMobil ?? string.Empty },
                    { "@cFax", sFax ?? string.Empty },
                    { "@cMail", eaMail?.Address ?? string.Empty },
                    { "@kKunde", Convert.ToInt32(sKey) }
                }) > 0;
        }

        #endregion
    }
}
