// Stand-in for DevComponents DotNetBar: the controls this suite's screens use, each built on the WinForms
// control it resembles. Values the callers read back work for real; styling is kept as plain properties.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public int PaddingLeft { get { return Padding.Left; } set { Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom); } }
        public int PaddingTop { get { return Padding.Top; } set { Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom); } }
        public int PaddingRight { get { return Padding.Right; } set { Padding = new Padding(Padding.Left, Padding.Top, value, Padding.Bottom); } }
        public int PaddingBottom { get { return Padding.Bottom; } set { Padding = new Padding(Padding.Left, Padding.Top, Padding.Right, value); } }

        private StringAlignment textAlignment = StringAlignment.Near;
        private StringAlignment textLineAlignment = StringAlignment.Center;
        private bool wordWrap;

        /// <summary>Horizontal placement of the text.</summary>
        public StringAlignment TextAlignment { get { return textAlignment; } set { textAlignment = value; UpdateAlign(); } }

        /// <summary>Vertical placement of the text.</summary>
        public StringAlignment TextLineAlignment { get { return textLineAlignment; } set { textLineAlignment = value; UpdateAlign(); } }

        /// <summary>Wrapped text keeps the label's size instead of growing it.</summary>
        public bool WordWrap { get { return wordWrap; } set { wordWrap = value; if (value) AutoSize = false; } }

        public LabelX() { UpdateAlign(); }

        private bool plain;

        /// <summary>Read back as set; drawn and measured as DotNetBar shows its text markup: without
        /// the tags, a &lt;br&gt; (&lt;br/&gt;) as a line break.</summary>
        public override string Text
        {
            get { return plain ? Regex.Replace(Regex.Replace(base.Text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", "") : base.Text; }
            set { base.Text = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            plain = true;
            try { base.OnPaint(e); } finally { plain = false; }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            plain = true;
            try { return base.GetPreferredSize(proposedSize); } finally { plain = false; }
        }

        private void UpdateAlign()
        {
            int h = textAlignment == StringAlignment.Near ? 0 : textAlignment == StringAlignment.Center ? 1 : 2;
            int v = textLineAlignment == StringAlignment.Near ? 0 : textLineAlignment == StringAlignment.Center ? 1 : 2;
            ContentAlignment[,] map =
            {
                { ContentAlignment.TopLeft, ContentAlignment.MiddleLeft, ContentAlignment.BottomLeft },
                { ContentAlignment.TopCenter, ContentAlignment.MiddleCenter, ContentAlignment.BottomCenter },
                { ContentAlignment.TopRight, ContentAlignment.MiddleRight, ContentAlignment.BottomRight }
            };
            TextAlign = map[h, v];
        }
    }

    public class PanelEx : Panel
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();
    }

    public class Office2007Form : Form
    {
    }

    /// <summary>Colour tables of the Office 2007 look: the stand-in draws with the system colours.</summary>
    public static class RibbonPredefinedColorSchemes
    {
        public static void ChangeOffice2007ColorTable(Control control, eOffice2007ColorScheme scheme)
        {
        }
    }

    public static class MessageBoxEx
    {
        /// <summary>Button captions come from the system; the stand-in shows the standard message box.</summary>
        public static bool UseSystemLocalizedString { get; set; }

        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
    }

    #region Tabs
    /// <summary>One tab of a <see cref="TabControl"/>; its page is <see cref="AttachedControl"/>.</summary>
    [ToolboxItem(false)]
    public class TabItem : Component
    {
        public TabItem() { }
        public TabItem(IContainer container) { if (container != null) container.Add(this); }

        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Control AttachedControl { get; set; }
        internal Rectangle Bounds;
        public int Width { get { return Bounds.Width; } }
        public int Height { get { return Bounds.Height; } }
    }

    public class TabControlPanel : Panel
    {
        public ItemStyle Style { get; } = new ItemStyle();
        public TabItem TabItem { get; set; }

        public TabControlPanel() { Dock = DockStyle.Fill; }
    }

    public class TabStripTabChangedEventArgs : EventArgs
    {
        public TabStripTabChangedEventArgs(TabItem oldTab, TabItem newTab) { OldTab = oldTab; NewTab = newTab; }
        public TabItem OldTab { get; private set; }
        public TabItem NewTab { get; private set; }
    }

    public class TabStrip
    {
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);
    }

    /// <summary>Tabs drawn as a strip at the top; the selected tab's attached panel fills the rest.</summary>
    public class TabControl : Control, ISupportInitialize
    {
        public TabControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Tabs = new TabsCollection(this);
        }

        public class TabsCollection : List<TabItem>
        {
            private readonly TabControl owner;
            internal TabsCollection(TabControl owner) { this.owner = owner; }
            public new void Add(TabItem item) { base.Add(item); owner.TabsChanged(); }
            public new bool Remove(TabItem item) { bool r = base.Remove(item); owner.TabsChanged(); return r; }
        }

        public TabsCollection Tabs { get; private set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();
        public bool CanReorderTabs { get; set; }
        public Font SelectedTabFont { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }

        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged;

        private int selectedIndex = -1;
        private int stripHeight => Font.Height + 8;

        public int SelectedTabIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= Tabs.Count && Tabs.Count > 0) throw new ArgumentOutOfRangeException(nameof(value));
                TabItem old = SelectedTab;
                selectedIndex = Tabs.Count == 0 ? -1 : value;
                ShowSelected();
                if (old != SelectedTab && SelectedTabChanged != null) SelectedTabChanged(this, new TabStripTabChangedEventArgs(old, SelectedTab));
            }
        }

        public TabItem SelectedTab
        {
            get { return selectedIndex >= 0 && selectedIndex < Tabs.Count ? Tabs[selectedIndex] : null; }
            set { SelectedTabIndex = Tabs.IndexOf(value); }
        }

        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(0, stripHeight, Width, Math.Max(0, Height - stripHeight)); }
        }

        internal void TabsChanged()
        {
            if (selectedIndex < 0 && Tabs.Count > 0) selectedIndex = 0;
            ShowSelected();
        }

        private void ShowSelected()
        {
            for (int i = 0; i < Tabs.Count; i++)
            {
                Control page = Tabs[i].AttachedControl;
                if (page == null) continue;
                page.Visible = i == selectedIndex;
                if (i == selectedIndex) page.BringToFront();
            }
            LayoutStrip();
            Invalidate();
        }

        private void LayoutStrip()
        {
            int x = 0;
            using (Graphics g = CreateGraphics())
                foreach (TabItem t in Tabs)
                {
                    Font f = t == SelectedTab && SelectedTabFont != null ? SelectedTabFont : Font;
                    int w = (int)g.MeasureString(t.Text ?? "", f).Width + 16;
                    t.Bounds = new Rectangle(x, 0, w, stripHeight);
                    x += w;
                }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            Rectangle r = DisplayRectangle;
            foreach (Control c in Controls) c.Bounds = r;
            base.OnLayout(levent);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Dock = DockStyle.None;
            e.Control.Bounds = DisplayRectangle;
            ShowSelected();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            for (int i = 0; i < Tabs.Count; i++)
                if (Tabs[i].Bounds.Contains(e.Location)) { SelectedTabIndex = i; break; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(BackColor);
            foreach (TabItem t in Tabs)
            {
                bool sel = t == SelectedTab;
                Color back = sel && !ColorScheme.TabItemSelectedBackground.IsEmpty ? ColorScheme.TabItemSelectedBackground
                    : !t.BackColor.IsEmpty ? t.BackColor : SystemColors.Control;
                using (Brush b = new SolidBrush(back)) e.Graphics.FillRectangle(b, t.Bounds);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, t.Bounds.X, t.Bounds.Y, t.Bounds.Width - 1, t.Bounds.Height - 1);
                TextRenderer.DrawText(e.Graphics, t.Text ?? "", sel && SelectedTabFont != null ? SelectedTabFont : Font, t.Bounds, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        public void BeginInit() { }
        public void EndInit() { TabsChanged(); }
    }
    #endregion

    #region Tooltips
    public class SuperTooltipInfo
    {
        public SuperTooltipInfo() { HeaderVisible = true; FooterVisible = true; }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
            : this()
        {
            HeaderText = headerText; FooterText = footerText; BodyText = bodyText;
            BodyImage = bodyImage; FooterImage = footerImage; Color = color;
        }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color,
            bool headerVisible, bool footerVisible, Size customSize)
            : this(headerText, footerText, bodyText, bodyImage, footerImage, color)
        {
            HeaderVisible = headerVisible; FooterVisible = footerVisible; CustomSize = customSize;
        }

        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public string BodyText { get; set; }
        public Image BodyImage { get; set; }
        public Image FooterImage { get; set; }
        public eTooltipColor Color { get; set; }
        public bool HeaderVisible { get; set; }
        public bool FooterVisible { get; set; }
        public Size CustomSize { get; set; }

        /// <summary>The text shown: header, body and footer, as far as they are visible and set.</summary>
        internal string FullText()
        {
            var parts = new List<string>();
            if (HeaderVisible && !string.IsNullOrEmpty(HeaderText)) parts.Add(HeaderText);
            if (!string.IsNullOrEmpty(BodyText)) parts.Add(BodyText);
            if (FooterVisible && !string.IsNullOrEmpty(FooterText)) parts.Add(FooterText);
            return string.Join(Environment.NewLine, parts);
        }
    }

    public class SuperTooltipEventArgs : EventArgs
    {
        public SuperTooltipEventArgs(object source, SuperTooltipInfo info, Point location)
        {
            Source = source; TooltipInfo = info; Location = location;
        }

        public object Source { get; private set; }
        public SuperTooltipInfo TooltipInfo { get; private set; }
        public Point Location { get; set; }
        public bool Cancel { get; set; }
    }

    public delegate void SuperTooltipEventHandler(object sender, SuperTooltipEventArgs e);

    /// <summary>
    /// Rich tooltips per control or tool-strip item, shown on hover (or by <see cref="ShowTooltip"/>) through a
    /// plain WinForms tooltip window.
    /// </summary>
    [ProvideProperty("SuperTooltip", typeof(IComponent))]
    public class SuperTooltip : Component, IExtenderProvider
    {
        private readonly Dictionary<object, SuperTooltipInfo> infos = new Dictionary<object, SuperTooltipInfo>();
        private readonly ToolTip toolTip = new ToolTip();

        public SuperTooltip() { }
        public SuperTooltip(IContainer container) : this() { if (container != null) container.Add(this); }

        public bool IgnoreFormActiveState { get; set; }
        public bool PositionBelowControl { get; set; } = true;
        public bool ShowTooltipImmediately { get { return toolTip.InitialDelay == 0; } set { toolTip.InitialDelay = value ? 0 : 500; } }
        public int MaximumWidth { get; set; }

        public event SuperTooltipEventHandler BeforeTooltipDisplay;

        public bool CanExtend(object extendee) { return extendee is Control || extendee is ToolStripItem || extendee is TabItem; }

        public SuperTooltipInfo GetSuperTooltip(object component)
        {
            SuperTooltipInfo info;
            return component != null && infos.TryGetValue(component, out info) ? info : null;
        }

        /// <summary>Attaches (or with null removes) the tooltip of a control, tool-strip item or tab.</summary>
        public void SetSuperTooltip(object component, SuperTooltipInfo info)
        {
            if (component == null) return;
            var control = component as Control;
            if (info == null)
            {
                infos.Remove(component);
                if (control != null) { toolTip.SetToolTip(control, null); control.MouseEnter -= OnMouseEnter; }
                var item = component as ToolStripItem;
                if (item != null) item.ToolTipText = null;
                return;
            }
            infos[component] = info;
            if (control != null)
            {
                control.MouseEnter -= OnMouseEnter;
                control.MouseEnter += OnMouseEnter;
            }
            var tsi = component as ToolStripItem;
            if (tsi != null) tsi.ToolTipText = info.FullText();
        }

        private void OnMouseEnter(object sender, EventArgs e)
        {
            var control = (Control)sender;
            Point at = PositionBelowControl ? new Point(0, control.Height) : new Point(0, -control.Height);
            ShowTooltip(control, control.PointToScreen(at));
        }

        /// <summary>Shows the control's tooltip at a screen point (after <see cref="BeforeTooltipDisplay"/> may move or cancel it).</summary>
        public void ShowTooltip(object component, Point screenLocation)
        {
            SuperTooltipInfo info = GetSuperTooltip(component);
            var control = component as Control;
            if (info == null || control == null) return;
            var args = new SuperTooltipEventArgs(component, info, screenLocation);
            BeforeTooltipDisplay?.Invoke(this, args);
            if (args.Cancel) return;
            Point local = control.PointToClient(args.Location);
            toolTip.Show(info.FullText(), control, local, 5000);
        }

        public void ShowTooltip(object component) { var c = component as Control; if (c != null) ShowTooltip(c, c.PointToScreen(new Point(0, c.Height))); }

        public void HideTooltip() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
    #endregion
}
