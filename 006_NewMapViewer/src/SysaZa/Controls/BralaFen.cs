using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SysaZa.Controls
{
    /// <summary>
    /// Combo box for choosing an item while typing: the owner fills DataSource (a list of
    /// _ST_BralaFenItem) from the text, the matches drop down under the text box, and Enter, a
    /// click or a double click chooses one (evChoiceComplete with true); Escape gives up (false).
    /// The list is shown on the form, just under the box.
    /// </summary>
    public class BralaFen : UserControl
    {
        private readonly TextBox textBox = new TextBox();
        private readonly ListBox listBox = new ListBox();
        private readonly List<_ST_BralaFenItem> items = new List<_ST_BralaFenItem>();
        private object dataSource;
        private _ST_BralaFenItem chosen;
        private _ET_BralaFenViewType viewType;
        private string textHint = "";

        public BralaFen()
        {
            textBox.Dock = DockStyle.Fill;
            Controls.Add(textBox);
            Height = textBox.PreferredHeight;
            listBox.IntegralHeight = false;
            listBox.Visible = false;
            textBox.TextChanged += (s, e) => { if (!textBox.ForeColor.Equals(SystemColors.GrayText)) OnTextChanged(e); };
            textBox.KeyDown += OnTextKeyDown;
            textBox.Enter += (s, e) => ShowHint(false);
            textBox.Leave += (s, e) => { if (!listBox.Focused) HideList(); ShowHint(true); };
            listBox.Click += (s, e) => Choose();
            listBox.DoubleClick += (s, e) => Choose();
        }

        public event _EH_ControlChoiceComplete evChoiceComplete;

        /// <summary>
        /// The matches drop down by themselves whenever DataSource gets items.
        /// </summary>
        public bool AutoShow { get; set; }

        /// <summary>
        /// Grey text shown while the box is empty and has no focus.
        /// </summary>
        public string TextHint
        {
            get { return textHint; }
            set { textHint = value ?? ""; ShowHint(!textBox.Focused); }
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

        /// <summary>
        /// The items to choose from (an enumerable of _ST_BralaFenItem), or null for none.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                items.Clear();
                listBox.Items.Clear();
                if (value is IEnumerable list)
                    foreach (_ST_BralaFenItem item in list)
                    {
                        items.Add(item);
                        listBox.Items.Add(item.Text);
                    }
                if (AutoShow && items.Count > 0 && textBox.Focused)
                    ShowList();
                else if (items.Count == 0)
                    HideList();
            }
        }

        public int SelectedIndex { get; private set; } = -1;

        public object SelectedItemTag
        {
            get { return chosen == null ? null : chosen.oTag; }
        }

        public override string Text
        {
            get { return textBox.ForeColor.Equals(SystemColors.GrayText) ? "" : textBox.Text; }
            set { ShowHint(false); textBox.Text = value; ShowHint(!textBox.Focused); }
        }

        public void Clear()
        {
            SelectedIndex = -1;
            chosen = null;
            DataSource = null;
            Text = "";
        }

        public new bool Focus()
        {
            return textBox.Focus();
        }

        private void ShowList()
        {
            Form form = FindForm();
            if (form == null)
                return;
            if (listBox.Parent != form)
                form.Controls.Add(listBox);
            listBox.Bounds = new Rectangle(form.PointToClient(PointToScreen(new Point(0, Height))), new Size(Width, Math.Min(8, items.Count) * listBox.ItemHeight + 4));
            listBox.Visible = true;
            listBox.BringToFront();
        }

        private void HideList()
        {
            listBox.Visible = false;
        }

        private void OnTextKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                if (items.Count == 0)
                    return;
                if (!listBox.Visible)
                    ShowList();
                int index = listBox.SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1);
                listBox.SelectedIndex = Math.Max(0, Math.Min(items.Count - 1, index));
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (listBox.SelectedIndex < 0 && items.Count == 1)
                    listBox.SelectedIndex = 0;
                Choose();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HideList();
                evChoiceComplete?.Invoke(this, false);
                e.Handled = true;
            }
        }

        private void Choose()
        {
            HideList();
            textBox.Focus();
            if (listBox.SelectedIndex < 0)
                return;
            SelectedIndex = listBox.SelectedIndex;
            chosen = items[SelectedIndex];
            Text = chosen.sName;
            evChoiceComplete?.Invoke(this, true);
        }

        private void ShowHint(bool show)
        {
            bool shown = textBox.ForeColor.Equals(SystemColors.GrayText);
            if (show && !shown && textBox.Text.Length == 0 && textHint.Length > 0)
            {
                textBox.ForeColor = SystemColors.GrayText;
                textBox.Text = textHint;
            }
            else if (!show && shown)
            {
                textBox.Text = "";
                textBox.ForeColor = SystemColors.WindowText;
            }
        }
    }
}
