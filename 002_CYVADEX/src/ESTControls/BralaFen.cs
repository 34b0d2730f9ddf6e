using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CYVADEX.App;

namespace CYVADEX.ESTControls
{
    /// <summary>
    /// Combo box for choosing while typing. Items (_ST_BralaFenItem; DataSource copies a list
    /// into them) are shown under the box when they match the typed text (Filter): every word of
    /// the filter must be in the item's Name, case and spaces aside. The owner may also refill
    /// DataSource from the text (TextChanged). Enter, a click or a double click chooses the
    /// marked item: the box takes its Text and evChoiceComplete reports false (a choice, not a
    /// validation, as EST_TextBox's Enter: the owner moves on); Escape closes the list. Modelled on 006's SysaZa.Controls.BralaFen, for 002's _ST_BralaFenItem.
    /// </summary>
    public class BralaFen : UserControl, _I_EST_Control
    {
        private readonly TextBox textBox = new TextBox();
        private readonly Button buttonList = new Button();
        private readonly ListBox listBox = new ListBox();
        private readonly _T_List<_ST_BralaFenItem> items = new _T_List<_ST_BralaFenItem>();
        private readonly List<_ST_BralaFenItem> shown = new List<_ST_BralaFenItem>();
        private object dataSource;
        private _ST_BralaFenItem chosen;
        private int iSelectedIndex = -1;
        private string sFilter = "";
        private string sTextOnEnter = "";
        private string sTextHint = "";
        private bool bSilent;
        private _ET_BralaFenViewType viewType;

        public BralaFen()
        {
            buttonList.Dock = DockStyle.Right;
            buttonList.Width = 18;
            buttonList.Text = "\u25BE";
            buttonList.TabStop = false;
            buttonList.Click += (s, e) => { DroppedDown = !DroppedDown; textBox.Focus(); };
            textBox.Dock = DockStyle.Fill;
            Controls.Add(textBox);
            Controls.Add(buttonList);
            Height = textBox.PreferredHeight;
            listBox.IntegralHeight = false;
            listBox.Visible = false;
            items.Updated += (s, e) => RefreshList();
            textBox.TextChanged += textBox_TextChanged;
            textBox.KeyDown += OnTextKeyDown;
            textBox.KeyPress += textBox_KeyPress;
            textBox.KeyUp += (s, e) => OnKeyUp(e);
            textBox.Enter += (s, e) => { ShowHint(false); sTextOnEnter = Text; };
            textBox.Leave += (s, e) => { if (!listBox.Focused) HideList(); ShowHint(true); };
            listBox.Click += (s, e) => Choose();
            listBox.DoubleClick += (s, e) => Choose();
        }

        public event _EH_ControlChoiceComplete evChoiceComplete;
        public event EventHandler evSelectedIndexChanged;

        #region properties
        /// <summary>The matching items drop down by themselves while the box has the focus.</summary>
        public bool AutoShow { get; set; } = true;
        /// <summary>After a choice the list keeps the chosen item only.</summary>
        public bool ClearItemsOnCommit { get; set; } = true;
        /// <summary>Leading spaces of the typed text are not part of the filter.</summary>
        public bool AutoTrimStart { get; set; }
        /// <summary>The list is as wide as its longest item when that is wider than the box.</summary>
        public bool IsWidthByContent { get; set; }
        /// <summary>The text is the text of a chosen item.</summary>
        public bool IsCompleted { get; set; }
        /// <summary>Patterns the typed text must match (any one of those not marked check-only).</summary>
        public List<_ST_Regex> RxList { get; set; } = new List<_ST_Regex>();

        public bool ShowListIcon
        {
            get { return buttonList.Visible; }
            set { buttonList.Visible = value; }
        }

        public bool ReadOnly
        {
            get { return textBox.ReadOnly; }
            set { textBox.ReadOnly = value; }
        }

        public int MaxTextLength
        {
            get { return textBox.MaxLength; }
            set { textBox.MaxLength = value; }
        }

        public string TextHint
        {
            get { return sTextHint; }
            set { sTextHint = value ?? ""; ShowHint(!textBox.Focused); }
        }

        public _ET_BralaFenViewType ViewType
        {
            get { return viewType; }
            set
            {
                viewType = value;
                textBox.BorderStyle = value == _ET_BralaFenViewType.AsTextBox ? BorderStyle.FixedSingle : BorderStyle.Fixed3D;
            }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; textBox.BackColor = value; }
        }

        public string Filter
        {
            get { return sFilter; }
            set { sFilter = value ?? ""; RefreshList(); }
        }

        public _T_List<_ST_BralaFenItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// The items (an enumerable of _ST_BralaFenItem), or null for none.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                var list = new List<_ST_BralaFenItem>();
                if (value is IEnumerable)
                    foreach (_ST_BralaFenItem item in (IEnumerable)value)
                        list.Add(item);
                bSilent = true;
                items.Clear();
                foreach (var item in list)
                    items.Add(item);
                bSilent = false;
                RefreshList();
                if (iSelectedIndex >= items.Count || iSelectedIndex >= 0 && items[iSelectedIndex] != chosen)
                    iSelectedIndex = -1;
            }
        }

        public bool DroppedDown
        {
            get { return listBox.Visible; }
            set { if (value) ShowList(); else HideList(); }
        }

        public int SelectedIndex
        {
            get { return iSelectedIndex; }
            set
            {
                if (value < 0 || value >= items.Count)
                {
                    iSelectedIndex = -1;
                    chosen = null;
                }
                else
                {
                    iSelectedIndex = value;
                    chosen = items[value];
                    setText(chosen.Text);
                }
                evSelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object SelectedItemTag
        {
            get { return chosen == null ? null : chosen.oTag; }
        }

        public override string Text
        {
            get { return IsHintShown ? "" : textBox.Text; }
            set { ShowHint(false); textBox.Text = value ?? ""; ShowHint(!textBox.Focused); }
        }

        public bool IsChanged
        {
            get { return Text != sTextOnEnter; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Selects the item whose Id, or whose object's Id, is _sId; false when there is none.
        /// </summary>
        public bool SelectByObjectId(string _sId)
        {
            for (int i = 0; i < items.Count; i++)
            {
                var obj = items[i].oTag as cyvadex.core.Data.BaseObject;
                if (items[i].Id == _sId || items[i].Id.Length == 0 && obj != null && obj.Id == _sId)
                {
                    SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        public void SelectNextItemIndex()
        {
            if (items.Count > 0)
                SelectedIndex = (iSelectedIndex + 1) % items.Count;
        }

        /// <summary>
        /// Sets the text without filtering or raising TextChanged.
        /// </summary>
        public void setText(string _sText)
        {
            bSilent = true;
            Text = _sText;
            bSilent = false;
        }

        public void Clear()
        {
            iSelectedIndex = -1;
            chosen = null;
            DataSource = null;
            setText("");
            sFilter = "";
            IsCompleted = false;
        }

        public void Cancel()
        {
            Text = sTextOnEnter;
        }

        public void SelectAll()
        {
            textBox.SelectAll();
        }

        public new bool Focus()
        {
            return textBox.Focus();
        }
        #endregion

        private bool IsHintShown
        {
            get { return sTextHint.Length > 0 && textBox.ForeColor == SystemColors.GrayText; }
        }

        private static bool Matches(_ST_BralaFenItem _item, string[] _words)
        {
            string sName = (_item.Name ?? "").Replace(" ", "").ToUpperInvariant();
            foreach (string sWord in _words)
                if (sName.IndexOf(sWord, StringComparison.Ordinal) < 0)
                    return false;
            return true;
        }

        private void RefreshList()
        {
            if (bSilent)
                return;
            string[] words = sFilter.ToUpperInvariant().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            shown.Clear();
            listBox.Items.Clear();
            foreach (_ST_BralaFenItem item in items)
                if (IsCompleted || Matches(item, words))
                {
                    shown.Add(item);
                    listBox.Items.Add(item);
                }
            if (AutoShow && shown.Count > 0 && textBox.Focused && !IsCompleted)
                ShowList();
            else if (shown.Count == 0)
                HideList();
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (IsHintShown || bSilent)
                return;
            IsCompleted = false;
            chosen = null;
            iSelectedIndex = -1;
            sFilter = AutoTrimStart ? textBox.Text.TrimStart() : textBox.Text;
            RefreshList();
            OnTextChanged(e);
        }

        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) || RxList == null || RxList.Count == 0)
                return;
            string sNew = textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength).Insert(textBox.SelectionStart, e.KeyChar.ToString());
            foreach (var rx in RxList)
                if (!rx.bCheckOnly && rx.rx.IsMatch(sNew))
                    return;
            e.Handled = true;
        }

        private void ShowList()
        {
            Form form = FindForm();
            if (form == null || shown.Count == 0)
                return;
            if (listBox.Parent != form)
                form.Controls.Add(listBox);
            int iWidth = Width;
            if (IsWidthByContent)
                using (Graphics g = listBox.CreateGraphics())
                    foreach (var item in shown)
                        iWidth = Math.Max(iWidth, (int)g.MeasureString(item.ToString(), listBox.Font).Width + 8);
            listBox.Bounds = new Rectangle(form.PointToClient(PointToScreen(new Point(0, Height))), new Size(iWidth, Math.Min(8, shown.Count) * listBox.ItemHeight + 4));
            listBox.Visible = true;
            listBox.BringToFront();
        }

        private void HideList()
        {
            listBox.Visible = false;
        }

        private void OnTextKeyDown(object sender, KeyEventArgs e)
        {
            if (listBox.Visible && (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up))
            {
                int index = listBox.SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1);
                listBox.SelectedIndex = Math.Max(0, Math.Min(shown.Count - 1, index));
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down && !listBox.Visible && shown.Count > 0 && !e.Alt)
            {
                ShowList();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter && listBox.Visible)
            {
                if (listBox.SelectedIndex < 0 && shown.Count == 1)
                    listBox.SelectedIndex = 0;
                Choose();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape && listBox.Visible)
            {
                HideList();
                e.Handled = true;
            }
            if (!e.Handled)
                OnKeyDown(e);
        }

        private void Choose()
        {
            HideList();
            textBox.Focus();
            if (listBox.SelectedIndex < 0)
                return;
            var item = shown[listBox.SelectedIndex];
            if (ClearItemsOnCommit)
            {
                bSilent = true;
                items.Clear();
                items.Add(item);
                bSilent = false;
            }
            SelectedIndex = IndexOf(item);
            IsCompleted = true;
            sFilter = Text;
            RefreshList();
            evChoiceComplete?.Invoke(this, false);
        }

        private int IndexOf(_ST_BralaFenItem _item)
        {
            for (int i = 0; i < items.Count; i++)
                if (items[i] == _item)
                    return i;
            return -1;
        }

        private void ShowHint(bool show)
        {
            bool bShown = textBox.ForeColor == SystemColors.GrayText;
            bool bOld = bSilent;
            bSilent = true;
            if (show && !bShown && textBox.Text.Length == 0 && sTextHint.Length > 0)
            {
                textBox.ForeColor = SystemColors.GrayText;
                textBox.Text = sTextHint;
            }
            else if (!show && bShown)
            {
                textBox.Text = "";
                textBox.ForeColor = SystemColors.WindowText;
            }
            bSilent = bOld;
        }
    }
}
