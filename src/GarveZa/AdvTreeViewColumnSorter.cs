using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace GarveZa
{
    /// <summary>
    /// Vergleicht zwei Knoten eines AdvTree anhand des Textes einer Spalte
    /// </summary>
    public class AdvTreeViewColumnSorter : IComparer
    {
        private readonly SortOrder soOrder;
        private readonly int iColumn;
        private readonly CultureInfo ciCulture;

        /// <summary>
        /// Sortierung für eine Spalte
        /// </summary>
        /// <param name="soOrder">Aufsteigend oder absteigend</param>
        /// <param name="iColumn">Spaltenindex (0 = Knotentext)</param>
        /// <param name="ciCulture">Kultur für den Textvergleich</param>
        public AdvTreeViewColumnSorter(SortOrder soOrder, int iColumn, CultureInfo ciCulture)
        {
            this.soOrder = soOrder;
            this.iColumn = iColumn;
            this.ciCulture = ciCulture ?? CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Vergleicht zwei Knoten
        /// </summary>
        public int Compare(object x, object y)
        {
            int iResult = string.Compare(GetText(x as Node), GetText(y as Node), false, ciCulture);
            return soOrder == SortOrder.Descending ? -iResult : iResult;
        }

        /// <summary>
        /// Text der Spalte eines Knotens
        /// </summary>
        private string GetText(Node nNode)
        {
            if (nNode == null)
            {
                return string.Empty;
            }
            if (iColumn == 0)
            {
                return nNode.Text ?? string.Empty;
            }
            return iColumn < nNode.Cells.Count ? nNode.Cells[iColumn].Text ?? string.Empty : string.Empty;
        }
    }
}
