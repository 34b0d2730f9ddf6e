/*
 * Shows log messages in a read-only grid whose rows each carry a log type in their Tag, with three
 * check buttons that filter rows by type. _Refresh walks every row, shows or hides it according to
 * the button matching its type, and rewrites each button's text with that type's count. Adding or
 * removing rows reruns _Refresh and, if anyone subscribed, raises _RowsAdded with the three
 * counts. A further button copies the visible rows to the clipboard. Init must run after
 * InitializeComponent, because it tags the buttons that _Refresh compares against.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using cyvadex.core.Data;
using CYVADEX.Core.Interfaces;
using DevComponents.DotNetBar.Controls;

namespace CYVADEX.UserControls
{
    /********************************************************************************************************
    EST.UserControls.UC_MessageList::2008.02.15
    - USAGE:
      The user control displays messages in a tabular format.
     ********************************************************************************************************/

    public class UC_MessageList : UserControl, IUserControl
    {
        #region PRIVATE_MEMBERS

        private ToolStripLabel tSL_Caption = new ToolStripLabel();		
        /// <summary>
        /// Starts as Message; callers can change it through the DbObjectType property.
        /// </summary>
        private cyvadex.core.Enums.EnumDBObjectType _dbObjectType = cyvadex.core.Enums.EnumDBObjectType.Message;
        System.Windows.Forms.Control cPreviuosFocused = null;
        /// <summary>
        /// Used by _Refresh to reload each button's base text, so the count is appended once rather
        /// than piling up on every refresh.
        /// </summary>
        private ComponentResourceManager resources = new ComponentResourceManager(typeof(UC_MessageList));

        private IContainer components = null;
        private Panel panel1;
        private Panel panel2;
        private ToolStrip toolStrip2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        public DataGridView dGV_Message;
        private ToolStripButton tSB_Debug;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tSB_Error;
        private ToolStripButton tSB_Info;
        private ToolStripButton toolStripButtonToClipboard;

        #endregion

        #region CONSTRUCTOR

        public UC_MessageList()
        {
            InitializeComponent();
            // Runs second because it writes to the buttons that InitializeComponent creates.
            Init();
        }

        #endregion


        #region PRIVATE_METHODS

        private void Init()
        {
            this.tSL_Caption.Text = CYVADEX.App._T_Options.PW_MESSAGE_CAPTION_STRING;

            // ToolStripButtons
            tSB_Error.Tag = cyvadex.core.Enums.EnumLogType.Error;
            // These Tags are the values that row Tags are compared against in _Refresh and in the
            // rows-added handler.
            tSB_Info.Tag = cyvadex.core.Enums.EnumLogType.Info;
            tSB_Debug.Tag = cyvadex.core.Enums.EnumLogType.Debug;
        }

        /********************************************************************************************************
         EST.UserControls.UC_MessageList::RefreshItem::2008.02.15       
         USAGE: Update list view based on checkbox.
        ********************************************************************************************************/
        public void _Refresh()
        {
            int iErrorCount = 0;
            int iInfoCount = 0;
            int iDebugCount = 0;
            // Stays false until a tagged row sets it. A row whose Tag is null keeps whatever value
            // the row before it set.
            bool bVisible = false;

            lock (this.dGV_Message)
            {
                for (int i = 0; i < dGV_Message.Rows.Count; i++)
                {
                    try
                    {
                        if (this.dGV_Message.Rows[i].Tag != null)
                        {
                            // Error and Info are matched explicitly. Any other non-null tag is
                            // counted as Debug and follows the Debug button.
                            if ((cyvadex.core.Enums.EnumLogType)this.dGV_Message.Rows[i].Tag == (cyvadex.core.Enums.EnumLogType)this.tSB_Error.Tag)
                            {
                                iErrorCount++;
                                bVisible = this.tSB_Error.Checked;
                            }
                            else if ((cyvadex.core.Enums.EnumLogType)this.dGV_Message.Rows[i].Tag == (cyvadex.core.Enums.EnumLogType)this.tSB_Info.Tag)
                            {
                                iInfoCount++;
                                bVisible = this.tSB_Info.Checked;
                            }
                            else
                            {
                                iDebugCount++;
                                bVisible = this.tSB_Debug.Checked;
                            }
                        }


                        // The selection is cleared before the row is hidden, so a hidden row never
                        // stays selected. With MultiSelect off, at most one row is selected.
                        if (!bVisible && this.dGV_Message.Rows[i].Selected)
                        {
                            this.dGV_Message.ClearSelection();
                        }
                        // For example, with the designer defaults only Info is checked, so error
                        // and debug rows are hidden until their buttons are clicked.
                        this.dGV_Message.Rows[i].Visible = bVisible;                        
                    }
                    catch (Exception ex)
                    {
                        // A failure on one row is written to the console and the loop continues
                        // with the next row.
                        Console.WriteLine("EST.UC_MesageList::RefreshItem::" + i.ToString() + "[" + ex.Message + "]");
                    }
                }
            }

            // Set number of items in TSB_Text.Text
            this.tSB_Error.Text = this.resources.GetString("tSB_Error.Text") + " (" + iErrorCount.ToString() + ")";
            this.tSB_Info.Text = this.resources.GetString("tSB_Info.Text") + " (" + iInfoCount.ToString() + ")";
            // For example, three error rows make the error button read its resource text followed
            // by " (3)".
            this.tSB_Debug.Text = this.resources.GetString("tSB_Debug.Text") + " (" + iDebugCount.ToString() + ")";
        }

        #endregion

        #region IUSER_CONTROL_IMPLEMENTATION

        public void SetFocus()
        {
            this.dGV_Message.Focus();
        }

        /// <summary>
        /// Read from the application options on each call, the same text that Init puts in the
        /// caption label.
        /// </summary>
        public string Caption
        {
            get { return CYVADEX.App._T_Options.PW_MESSAGE_CAPTION_STRING; }
        }

        /// <summary>
        /// DbObjectType to associate this UserCotnrol with 
        /// when assoc table is used
        /// </summary>
        public cyvadex.core.Enums.EnumDBObjectType DbObjectType
        {
            get { return this._dbObjectType; }
            set { this._dbObjectType = value; }
        }

        #endregion


        #region PROPERTIES

        public event KeyEventHandler KeyDownEventHandler;
        /// <summary>
        /// Raised after the grid's row count changes, with the error, info and debug counts in that
        /// order.
        /// </summary>
        public event cyvadex.core.Data.EH_MessageListRowsAdded _RowsAdded;

        #endregion

        #region EVENT_HANDLERS

        /// <summary>
        /// The subscriber's handler runs before the Escape handling below.
        /// </summary>
        private void event_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.KeyDownEventHandler != null)
            {
                this.KeyDownEventHandler(sender, e);
            }

            // case down on "escape" button its necessary to focus on previous focused control
            if (e.KeyCode == Keys.Escape && this.cPreviuosFocused != null)
            {
                // The field is cleared after use, so a second Escape does nothing until it is set
                // again.
                this.cPreviuosFocused.Focus();
                this.cPreviuosFocused = null;
            }
        }

        private void tSB_Error_Click(object sender, EventArgs e)
        {
            this._Refresh();
        }

        private void tSB_Info_Click(object sender, EventArgs e)
        {
            this._Refresh();
        }

        private void tSB_Debug_Click(object sender, EventArgs e)
        {
            this._Refresh();
        }
        
        #endregion

        /// <summary>
        /// Refreshes visibility first. The counts are only computed again when _RowsAdded has a
        /// subscriber.
        /// </summary>
        private void dGV_Message_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            this._Refresh();

            if (this._RowsAdded != null)
            {
                int errors = 0;
                int info = 0;
                int debug = 0;
                lock (this.dGV_Message)
                {
                    for (int i = 0; i < dGV_Message.Rows.Count; i++)
                    {
                        if (this.dGV_Message.Rows[i].Tag != null)
                        {
                            if ((cyvadex.core.Enums.EnumLogType)this.dGV_Message.Rows[i].Tag == (cyvadex.core.Enums.EnumLogType)this.tSB_Error.Tag)
                            {
                                errors++;
                            }
                            else if ((cyvadex.core.Enums.EnumLogType)this.dGV_Message.Rows[i].Tag == (cyvadex.core.Enums.EnumLogType)this.tSB_Info.Tag)
                            {
                                info++;
                            }
                            else
                            {
                                // As in _Refresh, any non-null tag that is neither Error nor Info
                                // is counted as debug.
                                debug++;
                            }
                        }
                    }
                }
                this._RowsAdded(this, errors, info, debug);
            }
        }

        private void dGV_Message_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // This reuses the rows-added path so removals also update the counts and notify
            // subscribers. The handler never reads its event args, so null is passed.
            this.dGV_Message_RowsAdded(sender, null);
        }

        private void toolStripButtonToClipboard_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            // Cleared up front, so if no rows are visible the clipboard ends up empty rather than
            // keeping older text.
            Clipboard.Clear();
            lock (this.dGV_Message)
            {
                for (int i = 0; i < this.dGV_Message.Rows.Count; i++)
                {
                    if (this.dGV_Message.Rows[i].Visible)
                    {
                        for (int col = 0; col < this.dGV_Message.Columns.Count; col++)
                        {
                            // Copies cell values in column order, hidden columns included. A null
                            // value appends nothing.
                            sb.Append(this.dGV_Message[col, i].Value);
                            // Cells are joined with ';' and each row ends with CRLF. For example,
                            // a row holding "a" and "b" becomes "a;b\r\n".
                            sb.Append(col == this.dGV_Message.Columns.Count - 1 ? "\r\n" : ";");
                        }
                    }
                }
            }

            // SetText is skipped for an empty result.
            if (sb.Length > 0)
            {
                // Put it on the clipboard
                Clipboard.SetText(sb.ToString());
            }
        }

        /// <summary>
        /// Frees the designer's component container only on an explicit dispose, then lets the base
        /// class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This designer setup defines the defaults the rest of the class depends on. Only Info
        /// starts checked, every filter button toggles on click, and the grid is read-only,
        /// single-select and full-row. It also wires the row-added, row-removed and key handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UC_MessageList));
            this.panel1 = new Panel();
            this.toolStrip2 = new ToolStrip();
            this.tSB_Error = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tSB_Info = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tSB_Debug = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.panel2 = new Panel();
            this.dGV_Message = new DataGridView();
            this.toolStripButtonToClipboard = new ToolStripButton();
            this.panel1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.dGV_Message)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // toolStrip2
            // 
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
                this.tSB_Error,
                this.toolStripSeparator1,
                this.tSB_Info,
                this.toolStripSeparator2,
                this.tSB_Debug,
                this.toolStripSeparator3,
                this.toolStripButtonToClipboard});
            this.toolStrip2.Name = "toolStrip2";
            // 
            // tSB_Error
            // 
            this.tSB_Error.CheckOnClick = true;
            this.tSB_Error.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_Error, "tSB_Error");
            this.tSB_Error.Name = "tSB_Error";
            this.tSB_Error.Click += new EventHandler(this.tSB_Error_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tSB_Info
            // 
            this.tSB_Info.Checked = true;
            this.tSB_Info.CheckOnClick = true;
            this.tSB_Info.CheckState = CheckState.Checked;
            this.tSB_Info.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_Info, "tSB_Info");
            this.tSB_Info.Name = "tSB_Info";
            this.tSB_Info.Click += new EventHandler(this.tSB_Info_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tSB_Debug
            // 
            this.tSB_Debug.CheckOnClick = true;
            this.tSB_Debug.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_Debug, "tSB_Debug");
            this.tSB_Debug.Name = "tSB_Debug";
            this.tSB_Debug.Click += new EventHandler(this.tSB_Debug_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dGV_Message);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // dGV_Message
            // 
            this.dGV_Message.AllowUserToAddRows = false;
            this.dGV_Message.AllowUserToDeleteRows = false;
            this.dGV_Message.AllowUserToResizeRows = false;
            this.dGV_Message.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dGV_Message.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dGV_Message, "dGV_Message");
            this.dGV_Message.MultiSelect = false;
            this.dGV_Message.Name = "dGV_Message";
            this.dGV_Message.ReadOnly = true;
            this.dGV_Message.RowHeadersVisible = false;
            this.dGV_Message.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_Message.RowTemplate.Height = 18;
            this.dGV_Message.RowTemplate.ReadOnly = true;
            this.dGV_Message.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGV_Message.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dGV_Message_RowsAdded);
            this.dGV_Message.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.dGV_Message_RowsRemoved);
            this.dGV_Message.KeyDown += new KeyEventHandler(this.event_KeyDown);
            // 
            // toolStripButtonToClipboard
            // 
            this.toolStripButtonToClipboard.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToClipboard.Image = CYVADEX.Properties.Resources.save;
            resources.ApplyResources(this.toolStripButtonToClipboard, "toolStripButtonToClipboard");
            this.toolStripButtonToClipboard.Name = "toolStripButtonToClipboard";
            this.toolStripButtonToClipboard.Click += new EventHandler(this.toolStripButtonToClipboard_Click);
            // 
            // UC_MessageList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "UC_MessageList";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.dGV_Message)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
