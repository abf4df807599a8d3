/*
 * Lets the user edit the sync interval. The settings store it in milliseconds while the dialog
 * shows minutes, so Load converts to minutes and closing with OK converts back and saves.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;

namespace BrareNix
{
    /// <summary>
    /// Programmeinstellungen: Intervall des Synchronisierungsdienstes
    /// </summary>
    public partial class FormSettings : MetroForm
    {
        private ClassSettings clSettings;

        /// <summary>
        /// Einstellungsfenster
        /// </summary>
        /// <param name="clSettings">Einstellungen</param>
        public FormSettings(ClassSettings clSettings)
        {
            InitializeComponent();

            this.clSettings = clSettings;
        }

        // ************************************************************************** Formular laden (Intervall in Minuten)
        private void FormSettings_Load(object sender, EventArgs e)
        {
            // Integer division truncates, so 90000 ms shows as 1; a stored value under one minute
            // gives 0, which Math.Max raises to the input's minimum.
            integerInputSyncInterval.Value = Math.Max(integerInputSyncInterval.MinValue, clSettings.ServerSyncInterval / 60000);
        }

        // ************************************************************************** Speichern (Intervall in ms)
        private void FormSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // Only OK saves, so 5 minutes is stored as 300000 ms.
                clSettings.ServerSyncInterval = integerInputSyncInterval.Value * 60000;
                clSettings.SaveChanges();
            }
        }
    }
}
