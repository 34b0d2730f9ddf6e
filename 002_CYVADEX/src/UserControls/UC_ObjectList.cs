/*
 * Shows database objects of one type in a grid that is built in code, and keeps the object type, a
 * list source and up to four caller parameters for later loading. Every constructor runs
 * InitializeComponent, then InitDGV, then stores its parameters, then _Init(type, list). InitDGV
 * creates the grid, routes its events to this control's handlers, and wires a BackgroundWorker
 * whose DoWork unpacks an object[] and calls _Refresh off the UI thread. The context menu is
 * created lazily. Picking a menu item is forwarded to _MouseDoubleClick subscribers as a synthetic
 * mouse event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.App;
using CYVADEX.Forms;
using CYVADEX.UserControls.ContextMenu;

namespace CYVADEX.UserControls
{
    public partial class UC_ObjectList : UserControl
    {
        #region Поля и Свойства
        /// <summary>
        /// Opaque caller parameters set by the constructors or SetParam and stored as given,
        /// without interpretation here.
        /// </summary>
        private object oParam1;
        private object oParam2;
        private object oParam3;
        private object oParam4;

        public List<DataGridViewFilter> listFilter = new List<DataGridViewFilter>();
        /// <summary>
        /// Holds the List&lt;object&gt; passed to the one-parameter constructor, by reference, so
        /// later changes the caller makes to that list show here; otherwise it stays an empty list.
        /// </summary>
        private List<object> addedParamsList = new List<object>();
        public bool _AutoSelect = true;
        private ListBaseOld lBase;
        private ListBase<EST_BASE> lBase0;
        public EST_BASE stCurObject;

        public bool bRefresh;

        private bool _isRightPanelRefresh;

        private string sInviteURL;
        private string sInviteOfficeURL;

        private static bool _isEnableRef2_0;
        public int MaxCanRowValue;
        /// <summary>
        /// Public delegate fields rather than events, so callers assign or combine handlers
        /// directly; each is null until set.
        /// </summary>
        public ST_BaseActionEventHandler _ObjectChanged;
        public ST_ObjectEventHandler _SelectionChanged;
        public ST_ObjectEventHandler _Create;
        public ST_ObjectMouseClickEventHandler _MouseClick;
        public EventHandler _ObjectListChanged;
        public MouseEventHandler _MouseDoubleClick;
        public EH_Validating _Validating;
        public KeyEventHandler _KeyDown;
        public KeyEventHandler _KeyUp;
        public KeyPressEventHandler _KeyPress;
        public DataGridViewRowsAddedEventHandler _RowsAdded;
        public DataGridViewRowsRemovedEventHandler _RowsRemoved;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lLocator;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem копироватьToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        #endregion
        #region Конструкторы
        /// <summary>
        /// Code outside the class must use a public constructor, which always supplies the object
        /// type and list source.
        /// </summary>
        private UC_ObjectList()
        {
        }
        /// <summary>
        /// InitializeComponent must run first because InitDGV adds the grid to panel2. _Init runs
        /// after InitDGV, so the grid name built there uses _Type as it stands before _Init assigns
        /// it.
        /// </summary>
        public UC_ObjectList(EnumDBObjectType _etObjectType, ListBaseOld _lBase, object _oParam1, object _oParam2, object _oParam3)
        {
            InitializeComponent();
            InitDGV();
            oParam1 = _oParam1;
            oParam2 = _oParam2;
            oParam3 = _oParam3;
            _Init(_etObjectType, _lBase);
        }
        public UC_ObjectList(EnumDBObjectType _etObjectType, ListBaseOld _lBase, object _oParam1, object _oParam2)
        {
            InitializeComponent();
            InitDGV();
            oParam1 = _oParam1;
            oParam2 = _oParam2;
            _Init(_etObjectType, _lBase);
        }
        public UC_ObjectList(EnumDBObjectType _etObjectType, ListBaseOld _lBase, object _oParam1)
        {
            InitializeComponent();
            InitDGV();
            // A List<object> is spread over the four parameters by position: a three-item list
            // sets oParam1..oParam3 and leaves oParam4 null, and an empty list leaves all four
            // null.
            List<object> addedParams = _oParam1 as List<object>;
            if (addedParams != null)
            {
                addedParamsList = addedParams;
                oParam1 = addedParamsList.Count > 0 ? addedParamsList[0] : null;
                oParam2 = addedParamsList.Count > 1 ? addedParamsList[1] : null;
                oParam3 = addedParamsList.Count > 2 ? addedParamsList[2] : null;
                oParam4 = addedParamsList.Count >= 4 ? addedParamsList[3] : null;
            }
            else
            {
                // Any other argument, including null, becomes oParam1 unchanged.
                oParam1 = _oParam1;
            }
            _Init(_etObjectType, _lBase);
        }
        public UC_ObjectList(EnumDBObjectType _etObjectType, ListBaseOld _lBase)
        {
            InitializeComponent();
            InitDGV();
            _Init(_etObjectType, _lBase);
        }
        #endregion

        private CYVADEXControls.CYVADEX_DataGridView my_dGV_ObjectList = null;
        private void InitDGV()
        {
            // BeginInit/EndInit bracket the property setup so the grid applies it as one batch.
            this.my_dGV_ObjectList = new CYVADEXControls.CYVADEX_DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.my_dGV_ObjectList)).BeginInit();
            // Requires panel2, which InitializeComponent creates.
            this.panel2.Controls.Add(this.my_dGV_ObjectList);
            this.my_dGV_ObjectList.AllowUserToAddRows = false;
            this.my_dGV_ObjectList.AllowUserToDeleteRows = false;
            this.my_dGV_ObjectList.AllowUserToOrderColumns = true;
            this.my_dGV_ObjectList.AllowUserToResizeRows = false;
            this.my_dGV_ObjectList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.my_dGV_ObjectList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.my_dGV_ObjectList.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            // Fill docking sizes the grid to panel2 during layout, so the Size and Location below
            // only apply until then.
            this.my_dGV_ObjectList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.my_dGV_ObjectList.Location = new System.Drawing.Point(0, 0);
            // With MultiSelect off and FullRowSelect on, at most one whole row is selected at a
            // time.
            this.my_dGV_ObjectList.MultiSelect = false;
            this.my_dGV_ObjectList.Name = "my_dGV_ObjectList_" + _Type;
            this.my_dGV_ObjectList.ReadOnly = true;
            this.my_dGV_ObjectList.RowHeadersVisible = false;
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dataGridViewCellStyle3.SelectionBackColor = Color.DarkGray;
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            this.my_dGV_ObjectList.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.my_dGV_ObjectList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.my_dGV_ObjectList.Size = new System.Drawing.Size(272, 487);
            this.my_dGV_ObjectList.TabIndex = 0;
            // Each grid event is routed to a handler method of this control, so callers hook the
            // delegate fields instead of the grid.
            this.my_dGV_ObjectList.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dGV_ObjectList_SortCompare);
            this.my_dGV_ObjectList.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dGV_ObjectList_ColumnHeaderMouseClick);
            this.my_dGV_ObjectList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dGV_ObjectList_MouseClick);
            this.my_dGV_ObjectList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dGV_ObjectList_MouseDoubleClick);
            this.my_dGV_ObjectList.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dGV_ObjectList_RowsAdded);
            this.my_dGV_ObjectList.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dGV_ObjectList_CellPainting);
            this.my_dGV_ObjectList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGV_ObjectList_KeyDown);
            this.my_dGV_ObjectList.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dGV_ObjectList_RowsRemoved);
            this.my_dGV_ObjectList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dGV_ObjectList_KeyPress);
            this.my_dGV_ObjectList.SelectionChanged += new System.EventHandler(this.dGV_ObjectList_SelectionChanged);
            this.my_dGV_ObjectList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dGV_ObjectList_KeyUp);
            this.my_dGV_ObjectList.CellFormatting += my_dGV_ObjectList_CellFormatting;
            ((System.ComponentModel.ISupportInitialize)(this.my_dGV_ObjectList)).EndInit();
            // bgWorker is non-null here because field initializers run before any constructor
            // body.
            bgWorker.RunWorkerCompleted += BgWorkerOnRunWorkerCompleted;
            bgWorker.DoWork += BgWorkerOnDoWork;
        }

        private BackgroundWorker bgWorker = new BackgroundWorker();
        /// <summary>
        /// Runs on a worker thread. The argument must be an object[] of at least three items: [0]
        /// an ET_ActionType (unboxed, so any other type throws), [1] an EST_BASE or null, [2] a
        /// bool, with false for anything else. Every exception, including a null or short array, is
        /// caught and logged, so the completed event reports no error.
        /// </summary>
        private void BgWorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                cyvadex.core.Utils.Global.Logger.MessageDebug("Start UC_ObjectList::BgWorkerOnDoWork async");
                var args = doWorkEventArgs.Argument as object[];
                var aType = (ET_ActionType)args[0];
                var obj = args[1] as EST_BASE;
                var bCalledExternal = args[2] is Boolean ? (bool)args[2] : false;

                _Refresh(aType, obj, bCalledExternal);
                
            }
            catch (Exception e)
            {
                Global.Logger.MessageException(EnumLogType.Error, e) ;
            }
        }
        

        private void BgWorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
        }

        /// <summary>
        /// Header cells carry index -1 and are skipped, as are null display values. A null cell
        /// value is shown as an empty string.
        /// </summary>
        private void my_dGV_ObjectList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var dataGridView = (DataGridView)sender;
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Value != null)
            {
                if (dataGridView[e.ColumnIndex, e.RowIndex].Value == null)
                {
                    e.Value = "";
                }
                else
                {
                    // The case is chosen by e.Value's exact runtime type, but the value formatted
                    // is read back from the cell.
                    if (e.Value.GetType() == typeof(DateTime))
                    {
                        var dateTime = (DateTime)dataGridView[e.ColumnIndex, e.RowIndex].Value;

                        // Time precision follows the value in the current culture: 14:30:15 shows
                        // date and long time, 14:30:00 shows date and short time, and midnight
                        // shows the date alone.
                        if ( dateTime.Second != 0 ) e.Value = dateTime.ToShortDateString() + " " + dateTime.ToLongTimeString();
                        else if (dateTime.Hour != 0 || dateTime.Minute != 0) e.Value = dateTime.ToShortDateString() + " " + dateTime.ToShortTimeString();
                        else e.Value = dateTime.ToShortDateString();
                        // FormattingApplied tells the grid that e.Value is final display text, so
                        // it skips its own conversion.
                        e.FormattingApplied = true;
                    }
                    else if (e.Value.GetType() == typeof(float))
                    {
                        // "{0:N}" adds group separators and the culture's default decimals, so
                        // 1234.5 becomes "1,234.50" under en-US.
                        e.Value = String.Format("{0:N}", (float)dataGridView[e.ColumnIndex, e.RowIndex].Value);
                        e.FormattingApplied = true;
                    }
                    else if (e.Value.GetType() == typeof(decimal))
                    {
                        e.Value = String.Format("{0:N}", (decimal)dataGridView[e.ColumnIndex, e.RowIndex].Value);
                        e.FormattingApplied = true;
                    }
                    else if (e.Value.GetType() == typeof(double))
                    {
                        e.Value = String.Format("{0:N}", (double)dataGridView[e.ColumnIndex, e.RowIndex].Value);
                        e.FormattingApplied = true;
                    }
                }
            }
        }

        #region Дебаг, отладка
        /// <summary>
        /// Prefixes the class name and passes the level to the application log.
        /// </summary>
        void Debug(int _iDebugLevel, string _sText)
        {
            App._T_Log._MessageDebug(_iDebugLevel, "class UC_ObjectList: " + _sText);
        }
        #endregion
        #region Инициализация списка
        /// <summary>
        /// Only records the type and list source. Loading happens in the parameterless _Init.
        /// </summary>
        public void _Init(EnumDBObjectType _etObjectType, ListBaseOld _lBase)
        {
            _Type = _etObjectType;
            lBase = _lBase;
        }
        /// <summary>
        /// The locator text and filters are reset before reloading. Init_CMenu runs after
        /// _Init_List, so its check of _prpCurrentObject sees the state the load left behind.
        /// </summary>
        public void _Init()
        {
            lLocator.Text = "";
            listFilter.Clear();
            _Init_List();
            Init_CMenu();
        }
        /// <summary>
        /// Each SetParam overload leaves the parameters it does not take unchanged; this one keeps
        /// oParam3 and oParam4.
        /// </summary>
        public void SetParam(object _oParam1, object _oParam2)
        {
            oParam1 = _oParam1;
            oParam2 = _oParam2;
        }
        public void SetParam(object _oParam1, object _oParam2, Object _oParam3)
        {
            oParam1 = _oParam1;
            oParam2 = _oParam2;
            oParam3 = _oParam3;
        }
        public void SetParam(object _oParam1, object _oParam2, object _oParam3, Object _oParam4)
        {
            oParam1 = _oParam1;
            oParam2 = _oParam2;
            oParam3 = _oParam3;
            oParam4 = _oParam4;
        }
        #endregion
        #region Инициализация контекстного меню
        /// <summary>
        /// Инициализация контекстного меню
        /// </summary>
        void Init_CMenu()
        {
            // The menu is built at most once while cmenu is non-null. If Create returns null, no
            // handler is attached, and a later call tries again.
            if (_prpCurrentObject != null && cmenu == null)
            {
                cmenu = CYVADEX_ContextMenu.Create(_Type, EnumContextMenuState.Default);
                if (cmenu != null)
                {
                    cmenu.MenuItemSelected += cMenuItem_Click;
                }
            }
        }
        #endregion
        #region РЕГИОН LEFT PANEL
        /// <summary>
        /// Null until Init_CMenu succeeds; shared by every later _Init call.
        /// </summary>
        private ContextMenu.CYVADEX_ContextMenu cmenu = null;

        /// <summary>
        /// Acts only for user shifts. It finds the shift by the current object's Id, then the staff
        /// member by the shift's UserId, and returns silently when either lookup fails or the Ids
        /// differ.
        /// </summary>
        private void cMenuItem_SendMessage_Click(object sender, EventArgs e)
        {
            if (_prpCurrentObject != null && _Type == EnumDBObjectType.UserShift)
            {
                _ST_UserShift us = _List_UserShift.Find(_prpCurrentObject.Id);
                if (us == null) return;
                Staff user = ListStaff.Get().Find(us.UserId);
                if (user == null || user.Id != us.UserId) return;
                FormMessageList fml = new FormMessageList(user.prpFullName, "-1", "", user.Id);
                // Modal with this control as owner, so the handler blocks until the message form
                // closes.
                fml.ShowDialog(this);
            }
        }

        /// <summary>
        /// Every menu item goes through here. The row is refreshed with -1 and the filters are
        /// cleared before subscribers run.
        /// </summary>
        private void cMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshRow(-1);
                listFilter.Clear();
                // Builds a left-button, one-click event at (0,0) and passes it to
                // _MouseDoubleClick, so subscribers handle a menu pick as they would a
                // double-click. The sender is the menu, not the grid.
                var m = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                _MouseDoubleClick?.Invoke(sender, m);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failing subscriber does not reach
                // the menu.
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }
        }
        #endregion

    }
}
