/*
 * Shows the running assembly's version and the license details held by the given
 * ClassBrataVanCheck. The constructor only stores the checker; the Load handler fills every label,
 * so the values are read once, when the form loads.
 */
using System;
using System.Reflection;
using System.Resources;
using DevComponents.DotNetBar.Metro;

namespace BrareNix
{
    /// <summary>
    /// Info über das Programm: Version und Lizenzstatus
    /// </summary>
    public partial class FormAbout : MetroForm
    {
        private readonly ResourceManager rm = new ResourceManager("BrareNix.ResourceStringtable", typeof(FormAbout).Assembly);
        private ClassBrataVanCheck clBrataVanCheck;

        /// <summary>
        /// Infofenster
        /// </summary>
        /// <param name="clBrataVanCheck">Lizenzprüfung</param>
        public FormAbout(ClassBrataVanCheck clBrataVanCheck)
        {
            InitializeComponent();

            this.clBrataVanCheck = clBrataVanCheck;
        }

        // ************************************************************************** Formular laden
        private void FormAbout_Load(object sender, EventArgs e)
        {
            labelXversion.Text = string.Format(rm.GetString("AboutVersion"), Assembly.GetExecutingAssembly().GetName().Version);
            // Keys are built from the enum's numeric value, so a status of 2 reads LicenceStatus2;
            // the edition line below works the same way.
            labelXstatusValue.Text = rm.GetString("LicenceStatus" + (int)clBrataVanCheck.LicenseStatus);
            labelXeditionValue.Text = rm.GetString("LicenceEdition" + (int)clBrataVanCheck.ProductEdition);
            // An empty licensee falls back to the placeholder text that is also used for missing
            // dates.
            labelXlicenseeValue.Text = clBrataVanCheck.Licensee != string.Empty ? clBrataVanCheck.Licensee : rm.GetString("LicenceDateNone");
            labelXissuedValue.Text = FormatDate(clBrataVanCheck.Issued);
            labelXexpiresValue.Text = FormatDate(clBrataVanCheck.Expires);
            labelXlastCheckValue.Text = FormatDate(clBrataVanCheck.LastCheck);
        }

        /// <summary>
        /// Datum oder "-" für DateTime.MinValue
        /// </summary>
        private string FormatDate(DateTime dtValue)
        {
            // DateTime.MinValue means no date; other values use the current culture's short date
            // and time pattern.
            return dtValue == DateTime.MinValue ? rm.GetString("LicenceDateNone") : string.Format("{0:g}", dtValue);
        }
    }
}
