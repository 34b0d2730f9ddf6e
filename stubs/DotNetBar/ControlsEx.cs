// Stand-in for DevComponents DotNetBar (namespace DevComponents.DotNetBar.Controls): group panel, text box,
// check box, combo box, grid and masked text box with buttons, built on the WinForms controls they resemble.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A panel with its caption (<see cref="Control.Text"/>) drawn in a band along the top.</summary>
    public class GroupPanel : Panel
    {
        public GroupPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();

        private int CaptionHeight { get { return string.IsNullOrEmpty(Text) ? 0 : Font.Height + 4; } }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                int h = CaptionHeight;
                return new Rectangle(r.X + 1, r.Y + h + 1, Math.Max(0, r.Width - 2), Math.Max(0, r.Height - h - 2));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            PerformLayout();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color border = Style.BorderColor.IsEmpty ? SystemColors.ControlDark : Style.BorderColor;
            using (var pen = new Pen(border))
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            int h = CaptionHeight;
            if (h > 0)
            {
                var band = new Rectangle(1, 1, Width - 2, h);
                TextRenderer.DrawText(e.Graphics, Text, Font, band, Style.TextColor.IsEmpty ? ForeColor : Style.TextColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }

    /// <summary>A text box that shows <see cref="WatermarkText"/> while it is empty.</summary>
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom2 { get; } = new InputButtonSettings();
        public bool FocusHighlightEnabled { get; set; }

        private string watermarkText = "";
        public string WatermarkText { get { return watermarkText; } set { watermarkText = value ?? ""; Invalidate(); } }
        public eWatermarkBehavior WatermarkBehavior { get; set; }
        public Color WatermarkColor { get; set; } = SystemColors.GrayText;
        public Font WatermarkFont { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            const int WM_PAINT = 0x000F;
            if (m.Msg == WM_PAINT && TextLength == 0 && watermarkText.Length > 0
                && !(Focused && WatermarkBehavior == eWatermarkBehavior.HideOnFocus))
            {
                using (Graphics g = CreateGraphics())
                    TextRenderer.DrawText(g, watermarkText, WatermarkFont ?? Font, ClientRectangle, WatermarkColor,
                        TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
    }

    /// <summary>
    /// A check box whose <see cref="CheckValue"/> reads and writes the state as a value ("Y"/"N" by default);
    /// in the radio-button style, checking it clears the other radio-style boxes of the same parent.
    /// </summary>
    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public object CheckValueChecked { get; set; } = "Y";
        public object CheckValueUnchecked { get; set; } = "N";

        public object CheckValue
        {
            get { return Checked ? CheckValueChecked : CheckValueUnchecked; }
            set { Checked = value != null && value.Equals(CheckValueChecked); }
        }

        protected override void OnClick(EventArgs e)
        {
            // A radio-style box is not cleared by clicking it again.
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton && Checked) { base.OnClick(e); Checked = true; return; }
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && CheckBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
                foreach (Control c in Parent.Controls)
                {
                    var other = c as CheckBoxX;
                    if (other != null && other != this && other.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                        other.Checked = false;
                }
            base.OnCheckedChanged(e);
        }
    }

    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }
        public bool PreventEnterBeep { get; set; }
        public string WatermarkText { get; set; }

        /// <summary>Owner-drawn, it draws each item's text itself (as DotNetBar's combo does), then the DrawItem handlers.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class DataGridViewX : DataGridView
    {
        public bool HighlightSelectedColumnHeaders { get; set; }
    }

    /// <summary>
    /// A masked text box (<see cref="MaskedTextBox"/>, a child of this control) with up to two custom buttons
    /// at its right that raise <see cref="ButtonCustomClick"/> and <see cref="ButtonCustom2Click"/>.
    /// </summary>
    public class MaskedTextBoxAdv : UserControl
    {
        private readonly Button button1 = new Button();
        private readonly Button button2 = new Button();

        public MaskedTextBoxAdv()
        {
            MaskedTextBox = new MaskedTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
            foreach (var b in new[] { button2, button1 })
            {
                b.Dock = DockStyle.Right;
                b.Width = 20;
                b.Visible = false;
                b.TabStop = false;
                b.FlatStyle = FlatStyle.Flat;
                Controls.Add(b);
            }
            Controls.Add(MaskedTextBox);
            MaskedTextBox.BringToFront();
            ButtonCustom = new InputButtonSettings(button1);
            ButtonCustom2 = new InputButtonSettings(button2);
            button1.Click += (s, e) => ButtonCustomClick?.Invoke(this, EventArgs.Empty);
            button2.Click += (s, e) => ButtonCustom2Click?.Invoke(this, EventArgs.Empty);
            MaskedTextBox.TextChanged += (s, e) => OnTextChanged(e);
            Height = MaskedTextBox.PreferredHeight;
        }

        public MaskedTextBox MaskedTextBox { get; private set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public InputButtonSettings ButtonClear { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom { get; private set; }
        public InputButtonSettings ButtonCustom2 { get; private set; }

        public event EventHandler ButtonCustomClick;
        public event EventHandler ButtonCustom2Click;

        public string Mask { get { return MaskedTextBox.Mask; } set { MaskedTextBox.Mask = value; } }
        public bool MaskCompleted { get { return MaskedTextBox.MaskCompleted; } }
        public MaskFormat TextMaskFormat { get { return MaskedTextBox.TextMaskFormat; } set { MaskedTextBox.TextMaskFormat = value; } }
        public MaskFormat CutCopyMaskFormat { get { return MaskedTextBox.CutCopyMaskFormat; } set { MaskedTextBox.CutCopyMaskFormat = value; } }
        public InsertKeyMode InsertKeyMode { get { return MaskedTextBox.InsertKeyMode; } set { MaskedTextBox.InsertKeyMode = value; } }
        public HorizontalAlignment TextAlign { get { return MaskedTextBox.TextAlign; } set { MaskedTextBox.TextAlign = value; } }

        [System.ComponentModel.Browsable(true)]
        public override string Text { get { return MaskedTextBox.Text; } set { MaskedTextBox.Text = value; } }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); MaskedTextBox.Focus(); }
    }
}
