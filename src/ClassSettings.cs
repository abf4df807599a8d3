using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Data;

using DevComponents.AdvTree;

using GarveZa;

namespace BrareNix
{
    public class ClassSettings
    {
        // member declaration
        private string  sLocalDatabaseFile = string.Empty;

        private HsDatabase hsLocalDatabase = new HsDatabase();

        // access method
        public HsDatabase  Database { set { hsLocalDatabase = value; } get { return hsLocalDatabase; } }
        /// <summary>
        /// Gets or sets the language and culture used in the application.
        /// </summary>
        public CultureInfo  UsedCulture { set; get; }
        /// <summary>
        /// Interval between syncs (in ms).
        /// </summary>
        public int          ServerSyncInterval { set; get; }
        /// <summary>
        /// GUID asigned to this application installation.
        /// </summary>
        public string       AppGuid { set; get; }
        /// <summary>
        /// Date when last successful sync commnication with server has been done.
        /// </summary>
        public DateTime     LastLicenceSync { set; get; }
        /// <summary>
        /// The last received licence server token.
        /// </summary>
        public string       LastLicenceToken { set; get; }

        /// <summary>
        /// Settings of the main window.
        /// </summary>
        public int  MainWindowWidth { set; get; }
        public int  MainWindowHeight { set; get; }
        public int  MainWindowLeft { set; get; }
        public int  MainWindowTop { set; get; }
        public FormWindowState  MainWindowState { set; get; }

        /// <summary>
        /// Settings for the Status tab listview.
        /// </summary>
        public int[]    StatusColumnWidths { set; get; }
        public int[]    StatusColumnDisplayIndexes { set; get; }
        public int      StatusColumSortIndex { set; get; }
        public eSortDirection StatusColumSortDirection { set; get; }

        // constructors
        public ClassSettings() 
        {
            // Without a database file name only defaults are set; nothing is read until
            // Load(string) is called.
            SetStandardSettings();
        }

        public ClassSettings(string sLocalDatabaseFile)
        {
            this.sLocalDatabaseFile = sLocalDatabaseFile;
            // Loading runs in the constructor, so a missing or unreadable database surfaces as a
            // constructor exception.
            LoadSettings();
        }

        /// <summary>
        /// Load application settings from standard SQlite file.
        /// </summary>
        /// <returns>bool: true if success, false if not</returns>
        public bool Load()
        {
            LoadSettings();

            // Always returns true; failures show up as exceptions from LoadSettings rather than as
            // false.
            return true;
        }

        /// <summary>
        /// Load application settings from standard SQlite file.
        /// </summary>
        /// <returns>bool: true if success, false if not</returns>
        public bool Load(string sLocalDatabaseFile)
        {
            this.sLocalDatabaseFile = sLocalDatabaseFile;
            LoadSettings();

            return true;
        }

        private void SetStandardSettings()
        {
            // Interval is in milliseconds: 300000 ms is 5 minutes.
            ServerSyncInterval = 300000;                                                  //5 minutes
            UsedCulture = CultureInfo.CurrentCulture;
            AppGuid = string.Empty;
            LastLicenceSync = DateTime.MinValue;

            // Six widths and six display indexes, one per Status list column; both arrays are
            // meant to stay the same length.
            StatusColumnWidths = new int[] { 200, 175, 175, 100, 120, 70 };
            StatusColumnDisplayIndexes = new int[] { 0, 1, 2, 3, 4, 5};
            StatusColumSortIndex = 0;
            StatusColumSortDirection = eSortDirection.Ascending;
        }

        /// <summary>
        /// Schema is created additively: a missing table gets only its key column, then each column
        /// is added if absent, so older files gain new columns without losing data.
        /// </summary>
        private void CheckLocalDatabase(HsDatabase hsLocalDatabase)
        {
            //Prüfen, ob Datenbankfile vorhanden ist (bei Bedarf neu anlegen)
            if (!File.Exists(sLocalDatabaseFile)) { hsLocalDatabase.CreateDatabase(); };

            //Tabelle P0100_Profiles prüfen
            if (!hsLocalDatabase.CheckIfTableExists("P0100_Profiles"))
            {
                hsLocalDatabase.NonQuery("CREATE TABLE P0100_Profiles (id_profile INTEGER PRIMARY KEY AUTOINCREMENT)");
            }
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_name", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_lastsync", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_exchange_server", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_exchange_domain", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_exchange_user", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_exchange_password", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_exchange_mail", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_exchange_folder_id", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_exchange_folder_name", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_jtl_server", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_jtl_client", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_jtl_user", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_jtl_password", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_sync_both", "INTEGER");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_sync_orders", "INTEGER");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_sync_categories", "INTEGER");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_sync_deletion", "INTEGER");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_sync_limit", "INTEGER");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_sync_limit_mode", "INTEGER");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_sync_sources", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("P0100_Profiles", "profile_enabled", "INTEGER");

            //Tabelle S0200_Settings prüfen
            if (!hsLocalDatabase.CheckIfTableExists("S0200_Settings"))
            {
                hsLocalDatabase.NonQuery("CREATE TABLE S0200_Settings (id_setting INTEGER PRIMARY KEY AUTOINCREMENT)");
            }
            hsLocalDatabase.CheckAndCreateColumn("S0200_Settings", "setting_name", "TEXT");
            hsLocalDatabase.CheckAndCreateColumn("S0200_Settings", "setting_value", "TEXT");
        }

        private void LoadSettings()
        {
            // The type and file are set before the schema check so that CheckLocalDatabase
            // operates on this file.
            hsLocalDatabase.DbType = HsDatabase.DatabaseType.SQLite;
            hsLocalDatabase.DatabaseFile = sLocalDatabaseFile;
            CheckLocalDatabase(hsLocalDatabase);

            //Einstellungen auf Standardwerte setzen
            SetStandardSettings();

            //Einstellungen laden   
            DataSet dsSettings = hsLocalDatabase.Query("SELECT * FROM [S0200_Settings]");
            // Defaults are applied first, so any setting without a row, or with a null value,
            // keeps its default.
            if (dsSettings.Tables.Count > 0 && dsSettings.Tables[0].Rows.Count > 0)
            {                
                //Einstellungen verarbeiten
                foreach (DataRow row in dsSettings.Tables[0].Rows)
                {
                    //Prüfen ob Einstellung vorhanden
                    if (row["setting_value"] != System.DBNull.Value)
                    {
                        // Names are compared exactly; a row whose name matches no case below is
                        // ignored.
                        var sSettingName = Convert.ToString(row["setting_name"]);                      
                        var sSettignValue = Convert.ToString(row["setting_value"]);

                        // Convert.ToInt32 throws on text that is not a number, aborting the
                        // remaining settings.
                        if (sSettingName == "main_winleft") {MainWindowLeft = Convert.ToInt32(sSettignValue); }
                        if (sSettingName == "main_wintop") { MainWindowTop = Convert.ToInt32(sSettignValue); }
                        if (sSettingName == "main_winwidth") { MainWindowWidth = Convert.ToInt32(sSettignValue); }
                        if (sSettingName == "main_winheight") { MainWindowHeight = Convert.ToInt32(sSettignValue); }

                        if (sSettingName == "main_winstate")
                        {
                            if (sSettignValue == "Maximized") {MainWindowState = FormWindowState.Maximized;}
                            else if (sSettignValue == "Minimized") {MainWindowState = FormWindowState.Minimized;}
                            else {MainWindowState = FormWindowState.Normal;}
                        }

                        //General sync settings
                        if (sSettingName == "sync_interval") {ServerSyncInterval = Convert.ToInt32(sSettignValue); }
                        if (sSettingName == "app_guid") {AppGuid = sSettignValue; }
                        // Convert.ToDateTime parses with the current culture, while SaveChanges
                        // wrote it with the current culture too; a culture change between runs can
                        // make this throw.
                        if (sSettingName == "app_last") { LastLicenceSync = Convert.ToDateTime(sSettignValue); }
                        if (sSettingName == "last_token") { LastLicenceToken = sSettignValue; }

                        //Settings for Status tab
                        if (sSettingName == "status_columnwidths") { var values = sSettignValue.Split(','); StatusColumnWidths = Array.ConvertAll(values, int.Parse); }
                        // Each comma-separated part must be an integer, or int.Parse throws; the
                        // array length comes from the stored text, not from the column count.
                        if (sSettingName == "status_displayindexes") { var values = sSettignValue.Split(','); StatusColumnDisplayIndexes = Array.ConvertAll(values, int.Parse); }
                        if (sSettingName == "status_sortindex") { StatusColumSortIndex = Convert.ToInt32(sSettignValue); }
                        // Only "descending" in any case selects descending; every other value
                        // means ascending.
                        if (sSettingName == "status_sortdirection") {if(sSettignValue.ToLower() == "descending") {StatusColumSortDirection = eSortDirection.Descending;} else { StatusColumSortDirection = eSortDirection.Ascending; } }
                    };
                }; // End of for loop
            }; //End If
        }

        /// <summary>
        /// Saves all changes of the settings to the local database file.
        /// </summary>
        /// <returns>bool: True if OK otherwise False.</returns>
        public bool SaveChanges()
        {
            // Never set to false; errors surface as exceptions from SaveValue instead.
            bool blOK = true;
            hsLocalDatabase.DbType = HsDatabase.DatabaseType.SQLite;
            hsLocalDatabase.DatabaseFile = sLocalDatabaseFile;

            DataSet ds = hsLocalDatabase.Query("SELECT * FROM [S0200_Settings]");
            // Tables is empty only if the query returned nothing at all; then no setting is
            // written and true is still returned.
            if (ds.Tables.Count > 0)
            {
                DataTable tbl = ds.Tables[0];

                // Each value is written as its own statement with no transaction, so a failure
                // part way leaves earlier settings saved.
                SaveValue(hsLocalDatabase, tbl, "sync_interval", Convert.ToString(ServerSyncInterval));
                SaveValue(hsLocalDatabase, tbl, "app_guid", AppGuid);
                SaveValue(hsLocalDatabase, tbl, "app_last", Convert.ToString(LastLicenceSync));
                SaveValue(hsLocalDatabase, tbl, "last_token", LastLicenceToken);
                
                SaveValue(hsLocalDatabase, tbl, "main_winleft", Convert.ToString(MainWindowLeft));
                SaveValue(hsLocalDatabase, tbl, "main_wintop", Convert.ToString(MainWindowTop));
                SaveValue(hsLocalDatabase, tbl, "main_winwidth", Convert.ToString(MainWindowWidth));
                SaveValue(hsLocalDatabase, tbl, "main_winheight", Convert.ToString(MainWindowHeight));
                // FormWindowState converts to its enum name, such as "Maximized", matching the
                // strings compared in LoadSettings.
                SaveValue(hsLocalDatabase, tbl, "main_winstate", Convert.ToString(MainWindowState));

                SaveValue(hsLocalDatabase, tbl, "status_columnwidths", string.Join(",", StatusColumnWidths));
                SaveValue(hsLocalDatabase, tbl, "status_displayindexes", string.Join(",", StatusColumnDisplayIndexes));
                SaveValue(hsLocalDatabase, tbl, "status_sortindex", Convert.ToString(StatusColumSortIndex));
                // Stored as the enum name; LoadSettings compares it lowercased against
                // "descending".
                SaveValue(hsLocalDatabase, tbl, "status_sortdirection", Convert.ToString(StatusColumSortDirection));
            };

            return blOK;
        }

        /// <summary>
        /// Returns the id of the last matching row with a non-null value, or -1 if none. A row with
        /// a null value is not found, so saving inserts a second row of the same name.
        /// </summary>
        private int ValueIsAvailable(DataTable tbl, string sId)
        {
            int iRow = -1;   //no entry found

            foreach (DataRow row in tbl.Rows)
            {
                if (row["setting_value"] != System.DBNull.Value && Convert.ToString(row["setting_name"]) == sId)
                {
                    // id_setting is the row key used by the UPDATE in SaveValue.
                    iRow = Convert.ToInt32(row["id_setting"]);
                }; //End If
            }; //End for each         

            return iRow;
        }

        private void SaveValue(HsDatabase hsDatabase, DataTable tbl, string sId, string sValue)
        {
            // The de-DE provider only affects the formatting of the numeric id in the UPDATE; the
            // values are already strings.
            IFormatProvider format = new CultureInfo("de-DE");      //Format provider for number strings with . as tosuand separator
            string sSQL = string.Empty;
            int iValue = ValueIsAvailable(tbl, sId);

            //Escape quotes in the literals
            string sSafeId = (sId ?? string.Empty).Replace("'", "''");
            // Single quotes are doubled so the value stays inside its SQL string literal; null is
            // stored as an empty string.
            string sSafeValue = (sValue ?? string.Empty).Replace("'", "''");

            //Setting value available?
            if (iValue > -1)
            {
                // The table was read once before all saves, so ids reflect its state at that
                // query; names inserted during this save are not seen again.
                sSQL = string.Format(format, "UPDATE [S0200_Settings] SET setting_value = '{0}' WHERE id_setting = {1}", sSafeValue, iValue);
            }
            else
            {
                sSQL = string.Format(format, "INSERT INTO [S0200_Settings] (setting_name, setting_value) VALUES ('{0}', '{1}')", sSafeId, sSafeValue);
            }
            
            //Communication with database
            try
            {
                // NonQuery's exception is rethrown as a plain Exception carrying only the message;
                // the original type and stack trace are lost.
                hsDatabase.NonQuery(sSQL);

                return;
            }
            catch (Exception ex)
            {
                //Unbearbeiteten Fehler weitergeben
                throw new Exception(ex.Message);
            }
        }
    }
}
