// Stand-in for DotNetBar's Metro controls (namespace DevComponents.DotNetBar.Metro): a plain Form and
// two ToolStrip-based bars.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Metro
{
    /// <summary>Metro-styled form (a plain Form).</summary>
    public class MetroForm : Form
    {
    }

    /// <summary>Tool bar: a ToolStrip holding bar items.</summary>
    public class MetroToolbar : ItemStrip
    {
        /// <summary>Expand button visibility (stored only).</summary>
        public bool ExpandButtonVisible { get; set; }
    }

    /// <summary>Status bar: a ToolStrip holding bar items.</summary>
    public class MetroStatusBar : ItemStrip
    {
    }
}
