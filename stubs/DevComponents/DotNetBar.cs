// Stand-in for DotNetBar's core types (namespace DevComponents.DotNetBar): styling classes and
// enums (stored only), bar items hosted as ToolStrip items, ButtonX/LabelX/PanelEx on the nearest
// Windows Forms controls, localisation hook and MessageBoxEx.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    #region Enums (styling, stored only)
    /// <summary>Corner shape.</summary>
    public enum eCornerType { Inherit, Square, Rounded, Diagonal }
    /// <summary>Border line type of an element style.</summary>
    public enum eStyleBorderType { None, Solid, Dash, Dot, DashDot, DashDotDot, Double, Etched }
    /// <summary>Vertical text alignment of an element style.</summary>
    public enum eStyleTextAlignment { Near, Center, Far }
    /// <summary>Colour-scheme entries.</summary>
    public enum eColorSchemePart
    {
        None, BarBackground, ButtonPressedHighlight, ControlBorder, ItemPressedBackground, ItemPressedText,
        PanelBackground, PanelBorder, PanelText
    }
    /// <summary>Visual style.</summary>
    public enum eDotNetBarStyle { OfficeXP, Office2003, VS2005, Office2007, Office2010, Windows7, StyleManagerControlled, Metro }
    /// <summary>Alignment of an item in its bar (Far: right).</summary>
    public enum eItemAlignment { Near, Center, Far }
    /// <summary>Menu visibility of an item.</summary>
    public enum eMenuVisibility { VisibleAlways, VisibleIfRecentlyUsed }
    /// <summary>Progress bar kind.</summary>
    public enum eProgressItemType { Standard, Marquee }
    /// <summary>Dock side of a bar.</summary>
    public enum eDockSide { None, Left, Right, Top, Bottom, Document }
    /// <summary>Button colour table.</summary>
    public enum eButtonColor { BlueWithBackground, Orange, OrangeWithBackground, Office2007WithBackground, Flat }
    /// <summary>Image position on a button.</summary>
    public enum eImagePosition { Left, Right, Top, Bottom }
    /// <summary>Panel border type.</summary>
    public enum eBorderType { None, SingleLine, DoubleLine, Raised, Sunken, Etched, Bump }
    /// <summary>Panel border sides.</summary>
    [Flags] public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
    /// <summary>Check box appearance; RadioButton makes checked boxes of one container exclusive.</summary>
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    /// <summary>Keyboard shortcut.</summary>
    public enum eShortcut { None, F2 }
    #endregion

    #region Styling classes (stored only)
    /// <summary>A colour given directly or by colour-scheme part.</summary>
    public class ColorEx
    {
        /// <summary>Direct colour (Empty: none).</summary>
        public Color Color { get; set; } = Color.Empty;
        /// <summary>Colour-scheme part.</summary>
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>Style of an element (node, label background, bar background).</summary>
    public class ElementStyle
    {
        /// <summary>Name.</summary>
        public string Name { get; set; }
        /// <summary>Style class.</summary>
        public string Class { get; set; }
        /// <summary>Corner shape.</summary>
        public eCornerType CornerType { get; set; }
        /// <summary>Bottom border type.</summary>
        public eStyleBorderType BorderBottom { get; set; }
        /// <summary>Bottom border colour.</summary>
        public Color BorderBottomColor { get; set; }
        /// <summary>Bottom border colour-scheme part.</summary>
        public eColorSchemePart BorderBottomColorSchemePart { get; set; }
        /// <summary>Bottom border width.</summary>
        public int BorderBottomWidth { get; set; }
        /// <summary>Font.</summary>
        public Font Font { get; set; }
        /// <summary>Top padding.</summary>
        public int PaddingTop { get; set; }
        /// <summary>Bottom padding.</summary>
        public int PaddingBottom { get; set; }
        /// <summary>Text colour.</summary>
        public Color TextColor { get; set; }
        /// <summary>Vertical text alignment.</summary>
        public eStyleTextAlignment TextLineAlignment { get; set; }
        /// <summary>Word wrap.</summary>
        public bool WordWrap { get; set; }
    }

    /// <summary>Style of a <see cref="PanelEx"/>: text alignment, margin and border are drawn.</summary>
    public class ItemStyle
    {
        /// <summary>Horizontal text alignment.</summary>
        public StringAlignment Alignment { get; set; } = StringAlignment.Near;
        /// <summary>Background colour; a direct colour fills the panel.</summary>
        public ColorEx BackColor1 { get; } = new ColorEx();
        /// <summary>Second gradient colour (stored only).</summary>
        public ColorEx BackColor2 { get; } = new ColorEx();
        /// <summary>Border colour; a direct colour is used for the border.</summary>
        public ColorEx BorderColor { get; } = new ColorEx();
        /// <summary>Text colour; a direct colour is used for the text.</summary>
        public ColorEx ForeColor { get; } = new ColorEx();
        /// <summary>Border type; SingleLine draws a line.</summary>
        public eBorderType Border { get; set; }
        /// <summary>Sides with a border.</summary>
        public eBorderSide BorderSide { get; set; } = eBorderSide.All;
        /// <summary>Border width.</summary>
        public int BorderWidth { get; set; } = 1;
        /// <summary>Gradient angle (stored only).</summary>
        public int GradientAngle { get; set; }
        /// <summary>Left text margin.</summary>
        public int MarginLeft { get; set; }
    }
    #endregion

    #region Bar items
    /// <summary>Base of bar items; each wraps one ToolStripItem.</summary>
    public abstract class BaseItem : Component
    {
        private bool enabled = true, beginGroup;
        private eItemAlignment itemAlignment;
        private readonly Padding margin;
        internal readonly ToolStripItem StripItem;

        /// <summary>Wraps <paramref name="item"/>.</summary>
        protected BaseItem(ToolStripItem item)
        {
            StripItem = item;
            margin = item.Margin;
            item.Click += (s, e) => OnClick(e);
        }

        /// <summary>Name.</summary>
        public string Name { get => StripItem.Name; set => StripItem.Name = value; }
        /// <summary>Text.</summary>
        public string Text { get => StripItem.Text; set => StripItem.Text = value; }
        /// <summary>Enabled state.</summary>
        public bool Enabled { get => enabled; set { enabled = value; StripItem.Enabled = value; } }
        /// <summary>Visibility.</summary>
        public bool Visible
        {
            get => StripItem.Available;
            set
            {
                StripItem.Available = value;
                // Mono leaves a hosted control (the progress bar) on screen, so it is hidden too.
                if (StripItem is ToolStripControlHost host) host.Control.Visible = value;
                StripItem.Owner?.PerformLayout();
            }
        }
        /// <summary>User data.</summary>
        public object Tag { get; set; }
        /// <summary>Starts a group (a gap before the item; a separator in popups).</summary>
        public bool BeginGroup
        {
            get => beginGroup;
            set { beginGroup = value; StripItem.Margin = value ? new Padding(margin.Left + 12, margin.Top, margin.Right, margin.Bottom) : margin; }
        }
        /// <summary>Alignment in the bar; Far puts the item at the right.</summary>
        public eItemAlignment ItemAlignment
        {
            get => itemAlignment;
            set { itemAlignment = value; StripItem.Alignment = value == eItemAlignment.Far ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left; }
        }

        /// <summary>Raised when the item is clicked (sender: the item).</summary>
        public event EventHandler Click;
        /// <summary>Raises <see cref="Click"/>.</summary>
        protected virtual void OnClick(EventArgs e) => Click?.Invoke(this, e);
        internal void PerformClick() => OnClick(EventArgs.Empty);
    }

    /// <summary>Items of a bar or sub-items of a button; items of a bar are shown in its ToolStrip.</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly ToolStrip strip;
        internal SubItemsCollection(ToolStrip strip) { this.strip = strip; }
        /// <summary>Appends items.</summary>
        public void AddRange(BaseItem[] items) { foreach (BaseItem i in items) Add(i); }
        /// <inheritdoc/>
        protected override void InsertItem(int index, BaseItem item) { base.InsertItem(index, item); strip?.Items.Insert(index, item.StripItem); }
        /// <inheritdoc/>
        protected override void RemoveItem(int index) { strip?.Items.Remove(this[index].StripItem); base.RemoveItem(index); }
        /// <inheritdoc/>
        protected override void ClearItems() { foreach (BaseItem i in this) strip?.Items.Remove(i.StripItem); base.ClearItems(); }
    }

    /// <summary>Button item: a ToolStripButton in a bar (image only when it has an image, text otherwise);
    /// its sub-items form the popup menu.</summary>
    public class ButtonItem : BaseItem
    {
        private Image image;
        private ContextMenuStrip menu;

        /// <summary>Creates a button item.</summary>
        public ButtonItem() : base(new ToolStripButton { DisplayStyle = ToolStripItemDisplayStyle.Text }) { SubItems = new SubItemsCollection(null); }

        /// <summary>Image; when set the bar shows the image and the text as tooltip.</summary>
        public Image Image
        {
            get => image;
            set
            {
                image = value;
                StripItem.Image = value;
                StripItem.DisplayStyle = value != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            }
        }
        /// <summary>Tooltip text.</summary>
        public string Tooltip { get => StripItem.ToolTipText; set => StripItem.ToolTipText = value; }
        /// <summary>Sub-items, shown by <see cref="Popup(Point)"/>.</summary>
        public SubItemsCollection SubItems { get; }
        /// <summary>Bold text in menus.</summary>
        public bool FontBold { get; set; }
        /// <summary>Bold text when hot (stored only).</summary>
        public bool HotFontBold { get; set; }
        /// <summary>Expand on click (stored only).</summary>
        public bool AutoExpandOnClick { get; set; }

        /// <summary>Shows the visible sub-items as a context menu at a screen point; clicking one raises its Click.</summary>
        public void Popup(Point screenLocation)
        {
            menu?.Dispose();
            menu = new ContextMenuStrip();
            foreach (BaseItem sub in SubItems)
            {
                if (!sub.Visible) continue;
                if (sub.BeginGroup && menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator());
                var mi = new ToolStripMenuItem(sub.Text, (sub as ButtonItem)?.Image) { Enabled = sub.Enabled };
                if ((sub as ButtonItem)?.FontBold == true) mi.Font = new Font(mi.Font, FontStyle.Bold);
                mi.Click += (s, e) => sub.PerformClick();
                menu.Items.Add(mi);
            }
            menu.Show(screenLocation);
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing) { if (disposing) menu?.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>Text item (a ToolStripLabel).</summary>
    public class LabelItem : BaseItem
    {
        /// <summary>Creates a label item.</summary>
        public LabelItem() : base(new ToolStripLabel()) { }
    }

    /// <summary>Progress item (a ToolStripProgressBar).</summary>
    public class ProgressBarItem : BaseItem
    {
        private eProgressItemType progressType;
        private ToolStripProgressBar Bar => (ToolStripProgressBar)StripItem;

        /// <summary>Creates a progress item.</summary>
        public ProgressBarItem() : base(new ToolStripProgressBar()) { }

        /// <summary>Standard or marquee.</summary>
        public eProgressItemType ProgressType
        {
            get => progressType;
            set { progressType = value; Bar.Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous; }
        }
        /// <summary>Width in pixels.</summary>
        public int Width { get => Bar.Width; set => Bar.Size = new Size(value, Bar.Height); }
        /// <summary>Value (Standard type).</summary>
        public int Value { get => Bar.Value; set => Bar.Value = value; }
        /// <summary>Background style (stored only).</summary>
        public ElementStyle BackStyle { get; } = new ElementStyle();
        /// <summary>Chunk gradient angle (stored only).</summary>
        public float ChunkGradientAngle { get; set; }
        /// <summary>Menu visibility (stored only).</summary>
        public eMenuVisibility MenuVisibility { get; set; }
        /// <summary>Recently used flag (stored only).</summary>
        public bool RecentlyUsed { get; set; }
    }

    /// <summary>Base of the bars: a ToolStrip whose <see cref="Items"/> are bar items.</summary>
    public abstract class ItemStrip : ToolStrip
    {
        /// <summary>Creates the strip.</summary>
        protected ItemStrip()
        {
            Items = new SubItemsCollection(this);
            GripStyle = ToolStripGripStyle.Hidden;
            RenderMode = ToolStripRenderMode.System;
            ShowItemToolTips = true;
        }
        /// <summary>The bar's items.</summary>
        public new SubItemsCollection Items { get; }
        /// <summary>Background style (stored only).</summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>Stored only.</summary>
        public bool ContainerControlProcessDialogKey { get; set; }
        /// <summary>Stored only.</summary>
        public bool DragDropSupport { get; set; }
        /// <summary>Licence key (ignored).</summary>
        public string LicenseKey { get; set; }
    }

    /// <summary>Holder of context-menu definitions; never shown itself (see <see cref="ButtonItem.Popup(Point)"/>).</summary>
    public class ContextMenuBar : ItemStrip, ISupportInitialize
    {
        /// <summary>Creates a hidden bar.</summary>
        public ContextMenuBar() { Visible = false; }
        /// <summary>Stored only.</summary>
        public bool AntiAlias { get; set; }
        /// <summary>Stored only.</summary>
        public eDockSide DockSide { get; set; }
        /// <summary>Stored only.</summary>
        public bool IsMaximized { get; set; }
        /// <summary>Stored only.</summary>
        public eDotNetBarStyle Style { get; set; }
        /// <summary>Nothing to do.</summary>
        public void BeginInit() { }
        /// <summary>Nothing to do.</summary>
        public void EndInit() { }
    }
    #endregion

    #region Controls
    /// <summary>Button.</summary>
    public class ButtonX : Button
    {
        private eImagePosition imagePosition;
        private ToolTip tip;
        private string tooltip;

        /// <summary>Image position relative to the text.</summary>
        public eImagePosition ImagePosition
        {
            get => imagePosition;
            set
            {
                imagePosition = value;
                TextImageRelation = value == eImagePosition.Top ? TextImageRelation.ImageAboveText : value == eImagePosition.Bottom ? TextImageRelation.TextAboveImage
                    : value == eImagePosition.Right ? TextImageRelation.TextBeforeImage : TextImageRelation.ImageBeforeText;
            }
        }
        /// <summary>Tooltip text.</summary>
        public string Tooltip
        {
            get => tooltip;
            set { tooltip = value; (tip ?? (tip = new ToolTip())).SetToolTip(this, value); }
        }
        /// <summary>Colour table (stored only).</summary>
        public eButtonColor ColorTable { get; set; }
        /// <summary>Spacing between image and text (stored only).</summary>
        public int ImageTextSpacing { get; set; }
        /// <summary>Visual style (stored only).</summary>
        public eDotNetBarStyle Style { get; set; }
        /// <summary>Text colour (stored only).</summary>
        public Color TextColor { get; set; }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing) { if (disposing) tip?.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>Label.</summary>
    public class LabelX : Label
    {
        /// <summary>Background style (stored only).</summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>Word wrap (stored only; the label wraps when it is not auto-sized).</summary>
        public bool WordWrap { get; set; }
    }

    /// <summary>Panel that draws its Text (per <see cref="Style"/>: alignment, left margin, border, direct colours).</summary>
    public class PanelEx : Panel
    {
        /// <summary>Creates a panel.</summary>
        public PanelEx() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

        /// <summary>Panel text, drawn vertically centred.</summary>
        [Browsable(true)]
        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }
        /// <summary>Style.</summary>
        public ItemStyle Style { get; } = new ItemStyle();
        /// <summary>Canvas colour (stored only).</summary>
        public Color CanvasColor { get; set; }
        /// <summary>Colour scheme (stored only).</summary>
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        /// <summary>Back colour when disabled (stored only).</summary>
        public Color DisabledBackColor { get; set; }
        /// <summary>Dialog result (stored only).</summary>
        public DialogResult DialogResult { get; set; }

        /// <inheritdoc/>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Style.BackColor1.Color.IsEmpty) base.OnPaintBackground(e);
            else using (var b = new SolidBrush(Style.BackColor1.Color)) e.Graphics.FillRectangle(b, ClientRectangle);
        }

        /// <inheritdoc/>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            if (Style.Border != eBorderType.None && Style.BorderWidth > 0)
            {
                Color c = Style.BorderColor.Color.IsEmpty ? SystemColors.ControlDark : Style.BorderColor.Color;
                using (var pen = new Pen(c, Style.BorderWidth))
                {
                    int w = Style.BorderWidth / 2, right = r.Right - 1 - w, bottom = r.Bottom - 1 - w;
                    if ((Style.BorderSide & eBorderSide.Left) != 0) e.Graphics.DrawLine(pen, w, 0, w, bottom);
                    if ((Style.BorderSide & eBorderSide.Top) != 0) e.Graphics.DrawLine(pen, 0, w, right, w);
                    if ((Style.BorderSide & eBorderSide.Right) != 0) e.Graphics.DrawLine(pen, right, 0, right, bottom);
                    if ((Style.BorderSide & eBorderSide.Bottom) != 0) e.Graphics.DrawLine(pen, 0, bottom, right, bottom);
                }
            }
            if (string.IsNullOrEmpty(Text)) return;
            r.X += Style.MarginLeft; r.Width -= Style.MarginLeft;
            TextFormatFlags f = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis
                | (Style.Alignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter : Style.Alignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left);
            TextRenderer.DrawText(e.Graphics, Text, Font, r, Style.ForeColor.Color.IsEmpty ? ForeColor : Style.ForeColor.Color, f);
        }
    }

    /// <summary>Item of a ComboBoxEx; shows its Text.</summary>
    public class ComboBoxItem
    {
        /// <summary>Display text.</summary>
        public string Text { get; set; } = "";
        /// <summary>User data.</summary>
        public object Tag { get; set; }
        /// <summary>The text.</summary>
        public override string ToString() => Text;
    }
    #endregion

    #region Localisation and message box
    /// <summary>Handler of <see cref="LocalizationKeys.LocalizeString"/>.</summary>
    public delegate void LocalizeStringEventHandler(object sender, LocalizeEventArgs e);

    /// <summary>Arguments of a localisation request.</summary>
    public class LocalizeEventArgs : EventArgs
    {
        /// <summary>The key (a <see cref="LocalizationKeys"/> constant).</summary>
        public string Key { get; set; }
        /// <summary>Text to use, set by the handler.</summary>
        public string LocalizedValue { get; set; }
        /// <summary>Set by the handler when it supplied a value.</summary>
        public bool Handled { get; set; }
    }

    /// <summary>Keys of the built-in texts and the event that localises them.</summary>
    public static class LocalizationKeys
    {
#pragma warning disable 1591
        public const string MessageBoxYesButton = "MessageBoxYesButton", MessageBoxNoButton = "MessageBoxNoButton",
            MessageBoxOkButton = "MessageBoxOkButton", MessageBoxCancelButton = "MessageBoxCancelButton",
            MonthCalendarTodayButtonText = "MonthCalendarTodayButtonText", MonthCalendarClearButtonText = "MonthCalendarClearButtonText",
            TimeSelectorOkButton = "TimeSelectorOkButton", TimeSelectorClearButton = "TimeSelectorClearButton",
            TimeSelectorHourLabel = "TimeSelectorHourLabel", TimeSelectorMinuteLabel = "TimeSelectorMinuteLabel",
            NavBarShowMoreButtons = "NavBarShowMoreButtons", NavBarShowFewerButtons = "NavBarShowFewerButtons",
            NavPaneCollapseButtonTooltip = "NavPaneCollapseButtonTooltip", NavPaneExpandButtonTooltip = "NavPaneExpandButtonTooltip",
            FormSystemMenuMove = "FormSystemMenuMove", FormSystemMenuRestore = "FormSystemMenuRestore", FormSystemMenuClose = "FormSystemMenuClose",
            FormSystemMenuMinimize = "FormSystemMenuMinimize", FormSystemMenuMaximize = "FormSystemMenuMaximize", FormSystemMenuSize = "FormSystemMenuSize",
            ColorPickerCaption = "ColorPickerCaption", ColorPickerDialogCancelButton = "ColorPickerDialogCancelButton",
            ColorPickerDialogOKButton = "ColorPickerDialogOKButton", ColorPickerDialogRedLabel = "ColorPickerDialogRedLabel",
            ColorPickerDialogGreenLabel = "ColorPickerDialogGreenLabel", ColorPickerDialogBlueLabel = "ColorPickerDialogBlueLabel",
            ColorPickerDialogColorModelLabel = "ColorPickerDialogColorModelLabel", ColorPickerDialogNewColorLabel = "ColorPickerDialogNewColorLabel",
            ColorPickerDialogCurrentColorLabel = "ColorPickerDialogCurrentColorLabel", ColorPickerDialogCustomColorsLabel = "ColorPickerDialogCustomColorsLabel",
            ColorPickerDialogRgbLabel = "ColorPickerDialogRgbLabel", ColorPickerDialogStandardColorsLabel = "ColorPickerDialogStandardColorsLabel",
            ColorPickerMoreColorsMenuItem = "ColorPickerMoreColorsMenuItem", ColorPickerStandardColorsLabel = "ColorPickerStandardColorsLabel",
            ColorPickerTabCustom = "ColorPickerTabCustom", ColorPickerTabStandard = "ColorPickerTabStandard",
            ColorPickerThemeColorsLabel = "ColorPickerThemeColorsLabel";
#pragma warning restore 1591

        /// <summary>Raised when a built-in text is needed.</summary>
        public static event LocalizeStringEventHandler LocalizeString;

        internal static string Localize(string key, string defaultText)
        {
            var e = new LocalizeEventArgs { Key = key };
            LocalizeString?.Invoke(null, e);
            return e.Handled && !string.IsNullOrEmpty(e.LocalizedValue) ? e.LocalizedValue : defaultText;
        }
    }

    /// <summary>Message box whose button texts come from <see cref="LocalizationKeys.LocalizeString"/>.</summary>
    public static class MessageBoxEx
    {
        /// <summary>Shows a modal message box and returns the button chosen (Cancel/No/OK when closed otherwise).</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            var results = new List<DialogResult>();
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: results.AddRange(new[] { DialogResult.OK, DialogResult.Cancel }); break;
                case MessageBoxButtons.YesNo: results.AddRange(new[] { DialogResult.Yes, DialogResult.No }); break;
                case MessageBoxButtons.YesNoCancel: results.AddRange(new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }); break;
                case MessageBoxButtons.RetryCancel: results.AddRange(new[] { DialogResult.Retry, DialogResult.Cancel }); break;
                case MessageBoxButtons.AbortRetryIgnore: results.AddRange(new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }); break;
                default: results.Add(DialogResult.OK); break;
            }
            Icon sysIcon = icon == MessageBoxIcon.Error ? SystemIcons.Error : icon == MessageBoxIcon.Question ? SystemIcons.Question
                : icon == MessageBoxIcon.Warning ? SystemIcons.Warning : icon == MessageBoxIcon.Information ? SystemIcons.Information : null;

            using (var form = new Form())
            {
                form.Text = caption ?? "";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterScreen;
                Font font = form.Font;
                Size ts = TextRenderer.MeasureText(text ?? "", font, new Size(420, 0), TextFormatFlags.WordBreak);
                int iconWidth = sysIcon != null ? 44 : 0;
                int width = Math.Max(ts.Width + iconWidth + 50, results.Count * 90 + 30);
                int height = Math.Max(ts.Height, iconWidth > 0 ? 32 : 0) + 80;
                form.ClientSize = new Size(width, height);
                if (sysIcon != null)
                    form.Controls.Add(new PictureBox { Image = sysIcon.ToBitmap(), Location = new Point(16, 16), Size = new Size(32, 32) });
                form.Controls.Add(new Label { Text = text, Location = new Point(16 + iconWidth, 20), Size = new Size(ts.Width + 10, ts.Height + 4) });
                for (int i = 0; i < results.Count; i++)
                {
                    DialogResult r = results[i];
                    var b = new Button
                    {
                        Text = ButtonText(r), DialogResult = r, Size = new Size(82, 26),
                        Location = new Point(width - (results.Count - i) * 90 - 6, height - 38)
                    };
                    form.Controls.Add(b);
                    if (i == 0) form.AcceptButton = b;
                    if (r == DialogResult.Cancel || results.Count == 1) form.CancelButton = b;
                }
                DialogResult result = form.ShowDialog();
                return results.Contains(result) ? result : results.Contains(DialogResult.Cancel) ? DialogResult.Cancel : results[results.Count - 1];
            }
        }

        private static string ButtonText(DialogResult r)
        {
            switch (r)
            {
                case DialogResult.OK: return LocalizationKeys.Localize(LocalizationKeys.MessageBoxOkButton, "OK");
                case DialogResult.Cancel: return LocalizationKeys.Localize(LocalizationKeys.MessageBoxCancelButton, "Cancel");
                case DialogResult.Yes: return LocalizationKeys.Localize(LocalizationKeys.MessageBoxYesButton, "Yes");
                case DialogResult.No: return LocalizationKeys.Localize(LocalizationKeys.MessageBoxNoButton, "No");
                default: return r.ToString();
            }
        }
    }
    #endregion
}
