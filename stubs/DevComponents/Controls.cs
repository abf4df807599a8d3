// Stand-in for DotNetBar's input controls (namespaces DevComponents.DotNetBar.Controls,
// DevComponents.DotNetBar.Validator and DevComponents.Editors) on the nearest Windows Forms controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>Text box.</summary>
    public class TextBoxX : TextBox
    {
        /// <summary>Border style (stored only).</summary>
        public ElementStyle Border { get; } = new ElementStyle();
        /// <summary>Back colour when disabled (stored only).</summary>
        public Color DisabledBackColor { get; set; }
        /// <summary>Swallows the Enter key so a single-line box does not beep.</summary>
        public bool PreventEnterBeep { get; set; }

        /// <inheritdoc/>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (PreventEnterBeep && e.KeyChar == '\r' && !Multiline) e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    /// <summary>Combo box holding <see cref="ComboBoxItem"/>s (shown by their Text).</summary>
    public class ComboBoxEx : ComboBox
    {
        /// <summary>Owner-draw mode (stored only; the list always draws normally).</summary>
        public new DrawMode DrawMode { get; set; }
        /// <summary>Visual style (stored only).</summary>
        public eDotNetBarStyle Style { get; set; }

        /// <inheritdoc/>
        protected override void OnDropDown(EventArgs e)
        {
            int count = Items.Count;
            base.OnDropDown(e);
            // Items that a DropDown handler adds to an empty list show in the list that opens.
            if (count == 0 && Items.Count > 0 && IsHandleCreated)
                BeginInvoke(new MethodInvoker(() => { DroppedDown = false; DroppedDown = true; }));
        }
    }

    /// <summary>Check box; with <see cref="eCheckBoxStyle.RadioButton"/> it acts as a radio button among
    /// its radio-style siblings.</summary>
    public class CheckBoxX : CheckBox
    {
        /// <summary>Background style (stored only).</summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>Check box or radio button behaviour.</summary>
        public eCheckBoxStyle CheckBoxStyle { get; set; }
        /// <summary>Value for the checked state (stored only).</summary>
        public object CheckValue { get; set; }
        /// <summary>Visual style (stored only).</summary>
        public eDotNetBarStyle Style { get; set; }

        /// <inheritdoc/>
        protected override void OnClick(EventArgs e)
        {
            // A radio button is not unchecked by clicking it again.
            bool keep = CheckBoxStyle == eCheckBoxStyle.RadioButton && Checked && AutoCheck;
            if (keep) AutoCheck = false;
            base.OnClick(e);
            if (keep) AutoCheck = true;
        }

        /// <inheritdoc/>
        protected override void OnCheckedChanged(EventArgs e)
        {
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton && Checked && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckBoxX x && x.CheckBoxStyle == eCheckBoxStyle.RadioButton) x.Checked = false;
            base.OnCheckedChanged(e);
        }
    }

    /// <summary>Progress bar (Style and Text as in ProgressBar).</summary>
    public class ProgressBarX : ProgressBar
    {
    }

    /// <summary>How a flyout opens.</summary>
    public enum eFlyoutDisplayMode { Manual, MouseOver, MouseClick, MouseHover, AutoContent }

    /// <summary>Shows <see cref="Content"/> in a popup below <see cref="TargetControl"/> while the mouse is over it.</summary>
    public class Flyout : Component
    {
        private Control target;
        private ToolStripDropDown popup;

        /// <summary>Creates a flyout.</summary>
        public Flyout() { }
        /// <summary>Creates a flyout owned by <paramref name="container"/>.</summary>
        public Flyout(IContainer container) { container?.Add(this); }

        /// <summary>Control shown in the popup.</summary>
        public Control Content { get; set; }
        /// <summary>Display mode (stored only; the popup follows the mouse).</summary>
        public eFlyoutDisplayMode DisplayMode { get; set; }
        /// <summary>Drop shadow (stored only).</summary>
        public bool DropShadow { get; set; }
        /// <summary>Owning control (stored only).</summary>
        public Control Parent { get; set; }
        /// <summary>Control that opens the popup while hovered.</summary>
        public Control TargetControl
        {
            get => target;
            set
            {
                if (target != null) { target.MouseEnter -= Enter; target.MouseLeave -= Leave; }
                target = value;
                if (target != null) { target.MouseEnter += Enter; target.MouseLeave += Leave; }
            }
        }

        /// <summary>Opens the popup below the target control.</summary>
        public void Show()
        {
            if (Content == null || target == null) return;
            if (popup == null)
            {
                popup = new ToolStripDropDown { AutoClose = false, Padding = new Padding(2) };
                // Keep the look it inherits in place; the popup has its own font and colours.
                Content.Font = Content.Font;
                Content.ForeColor = Content.ForeColor;
                Content.Visible = true;
                popup.Items.Add(new ToolStripControlHost(Content) { AutoSize = false, Size = Content.Size, Margin = Padding.Empty });
            }
            popup.Show(target, new Point(0, target.Height));
        }

        /// <summary>Closes the popup.</summary>
        public void Close() => popup?.Close();

        private void Enter(object sender, EventArgs e) => Show();
        private void Leave(object sender, EventArgs e) => Close();

        /// <inheritdoc/>
        protected override void Dispose(bool disposing) { if (disposing) popup?.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevComponents.DotNetBar.Validator
{
    /// <summary>Highlight colour.</summary>
    public enum eHighlightColor { None, Red, Blue, Green, Orange }

    /// <summary>Marks controls with a tinted back colour and a coloured frame drawn on their parent.</summary>
    public class Highlighter : Component
    {
        private readonly Dictionary<Control, (Color back, eHighlightColor color)> marked = new Dictionary<Control, (Color, eHighlightColor)>();

        /// <summary>Form holding the controls (stored only).</summary>
        public Control ContainerControl { get; set; }
        /// <summary>Focus highlight colour (stored only).</summary>
        public eHighlightColor FocusHighlightColor { get; set; }
        /// <summary>Licence key (ignored).</summary>
        public string LicenseKey { get; set; }

        /// <summary>Highlights <paramref name="control"/>; None restores its back colour.</summary>
        public void SetHighlightColor(Control control, eHighlightColor color)
        {
            bool had = marked.TryGetValue(control, out var entry);
            if (color == eHighlightColor.None)
            {
                if (!had) return;
                marked.Remove(control);
                control.BackColor = entry.back;
            }
            else
            {
                if (!had && control.Parent != null) { control.Parent.Paint -= PaintFrames; control.Parent.Paint += PaintFrames; }
                marked[control] = (had ? entry.back : control.BackColor, color);
                Color c = FrameColor(color);
                control.BackColor = Color.FromArgb((c.R + 3 * 255) / 4, (c.G + 3 * 255) / 4, (c.B + 3 * 255) / 4);
            }
            control.Parent?.Invalidate();
        }

        private static Color FrameColor(eHighlightColor c) =>
            c == eHighlightColor.Blue ? Color.Blue : c == eHighlightColor.Green ? Color.Green : c == eHighlightColor.Orange ? Color.Orange : Color.Red;

        private void PaintFrames(object sender, PaintEventArgs e)
        {
            foreach (var kv in marked)
            {
                if (kv.Key.Parent != sender || !kv.Key.Visible) continue;
                Rectangle r = kv.Key.Bounds;
                r.Inflate(2, 2);
                using (var pen = new Pen(FrameColor(kv.Value.color), 2)) e.Graphics.DrawRectangle(pen, r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2);
            }
        }
    }
}

namespace DevComponents.Editors
{
    using DevComponents.DotNetBar;

    /// <summary>Settings of an input button (stored only).</summary>
    public class InputButtonSettings
    {
        /// <summary>Shortcut key.</summary>
        public eShortcut Shortcut { get; set; }
        /// <summary>Visibility.</summary>
        public bool Visible { get; set; }
    }

    /// <summary>Integer input: a NumericUpDown with an int Value, unbounded unless MinValue/MaxValue are set.</summary>
    public class IntegerInput : NumericUpDown
    {
        /// <summary>Creates the input.</summary>
        public IntegerInput()
        {
            Maximum = int.MaxValue;
            Minimum = int.MinValue;
        }

        /// <summary>Value; out-of-range values are clamped.</summary>
        public new int Value { get => (int)base.Value; set => base.Value = Math.Max(MinValue, Math.Min(MaxValue, value)); }
        /// <summary>Smallest value.</summary>
        public int MinValue { get => (int)Minimum; set => Minimum = value; }
        /// <summary>Largest value.</summary>
        public int MaxValue { get => (int)Maximum; set => Maximum = value; }
        /// <summary>Up/down buttons (stored only; always shown).</summary>
        public bool ShowUpDown { get; set; }
        /// <summary>Background style (stored only).</summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>Free-text button (stored only).</summary>
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
    }
}
