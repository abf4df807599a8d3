using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Mono.Data.Sqlite;

namespace GarveZa
{
    /// <summary>
    /// Datenbankzugriff auf die lokale SQLite-Datei oder einen SQL Server
    /// </summary>
    public class HsDatabase
    {
        /// <summary>
        /// Unterstützte Datenbanktypen
        /// </summary>
        public enum DatabaseType
        {
            SQLite,
            SQLServer
        }

        /// <summary>
        /// Typ der Datenbank
        /// </summary>
        public DatabaseType DbType { get; set; }

        /// <summary>
        /// SQLite: Pfad der Datenbankdatei
        /// </summary>
        public string DatabaseFile { get; set; }

        /// <summary>
        /// SQL Server: Server (Host oder Host,Port)
        /// </summary>
        public string Server { get; set; }

        /// <summary>
        /// SQL Server: Datenbank
        /// </summary>
        public string Database { get; set; }

        /// <summary>
        /// SQL Server: Benutzer
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// SQL Server: Kennwort
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Legt die SQLite-Datenbankdatei an
        /// </summary>
        public void CreateDatabase()
        {
            SqliteConnection.CreateFile(DatabaseFile);
        }

        /// <summary>
        /// Prüft, ob eine Tabelle in der SQLite-Datei vorhanden ist
        /// </summary>
        /// <param name="sTable">Tabellenname</param>
        /// <returns>true, wenn vorhanden</returns>
        public bool CheckIfTableExists(string sTable)
        {
            DataSet ds = Query("SELECT name FROM sqlite_master WHERE type = 'table' AND name = @name", new Dictionary<string, object> { { "@name", sTable } });
            return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// Legt eine Spalte an, wenn sie in der Tabelle fehlt
        /// </summary>
        /// <param name="sTable">Tabellenname</param>
        /// <param name="sColumn">Spaltenname</param>
        /// <param name="sType">SQLite-Datentyp</param>
        public void CheckAndCreateColumn(string sTable, string sColumn, string sType)
        {
            DataSet ds = Query(string.Format("PRAGMA table_info([{0}])", sTable));
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (string.Equals(Convert.ToString(dr["name"]), sColumn, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
            }
            NonQuery(string.Format("ALTER TABLE [{0}] ADD COLUMN [{1}] {2}", sTable, sColumn, sType));
        }

        /// <summary>
        /// Führt eine Anweisung ohne Ergebnismenge aus
        /// </summary>
        /// <param name="sSQL">SQL-Anweisung</param>
        /// <returns>Anzahl der betroffenen Zeilen</returns>
        public int NonQuery(string sSQL)
        {
            return NonQuery(sSQL, null);
        }

        /// <summary>
        /// Führt eine Anweisung mit Parametern ohne Ergebnismenge aus
        /// </summary>
        /// <param name="sSQL">SQL-Anweisung</param>
        /// <param name="dicParameters">Parameter (Name mit @, Wert)</param>
        /// <returns>Anzahl der betroffenen Zeilen</returns>
        public int NonQuery(string sSQL, Dictionary<string, object> dicParameters)
        {
            using (DbConnection con = OpenConnection())
            using (DbCommand cmd = CreateCommand(con, sSQL, dicParameters))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Führt eine Abfrage aus
        /// </summary>
        /// <param name="sSQL">SQL-Abfrage</param>
        /// <returns>DataSet mit einer Tabelle</returns>
        public DataSet Query(string sSQL)
        {
            return Query(sSQL, null);
        }

        /// <summary>
        /// Führt eine Abfrage mit Parametern aus
        /// </summary>
        /// <param name="sSQL">SQL-Abfrage</param>
        /// <param name="dicParameters">Parameter (Name mit @, Wert)</param>
        /// <returns>DataSet mit einer Tabelle</returns>
        public DataSet Query(string sSQL, Dictionary<string, object> dicParameters)
        {
            DataSet ds = new DataSet();
            using (DbConnection con = OpenConnection())
            using (DbCommand cmd = CreateCommand(con, sSQL, dicParameters))
            {
                DbDataAdapter da = DbType == DatabaseType.SQLite ? (DbDataAdapter)new SqliteDataAdapter((SqliteCommand)cmd) : new SqlDataAdapter((SqlCommand)cmd);
                da.Fill(ds);
            }
            return ds;
        }

        /// <summary>
        /// Öffnet die Verbindung zur eingestellten Datenbank
        /// </summary>
        private DbConnection OpenConnection()
        {
            DbConnection con;
            if (DbType == DatabaseType.SQLite)
            {
                con = new SqliteConnection(string.Format("Data Source={0};Version=3;", DatabaseFile));
            }
            else
            {
                SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder
                {
                    DataSource = Server ?? string.Empty,
                    InitialCatalog = Database ?? string.Empty,
                    UserID = User ?? string.Empty,
                    Password = Password ?? string.Empty
                };
                con = new SqlConnection(csb.ConnectionString);
            }
            con.Open();
            return con;
        }

        /// <summary>
        /// Erzeugt den Befehl samt Parametern
        /// </summary>
        private DbCommand CreateCommand(DbConnection con, string sSQL, Dictionary<string, object> dicParameters)
        {
            DbCommand cmd = con.CreateCommand();
            cmd.CommandText = sSQL;
            if (dicParameters != null)
            {
                foreach (KeyValuePair<string, object> kvp in dicParameters)
                {
                    DbParameter par = cmd.CreateParameter();
                    par.ParameterName = kvp.Key;
                    par.Value = kvp.Value ?? DBNull.Value;
                    cmd.Parameters.Add(par);
                }
            }
            return cmd;
        }
    }
}
