// Stand-in for DotNetBar's AdvTree (namespace DevComponents.AdvTree): a details-view ListView whose
// nodes, cells and columns map onto list items, sub-items and list columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WF = System.Windows.Forms;

namespace DevComponents.AdvTree
{
    /// <summary>Sort direction of a column.</summary>
    public enum eSortDirection { None, Ascending, Descending }

    /// <summary>Handler of <see cref="AdvTree.NodeDoubleClick"/>.</summary>
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);

    /// <summary>Handler of <see cref="AdvTree.ColumnMoved"/>.</summary>
    public delegate void ColumnMovedHandler(object sender, ColumnMovedEventArgs ea);

    /// <summary>Mouse event on a node.</summary>
    public class TreeNodeMouseEventArgs : MouseEventArgs
    {
        /// <summary>Creates the arguments for <paramref name="node"/>.</summary>
        public TreeNodeMouseEventArgs(Node node, MouseButtons button, int clicks, int x, int y) : base(button, clicks, x, y, 0) { Node = node; }
        /// <summary>The node under the mouse.</summary>
        public Node Node { get; }
    }

    /// <summary>A column was moved to another display position.</summary>
    public class ColumnMovedEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public ColumnMovedEventArgs(ColumnHeader column, int oldIndex, int newIndex) { Column = column; OldColumnDisplayIndex = oldIndex; NewColumnDisplayIndex = newIndex; }
        /// <summary>The moved column.</summary>
        public ColumnHeader Column { get; }
        /// <summary>Display index before the move.</summary>
        public int OldColumnDisplayIndex { get; }
        /// <summary>Display index after the move.</summary>
        public int NewColumnDisplayIndex { get; }
    }

    /// <summary>Line style between nodes (stored only).</summary>
    public class NodeConnector
    {
        /// <summary>Line colour.</summary>
        public Color LineColor { get; set; }
    }

    /// <summary>Width of a column.</summary>
    public class ColumnWidth
    {
        private readonly ColumnHeader owner;
        internal ColumnWidth(ColumnHeader owner) { this.owner = owner; }
        /// <summary>Width in pixels; follows the list column's real width.</summary>
        public int Absolute { get => owner.Header.Width; set => owner.Header.Width = value; }
    }

    /// <summary>A tree column, shown as a list-view column.</summary>
    public class ColumnHeader
    {
        private string text = "";
        private eSortDirection sortDirection;
        internal readonly WF.ColumnHeader Header = new WF.ColumnHeader();
        internal AdvTree Tree;

        /// <summary>Creates a column.</summary>
        public ColumnHeader() { Width = new ColumnWidth(this); }
        /// <summary>Name of the column.</summary>
        public string Name { get; set; }
        /// <summary>Header text (a sort arrow is appended on screen).</summary>
        public string Text { get => text; set { text = value ?? ""; UpdateText(); } }
        /// <summary>Column width.</summary>
        public ColumnWidth Width { get; }
        /// <summary>Position on screen; follows the list column's DisplayIndex.</summary>
        public int DisplayIndex { get => Header.DisplayIndex; set => Header.DisplayIndex = value; }
        /// <summary>Sort direction of this column; None when the list is not sorted by it.</summary>
        public eSortDirection SortDirection { get => sortDirection; set { sortDirection = value; UpdateText(); } }
        /// <summary>Comparer of two <see cref="Node"/>s for ascending order.</summary>
        public IComparer SortComparer { get; set; }
        /// <summary>Comparer of two <see cref="Node"/>s for descending order.</summary>
        public IComparer SortComparerReverse { get; set; }

        /// <summary>Sorts the tree by this column (ascending if it has no direction yet); the other columns lose theirs.</summary>
        public void Sort()
        {
            if (sortDirection == eSortDirection.None) SortDirection = eSortDirection.Ascending;
            if (Tree == null) return;
            foreach (ColumnHeader c in Tree.Columns) if (c != this) c.SortDirection = eSortDirection.None;
            Tree.Nodes.Sort();
        }

        private void UpdateText() =>
            Header.Text = text + (sortDirection == eSortDirection.Ascending ? " \u25B2" : sortDirection == eSortDirection.Descending ? " \u25BC" : "");
    }

    /// <summary>The columns of a tree, in list-view order.</summary>
    public class ColumnHeaderCollection : IEnumerable<ColumnHeader>
    {
        private readonly List<ColumnHeader> list = new List<ColumnHeader>();
        private readonly AdvTree tree;
        internal ColumnHeaderCollection(AdvTree tree) { this.tree = tree; }
        /// <summary>Number of columns.</summary>
        public int Count => list.Count;
        /// <summary>Column at <paramref name="index"/>.</summary>
        public ColumnHeader this[int index] => list[index];
        /// <summary>Appends a column.</summary>
        public int Add(ColumnHeader column)
        {
            list.Add(column);
            column.Tree = tree;
            tree.AddColumn(column);
            return list.Count - 1;
        }
        /// <inheritdoc/>
        public IEnumerator<ColumnHeader> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>One cell of a node; cell 0 is the node's own text.</summary>
    public class Cell
    {
        private string text = "";
        internal Node Parent;
        /// <summary>Creates an empty cell.</summary>
        public Cell() { }
        /// <summary>Cell text, shown in the list sub-item of the same index.</summary>
        public string Text
        {
            get => text;
            set
            {
                text = value ?? "";
                int i = Parent?.Cells.IndexOf(this) ?? -1;
                if (i >= 0) Parent.Item.SubItems[i].Text = text;
            }
        }
    }

    /// <summary>The cells of a node.</summary>
    public class CellCollection : IEnumerable<Cell>
    {
        private readonly List<Cell> list = new List<Cell>();
        private readonly Node node;
        internal CellCollection(Node node) { this.node = node; }
        /// <summary>Number of cells.</summary>
        public int Count => list.Count;
        /// <summary>Cell at <paramref name="index"/>.</summary>
        public Cell this[int index] => list[index];
        /// <summary>Appends a cell (a new list sub-item).</summary>
        public int Add(Cell cell)
        {
            list.Add(cell);
            cell.Parent = node;
            if (list.Count == 1) node.Item.Text = cell.Text;
            else node.Item.SubItems.Add(cell.Text);
            return list.Count - 1;
        }
        /// <summary>Index of <paramref name="cell"/> or -1.</summary>
        public int IndexOf(Cell cell) => list.IndexOf(cell);
        /// <inheritdoc/>
        public IEnumerator<Cell> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A node (row); it owns one ListViewItem whose Tag is the node.</summary>
    public class Node
    {
        private bool checkBoxVisible;
        internal readonly ListViewItem Item = new ListViewItem();

        /// <summary>Creates a node with its first cell.</summary>
        public Node()
        {
            Item.Tag = this;
            Cells = new CellCollection(this);
            Cells.Add(new Cell());
        }

        /// <summary>Name of the node.</summary>
        public string Name { get; set; }
        /// <summary>Node text (cell 0).</summary>
        public string Text { get => Cells[0].Text; set => Cells[0].Text = value; }
        /// <summary>The node's cells; cell i is shown in column i.</summary>
        public CellCollection Cells { get; }
        /// <summary>User data.</summary>
        public object Tag { get; set; }
        /// <summary>Expanded state (stored only).</summary>
        public bool Expanded { get; set; }
        /// <summary>Style (stored only).</summary>
        public ElementStyle Style { get; set; }
        /// <summary>Style when selected (stored only).</summary>
        public ElementStyle StyleSelected { get; set; }
        /// <summary>Shows a check box; the list shows check boxes once any of its nodes has one.</summary>
        public bool CheckBoxVisible
        {
            get => checkBoxVisible;
            set { checkBoxVisible = value; if (value && Item.ListView != null) Item.ListView.CheckBoxes = true; }
        }
        /// <summary>Check state (that of the list item).</summary>
        public bool Checked { get => Item.Checked; set => Item.Checked = value; }

        /// <summary>Raised when a mouse button is released over the node's row; sender is the node.</summary>
        public event MouseEventHandler NodeMouseUp;
        internal void RaiseNodeMouseUp(MouseEventArgs e) => NodeMouseUp?.Invoke(this, e);
    }

    /// <summary>The top-level nodes of a tree (the list's items).</summary>
    public class NodeCollection : IEnumerable<Node>
    {
        private readonly AdvTree tree;
        internal NodeCollection(AdvTree tree) { this.tree = tree; }
        /// <summary>Number of nodes.</summary>
        public int Count => tree.Items.Count;
        /// <summary>Node at <paramref name="index"/> in display order.</summary>
        public Node this[int index] => (Node)tree.Items[index].Tag;
        /// <summary>Appends a node.</summary>
        public int Add(Node node)
        {
            if (node.CheckBoxVisible) tree.CheckBoxes = true;
            return tree.Items.Add(node.Item).Index;
        }
        /// <summary>Appends nodes.</summary>
        public void AddRange(Node[] nodes) { foreach (Node n in nodes) Add(n); }
        /// <summary>Removes a node.</summary>
        public void Remove(Node node) { if (node.Item.ListView == tree) tree.Items.Remove(node.Item); }
        /// <summary>Removes all nodes.</summary>
        public void Clear() => tree.Items.Clear();

        /// <summary>Sorts by the first column that has a SortDirection, through its SortComparer
        /// (Ascending) or SortComparerReverse (Descending); without one, by that column's cell text.</summary>
        public void Sort()
        {
            int index = 0;
            foreach (ColumnHeader col in tree.Columns)
            {
                if (col.SortDirection != eSortDirection.None)
                {
                    bool asc = col.SortDirection == eSortDirection.Ascending;
                    IComparer cmp = (asc ? col.SortComparer : col.SortComparerReverse) ?? new CellTextComparer(index, asc);
                    tree.SortItems(cmp);
                    return;
                }
                index++;
            }
        }

        /// <inheritdoc/>
        public IEnumerator<Node> GetEnumerator() => tree.Items.Cast<ListViewItem>().Select(i => (Node)i.Tag).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private sealed class CellTextComparer : IComparer
        {
            private readonly int col; private readonly bool asc;
            public CellTextComparer(int col, bool asc) { this.col = col; this.asc = asc; }
            public int Compare(object x, object y)
            {
                Node a = (Node)x, b = (Node)y;
                int r = string.Compare(col < a.Cells.Count ? a.Cells[col].Text : "", col < b.Cells.Count ? b.Cells[col].Text : "", StringComparison.CurrentCulture);
                return asc ? r : -r;
            }
        }
    }

    /// <summary>Multi-column tree, shown as a ListView in details view. Without columns it shows one
    /// header-less column as wide as the control.</summary>
    public class AdvTree : ListView, ISupportInitialize
    {
        private readonly WF.ColumnHeader implicitColumn = new WF.ColumnHeader();
        private bool reordering;

        /// <summary>Creates an empty tree.</summary>
        public AdvTree()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
            HeaderStyle = ColumnHeaderStyle.None;
            base.Columns.Add(implicitColumn);
            Nodes = new NodeCollection(this);
            Columns = new global::DevComponents.AdvTree.ColumnHeaderCollection(this);
            ColumnReordered += ReorderedColumn;
        }

        /// <summary>Top-level nodes.</summary>
        public NodeCollection Nodes { get; }
        /// <summary>Columns.</summary>
        public new global::DevComponents.AdvTree.ColumnHeaderCollection Columns { get; }
        /// <summary>Nodes whose check box is checked, in display order.</summary>
        public List<Node> CheckedNodes => Nodes.Where(n => n.Checked).ToList();
        /// <summary>Selected nodes, in display order (a snapshot).</summary>
        public List<Node> SelectedNodes => SelectedItems.Cast<ListViewItem>().Select(i => (Node)i.Tag).ToList();
        /// <summary>First selected node or null; setting selects only that node.</summary>
        public Node SelectedNode
        {
            get => SelectedItems.Count > 0 ? (Node)SelectedItems[0].Tag : null;
            set
            {
                foreach (ListViewItem i in SelectedItems.Cast<ListViewItem>().ToList()) if (value == null || i != value.Item) i.Selected = false;
                if (value != null && value.Item.ListView == this) { value.Item.Selected = true; value.Item.Focused = true; }
            }
        }
        /// <summary>Lets the user drag columns to new positions.</summary>
        public bool AllowUserToReorderColumns { get => AllowColumnReorder; set => AllowColumnReorder = value; }

        #region Stored-only styling
        /// <summary>Background style (stored only).</summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>Expand button width (stored only).</summary>
        public int ExpandWidth { get; set; }
        /// <summary>Licence key (ignored).</summary>
        public string LicenseKey { get; set; }
        /// <summary>Connector lines (stored only).</summary>
        public NodeConnector NodesConnector { get; set; }
        /// <summary>Default node style (stored only).</summary>
        public ElementStyle NodeStyle { get; set; }
        /// <summary>Path separator (stored only).</summary>
        public string PathSeparator { get; set; } = "\\";
        /// <summary>Styles (stored only).</summary>
        public List<ElementStyle> Styles { get; } = new List<ElementStyle>();
        #endregion

        /// <summary>Raised when the selection changes.</summary>
        public event EventHandler SelectionChanged;
        /// <summary>Raised on a double click over a node.</summary>
        public event TreeNodeMouseEventHandler NodeDoubleClick;
        /// <summary>Raised after a header click has sorted by that column (sender: the column).</summary>
        public event MouseEventHandler ColumnHeaderMouseUp;
        /// <summary>Raised when a column's width changed (sender: the column).</summary>
        public event EventHandler ColumnResized;
        /// <summary>Raised after the user moved a column.</summary>
        public event ColumnMovedHandler ColumnMoved;

        /// <summary>Nothing to do.</summary>
        public void BeginInit() { }
        /// <summary>Nothing to do.</summary>
        public void EndInit() { }

        internal void AddColumn(ColumnHeader column)
        {
            if (base.Columns.Contains(implicitColumn)) base.Columns.Remove(implicitColumn);
            HeaderStyle = ColumnHeaderStyle.Clickable;
            base.Columns.Add(column.Header);
        }

        internal void SortItems(IComparer nodeComparer)
        {
            // Stable sort done here (ListView.Sort needs a window handle under Mono); the items are
            // re-added in the new order with their selection kept.
            List<ListViewItem> items = Items.Cast<ListViewItem>().ToList();
            List<ListViewItem> sorted = items.OrderBy(i => i.Tag, Comparer<object>.Create(nodeComparer.Compare)).ToList();
            if (sorted.SequenceEqual(items)) return;
            List<ListViewItem> selected = SelectedItems.Cast<ListViewItem>().ToList();
            ListViewItem focused = FocusedItem;
            reordering = true;
            BeginUpdate();
            Items.Clear();
            Items.AddRange(sorted.ToArray());
            foreach (ListViewItem i in selected) i.Selected = true;
            if (focused != null) focused.Focused = true;
            EndUpdate();
            reordering = false;
        }

        private ColumnHeader Column(WF.ColumnHeader header) => Columns.FirstOrDefault(c => c.Header == header);

        /// <inheritdoc/>
        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            if (Columns.Count == 0) implicitColumn.Width = Math.Max(20, ClientSize.Width - 4);
        }

        /// <inheritdoc/>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!reordering) SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc/>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A right click selects the row under the mouse, as a left click does.
            ListViewItem item = GetItemAt(e.X, e.Y);
            if (e.Button == MouseButtons.Right && item != null && !item.Selected) SelectedNode = (Node)item.Tag;
        }

        /// <inheritdoc/>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            (GetItemAt(e.X, e.Y)?.Tag as Node)?.RaiseNodeMouseUp(e);
        }

        /// <inheritdoc/>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (GetItemAt(e.X, e.Y)?.Tag is Node node)
                NodeDoubleClick?.Invoke(this, new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, e.X, e.Y));
        }

        /// <inheritdoc/>
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            if (e.Column < 0 || e.Column >= Columns.Count) return;
            ColumnHeader col = Columns[e.Column];
            eSortDirection dir = col.SortDirection == eSortDirection.Ascending ? eSortDirection.Descending : eSortDirection.Ascending;
            foreach (ColumnHeader c in Columns) c.SortDirection = eSortDirection.None;
            col.SortDirection = dir;
            Nodes.Sort();
            Point p = PointToClient(MousePosition);
            ColumnHeaderMouseUp?.Invoke(col, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        }

        /// <inheritdoc/>
        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (e.ColumnIndex >= 0 && e.ColumnIndex < Columns.Count) ColumnResized?.Invoke(Columns[e.ColumnIndex], EventArgs.Empty);
        }

        // Mono raises ColumnReordered without calling OnColumnReordered, so the event is handled.
        private void ReorderedColumn(object sender, ColumnReorderedEventArgs e)
        {
            ColumnHeader col = Column(e.Header);
            if (e.Cancel || col == null || ColumnMoved == null) return;
            // The list applies the new order after this event; report the move once it is done.
            var args = new ColumnMovedEventArgs(col, e.OldDisplayIndex, e.NewDisplayIndex);
            if (IsHandleCreated) BeginInvoke(new Action(() => ColumnMoved?.Invoke(this, args)));
            else ColumnMoved(this, args);
        }
    }
}
