using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.App;

namespace CYVADEX.UserControls
{
    /// <summary>
    /// The list's construction and state: the list type is fixed when it is made; the grid is
    /// filled at once and again on every change of the shared order list and on the grid timer.
    /// </summary>
    public partial class UC_OrdersList
    {
        public UC_OrdersList(_ET_OrderListType _etOrderListType)
        {
            OrderListType = _etOrderListType;
            OfficeId = Global.OfficeId;
            CallsignName = "";
            switch (OrderListType)
            {
                case _ET_OrderListType.OnSale_Accepted:
                    _isPlayingMute = _T_Config.Get(_T_Config.CONFIG_PARAM_ORDER_LIST_MUTE_ON_SALE).ValueInteger == 1;
                    break;
                case _ET_OrderListType.Advance:
                    _isPlayingMute = _T_Config.Get(_T_Config.CONFIG_PARAM_ORDER_LIST_MUTE_ADVANCE).ValueInteger == 1;
                    break;
            }

            InitializeComponent();
            _estRenderer = new _Renderer_ToolStrip(tS_Top);
            tS_Top.Renderer = _estRenderer;
            tS_Top.MouseClick += tS_Top_MouseClick;
            Init_Buttons();
            Init_CMenu();
            Init_dGV_View();

            _timerGridRefresh = new System.Windows.Forms.Timer(components) { Interval = 60000 };
            _timerGridRefresh.Tick += timer_GRID_Refresh_Tick;
            _List_Orders.OnChange += listOrders_OnChange;
            Disposed += (sender, e) => _List_Orders.OnChange -= listOrders_OnChange;
            _Refresh();
            _timerGridRefresh.Start();
        }

        /// <summary>
        /// The grid refreshes every 5 seconds while an order steps through its waiting colours,
        /// else every minute.
        /// </summary>
        private void UpdateSpeedRefresh(bool _bNextWaitColor)
        {
            if (_timerGridRefresh != null)
                _timerGridRefresh.Interval = _bNextWaitColor ? 5000 : 60000;
        }

        /// <summary>
        /// The driver whose orders the list shows (the lists by driver; empty for the others).
        /// </summary>
        public string CallsignName { get; set; }

        // The list's object type follows its list type (DbObjectType); it is not set from outside.
        EnumDBObjectType CYVADEX.Core.Interfaces.IUserControl.DbObjectType
        {
            get { return DbObjectType; }
            set { }
        }

        private ContextMenuStrip _contextMenu = new ContextMenuStrip();
        private ContextMenuStrip _columnContextMenu = new ContextMenuStrip();
        private _Renderer_ToolStrip _estRenderer;
        private System.Windows.Forms.Timer _timerGridRefresh;
        private System.Media.SoundPlayer _soundTimeToBuy;
        private Mutex mutex_grid = new Mutex();
        private AutoResetEvent _jsonAutoResetEvent = new AutoResetEvent(false);
        private _ST_OrderFilter _orderFilter;
        private static List<object> _paramsForAction_SetDriver;
        private _ST_PCDriverTrack _pcDriverTrack;
        // the WPF window is held untyped, so the order lists load where WPF is absent (mono)
        private static dynamic _confirmationDialogDriverSetWindow;
        private int _iHash;
        private bool _refresh;
        private bool _isPlayingMute;
        private bool _isAutomaticSelectionChanging;
        private bool _isDoingAction;
        private bool _clickForActivate;
        private bool isDisabledShowSellCashlessOrder;

        #region designer fields
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Panel panel2;
        private ToolStrip tS_Top;
        private ToolStripLabel tSL_OrderCount;
        private CYVADEX.CYVADEXControls.CYVADEX_DataGridView dGV_Orders;
        private Label lWaitForData;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripTextBox toolStripTextBox1;
        private DataGridViewTextBoxColumn Column3;
        #endregion
    }

    /// <summary>
    /// The order's change-flag bits the order list acts on (ChangeFlag.Value): an alarm time or a
    /// needed close are 004's alert bits; reserve, the phone counters and a long order have their own.
    /// </summary>
    public static class _e_Flags
    {
        public const long FLAG_BIT_ALARMTIME = ChangeOrderFlag.ALERT_FLAG_TIME_EXPIRED;
        public const long FLAG_BIT_CLOSED = ChangeOrderFlag.ALERT_FLAG_DISPATCHER_MANDATORY_CLOSE;
        public const long FLAG_B_CLOSE = FLAG_BIT_CLOSED;
        public const long FLAG_BIT_RESERVE = 1L << 48;
        public const long FLAG_BIT_COUNT_PHONE_GIVE_INFO = 1L << 49;
        public const long FLAG_BIT_COUNT_PHONE_TAKE_FaX = 1L << 50;
        public const long FLAG_BIT_LONG_ORDER = 1L << 51;
    }
}
