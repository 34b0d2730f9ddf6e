/*
 * Declares a WinForms user control: its working state and the child controls it arranges across
 * left and right tab pages for order, filter, payment, history, message and driver data. The
 * constructor calls InitializeComponent, then Init only when running outside the designer, and
 * creates a TopInfoPresenter last. Init builds an order-list control, subscribes it with a
 * one-hour span, and hooks ListMessage.OnChange. From then on, every change to that message list
 * reloads messages using the context kept in the sMessage* fields and stOrder, so that context
 * must be set before messages can be shown for a particular order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using DevComponents.DotNetBar;
using SysaZa;
using CYVADEX.Core;
using CYVADEX.App;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Events;
using CYVADEX.Forms;
using Microsoft.Win32;

using System.Windows;


using CYVADEX.UserControls;
using PhonePatternComparer = cyvadex.core.Data.PhonePatternComparer;
namespace CYVADEX.UserControls {
    public partial class UCTopInfo : UserControl {

        /// <summary>
        /// Order id for the history view; it starts empty.
        /// </summary>
        private string sHistoryOrderId = "";
        /// <summary>
        /// The from and to addresses start as fresh OrderAddress instances rather than null, so
        /// code can read them before any order is loaded.
        /// </summary>
        private OrderAddress stAddressFrom = new OrderAddress();
        private OrderAddress stAddressTo = new OrderAddress();
        /// <summary>
        /// These two ids start at "-1" rather than empty, unlike the other id strings here, so
        /// their first value is distinct from an empty one.
        /// </summary>
        private string sOrderListPhoneId = "-1";
        private string sOrderListOfficeCallId = "-1";
        private string sPayOrderId = "";
        /// <summary>
        /// Both parking lists are readonly: the list objects stay the same for the control's
        /// lifetime, and only their contents change.
        /// </summary>
        private readonly List<_ST_DriverParking> listDriverParking = new List<_ST_DriverParking>();
        private readonly List<_ST_DriverParking> listDriverParkingJSON = new List<_ST_DriverParking>();

        /// <summary>
        /// One context menu is created per control instance and kept for its whole life.
        /// </summary>
        private readonly ContextMenuStrip cmenu = new ContextMenuStrip();


        /// <summary>
        /// Staff id; it starts empty.
        /// </summary>
        private string sStaffId = "";


        /// <summary>
        /// Context for _List_Message_OnChange: these four ids, with stOrder, are passed to
        /// RefreshMessage each time the message list changes. Until they are set, they are all
        /// empty strings.
        /// </summary>
        private string sMessageOrderId = "";
        private string sMessageDriverId = "";
        private string sMessageUserId = "";
        private string sMessageCityId = "";

        /// <summary>
        /// Null until an order is assigned; it is passed as-is to RefreshMessage.
        /// </summary>
        private Order stOrder;
        private PCZMQGetCallContext.Answer CallContext;

        /// <summary>
        /// Starts as Transparent, meaning no highlight colour until one is set.
        /// </summary>
        private Color colorTabPageMessage = Color.Transparent;

        /// <summary>
        /// Phone and address id for the bad-story data; both start empty and are filled separately.
        /// </summary>
        private string sBadStoryPhone = "";
        private string sBadStoryAddressId = "";
        /// <summary>
        /// Readonly list objects for filtered streets and addresses and bad-story entries; only
        /// their contents change.
        /// </summary>
        private readonly List<object> listFilterStreet = new List<object>();
        private readonly List<object> listFilterAddress = new List<object>();
        private readonly List<PhoneBadStory> listPhoneBadStory = new List<PhoneBadStory>();

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool bSetDriverWorking;

        /// <summary>
        /// Holds the enum's zero value until it is assigned.
        /// </summary>
        private _ET_MainFormMode etMode;

        private Order stOrderListOrder;

        /// <summary>
        /// False at construction.
        /// </summary>
        private bool bInit;
        /// <summary>
        /// Created only in Init, so it stays null when the control is built in the designer.
        /// </summary>
        UC_OrdersList ucOrderList;
        _JSON_PCGetGenerateDriverQueueForOrder jsonPCGetGenerateDriverQueueForOrder;
        private _ST_DriverParking stDriverParkingCurrent;
        private bool bMessageRefresh;
        /// <summary>
        /// Public, so code outside the control can read or set it; it defaults to false.
        /// </summary>
        public bool Left_FreezPage;

        private bool bInitCallsign;
        /// <summary>
        /// Public and unset, so null until code outside or inside the control assigns it.
        /// </summary>
        public _ST_LockOrder Lock;
        private _ST_SaleOrderInfo stSaleOrderInfo;
        private PCGetPhoneBadStory pcGetPhoneBadStory;
        /// <summary>
        /// Left at its default, this field is 0, which is None.
        /// </summary>
        private EnumDriverParkingFilter etDriverParkingFilter;

        /// <summary>
        /// Integer counter that defaults to 0.
        /// </summary>
        private int iColoredBirthDate;

        private TopInfoPresenter _presenter;

        private List<OrderHistory> listOrderHistory = new List<OrderHistory>();
        private readonly List<_ST_MainOrderHistory> listMainOrderHistory = new List<_ST_MainOrderHistory>();

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread. It is created disabled, and nothing
        /// here starts it.
        /// </summary>
        private readonly System.Windows.Forms.Timer timerBirthDate = new System.Windows.Forms.Timer();

        /// <summary>
        /// Readonly list of contractor tariffs. The phone id and organization id after it start
        /// empty.
        /// </summary>
        private readonly List<ContractorTariff> listContractorTariff = new List<ContractorTariff>();
        private string sContractorTariffPhoneId = "";
        private string sContractorTariffOrganziationId = "";

        /// <summary>
        /// A non-readonly field, so the list instance itself can be replaced, unlike the readonly
        /// lists above.
        /// </summary>
        private _T_List<_ST_BralaFenItem> cbCitiesList = new _T_List<_ST_BralaFenItem>();

        /// <summary>
        /// Ignores what changed in ListMessage and reloads everything from the stored context.
        /// Before that context is set, the call receives four empty ids and a null order. The final
        /// argument is always an empty string here.
        /// </summary>
        private void _List_Message_OnChange() {
            RefreshMessage(sMessageOrderId, sMessageDriverId, sMessageUserId, sMessageCityId, stOrder, "");
        }

        /// <summary>
        /// Order matters: child controls must exist before Init wires them up, and the presenter is
        /// created after Init.
        /// </summary>
        public UCTopInfo() {
            InitializeComponent();

            // LicenseManager.UsageMode reports design time reliably inside a constructor, which
            // the DesignMode property does not. This guard keeps the data subscription and event
            // hooks from running in the designer.
            if(LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
                Init();
            }
            // Runs in both modes, so a presenter exists even when Init was skipped.
            _presenter = new TopInfoPresenter(this);
        }

        private void Init() {
            // The order list is given the None list type.
            ucOrderList = new UC_OrdersList(_ET_OrderListType.None);
            // The leading zeros make no difference: TimeSpan(0001, 00, 00) is one hour, zero
            // minutes and zero seconds. That span and false go to Subscribe along with the new
            // order list.
            _T_ORACLE_CON.Subscribe(ucOrderList, new TimeSpan(0001, 00, 00), false);

            // After this hook, any change to ListMessage calls RefreshMessage on this control
            // through _List_Message_OnChange.
            ListMessage.OnChange += _List_Message_OnChange;

            // Controls are set up before the context menu.
            Init_Controls();
            Init_CMenu();
        }

        /// <summary>
        /// The type here is the cyvadex.core.Data comparer, chosen by the using alias at the top to
        /// avoid a clash with any other PhonePatternComparer.
        /// </summary>
        private PhonePatternComparer _PhonePatternComparer;

        /// <summary>
        /// Address list paired with the BralaFen control held in the next field.
        /// </summary>
        private _T_List<_ST_BralaFenItem> _listFilterAddresses;

        private CYVADEX.ESTControls.BralaFen _listFilterAddressesTarget;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool AddServiceFlagIsSet;

        /// <summary>
        /// Fields from here down hold child controls. The ones declared public can be read and
        /// changed directly by code outside this control.
        /// </summary>
        private CYVADEX.ESTControls.cSplitContainer sC_OrderInfo;
        private System.Windows.Forms.Panel panel_OILeft;
        private System.Windows.Forms.Panel panel_OIRight;
        private System.Windows.Forms.TabControl tabControl_Left;
        private System.Windows.Forms.TabPage tp_Order;
        private CYVADEX.ESTControls.BralaFen CYVADEX_cb_Organization;
        private System.Windows.Forms.TabPage tp_ExtFilter;
        /// <summary>
        /// The ExtFilter_ controls are the filter inputs: date and time bounds, phone, order id,
        /// streets and houses, tariff, callsign, office, dispatcher, operator, service and maximum
        /// count, plus check boxes for cancelled, closed and current orders.
        /// </summary>
        private CYVADEX.ESTControls.EST_MaskedDatePicker ExtFilter_DateEnd;
        private CYVADEX.ESTControls.EST_MaskedDatePicker ExtFilter_DateBegin;
        private System.Windows.Forms.Label label_ExtFilterBegin;
        private System.Windows.Forms.Label label_ExtFilterEnd;
        private CYVADEX.ESTControls.EST_TextBox ExtFilter_PhoneNumber;
        private System.Windows.Forms.Button ApplyExtFilter;
        private CYVADEX.ESTControls.EST_CheckBox ExtFilter_CancelOrders;
        private CYVADEX.ESTControls.EST_CheckBox ExtFilter_CloseOrders;
        private CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_CustomerFirstName;
        private CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_To;
        private CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_From;
        private CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_AddressInfo;
        private CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_OrderInfo;
        private CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_PhoneNum;
        private CYVADEX.ESTControls.EST_TextBox ExtFilter_TimeBegin;
        private CYVADEX.ESTControls.EST_TextBox ExtFilter_TimeEnd;
        private CYVADEX.ESTControls.BralaFen ExtFilter_StreetTo;
        private CYVADEX.ESTControls.BralaFen ExtFilter_StreetFrom;
        private CYVADEX.ESTControls.EST_TextBox ExtFilter_MaxCount;
        private System.Windows.Forms.TabControl tabControl_Right;
        private System.Windows.Forms.TabPage tp_Addition;
        private System.Windows.Forms.TabPage tp_Payment;
        private System.Windows.Forms.TabPage tp_History;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// A public status pair: an EST_TextBox and a plain TextBox named for the order status.
        /// </summary>
        public CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_OrderStatus;
        public System.Windows.Forms.TextBox tb_OrderStatus;
        public CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_PhoneIncome;
        private System.Windows.Forms.PictureBox pB_DriverStatus;
        public CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_OrderTimeOn;
        public System.Windows.Forms.TextBox tb_OrderId;
        public CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_Callsign;
        public CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_OrderAccept;
        public System.Windows.Forms.Label label_AutoInfo;
        private System.Windows.Forms.DataGridView dGV_OrderHistory;
        private CYVADEX.ESTControls.BralaFen ExtFilter_Tarif;
        private CYVADEX.ESTControls.EST_TextBox ExtFilter_CallsignName;
        private CYVADEX.ESTControls.BralaFen ExtFilter_HouseFrom;
        private CYVADEX.ESTControls.BralaFen ExtFilter_HouseTo;
        private System.Windows.Forms.ComboBox ExtFilter_Office;
        private System.Windows.Forms.ComboBox ExtFilter_Dispatcher;
        private System.Windows.Forms.ComboBox ExtFilter_Operator;
        public CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_Office;
        private CYVADEX.ESTControls.EST_CheckBox ExtFilter_CurrentOrders;
        private System.Windows.Forms.TabPage tp_OrderList;
        /// <summary>
        /// Check box for the right side; Left_FreezPage is the public flag named for the left side.
        /// </summary>
        private System.Windows.Forms.CheckBox cB_FreezPage_Right;
        private System.Windows.Forms.ComboBox ExtFilter_Service;
        public CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_Price;
        public CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_WayTime;
        private System.Windows.Forms.ToolTip toolTipMgr;
        private CYVADEX.ESTControls.EST_TextBox ExtFilter_OrderId;
        private System.Windows.Forms.TextBox tb_TradeInfo;
        private System.Windows.Forms.DataGridView dGV_OrderPay;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox tb_Canceled;
        private System.Windows.Forms.Label label_Cancelled;
        private System.Windows.Forms.TextBox tb_Closed;
        private System.Windows.Forms.Label label_Closed;
        private System.Windows.Forms.Panel panel_orders;
        /// <summary>
        /// Five labels numbered 1 to 5, each named for driver parking.
        /// </summary>
        private System.Windows.Forms.Label label_DriverParking1;
        private System.Windows.Forms.Label label_DriverParking5;
        private System.Windows.Forms.Label label_DriverParking4;
        private System.Windows.Forms.Label label_DriverParking3;
        private System.Windows.Forms.Label label_DriverParking2;
        public CYVADEX.ESTControls.EST_TextBox cyvadex_tb_ClientTransferSum;
        private System.Windows.Forms.TabPage tp_DriverInfo;
        private System.Windows.Forms.PictureBox pB_StaffPhoto;
        private System.Windows.Forms.Label label_FIO;
        private System.Windows.Forms.Label label_StaffInfo;
        private System.Windows.Forms.Label label_Balance;
        private System.Windows.Forms.Label label_Account;
        private System.Windows.Forms.Label label_PDA;
        private System.Windows.Forms.PictureBox pB_Radio;
        public CYVADEX.ESTControls.EST_TextBox cyvadex_tb_ClientBalanceWithOrders;
        public System.Windows.Forms.Label label_AddressFromArea;
        private CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_CarClass;
        public System.Windows.Forms.Label label_OfficeCall_Tip;
        /// <summary>
        /// Combo box for office calls; ExtFilter_OfficeCall is the matching filter input.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_OfficeCall;
        private System.Windows.Forms.Label label_OfficeCall_F10;
        private System.Windows.Forms.ComboBox ExtFilter_OfficeCall;
        private CYVADEX.ESTControls.EST_MaskedDatePicker cyvaDex_MaskedDatePicker1;
        /// <summary>
        /// Messages page: a grid for the messages and a tool strip holding a read button.
        /// </summary>
        private System.Windows.Forms.TabPage tp_Message;
        private System.Windows.Forms.DataGridView dGV_Message;
        private System.Windows.Forms.ToolStrip toolStripMessage;
        private System.Windows.Forms.ToolStripButton toolStripButtonMessageRead;
        private System.Windows.Forms.Label label_Rate;
        private System.Windows.Forms.TabPage tp_BadStory;
        private System.Windows.Forms.DataGridView dGV_BadStory;
        public System.Windows.Forms.Label label_OfficeCall;
        private CYVADEX.ESTControls.BralaFen CYVADEX_cb_City;
        /// <summary>
        /// Three buttons named for the client's alternative mobile, mobile and home phones.
        /// </summary>
        private System.Windows.Forms.Button button_PhoneMobileAltenative;
        private System.Windows.Forms.Button button_PhoneMobile;
        private System.Windows.Forms.Button button_PhoneHome;
        private System.Windows.Forms.TabPage tp_Auto;
        private System.Windows.Forms.Label label_CarModel;
        private System.Windows.Forms.Label label_CarBrand;
        private System.Windows.Forms.PictureBox pB_CarPhoto;
        private System.Windows.Forms.Label label_CarColor;
        private System.Windows.Forms.Label label_CarRegnum;
        private System.Windows.Forms.Label label_CarYear;
        private System.Windows.Forms.Label label_CarName;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.Label label_Auto;
        private System.Windows.Forms.Button buttonWorkDriverShift;
        private CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_CarKind;
        private System.Windows.Forms.Button button_OrderId;
        private CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_CustomerLastName;
        private CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_CustomerMiddleName;
        private DevComponents.DotNetBar.ButtonX buttonX_ShowOrderOnMap;
        public CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_DownTime;
        private System.Windows.Forms.Button button_FilterDrivers;
        private CYVADEX.ESTControls.BralaFen CYVADEX_cb_Gender;
        public CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_Distance;
        private CYVADEX.ESTControls.EST_TextBox CYVADEX_tb_Email;
        private System.Windows.Forms.PictureBox pB_Service;
        /// <summary>
        /// Table layout for the client's properties, such as gender, e-mail and birth date.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlp_client_properties;
        private System.Windows.Forms.TabPage tp_AdditionalServices;
        private System.Windows.Forms.Label label_AdditionalServices;
        private System.Windows.Forms.DataGridView dGV_AdditionalServices;
        private System.Windows.Forms.Label label_DriverCity;
        private CYVADEX.ESTControls.EST_MaskedDatePicker CYVADEX_dp_ClientBirthDate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Map button for the driver; buttonX_ShowOrderOnMap is the one for the order.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX bShowDriverOnMap;
    }
}
