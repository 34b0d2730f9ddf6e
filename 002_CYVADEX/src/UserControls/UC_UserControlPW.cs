/*
 * Hosts a set of list controls (drivers, messages, orders, staff shifts, organizations) in a side
 * or bottom panel that works in one of two modes. In AutoHide mode each control gets a label on a
 * narrow tool strip placed in a parent container. Clicking a label, or calling PopUp, moves that
 * control into panelMain and slides this control out as a popup over the pop-window parent. In
 * DockAble mode every control sits on its own owner-drawn tab inside panelMain, and the panel
 * stays docked. listUC keeps the controls in creation order, and assigning _State clears both
 * hosts, reruns Init and rebuilds the labels or tabs from that list. Child controls report changes
 * through events that recolor their label or tab, and Escape closes the panel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using cyvadex.core.Utils;
using CYVADEX.App;
using System.Drawing;
using cyvadex.core.Data;
using CYVADEX.Core;
using CYVADEX.Core.Interfaces;
using CYVADEX.Forms;
using cyvadex.core.Enums;
using cyvadex.core.Storages;


namespace CYVADEX.UserControls
{
    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "Reviewed. Suppression is OK here.")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Reviewed. Suppression is OK here.")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1633:FileMustHaveHeader", Justification = "Reviewed. Suppression is OK here.")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Reviewed. Suppression is OK here.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "big switch")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
    public class UC_UserControlPW : UserControl
    {
        #region Fields

        /// <summary>
        /// Container that receives this control in AutoHide mode; PopUp positions the popup against
        /// its right edge or its height.
        /// </summary>
        private Control cPopWindowParent;
        /// <summary>
        /// Container that holds the label strip in AutoHide mode or this control itself in DockAble
        /// mode; Init resizes it to fit either one.
        /// </summary>
        private Control cParent;
        /// <summary>
        /// Current display mode. Change it only through the _State setter, which empties and
        /// rebuilds the hosts to match.
        /// </summary>
        private ET_PanelControlState oState;

        /// <summary>
        /// Label strip used in AutoHide mode. It holds one label followed by one separator per
        /// entry of listUC, so the label for listUC[n] sits at item index 2n.
        /// </summary>
        private ToolStrip oToolStrip;
        /// <summary>
        /// Tab host used in DockAble mode. Each page's Tag holds the control shown on that page.
        /// </summary>
        private TabControl oTabControl;
        /// <summary>
        /// Backing value for _CurrentType. It keeps the last known type when neither a selected tab
        /// nor panelMain names one.
        /// </summary>
        private EnumDBObjectType CurrentType;
        /// <summary>
        /// Every control created by _Add, in creation order. The _State setter rebuilds labels or
        /// tabs from this list and uses its indices to find a label again.
        /// </summary>
        List<UserControl> listUC = new List<UserControl>();
        private ET_Align _oEtAlign = ET_Align.Right;

        public Panel panelMain;
        /// <summary>
        /// Caption strip color applied when focus enters; PopUp replaces it with the color it is
        /// given.
        /// </summary>
        private Color cToolStripBackColor = SystemColors.ActiveCaption;
        /// <summary>
        /// Polled every 100 ms to close an AutoHide popup that has lost focus; iAutoHideCount
        /// counts the consecutive ticks without focus.
        /// </summary>
        private Timer timerAutoHide = new Timer();
        private int iAutoHideCount = 0;

        #endregion

        #region Init

        /**
         * Конструктор контрола, размещающегося в панели
         */
        public UC_UserControlPW(ET_PanelControlState _oState, ET_Align oEtAlign, Control _cParent, Control _cPopWindowParent)
        {
            // Must run first, because Init uses tSDDB_State, tS_Control and panelMain, which are
            // created here.
            InitializeComponent();
            cPopWindowParent = _cPopWindowParent;
            cParent = _cParent;

            _oEtAlign = oEtAlign;
            oState = _oState;

            // Both hosts are created before the Init_ methods configure them, and Init then
            // decides which host gets a parent.
            oToolStrip = new ToolStrip();
            oTabControl = new TabControl();

            Init_ToolStrip();
            Init_TabControl();

            Init();

            // Reads the Win32 window style (GWL_STYLE) of this control's handle and ORs in the
            // WS_POPUP bit. Reading Handle creates the window handle if it does not exist yet.
            const int CGwlStyle = -16;
            const int CWsPopup = unchecked((int) 0x80000000L);
            int ex = CYVADEX.App.api.GetWindowLong(Handle, CGwlStyle);
            ex = ex | CWsPopup;
            CYVADEX.App.api.SetWindowLong(Handle, CGwlStyle, ex);
        }

        /// <summary>
        /// Places this control and its hosts according to oState and _oEtAlign. It runs from the
        /// constructor and again from the _State setter after the hosts have been emptied.
        /// </summary>
        private void Init()
        {
            // Rebuilds the mode drop-down. Each item's Tag carries the mode that
            // tSDDB_State_DropDownItemClicked assigns to _State.
            tSDDB_State.DropDownItems.Clear();
            var itemState1 = new ToolStripMenuItem(LocalizationStrings.CommonStrings.AUTO_HIDE) { Tag = ET_PanelControlState.AutoHide };
            var itemState2 = new ToolStripMenuItem(LocalizationStrings.CommonStrings.AUTO_HIDE) { Tag = ET_PanelControlState.DockAble };
            tSDDB_State.DropDownItems.Add(itemState1);
            tSDDB_State.DropDownItems.Add(itemState2);

            // Both hosts are detached first, so after a mode change only the host that the new
            // mode attaches remains visible.
            oTabControl.Parent = null;
            oToolStrip.Parent = null;

            switch (oState)
            {
                case ET_PanelControlState.AutoHide: // в виде панели ToolStrip

                    // In AutoHide this control lives on the pop-window parent and stays hidden
                    // until PopUp. Only the label strip shows inside cParent.
                    this.Parent = cPopWindowParent;

                    oToolStrip.Parent = cParent;
                    oToolStrip.CausesValidation = true;

                    switch (_oEtAlign)
                    {
                        case ET_Align.Left:
                            oToolStrip.Dock = DockStyle.Fill;
                            // Left: cParent and the strip are both set to 23 pixels wide, which
                            // leaves a narrow column of vertical labels.
                            cParent.Width = oToolStrip.Width = 23;
                            break;
                        case ET_Align.Bottom:
                            oToolStrip.Dock = DockStyle.Bottom;
                            // Bottom: cParent shrinks to the strip's own height.
                            cParent.Height = oToolStrip.Height;
                            break;
                    }

                    oToolStrip.Show();
                    // The control is undocked so PopUp can set its bounds freely. It is raised
                    // above its siblings and then hidden.
                    Dock = DockStyle.None;
                    BringToFront();
                    Hide();

                    itemState1.Checked = true;
                    break;

                case ET_PanelControlState.DockAble:

                    // DockAble: the tabs go inside panelMain, cParent's parent is raised, and this
                    // control fills cParent.
                    oTabControl.Parent = panelMain;

                    cParent.Parent.BringToFront();
                    this.Parent = cParent;
                    Dock = DockStyle.Fill;

                    switch (_oEtAlign)
                    {
                        case ET_Align.Left:
                            // Left gives a 300-pixel-wide column. Bottom gives a band 200 pixels
                            // high plus the label strip's height, e.g. 225 when the strip is 25
                            // high.
                            cParent.Width = 300;
                            break;
                        case ET_Align.Bottom:
                            cParent.Height = 200 + oToolStrip.Height;
                            break;
                    }
                    Show();

                    oTabControl.Dock = DockStyle.Fill;
                    // Right alignment here overrides the Bottom alignment set in Init_TabControl;
                    // OnTabDrawItem draws the tab text vertically to match.
                    oTabControl.Alignment = TabAlignment.Right;
                    oTabControl.BringToFront();
                    oTabControl.Show();

                    itemState2.Checked = true;
                    break;
                case ET_PanelControlState.Fixed:
                    break;
            }

            // The caption strip goes on top with horizontal text for Left, and on the left edge
            // with text rotated 270 degrees for Bottom.
            switch (_oEtAlign)
            {
                case ET_Align.Left:
                    tS_Control.Dock = DockStyle.Top;
                    tS_Control.TextDirection = ToolStripTextDirection.Horizontal;
                    break;
                case ET_Align.Bottom:
                    tS_Control.Dock = DockStyle.Left;
                    tS_Control.TextDirection = ToolStripTextDirection.Vertical270;
                    break;
                case ET_Align.Right:
                    break;
            }

            timerAutoHide.Interval = 100;
            timerAutoHide.Tick += timerAutoHide_Tick;
            timerAutoHide.Start();
        }

        /// <summary>
        /// While the popup has focus, is hidden or the mode is not AutoHide, the count is reset.
        /// Otherwise it counts up, and on the sixth consecutive tick (about 600 ms at the 100 ms
        /// interval) it calls the leave handler and starts over.
        /// </summary>
        private void timerAutoHide_Tick(object sender, EventArgs e)
        {
            if(ContainsFocus || !Visible || _State != ET_PanelControlState.AutoHide)
            {
                iAutoHideCount = 0;
            }
            else
            {
                iAutoHideCount++;
            }

            if (iAutoHideCount > 5)
            {
                UC_UserControlPW_Leave(sender, e);
                iAutoHideCount = 0;
            }
        }

        /// <summary>
        /// Prefixes each message with the class name, then passes the level and text to the shared
        /// log.
        /// </summary>
        private void Debug(int _iDebugLevel, string _sText)
        {
            _T_Log._MessageDebug(_iDebugLevel, "class UC_UserControlPW: " + _sText);
        }

        /// <summary>
        /// Resets the label strip to an empty, hidden, detached state. For Left the text runs
        /// vertically and the items stack downward; for Bottom they run horizontally.
        /// </summary>
        private void Init_ToolStrip()
        {
            oToolStrip.Parent = null;
            oToolStrip.Hide();
            oToolStrip.Items.Clear();
            oToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            oToolStrip.BackColor = SystemColors.ButtonFace;
            oToolStrip.RenderMode = ToolStripRenderMode.System;

            switch (_oEtAlign)
            {
                case ET_Align.Left:
                    oToolStrip.TextDirection = ToolStripTextDirection.Vertical90;
                    oToolStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                    break;
                case ET_Align.Bottom:
                    oToolStrip.TextDirection = ToolStripTextDirection.Horizontal;
                    oToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
                    break;
                case ET_Align.Right:
                    break;
            }
        }

        /// <summary>
        /// Resets the tab host and hooks owner drawing and selection changes. The constructor is
        /// the only caller, so each handler is attached once.
        /// </summary>
        private void Init_TabControl()
        {
            oTabControl.Parent = null;
            oTabControl.Hide();
            oTabControl.TabPages.Clear();
            oTabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            oTabControl.DrawItem += OnTabDrawItem;
            oTabControl.SelectedIndexChanged += oTabControl_SelectedIndexChanged;

            switch (_oEtAlign)
            {
                case ET_Align.Left:
                    oTabControl.Alignment = TabAlignment.Bottom;
                    break;
                case ET_Align.Bottom:
                    oTabControl.Alignment = TabAlignment.Bottom;
                    break;
                case ET_Align.Right:
                    break;
            }
        }

        /// <summary>
        /// Adds a caption label tagged with the control, then a separator. The label and separator
        /// pair keeps label indices even, and the _State setter relies on this through iIndex * 2.
        /// </summary>
        private void _AddToToolStrip(UserControl _userControl)
        {
            ToolStripLabel tsl = new ToolStripLabel(_Caption(_userControl));
            tsl.MouseDown += tsl_MouseDown;
            tsl.Tag = _userControl;
            oToolStrip.Items.Add(tsl);
            oToolStrip.Items.Add(new ToolStripSeparator());
        }

        /// <summary>
        /// Finds the label whose Tag refers to this exact control, skipping separators by an exact
        /// type check. It returns null when the control has no label, e.g. in DockAble mode, and
        /// the change handlers then fall back to tabs.
        /// </summary>
        private ToolStripLabel _GetToolStrip(UserControl _userControl)
        {
            foreach (ToolStripItem item in oToolStrip.Items)
            {
                if (item.Tag == _userControl && item.GetType() == typeof(ToolStripLabel))
                {
                    return (ToolStripLabel)item;
                }
            }
            return null;
        }

        /// <summary>
        /// Creates a captioned page, tags it, and moves the control onto it filling the page.
        /// Setting Parent removes the control from whatever container held it before, such as
        /// panelMain.
        /// </summary>
        private void _AddToTabControl(UserControl _userControl)
        {
            TabPage tabPage = new TabPage(_Caption(_userControl));
            oTabControl.TabPages.Add(tabPage);
            tabPage.Tag = _userControl;
            _userControl.Parent = tabPage;
            _userControl.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Matches the page's Tag to the control by reference; returns null when the control is on
        /// no tab.
        /// </summary>
        private TabPage _GetTabPage(UserControl _userControl)
        {
            foreach (TabPage tabPage in oTabControl.TabPages)
            {
                if (tabPage.Tag == _userControl)
                {
                    return tabPage;
                }
            }
            return null;
        }

        #endregion

        #region Event

        /// <summary>
        /// Relays popup requests raised by the driver shift list, forwarded by
        /// UC_UserControlPW__PopupOrdersByDriverShift.
        /// </summary>
        public event EH_OrdersByDriverHandler_OnPopup _PopupOrdersByDriver;

        /// <summary>
        /// Raised at the end of every _Close call, in any mode, with the sender that was passed to
        /// _Close.
        /// </summary>
        public event EventHandler evClose;

        #endregion

        #region delegats

        /// <summary>
        /// Owner draw: fills each tab with its page's BackColor, so the red, magenta or gold set by
        /// the list change handlers shows. It then writes the page text centred and vertical,
        /// matching tabs that sit at the side.
        /// </summary>
        private void OnTabDrawItem(object sender, DrawItemEventArgs e)
        {
            // Get the item from the collection.
            TabControl _tabControl = sender as TabControl;
            // Fill the tab with the active color if the tab is active.
            e.Graphics.FillRectangle(new SolidBrush(_tabControl.TabPages[e.Index].BackColor), e.Bounds);

            // Draw string. Center the text.
            StringFormat _StringFlags = new StringFormat();
            _StringFlags.Alignment = StringAlignment.Center;
            _StringFlags.LineAlignment = StringAlignment.Center;

            _StringFlags.FormatFlags = StringFormatFlags.DirectionVertical;
            e.Graphics.DrawString(_tabControl.TabPages[e.Index].Text, Font, Brushes.Black, e.Bounds, _StringFlags);
        }

        /// <summary>
        /// Selecting a tab shows its control's caption and refreshes that control. Index -1 occurs
        /// when the tabs are deselected or cleared and is skipped.
        /// </summary>
        private void oTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((TabControl)sender).SelectedIndex != -1)
            {
                tSL_Caption.Text = _Caption((UserControl)((TabControl)sender).TabPages[((TabControl)sender).SelectedIndex].Tag);
                ((IUserControl)((TabControl)sender).TabPages[((TabControl)sender).SelectedIndex].Tag)._Refresh();
            }
        }

        /// <summary>
        /// Time the last popup was opened from a label click; label clicks within two seconds of it
        /// are ignored.
        /// </summary>
        private DateTime lastRefresh = DateTime.MinValue;
        /// <summary>
        /// A left click on a strip label hides the panel and pops up that label's control, with the
        /// default caption color and no error text.
        /// </summary>
        private void tsl_MouseDown(object sender, MouseEventArgs e)
        {
            if((DateTime.Now - lastRefresh).TotalSeconds < 2)
            {
                // if previous popup window closed with "leave event"
                // then we should "show" it, not "refresh"
                return;
            }

            Debug(5, "exec tsl_MouseDown");
            if (e.Button == MouseButtons.Left)
            {
                Hide();

                PopUp(sender, SystemColors.ActiveCaption, "");

                lastRefresh = DateTime.Now;
            }
        }

        /// <summary>
        /// In AutoHide, greys the caption strip, detaches the control shown in panelMain and hides
        /// the popup. PopUp calls this first, so the previous control leaves panelMain before the
        /// next one is moved in. In DockAble only the caption color changes. Escape from a child
        /// also reaches this method through OnKeyDown.
        /// </summary>
        public void _Close(object sender, EventArgs e)
        {
            switch (oState)
            {
                case ET_PanelControlState.AutoHide:
                    tS_Control.BackColor = SystemColors.InactiveCaption;

                    if (panelMain.Controls.Count > 0)
                    {
                        // The control is only detached, not disposed, so it stays in listUC and on
                        // its label for the next popup.
                        panelMain.Controls[0].Parent = null;
                    }

                    Hide();
                    break;

                case ET_PanelControlState.DockAble:
                    tS_Control.BackColor = SystemColors.InactiveCaption;
                    break;
                case ET_PanelControlState.Fixed:
                    break;
            }

            if(evClose != null)
            {
                evClose(sender, e);
            }
        }

        private void UC_UserControlPW_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Смена режима отображения контрола Pw
        /// </summary>
        private void tSDDB_State_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked item's Tag holds the target mode; the setter does nothing when it
            // matches the current mode.
            _State = (ET_PanelControlState)e.ClickedItem.Tag;
        }

        /// <summary>
        /// Entering focus restores the caption color, which may be the highlight color passed to
        /// the last PopUp.
        /// </summary>
        private void UC_UserControlPW_Enter(object sender, EventArgs e)
        {
            switch (oState)
            {
                case ET_PanelControlState.AutoHide:
                    tS_Control.BackColor = cToolStripBackColor;
                    break;
                case ET_PanelControlState.DockAble:
                    tS_Control.BackColor = cToolStripBackColor;
                    break;
                case ET_PanelControlState.Fixed:
                    break;
            }
        }

        #endregion

        #region Public Function

        private void _Refresh() // Обновляет
        {
        }

        /// <summary>
        /// Builds the control for the requested type and hooks its events to this panel. It then
        /// records the control in listUC and hosts it as a label or tab for the current mode; in
        /// Fixed mode it is only recorded.
        /// </summary>
        public UserControl _Add(ET_UserContolType _oType) // Добавляем конролл
        {
            UserControl userControl = null;
            switch (_oType)
            {
                #region Пассажир Online
                // Driver list; its popup requests are relayed through the _PopupOrdersByDriver
                // event.
                case ET_UserContolType.DriverShift:
                    userControl = new UCOnlineObject(EnumDBObjectType.Driver);
                    ((IUserControl)userControl).KeyDownEventHandler += OnKeyDown;
                    ((UCOnlineObject)userControl).PopupOrdersByDriverShift += UC_UserControlPW__PopupOrdersByDriverShift;
                    break;

                #endregion

                #region Сообщения

                // Message list; new rows recolor its label by severity in
                // UC_UserControlPW__RowsAdded.
                case ET_UserContolType.Message:
                    userControl = new UC_MessageList();
                    ((IUserControl)userControl).KeyDownEventHandler += OnKeyDown;
                    
                    ((UC_MessageList)userControl)._RowsAdded += UC_UserControlPW__RowsAdded;
                    break;
                    
                #endregion

                #region Заказы по смене

                case ET_UserContolType.OrderListByDriverShift:
                    userControl = new UC_OrderListByDriverShift();
                    ((IUserControl)userControl).KeyDownEventHandler += OnKeyDown;
                    userControl.ParentChanged += userControl_ParentChanged;
                    break;

                #endregion

                #region Кофе-клуб

                case ET_UserContolType.UserShift:
                    userControl = new UCOnlineObject(EnumDBObjectType.UserShift);
                    ((IUserControl)userControl).KeyDownEventHandler += OnKeyDown;
                    break;

                #endregion

                #region Order List (List) by tariff levels

                // Order list; its change event recolors its label or tab. Unlike the other lists,
                // Escape is not hooked to OnKeyDown here.
                case ET_UserContolType.OrderList:
                    userControl = new UC_OrdersList(_ET_OrderListType.ProcessedOrders);
                    ((UC_OrdersList) userControl).evOrderListChanged += UC_UserControlPW_evOrderListChanged;
                    break;

                #endregion

                #region Organization List by tariff levels

                // Organization list; list changes mark its label or tab gold when any organization
                // has a tariff level above 1.
                case ET_UserContolType.Organization:
                    userControl = new UCOnlineObject(EnumDBObjectType.Organization);
                    ((IUserControl)userControl).KeyDownEventHandler += OnKeyDown;
                    ((UCOnlineObject) userControl).ListChanged += UC_UserControlPW_OrganizationStatusListChanged;

                    break;

                #endregion
            }

            // The position in listUC fixes the label's index on the strip, at twice the list
            // index.
            listUC.Add(userControl);

            switch (oState)
            {
                case ET_PanelControlState.AutoHide:
                    _AddToToolStrip(userControl);
                    break;
                case ET_PanelControlState.DockAble:
                    _AddToTabControl(userControl);
                    break;
                case ET_PanelControlState.Fixed:
                    break;
            }
            return userControl;
        }

        private void userControl_ParentChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only OrderListByDriverShift is searched, returning the first listed control with that
        /// DbObjectType; every other type yields null.
        /// </summary>
        public UserControl _Get(ET_UserContolType _oType) // Получаем конролл
        {
            UserControl userControl = null;

            switch (_oType)
            {
                case ET_UserContolType.OrderListByDriverShift:
                    for (int i = 0; i < listUC.Count; i++)
                    {
                        if(((IUserControl)listUC[i]).DbObjectType == EnumDBObjectType.OrderListByDriverShift)
                        {
                            userControl = listUC[i];
                            break;
                        }
                    }

                    break;
                case ET_UserContolType.InfoOrder:
                    break;
                case ET_UserContolType.DriverShift:
                    break;
                case ET_UserContolType.UserShift:
                    break;
                case ET_UserContolType.Message:
                    break;
                case ET_UserContolType.OrderList:
                    break;
                case ET_UserContolType.OrdersSold:
                    break;
            }
            return userControl;
        }

        /**
         * Вывод попвпочки
         */
        internal void PopUp(ET_UserContolType userContolType, Color _cError, string _sErrorText)
        {
            // DockAble: finds the tab for the requested type and pops it up. Requests are ignored
            // when there are no tabs or no matching tab.
            if (oState == ET_PanelControlState.DockAble)
            {
                if (oTabControl.TabCount != 0)
                {
                    switch (userContolType)
                    {
                        case ET_UserContolType.InfoOrder:
                        case ET_UserContolType.DriverShift:
                        case ET_UserContolType.DriverNonShift:
                        case ET_UserContolType.Driver:
                            for (int i = 0; i < oTabControl.TabPages.Count; i++)
                            {
                                // Driver list, non-shift and shift all live in one control. Its
                                // DbObjectType is switched in place: Driver maps to Driver,
                                // DriverNonShift to DriverNonShift, and InfoOrder and DriverShift
                                // to DriverShift.
                                if (oTabControl.TabPages[i].Tag != null && (((IUserControl) oTabControl.TabPages[i].Tag).DbObjectType == EnumDBObjectType.DriverNonShift || ((IUserControl)oTabControl.TabPages[i].Tag).DbObjectType == EnumDBObjectType.Driver || ((IUserControl)oTabControl.TabPages[i].Tag).DbObjectType == EnumDBObjectType.DriverShift))
                                {
                                    switch (userContolType)
                                    {
                                        case ET_UserContolType.Driver:
                                            ((IUserControl)oTabControl.TabPages[i].Tag).DbObjectType = EnumDBObjectType.Driver;
                                            break;
                                        case ET_UserContolType.DriverNonShift:
                                            ((IUserControl)oTabControl.TabPages[i].Tag).DbObjectType = EnumDBObjectType.DriverNonShift;
                                            break;
                                        case ET_UserContolType.InfoOrder:
                                        case ET_UserContolType.DriverShift:
                                            ((IUserControl)oTabControl.TabPages[i].Tag).DbObjectType = EnumDBObjectType.DriverShift;
                                            break;
                                    }
                                    PopUp(oTabControl.TabPages[i], _cError, _sErrorText);
                                    break;
                                }
                            }
                            break;
                        // Order list by shift and staff shift each have their own control, matched
                        // by DbObjectType; the first match is popped and the search stops.
                        case ET_UserContolType.OrderListByDriverShift:
                        case ET_UserContolType.UserShift:

                            for (int i = 0; i < oTabControl.TabPages.Count; i++)
                            {
                                if (oTabControl.TabPages[i].Tag != null && ((IUserControl) oTabControl.TabPages[i].Tag).DbObjectType == (userContolType == ET_UserContolType.UserShift ? EnumDBObjectType.UserShift : EnumDBObjectType.OrderListByDriverShift))
                                {
                                    PopUp(oTabControl.TabPages[i], _cError, _sErrorText);
                                    break;
                                }
                            }
                            break;
                    }
                }
            }

            // The AutoHide path does the same search over strip labels and returns after the first
            // popup. With no labels it returns at once.
            if (oState == ET_PanelControlState.AutoHide)
            {
                if (oToolStrip.Items.Count != 0)
                {
                    // The popup is hidden first unless it is showing one of the driver views,
                    // which are switched in place.
                    if (_CurrentType != EnumDBObjectType.Driver && _CurrentType != EnumDBObjectType.DriverNonShift && _CurrentType != EnumDBObjectType.DriverShift)
                    {
                        Hide();
                    }

                    switch (userContolType)
                    {
                        case ET_UserContolType.InfoOrder:
                        case ET_UserContolType.DriverShift:
                        case ET_UserContolType.DriverNonShift:
                        case ET_UserContolType.Driver:
                            for (int i = 0; i < oToolStrip.Items.Count; i++)
                            {
                                // Separators carry no Tag and are passed over by the null check.
                                if (oToolStrip.Items[i].Tag != null && (((IUserControl) oToolStrip.Items[i].Tag).DbObjectType == EnumDBObjectType.DriverNonShift || ((IUserControl)oToolStrip.Items[i].Tag).DbObjectType == EnumDBObjectType.Driver || ((IUserControl)oToolStrip.Items[i].Tag).DbObjectType == EnumDBObjectType.DriverShift))
                                {
                                    switch (userContolType)
                                    {
                                        case ET_UserContolType.Driver:
                                            ((IUserControl)oToolStrip.Items[i].Tag).DbObjectType = EnumDBObjectType.Driver;
                                            break;
                                        case ET_UserContolType.DriverNonShift:
                                            ((IUserControl)oToolStrip.Items[i].Tag).DbObjectType = EnumDBObjectType.DriverNonShift;
                                            break;
                                        case ET_UserContolType.InfoOrder:
                                        case ET_UserContolType.DriverShift:
                                            ((IUserControl)oToolStrip.Items[i].Tag).DbObjectType = EnumDBObjectType.DriverShift;
                                            break;
                                    }
                                    PopUp(oToolStrip.Items[i], _cError, _sErrorText);
                                    return;
                                }
                            }
                            break;
                        case ET_UserContolType.OrderListByDriverShift:
                        case ET_UserContolType.UserShift:

                            for (int i = 0; i < oToolStrip.Items.Count; i++)
                            {
                                if (oToolStrip.Items[i].Tag != null && ((IUserControl) oToolStrip.Items[i].Tag).DbObjectType == (userContolType == ET_UserContolType.UserShift ? EnumDBObjectType.UserShift : EnumDBObjectType.OrderListByDriverShift))
                                {
                                    PopUp(oToolStrip.Items[i], _cError, _sErrorText);
                                    return;
                                }
                            }
                            break;
                    }
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Shows the control tagged on a label or tab. It first closes whatever is open and raises
        /// the panel, then takes the control from the sender's Tag; for any other sender type it
        /// returns after the close.
        /// </summary>
        private void PopUp(object sender, Color _cError, string _sErrorText)
        {
            Debug(5, "exec PopUp");
            _Close(sender, EventArgs.Empty);

            Parent.Refresh();
            BringToFront();

            UserControl userControl = null;

            if (sender != null && sender.GetType() == typeof(ToolStripLabel))
            {
                userControl = (UserControl)((ToolStripLabel)sender).Tag;
            }
            if (sender != null && sender.GetType() == typeof(TabPage))
            {
                userControl = (UserControl)((TabPage)sender).Tag;
            }

            if (userControl == null)
                return;

            // On a Bottom panel, error text moves the caption strip to the top with horizontal
            // text. Without error text the strip goes back to the left edge with rotated text.
            if (EtAlign == ET_Align.Bottom)
            {
                if (_sErrorText.Length == 0)
                {
                    tS_Control.Dock = DockStyle.Left;
                    tS_Control.TextDirection = ToolStripTextDirection.Vertical270;
                }
                else
                {
                    tS_Control.Dock = DockStyle.Top;
                    tS_Control.TextDirection = ToolStripTextDirection.Horizontal;
                }
            }

            Control cPopWin = this;

            // The main form is recognised only by its exact FMain type; otherwise mainForm stays
            // null.
            FMain mainForm = TopLevelControl != null && TopLevelControl.GetType() == typeof(FMain) ? (FMain)TopLevelControl : null;

            // Order lists are not popped up when there is no main form, or when it is in edit,
            // take or copy order mode.
            if (userControl.GetType() == typeof(UC_OrdersList) || userControl.GetType() == typeof(UC_OrderListByDriverShift))
            {
                if (mainForm == null || mainForm.Mode == _ET_MainFormMode.EditOrder || mainForm.Mode == _ET_MainFormMode.TakeOrder || mainForm.Mode == _ET_MainFormMode.CopyOrder)
                {
                    return;
                }
            }

            // Only AutoHide continues. In other modes the method ends after the close and the
            // bring-to-front.
            if (oState == ET_PanelControlState.AutoHide)
            {
                // Visible and Width are cleared before the control is moved in, so the slide-in
                // below starts from zero width and its Visible check passes.
                Visible = false;
                Width = 0;
                userControl.Parent = panelMain;
                userControl.Dock = DockStyle.Fill;
                // A caption X with error text Y shows as X "Y"; with no error text only X shows.
                tSL_Caption.Text = _Caption(userControl) + (_sErrorText.Length == 0 ? "" : " \"" + _sErrorText + "\"");
                // Text is black only on PaleGreen; every other color gets white text.
                if (_cError == Color.PaleGreen)
                {
                    tSL_Caption.ForeColor = Color.Black;
                }
                else
                {
                    tSL_Caption.ForeColor = Color.White;
                }

                // Stored so that UC_UserControlPW_Enter applies it when focus next enters.
                cToolStripBackColor = _cError;

                // panelMain.Tag records the shown control; _CurrentType and _UserControl read it.
                panelMain.Tag = userControl;

                if (Visible == false)
                {
                    int i = 0;

                    Control cParent1 = cPopWindowParent;

                    switch (_oEtAlign)
                    {
                        case ET_Align.Left:
                            // Show and Focus run twice. If focus is still not inside, the popup is
                            // hidden again, though sizing and refresh continue.
                            cPopWin.Show();
                            cPopWin.Focus();
                            cPopWin.Show();
                            cPopWin.Focus();
                            if (!cPopWin.ContainsFocus)
                            {
                                cPopWin.Hide();
                            }

                            ((IUserControl)userControl)._Refresh();
                            ((IUserControl)userControl).SetFocus();

                            // The popup is placed at cParent's height with its left edge at
                            // cPopWindowParent.Right minus cParent.Width. A zero-width Region
                            // keeps it invisible before the slide.
                            cPopWin.Height = cParent.Height;
                            cPopWin.Top = cParent.Parent.Top;
                            cPopWin.Left = cParent1.Right - cParent.Width;
                            cPopWin.Region = new Region(new Rectangle(0, 0, 0, cPopWin.Height));

                            // The slide width depends on content: 580 pixels for staff shift when
                            // more than one office login is enabled and the role id is "1" or
                            // "16", 410 for other staff shift or organization lists, and 400
                            // otherwise. It is split evenly over PW_SHIFT_STAGES steps.
                            if (_CurrentType == EnumDBObjectType.UserShift || _CurrentType == EnumDBObjectType.Organization)
                            {
                                if (_CurrentType == EnumDBObjectType.UserShift && ListOffice.EnabledLoginCount("") > 1 && (_T_ORACLE_CON.RoleId == "1" || _T_ORACLE_CON.RoleId == "16"))
                                {
                                    i = 580 / _T_Options.PW_SHIFT_STAGES;
                                }
                                else
                                {
                                    i = 410 / _T_Options.PW_SHIFT_STAGES;
                                }
                            }
                            else
                            {
                                i = 400 / _T_Options.PW_SHIFT_STAGES;
                            }

                            // Each step moves Left back by i, widens by i and reveals (k+1)*i
                            // pixels through Region, and Update repaints it at once. For example,
                            // 400 over 4 stages gives 100 per step and 400 after the last; integer
                            // division drops remainders, so 400 over 3 gives 133 per step and 399
                            // in total.
                            for (int k = 0; k < _T_Options.PW_SHIFT_STAGES; k++)
                            {
                                cPopWin.Left = cPopWin.Left - i;
                                cPopWin.Width = cPopWin.Width + i;
                                int deltaLeft = (k + 1) * i;
                                cPopWin.Region = new Region(new Rectangle(0, 0, deltaLeft, cPopWin.Height));
                                cPopWin.Update();
                            }

                            break;
                        case ET_Align.Bottom:

                            // Bottom: the popup is as wide as cParent, 200 high, and ends 25
                            // pixels above the strip. With cPopWindowParent 800 high and cParent
                            // 25 high, Top = 800 - 25 - 200 - 25 = 550.
                            cPopWin.Width = cParent.Width;
                            cPopWin.Left = 0;
                            cPopWin.Height = 200;
                            cPopWin.Top = cParent1.Height - cParent.Height - cPopWin.Height - 25;
                            cPopWin.Show();
                            cPopWin.Focus();
                            cPopWin.Show();
                            cPopWin.Focus();
                            if (!cPopWin.ContainsFocus)
                            {
                                cPopWin.Hide();
                            }
                            ((IUserControl)userControl)._Refresh();
                            ((IUserControl)userControl).SetFocus();
                            break;
                    }
                }

            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads the type from the selected tab, otherwise from the control last placed in
        /// panelMain, and caches it. With neither, it returns the cached or last assigned value.
        /// </summary>
        public EnumDBObjectType _CurrentType
        {
            get
            {
                if (oTabControl.SelectedTab != null)
                {
                    CurrentType = ((IUserControl)oTabControl.SelectedTab.Tag).DbObjectType;
                }
                else if (panelMain.Tag != null)
                {
                    CurrentType = ((IUserControl)panelMain.Tag).DbObjectType;
                }
                return CurrentType;
            }
            set
            {
                CurrentType = value;
            }
        }

        /// <summary>
        /// Returns the selected tab's control in DockAble mode or the control last popped into
        /// panelMain in AutoHide mode. It returns null in Fixed mode or when nothing is selected or
        /// popped.
        /// </summary>
        public UserControl _UserControl // Получаем активный конролл
        {
            get
            {
                UserControl userControl = null;

                if (oState == ET_PanelControlState.DockAble && oTabControl.SelectedTab != null)
                {
                    userControl = (UserControl)oTabControl.SelectedTab.Tag;
                }
                else if (oState == ET_PanelControlState.AutoHide && panelMain.Tag != null)
                {
                    userControl = (UserControl)panelMain.Tag;
                }
                return userControl;
            }
        }

        public ET_PanelControlState _State
        {
            get
            {
                return oState;
            }

            set
            {
                // Assigning the current mode again is a no-op, so hosts are not rebuilt
                // needlessly.
                if (oState == value)
                {
                    return;
                }

                oState = value;

                int iIndex = -1;


                // The current control's index has to be found before the hosts are cleared,
                // because _CurrentType reads the selected tab. After clearing it would fall back
                // to panelMain.Tag or the cached value.
                for (int i = 0; i < listUC.Count; i++)
                {
                    if (((IUserControl)listUC[i]).DbObjectType == _CurrentType)
                    {
                        iIndex = i;
                        break;
                    }
                }

                oToolStrip.Items.Clear();
                // Tabs are deselected before the pages are removed; the resulting index of -1 is
                // ignored by oTabControl_SelectedIndexChanged.
                oTabControl.SelectedIndex = -1;
                oTabControl.SelectedTab = null;
                oTabControl.TabPages.Clear();

                // Init reattaches the right host for the new mode, and the loops below refill it
                // in listUC order.
                Init();

                switch (value)
                {
                    case ET_PanelControlState.AutoHide:

                        for (int i = 0; i < listUC.Count; i++)
                        {
                            _AddToToolStrip(listUC[i]);
                        }

                        if (iIndex != -1)
                        {
                            // The label for listUC[iIndex] sits at item 2 * iIndex because each
                            // label is followed by a separator; e.g. the third control, index 2,
                            // has its label at item 4.
                            PopUp(oToolStrip.Items[iIndex * 2], SystemColors.ActiveCaption, "");
                        }
                        break;

                    case ET_PanelControlState.DockAble:

                        for (int i = 0; i < listUC.Count; i++)
                        {
                            _AddToTabControl(listUC[i]);
                        }

                        // When no control matched, iIndex stays -1 and no tab is selected.
                        oTabControl.SelectedIndex = iIndex;

                        if (oTabControl.SelectedTab != null)
                        {
                            tSL_Caption.Text = _Caption((UserControl)oTabControl.SelectedTab.Tag);
                        }
                        break;
                }
            }
        }

        private ET_Align EtAlign
        {
            get
            {
                return _oEtAlign;
            }
        }

        #endregion

        #region Private Function

        /// <summary>
        /// Escape pressed in this control, or in any child that _Add hooked to this handler, closes
        /// the panel.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e) // Нажатие клавиш работа в режиме клавиатура
        {
            if (e.KeyCode == Keys.Escape)
            {
                _Close(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Maps the control's DbObjectType to a caption string from the options. A null control or
        /// an unlisted type gives an empty caption.
        /// </summary>
        private string _Caption(UserControl _userControl)
        {
            if (_userControl == null) return "";

            switch (((IUserControl)_userControl).DbObjectType)
            {
                case EnumDBObjectType.Driver:
                    return _T_Options.PW_DRIVER_CAPTION_STRING;
                case EnumDBObjectType.DriverNonShift:
                    return _T_Options.PW_DRIVER_NON_SHIFT_CAPTION_STRING;
                case EnumDBObjectType.DriverShift:
                    return _T_Options.PW_DRIVER_SHIFT_CAPTION_STRING;
                case EnumDBObjectType.Message:
                    return _T_Options.PW_MESSAGE_CAPTION_STRING;
                case EnumDBObjectType.OrderListByDriverShift:
                    return _T_Options.PW_ORDER_LIST_BY_DRIVER_SHIFT_CAPTION_STRING;
                case EnumDBObjectType.OrdersSold:
                    return _T_Options.PW_ORDERS_SOLD_CAPTION_STRING;
                case EnumDBObjectType.Organization:
                    return _T_Options.PW_ORGANIZATION_STATUS_CAPTION_STRING;
                case EnumDBObjectType.UserShift:
                    return _T_Options.PW_STAFF_SHIFT_CAPTION_STRING;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Forwards the driver shift list's popup request unchanged to subscribers of
        /// _PopupOrdersByDriver, if there are any.
        /// </summary>
        private void UC_UserControlPW__PopupOrdersByDriverShift(string _sCallsignName, string _sOfficeId, bool _bPopUp, Color _cError, string _sErrorText)
        {
            if(_PopupOrdersByDriver != null)
            {
                _PopupOrdersByDriver(_sCallsignName, _sOfficeId, _bPopUp, _cError, _sErrorText);
            }
        }

        /// <summary>
        /// Colors the message list's label by the most severe kind of new row: red for errors, then
        /// green for info, then blue-violet for debug. For example, 0 errors, 2 info and 5 debug
        /// rows give green. Only a strip label is recolored, so in DockAble mode nothing changes.
        /// </summary>
        private void UC_UserControlPW__RowsAdded(object sender, int iError, int iInfo, int iDebug)
        {
            if (sender.GetType() == typeof(UC_MessageList))
            {
                ToolStripLabel t = _GetToolStrip((UserControl) sender);
                if(t != null)
                {
                    if(iError != 0)
                    {
                        t.ForeColor = Color.Red;
                    }
                    else if(iInfo != 0)
                    {
                        t.ForeColor = Color.Green;
                    }
                    else if(iDebug != 0)
                    {
                        t.ForeColor = Color.BlueViolet;
                    }
                    else
                    {
                        t.ForeColor = SystemColors.ControlText;
                    }
                }
            }

        }

        /// <summary>
        /// Colors the order list's label or tab. Red means _CheckExistOrderStatus found an accepted
        /// order when given Global.UserId and 0. Failing that, magenta means it found one when
        /// given an empty user and 3. Otherwise the default colors return. The label is used first;
        /// without one the tab is used.
        /// </summary>
        private void UC_UserControlPW_evOrderListChanged(object sender)
        {
            if (sender != null && sender.GetType() == typeof(UC_OrdersList))
            {
                ToolStripLabel tsl = _GetToolStrip((UserControl)sender);
                if (tsl != null)
                {
                    if (((UC_OrdersList)sender)._CheckExistOrderStatus(EnumOrderStatus.Accepted, Global.UserId, 0d))
                    {
                        tsl.BackColor = Color.Red;
                        tsl.ForeColor = Color.White;
                    }
                    else
                    {
                        if (((UC_OrdersList)sender)._CheckExistOrderStatus(EnumOrderStatus.Accepted, "", 3d))
                        {
                            tsl.BackColor = Color.Magenta;
                            tsl.ForeColor = Color.White;
                        }
                        else
                        {
                            tsl.BackColor = SystemColors.ButtonFace;
                            tsl.ForeColor = Color.Black;
                        }
                    }
                }
                else
                {
                    TabPage tabPage = _GetTabPage((UserControl)sender);

                    if (tabPage != null)
                    {
                        // The old color is kept so the tab host is invalidated only on a change,
                        // because owner-drawn tabs pick up BackColor only when they redraw.
                        Color oldColor = tabPage.BackColor;
                        if (((UC_OrdersList)sender)._CheckExistOrderStatus(EnumOrderStatus.Accepted, Global.UserId, 0d))
                        {
                            tabPage.BackColor = Color.Red;
                            tabPage.ForeColor = Color.White;
                        }
                        else if (((UC_OrdersList)sender)._CheckExistOrderStatus(EnumOrderStatus.Accepted, "", 3d))
                        {
                            tabPage.BackColor = Color.Magenta;
                            tabPage.ForeColor = Color.White;
                        }
                        else
                        {
                            tabPage.BackColor = SystemColors.ButtonFace;
                            tabPage.ForeColor = Color.Black;
                        }

                        if (oldColor != tabPage.BackColor)
                        {
                            if(tabPage.Parent != null)
                                tabPage.Parent.Invalidate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the organization list gold when any organization status entry has a tariff above
        /// level 1, stopping at the first one found; null entries are skipped. The label is used
        /// first; without one the tab is recolored, and the tab host is redrawn only on a color
        /// change.
        /// </summary>
        private void UC_UserControlPW_OrganizationStatusListChanged(object sender)
        {
            if (sender != null && sender.GetType() == typeof(UCOnlineObject) && ((UCOnlineObject)sender).DbObjectType == EnumDBObjectType.Organization)
            {
                bool _exists = false;

                foreach (OrganizationStatus item in ListOrganizationStatus.FindAll())
                {
                    if (item == null) continue;

                    OrganizationTariff oTariff = item.Organization.Tariff;
                    if (oTariff != null && oTariff.TariffLevelId > 1)
                    {
                        _exists = true;
                        break;
                    }
                }

                ToolStripLabel tsl = _GetToolStrip((UserControl)sender);
                if (tsl != null)
                {
                    if (_exists)
                    {
                        tsl.BackColor = Color.Gold;
                        tsl.ForeColor = Color.Black;
                    }
                    else
                    {
                        tsl.BackColor = SystemColors.ButtonFace;
                        tsl.ForeColor = Color.Black;
                    }
                }
                else
                {
                    TabPage tabPage = _GetTabPage((UserControl)sender);

                    if (tabPage != null)
                    {
                        Color oldColor = tabPage.BackColor;
                        if (_exists)
                        {
                            tabPage.BackColor = Color.Gold;
                            tabPage.ForeColor = Color.Black;
                        }
                        else
                        {
                            tabPage.BackColor = SystemColors.ButtonFace;
                            tabPage.ForeColor = Color.Black;
                        }

                        if (oldColor != tabPage.BackColor && tabPage.Parent != null)
                        {
                            tabPage.Parent.Invalidate();
                        }
                    }
                }
            }
            else if (sender != null && sender.GetType() == typeof(UCOnlineObject) && ((UCOnlineObject)sender).DbObjectType == EnumDBObjectType.Organization)
            {
                bool _exists = false;

                foreach (var item in ListOrganization.Get())
                {
                    if (item == null) continue;

                    OrganizationTariff oTariff = item.Tariff;
                    if (oTariff != null && oTariff.TariffLevelId > 1)
                    {
                        _exists = true;
                        break;
                    }
                }

                ToolStripLabel tsl = _GetToolStrip((UserControl)sender);
                if (tsl != null)
                {
                    if (_exists)
                    {
                        tsl.BackColor = Color.Gold;
                        tsl.ForeColor = Color.Black;
                    }
                    else
                    {
                        tsl.BackColor = SystemColors.ButtonFace;
                        tsl.ForeColor = Color.Black;
                    }
                }
                else
                {
                    TabPage tabPage = _GetTabPage((UserControl) sender);

                    if (tabPage != null)
                    {
                        Color oldColor = tabPage.BackColor;
                        if (_exists)
                        {
                            tabPage.BackColor = Color.Gold;
                            tabPage.ForeColor = Color.Black;
                        }
                        else
                        {
                            tabPage.BackColor = SystemColors.ButtonFace;
                            tabPage.ForeColor = Color.Black;
                        }

                        if (oldColor != tabPage.BackColor && tabPage.Parent != null)
                        {
                            tabPage.Parent.Invalidate();
                        }
                    }
                }
            }
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private ToolStrip tS_Control;
        private ToolStripLabel tSL_Caption;
        private ToolStripDropDownButton tSDDB_State;
        private ToolStripMenuItem toolStripMenuItem1;

        /// <summary>
        /// Disposes the designer's component container when disposing explicitly, then lets the
        /// base class release the control.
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
        /// Designer layout. panelMain is added before tS_Control; docking handles the later-added
        /// strip first, so it takes the top edge and panelMain fills the rest. Enter and KeyDown
        /// are wired here, and toolStripMenuItem1 is dropped when Init clears the mode drop-down.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new Panel();
            this.tS_Control = new ToolStrip();
            this.tSL_Caption = new ToolStripLabel();
            this.tSDDB_State = new ToolStripDropDownButton();
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.tS_Control.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BackColor = SystemColors.Control;
            this.panelMain.BorderStyle = BorderStyle.Fixed3D;
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(3, 28);
            this.panelMain.Margin = new Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(453, 366);
            this.panelMain.TabIndex = 1;
            // 
            // tS_Control
            // 
            this.tS_Control.GripStyle = ToolStripGripStyle.Hidden;
            this.tS_Control.Items.AddRange(new ToolStripItem[] {
            this.tSL_Caption,
            this.tSDDB_State});
            this.tS_Control.Location = new Point(3, 3);
            this.tS_Control.Name = "tS_Control";
            this.tS_Control.Padding = new Padding(0);
            this.tS_Control.RenderMode = ToolStripRenderMode.System;
            this.tS_Control.Size = new Size(453, 25);
            this.tS_Control.TabIndex = 3;
            // 
            // tSL_Caption
            // 
            this.tSL_Caption.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.tSL_Caption.ForeColor = SystemColors.ActiveCaptionText;
            this.tSL_Caption.Name = "tSL_Caption";
            this.tSL_Caption.Size = new Size(93, 22);
            this.tSL_Caption.Text = "toolStripLabel1";
            // 
            // tSDDB_State
            // 
            this.tSDDB_State.Alignment = ToolStripItemAlignment.Right;
            this.tSDDB_State.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tSDDB_State.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem1});
            this.tSDDB_State.ImageTransparentColor = Color.Magenta;
            this.tSDDB_State.Name = "tSDDB_State";
            this.tSDDB_State.Size = new Size(13, 22);
            this.tSDDB_State.Text = "toolStripDropDownButton1";
            this.tSDDB_State.ToolTipText = "Auto hide";
            this.tSDDB_State.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.tSDDB_State_DropDownItemClicked);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(146, 22);
            this.toolStripMenuItem1.Text = "Auto hide";
            // 
            // UC_UserControlPW
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.tS_Control);
            this.ForeColor = SystemColors.ControlText;
            this.Name = "UC_UserControlPW";
            this.Padding = new Padding(3);
            this.Size = new Size(459, 397);
            this.Enter += new EventHandler(this.UC_UserControlPW_Enter);
            this.KeyDown += new KeyEventHandler(this.OnKeyDown);
            this.tS_Control.ResumeLayout(false);
            this.tS_Control.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
