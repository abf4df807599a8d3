/*
 * Runs a single-instance tray application: Main claims a named mutex, creates a data folder shared
 * by all users and loads the settings database there, and only when that load succeeds does it
 * build the tray icon, connect settings, log and license checker to the sync service and start or
 * stop the service by license status. A message loop with no main window then runs until
 * ExitApplication calls Application.Exit. A half-hour timer and the service's state-change event
 * both work on the shared static fields, updating the tray icon and, through Invoke, an open
 * status form.
 */
using DevComponents.DotNetBar;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace BrareNix
{
    #region Program
    /// <summary>
    /// Hauptklasse und zugleich Startklasse des Programmes
    /// </summary>
    static class Program
    {
        #region Variablen

        /// <summary>
        /// RessourceManager - Ermöglicht Zugriff auf die Zeichenkettentabelle
        /// </summary>
        static ResourceManager rm = new ResourceManager("BrareNix.ResourceStringtable", typeof(FormProfile).Assembly);

        /// <summary>
        /// Klasse für die Verwaltung der Einstellungen
        /// </summary>
        static ClassSettings clSettings = new ClassSettings();

        /// <summary>
        /// Klasse für die Servicekommunikation
        /// </summary>
        static ClassSyncService clSyncService = new ClassSyncService();

        /// <summary>
        /// Server Log
        /// </summary>
        static ServerLog serverLog = new ServerLog();

        /// <summary>
        /// NotificationIcon
        /// </summary>
        private static NotifyIcon notico;

        /// <summary>
        /// Statusanzeige Form
        /// </summary>
        private static FormStatus statusForm;

        /// <summary>
        /// Datenbankdatei
        /// </summary>
        static string sLocalDatabaseFile = "ContactSync.cid";

        /// <summary>
        /// Lizenzcheckklasse
        /// </summary>
        private static ClassBrataVanCheck clBrataVanCheck;
        #endregion

        /// <summary>
        /// Der Haupteinsprungspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The named mutex is requested as initially owned. runApp is false when another
            // process already holds the name "BrareNix", so only the first instance continues. A
            // name without a "Global\" prefix lives in the session namespace.
            Mutex mutex = new Mutex(true, "BrareNix", out bool runApp);
            // A second launch ends here, before any tray icon or timer exists, so only one icon
            // and one sync service run per session.
            if (!runApp)
            {
                // No message loop runs yet, so this has nothing to close; the return is what ends
                // the second instance.
                Application.Exit();
                return;
            }
            // Visual styles and text rendering must be set before the first control is created,
            // which is why both calls come before any menu or form is built.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Subscribing before any DotNetBar control is created lets the library fetch its
            // built-in captions from this program's string table through LocalizeString.
            DevComponents.DotNetBar.LocalizationKeys.LocalizeString += LocalizeString;

            // CommonApplicationData is the machine-wide folder, so every user account on the
            // computer shares one settings database.
            string sAppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BrataVan-ContactSync");

            if (!Directory.Exists(sAppData))
            {
                Directory.CreateDirectory(sAppData);
            }

            // The settings database lives inside the shared folder. If Load returns false, none of
            // the tray, service or timer setup happens and Main goes straight to the end, so the
            // process exits.
            if (clSettings.Load(Path.Combine(sAppData, sLocalDatabaseFile)))
            {
                // The tray menu has two items split by a separator: open the status window, and
                // exit.
                ContextMenuStrip syscontext = new ContextMenuStrip();
                ToolStripMenuItem sysClick = new ToolStripMenuItem
                {
                    Text = rm.GetString("OpenStatusWindow"),
                    Image = Properties.Resources.BrareNix_16
                };
                // The bold font marks the item whose action a double-click on the tray icon also
                // runs, since both are wired to OpenStatusWindow.
                sysClick.Font = new Font(sysClick.Font.FontFamily, sysClick.Font.Size, FontStyle.Bold);
                sysClick.Click += OpenStatusWindow;
                syscontext.Items.Add(sysClick);
                syscontext.Items.Add(new ToolStripSeparator());
                // The variable is reused for the second item; the first item is already held by
                // the menu's Items collection.
                sysClick = new ToolStripMenuItem
                {
                    Text = rm.GetString("Exit"),
                    Image = Properties.Resources.appbar_close_16
                };
                sysClick.Click += ExitClick;
                syscontext.Items.Add(sysClick);

                // The icon starts in its neutral look; ClSyncService_ServiceStateChanged swaps it
                // for the running or error look later.
                notico = new NotifyIcon
                {
                    Icon = Properties.Resources.BrareNix,
                    Text = rm.GetString("ApplicationName"),
                    Visible = true,
                    ContextMenuStrip = syscontext
                };
                notico.DoubleClick += OpenStatusWindow;

                // Settings and log are handed over before the service is started below, so the
                // service has both from its first run.
                clSyncService.clSettings = clSettings;
                clSyncService.Log = serverLog;

                // The license checker shares the same settings object. The service gets its own
                // reference so it can read the license state as well.
                clBrataVanCheck = new ClassBrataVanCheck(clSettings);
                clSyncService.clBrataVanCheck = clBrataVanCheck;
                // The status must be refreshed here because the start-or-stop decision below reads
                // LicenseStatus.
                clBrataVanCheck.UpdateLicenseStatus();
                // The handler is attached before StartService or StopService is called, so the
                // state change they cause already updates the tray icon.
                clSyncService.ServiceStateChanged += ClSyncService_ServiceStateChanged;

                // Only the Active and Demo license states start synchronisation; every other state
                // leaves the service stopped.
                if (clBrataVanCheck.LicenseStatus == ClassBrataVanCheck.StatusType.Active || clBrataVanCheck.LicenseStatus == ClassBrataVanCheck.StatusType.Demo)
                {
                    clSyncService.StartService();
                }
                else
                {
                    clSyncService.StopService();
                }

                // The interval is in milliseconds: 1800000 / 1000 / 60 = 30 minutes between
                // license checks.
                tLicenceCheck = new System.Timers.Timer(1800000);
                tLicenceCheck.Elapsed += TLicenceCheck_Elapsed;
                // AutoReset keeps the check repeating every 30 minutes instead of firing once;
                // Enabled then starts the countdown.
                tLicenceCheck.AutoReset = true;
                tLicenceCheck.Enabled = true;

                // Run without a form keeps the message loop alive with no main window, until
                // ExitApplication calls Application.Exit.
                Application.Run();
            }

            // Holding a reference to the mutex until Main returns stops the garbage collector from
            // freeing it while the loop runs, which would release the name and let a second
            // instance start.
            GC.KeepAlive(mutex);
        }

        /// <summary>
        /// The static field keeps the timer referenced for the life of the process, so it is not
        /// collected while it runs.
        /// </summary>
        private static System.Timers.Timer tLicenceCheck;
        /// <summary>
        /// Lizenzprüfung
        /// </summary>
        /// <param name="sender">Der Timer, der das Event ausgelöst hat</param>
        /// <param name="e">Argumente</param>
        private static void TLicenceCheck_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Settings are read again before the license update, so values changed since startup
            // reach the license check.
            clSettings.Load();
            clBrataVanCheck.UpdateLicenseStatus();

            // Elapsed is raised on a thread-pool thread, so the form is refreshed through Invoke
            // on its own thread. A closed, disposed or hidden form is skipped.
            if (statusForm != null && !statusForm.IsDisposed && statusForm.Visible)
            {
                statusForm.Invoke(new MethodInvoker(() =>
                {
                    statusForm.ReloadAll();
                }));
            }

            // This check can only stop the service once the license is no longer Active or Demo.
            // Nothing in this handler starts it again when the license becomes valid.
            if (clSyncService.ActualStatus != ClassSyncService.SyncStatus.Stopped && (clBrataVanCheck.LicenseStatus != ClassBrataVanCheck.StatusType.Active && clBrataVanCheck.LicenseStatus != ClassBrataVanCheck.StatusType.Demo))
            {
                clSyncService.StopService();
            }
        }

        /// <summary>
        /// Anwendung beenden
        /// </summary>
        private static void ExitApplication()
        {
            // Vor dem Beenden, Synchronisierung stoppen
            if (clSyncService.ActualStatus != ClassSyncService.SyncStatus.Stopped)
            {
                clSyncService.StopService();
            }

            // Disposing the icon removes it from the notification area at once, instead of leaving
            // it there until the mouse passes over it.
            notico.Dispose();
            // Exit ends the message loop started in Main, which then goes on to its final line and
            // returns.
            Application.Exit();
        }

        /// <summary>
        /// SystemTray Icon Syncstatus geändert
        /// </summary>
        /// <param name="sender">Objekt welches das Event ausgelöst hat</param>
        /// <param name="e">Eventargumente</param>
        private static void ClSyncService_ServiceStateChanged(object sender, EventArgs e)
        {
            // Invoke runs the form's own handler on the form's thread, whatever thread raised the
            // service event. A missing, disposed or hidden form is left alone.
            if (statusForm != null && !statusForm.IsDisposed && statusForm.Visible)
            {
                statusForm.Invoke(new MethodInvoker(() =>
                {
                    statusForm.ClSyncService_ServiceStateChanged(sender, e);
                }));
            }

            // The icon is null if this event fires before the tray icon is built in Main.
            if (notico != null)
            {
                // Error and Running each get their own icon and a status suffix after the
                // application name. Every other state, such as Stopped, shows the plain icon and
                // the name alone.
                if (clSyncService.ActualStatus == ClassSyncService.SyncStatus.Error)
                {
                    notico.Icon = Properties.Resources.BrareNix_Stopped;
                    notico.Text = string.Format("{0} - {1}", rm.GetString("ApplicationName"), rm.GetString("ServiceState4"));
                }
                else if (clSyncService.ActualStatus == ClassSyncService.SyncStatus.Running)
                {
                    notico.Icon = Properties.Resources.BrareNix_Running;
                    notico.Text = string.Format("{0} - {1}", rm.GetString("ApplicationName"), rm.GetString("ServiceState3"));
                }
                else
                {
                    notico.Icon = Properties.Resources.BrareNix;
                    notico.Text = rm.GetString("ApplicationName");
                }
            }
        }

        /// <summary>
        /// Öffnet die StatusAnzeige Form
        /// </summary>
        /// <param name="sender">Objekt welches durch das Event aufglöst wurde</param>
        /// <param name="e">Eventargumente</param>
        private static void OpenStatusWindow(object sender, EventArgs e)
        {
            // A form that was closed or hidden is replaced with a new instance built from the
            // shared settings, license checker, service and log; a form that is already visible is
            // reused.
            if (statusForm == null || !statusForm.Visible)
            {
                statusForm = new FormStatus(clSettings, clBrataVanCheck, clSyncService, serverLog);
            }

            // BringToFront brings a window that is already open but covered by others back on top.
            statusForm.Show();
            statusForm.BringToFront();
        }

        /// <summary>
        /// Exit
        /// </summary>
        /// <param name="sender">Objekt welches das Event ausgelöst hat</param>
        /// <param name="e">Eventargumente</param>
        private static void ExitClick(object sender, EventArgs e)
        {
            ExitApplication();
        }

        /// <summary>
        /// Übernimmt die Strings der Stringtable für die vordefinierten Meldungen, Texte und Strings der DotNetBar Steuerelemente
        /// </summary>
        /// <param name="sender">Quelle welche das Event ausgelöst hat</param>
        /// <param name="e">Argumente</param>
        private static void LocalizeString(object sender, LocalizeEventArgs e)
        {
            // Each matching key sets LocalizedValue and marks the event Handled so DotNetBar uses
            // the table text. A key not listed here stays unhandled and keeps the library's
            // default text.
            if (e.Key == LocalizationKeys.MessageBoxYesButton)
            {
                e.LocalizedValue = rm.GetString("dnbYes");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.MessageBoxNoButton)
            {
                e.LocalizedValue = rm.GetString("dnbNo");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.MessageBoxOkButton)
            {
                e.LocalizedValue = rm.GetString("dnbOk");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.MessageBoxCancelButton)
            {
                e.LocalizedValue = rm.GetString("dnbCancel");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.MonthCalendarTodayButtonText)
            {
                e.LocalizedValue = rm.GetString("dnbToday");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.MonthCalendarClearButtonText)
            {
                e.LocalizedValue = rm.GetString("dnbDelete");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.TimeSelectorOkButton)
            {
                e.LocalizedValue = rm.GetString("dnbTimeOk");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.TimeSelectorClearButton)
            {
                e.LocalizedValue = rm.GetString("dnbTimeClear");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.TimeSelectorHourLabel)
            {
                e.LocalizedValue = rm.GetString("dnbTimeHour");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.TimeSelectorMinuteLabel)
            {
                e.LocalizedValue = rm.GetString("dnbTimeMinute");
                e.Handled = true;
            }

            else if (e.Key == LocalizationKeys.NavBarShowMoreButtons)
            {
                e.LocalizedValue = rm.GetString("dnbButtonsMore");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.NavBarShowFewerButtons)
            {
                e.LocalizedValue = rm.GetString("dnbButtonsLess");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.NavPaneCollapseButtonTooltip)
            {
                e.LocalizedValue = rm.GetString("dnbNavbarCollapse");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.NavPaneExpandButtonTooltip)
            {
                e.LocalizedValue = rm.GetString("dnbNavbarExpand");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.FormSystemMenuMove)
            {
                e.LocalizedValue = rm.GetString("dnbSystemMenuMove");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.FormSystemMenuRestore)
            {
                e.LocalizedValue = rm.GetString("dnbSystemMenuRestore");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.FormSystemMenuClose)
            {
                e.LocalizedValue = rm.GetString("dnbSystemMenuClose");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.FormSystemMenuMinimize)
            {
                e.LocalizedValue = rm.GetString("dnbSystemMenuMinimize");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.FormSystemMenuMaximize)
            {
                e.LocalizedValue = rm.GetString("dnbSystemMenuMaximize");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.FormSystemMenuSize)
            {
                e.LocalizedValue = rm.GetString("dnbSystemMenuSize");
                e.Handled = true;
            }

            else if (e.Key == LocalizationKeys.ColorPickerCaption)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerCaption");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogCancelButton)
            {
                // The colour picker dialog's Cancel and OK buttons reuse the same entries as the
                // message box buttons.
                e.LocalizedValue = rm.GetString("dnbCancel");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogOKButton)
            {
                e.LocalizedValue = rm.GetString("dnbOk");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogRedLabel)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerDialogRedLabel");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogGreenLabel)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerDialogGreenLabel");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogBlueLabel)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerDialogBlueLabel");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogColorModelLabel)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerDialogColorModelLabel");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogNewColorLabel)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerDialogNewColorLabel");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogCurrentColorLabel)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerDialogCurrentColorLabel");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogCustomColorsLabel)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerDialogCustomColorsLabel");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogRgbLabel)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerDialogRgbLabel");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogStandardColorsLabel)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerDialogStandardColorsLabel");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerMoreColorsMenuItem)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerMoreColorsMenuItem");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerStandardColorsLabel)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerStandardColorsLabel");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerTabCustom)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerTabCustom");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerTabStandard)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerTabStandard");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerThemeColorsLabel)
            {
                e.LocalizedValue = rm.GetString("dnbColorPickerThemeColorsLabel");
                e.Handled = true;
            }
        }
    }
    #endregion
}
