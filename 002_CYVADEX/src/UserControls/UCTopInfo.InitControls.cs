/*
 * Prepares every child control of the order-information panel for use: it sets tooltips,
 * subscribes event handlers, attaches input-restriction patterns, tags fields and tab pages, and
 * builds the grid columns. Most order fields share the same cyvadex_Control_Enter and
 * cyvadex_Control_Leave handlers, and many share cyvadex_Control_ChoiceComplete. An EST_ObjectTag
 * in each field's Tag records which order component the field edits. Some steps must run in a set
 * order: phone patterns are loaded and then sorted, and the filter date range is read from the
 * database clock before the filter fields are filled. At the end the client-field layout is chosen
 * from Mode, and the driver-filter button image is chosen from saved settings.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using cyvadex.core.Enums;
using CYVADEX.Forms;
using CYVADEX.Core;
using CYVADEX.App;
using CYVADEX.ESTControls;

using LocalizationStrings;

namespace CYVADEX.UserControls
{
	/// <summary>
	/// Description of UC_TopInfo.
	/// </summary>
	public partial class UCTopInfo : UserControl
	{
		/// <summary>
		/// Sets up the panel's controls. It is meant to run once, because each run subscribes the
		/// handlers again and adds the grid columns again. The history grid is the only one cleared
		/// before its columns are added.
		/// </summary>
		void Init_Controls()
		{
			// tooltips
			toolTipMgr.SetToolTip(label_Closed, "Общее количество завершенных заказов за всю историю клиента");
			toolTipMgr.SetToolTip(label_Cancelled, "Общее количество отмененных заказов за всю историю клиента");
			toolTipMgr.SetToolTip(tb_Closed, "Общее количество завершенных заказов за всю историю клиента");
			toolTipMgr.SetToolTip(tb_Canceled, "Общее количество отмененных заказов за всю историю клиента");
			toolTipMgr.SetToolTip(tp_OrderList, "Список заказов включает крайний заказ, если он был сделан в течение последнего месяца, а также все заказы за сутки до него.");
			
			// pages drawing
			tabControl_Right.DrawMode = TabDrawMode.OwnerDrawFixed;
			// With OwnerDrawFixed the tab control no longer paints its own headers.
			// tabControl_Right_DrawItem must paint them, or the right-side tabs show no captions.
			tabControl_Right.DrawItem += new DrawItemEventHandler(tabControl_Right_DrawItem);
			
			// общее
			this.MouseLeave += new EventHandler(UC_TopInfo_MouseLeave);
			
			// Tracks the mouse over the left panel. Together with the MouseLeave handler above, it
			// lets the control react when the pointer moves within or out of that area.
			panel_OILeft.MouseMove += new MouseEventHandler(panel_OILeft_MouseMove);
			
			
			
			// позывной
			CYVADEX_tb_Callsign.Enter += new EventHandler(cyvadex_Control_Enter);
			CYVADEX_tb_Callsign.Leave += new EventHandler(cyvadex_Control_Leave);
			CYVADEX_tb_Callsign.KeyDown += new KeyEventHandler(cyvadexTB_Callsign_KeyDown);
			CYVADEX_tb_Callsign.Validating += new System.ComponentModel.CancelEventHandler(estTB_Callsign_Validating);
			CYVADEX_tb_Callsign.TextChanged += new EventHandler(estTB_Callsign_TextChanged);
			// Allows one to four digits, so "7" and "1234" match and "12345" does not. The second
			// constructor argument is passed exactly as it is used elsewhere in this method.
			CYVADEX_tb_Callsign.RxList = new List<_ST_Regex>() { new _ST_Regex("^\\d{1,4}$", false), }; // ограниченный Regex-список для Callsign
			// оплата
			CYVADEX_tb_Price.Tag = new EST_ObjectTag(_ET_OrderComponents.PaySum);
			CYVADEX_tb_Price.Enter += new EventHandler(cyvadex_Control_Enter);
			CYVADEX_tb_Price.Leave += new EventHandler(cyvadex_Control_Leave);
			CYVADEX_tb_Price.evChoiceComplete += new _EH_ControlChoiceComplete(cyvadex_Control_ChoiceComplete);
			// телефон
			CYVADEX_tb_PhoneNum.Tag = new EST_ObjectTag(_ET_OrderComponents.Phone);
			CYVADEX_tb_PhoneNum.Enter += new EventHandler(cyvadex_Control_Enter);
			// Multicast delegates run in subscription order, so cyvadex_Control_Enter runs before
			// EST_tB_PhoneNum_Enter each time the phone field gets focus.
			CYVADEX_tb_PhoneNum.Enter += new EventHandler(EST_tB_PhoneNum_Enter);
			CYVADEX_tb_PhoneNum.Leave += new EventHandler(cyvadex_Control_Leave);
			CYVADEX_tb_PhoneNum.PreviewKeyDown += new PreviewKeyDownEventHandler(est_Control_PreviewKeyDown);
			CYVADEX_tb_PhoneNum.evChoiceComplete += new _EH_ControlChoiceComplete(cyvadex_Control_ChoiceComplete);
			// Fills the phone field's PhList from stOrder. This must come before the Sort on the
			// next line, or the sort has nothing to order.
			PopulatePhoneNumberPatterns(stOrder);
			// Orders the loaded patterns with PhonePatternComparer. Any pattern added to PhList
			// after this line is left outside that order.
			CYVADEX_tb_PhoneNum.PhList.Sort(new PhonePatternComparer());
			CYVADEX_tb_PhoneNum.TextChanged += new EventHandler(EST_tB_PhoneNum_TextChanged);
			// имя
			CYVADEX_tb_CustomerFirstName.Tag = new EST_ObjectTag(_ET_OrderComponents.CustomerFirstName);
			CYVADEX_tb_CustomerFirstName.Enter += new EventHandler(cyvadex_Control_Enter);
			CYVADEX_tb_CustomerFirstName.Leave += new EventHandler(cyvadex_Control_Leave);
			CYVADEX_tb_CustomerFirstName.evChoiceComplete += new _EH_ControlChoiceComplete(cyvadex_Control_ChoiceComplete);
			// The same FirstCapital KeyPress handler is attached to the first, middle and last
			// name fields, so all three format typed text the same way.
			CYVADEX_tb_CustomerFirstName.KeyPress += new KeyPressEventHandler(EST_tB_KeyPress_FirstCapital);
			// отчество
			CYVADEX_tb_CustomerMiddleName.Tag = new EST_ObjectTag(_ET_OrderComponents.CustomerMiddleName);
			CYVADEX_tb_CustomerMiddleName.Enter += new EventHandler(cyvadex_Control_Enter);
			CYVADEX_tb_CustomerMiddleName.Leave += new EventHandler(cyvadex_Control_Leave);
			CYVADEX_tb_CustomerMiddleName.evChoiceComplete += new _EH_ControlChoiceComplete(cyvadex_Control_ChoiceComplete);
			CYVADEX_tb_CustomerMiddleName.KeyPress += new KeyPressEventHandler(EST_tB_KeyPress_FirstCapital);
			// фамилия
			CYVADEX_tb_CustomerLastName.Tag = new EST_ObjectTag(_ET_OrderComponents.CustomerLastName);
			CYVADEX_tb_CustomerLastName.Enter += new EventHandler(cyvadex_Control_Enter);
			// As with the phone field, the shared Enter handler runs first and then the
			// field-specific one.
			CYVADEX_tb_CustomerLastName.Enter += new EventHandler(EST_tB_CustomerLastName_Enter);
			CYVADEX_tb_CustomerLastName.Leave += new EventHandler(cyvadex_Control_Leave);
			CYVADEX_tb_CustomerLastName.evChoiceComplete += new _EH_ControlChoiceComplete(cyvadex_Control_ChoiceComplete);
			CYVADEX_tb_CustomerLastName.KeyPress += new KeyPressEventHandler(EST_tB_KeyPress_FirstCapital);
			// день рождения
			CYVADEX_dp_ClientBirthDate.Tag = new EST_ObjectTag(_ET_OrderComponents.CustomerBirthDate);
			CYVADEX_dp_ClientBirthDate.Enter += new EventHandler(cyvadex_Control_Enter);
			CYVADEX_dp_ClientBirthDate.Leave += new EventHandler(cyvadex_Control_Leave);
			CYVADEX_dp_ClientBirthDate.evChoiceComplete += new _EH_ControlChoiceComplete(cyvadex_Control_ChoiceComplete);
			// для отображения ДР в виде иконки рядом с полем ввода таймер
			timerBirthDate.Interval = 500;
			timerBirthDate.Tick += new EventHandler(timerBirthDate_Tick);
			// The timer starts as soon as the controls are initialised, so timerBirthDate_Tick
			// runs repeatedly from this point on.
			timerBirthDate.Start();
			// email
			CYVADEX_tb_Email.Tag = new EST_ObjectTag(_ET_OrderComponents.CustomerEmail);
			CYVADEX_tb_Email.Enter += new EventHandler(cyvadex_Control_Enter);
			CYVADEX_tb_Email.Leave += new EventHandler(cyvadex_Control_Leave);
			// A Validating handler can set CancelEventArgs.Cancel to keep focus in the email field
			// until its content is accepted.
			CYVADEX_tb_Email.Validating += new System.ComponentModel.CancelEventHandler(EST_tb_Email_Validating);
			CYVADEX_tb_Email.evChoiceComplete += new _EH_ControlChoiceComplete(cyvadex_Control_ChoiceComplete);
			// пол
			CYVADEX_cb_Gender.ShowListIcon = false;
			// The blank item with value -1 goes first, so index 0 means no gender is chosen. The
			// two real options follow with values 0 and 1.
			CYVADEX_cb_Gender.Items.Add(new _ST_BralaFenItem("", -1));
			CYVADEX_cb_Gender.Items.Add(new _ST_BralaFenItem(CommonStrings.SEX_0, 0));
			CYVADEX_cb_Gender.Items.Add(new _ST_BralaFenItem(CommonStrings.SEX_1, 1));
			CYVADEX_cb_Gender.Tag = new EST_ObjectTag(_ET_OrderComponents.CustomerGender);
			CYVADEX_cb_Gender.Enter += new EventHandler(cyvadex_Control_Enter);
			CYVADEX_cb_Gender.Leave += new EventHandler(cyvadex_Control_Leave);
			CYVADEX_cb_Gender.evChoiceComplete += new _EH_ControlChoiceComplete(cyvadex_Control_ChoiceComplete);
			// организация
			CYVADEX_cb_Organization.Tag = new EST_ObjectTag(_ET_OrderComponents.Tariff);
			CYVADEX_cb_Organization.Enter += new EventHandler(cyvadex_Control_Enter);
			CYVADEX_cb_Organization.Leave += new EventHandler(cyvadex_Control_Leave);
			CYVADEX_cb_Organization.evChoiceComplete += new _EH_ControlChoiceComplete(cyvadex_Control_ChoiceComplete);
			// The combo gets both a selection-change and a text-change handler, so choosing from
			// the list and typing free text are handled separately.
			CYVADEX_cb_Organization.evSelectedIndexChanged += new EventHandler(EST_cB_Tariff_evSelectedIndexChanged);
			CYVADEX_cb_Organization.TextChanged += new EventHandler(EST_cB_Tariff_TextChanged);
			CYVADEX_cb_Organization.AutoShow = true;
			// OfficeCall
			comboBox_OfficeCall.Tag = new EST_ObjectTag(_ET_OrderComponents.OfficeCall);
			comboBox_OfficeCall.Enter += new EventHandler(cyvadex_Control_Enter);
			comboBox_OfficeCall.Leave += new EventHandler(cyvadex_Control_Leave);
			comboBox_OfficeCall.SelectedIndexChanged += new EventHandler(comboBox_OfficeCall_SelectedIndexChanged);
			
			// left side
			tp_Order.Tag = EnumOrderInfoPageTypeLeft.Order;
			tp_ExtFilter.Tag = EnumOrderInfoPageTypeLeft.ExtFilter;
			tp_BadStory.Tag = EnumOrderInfoPageTypeLeft.BadStory;
			tp_OrderList.Tag = EnumOrderInfoPageTypeLeft.OrderList;
			// right side
			tp_Addition.Tag = _ET_OrderInfoPageType_Right.Addition;
			tp_Payment.Tag = _ET_OrderInfoPageType_Right.Payment;
			tp_History.Tag = _ET_OrderInfoPageType_Right.History;
			// When the user lacks the ACCESS_LOG_GET right, the History page is detached from its
			// tab control by setting Parent to null. Its Tag above is still set, and all later
			// steps run either way.
			if (!Access.CheckAction(EnumDBAction.ACCESS_LOG_GET))
				tp_History.Parent = null;
			tp_DriverInfo.Tag = _ET_OrderInfoPageType_Right.DriverInfo;
			tp_Message.Tag = _ET_OrderInfoPageType_Right.Message;
			tp_Auto.Tag = _ET_OrderInfoPageType_Right.Auto;
			tp_AdditionalServices.Tag = _ET_OrderInfoPageType_Right.AdditionalService;
			
			// index is reused for every grid that adds columns by name. It always holds the
			// position returned by the latest Columns.Add.
			int index = 0;

			// dGV_OrderInfoPay

			#region создание колонок dGV_OrderPay

			index = dGV_OrderPay.Columns.Add(_T_Options.CN_ORDER_PAY_DT.Name, _T_Options.CN_ORDER_PAY_DT.Name);
			dGV_OrderPay.Columns[index].ToolTipText = _T_Options.CN_ORDER_PAY_DT.ToolTipText;
			dGV_OrderPay.Columns[index].Width = _T_Options.CN_ORDER_PAY_DT.Width;
			dGV_OrderPay.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			index = dGV_OrderPay.Columns.Add(_T_Options.CN_ORDER_PAY_PAY_TYPE.Name, _T_Options.CN_ORDER_PAY_PAY_TYPE.Name);
			dGV_OrderPay.Columns[index].ToolTipText = _T_Options.CN_ORDER_PAY_PAY_TYPE.ToolTipText;
			dGV_OrderPay.Columns[index].Width = _T_Options.CN_ORDER_PAY_PAY_TYPE.Width;
			dGV_OrderPay.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			index = dGV_OrderPay.Columns.Add(_T_Options.CN_ORDER_PAY_PAY_SUM.Name, _T_Options.CN_ORDER_PAY_PAY_SUM.Name);
			dGV_OrderPay.Columns[index].ToolTipText = _T_Options.CN_ORDER_PAY_PAY_SUM.ToolTipText;
			dGV_OrderPay.Columns[index].Width = _T_Options.CN_ORDER_PAY_PAY_SUM.Width;
			dGV_OrderPay.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			// The pay-sum column is right-aligned, and its Tag records that its values are double.
			// It is the only payment column given a type Tag.
			dGV_OrderPay.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dGV_OrderPay.Columns[index].Tag = typeof(double);
			
			index = dGV_OrderPay.Columns.Add(_T_Options.CN_ORDER_PAY_CONTRACTOR_NAME.Name, _T_Options.CN_ORDER_PAY_CONTRACTOR_NAME.Name);
			dGV_OrderPay.Columns[index].ToolTipText = _T_Options.CN_ORDER_PAY_CONTRACTOR_NAME.ToolTipText;
			dGV_OrderPay.Columns[index].Width = _T_Options.CN_ORDER_PAY_CONTRACTOR_NAME.Width;
			dGV_OrderPay.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			index = dGV_OrderPay.Columns.Add(_T_Options.CN_ORDER_PAY_PAY_TEXT.Name, _T_Options.CN_ORDER_PAY_PAY_TEXT.Name);
			dGV_OrderPay.Columns[index].ToolTipText = _T_Options.CN_ORDER_PAY_PAY_TEXT.ToolTipText;
			dGV_OrderPay.Columns[index].Width = _T_Options.CN_ORDER_PAY_PAY_TEXT.Width;
			dGV_OrderPay.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			index = dGV_OrderPay.Columns.Add(_T_Options.CN_ORDER_PAY_USER.Name, _T_Options.CN_ORDER_PAY_USER.Name);
			dGV_OrderPay.Columns[index].ToolTipText = _T_Options.CN_ORDER_PAY_USER.ToolTipText;
			dGV_OrderPay.Columns[index].Width = _T_Options.CN_ORDER_PAY_USER.Width;
			dGV_OrderPay.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			index = dGV_OrderPay.Columns.Add(_T_Options.CN_ORDER_PAY_ORGANIZATION_NAME.Name, _T_Options.CN_ORDER_PAY_ORGANIZATION_NAME.Name);
			dGV_OrderPay.Columns[index].ToolTipText = _T_Options.CN_ORDER_PAY_ORGANIZATION_NAME.ToolTipText;
			dGV_OrderPay.Columns[index].Width = _T_Options.CN_ORDER_PAY_ORGANIZATION_NAME.Width;
			dGV_OrderPay.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;

			//by default sort by date desc
			dGV_OrderPay.Sort(dGV_OrderPay.Columns[_T_Options.CN_ORDER_PAY_DT.Name], System.ComponentModel.ListSortDirection.Descending);
			#endregion
			
			#region создание колонок dGV_OrderHistory
			// key here plays the same role as index does for the other grids.
			int key = 0;
			// Clearing first means the history grid holds exactly the six columns added below,
			// whatever was there before.
			dGV_OrderHistory.Columns.Clear();


			key = dGV_OrderHistory.Columns.Add(_T_Options.CN_ORDER_HISTORY_ORGANIZATION.Name, _T_Options.CN_ORDER_HISTORY_ORGANIZATION.Name);
			dGV_OrderHistory.Columns[key].Width = _T_Options.CN_ORDER_HISTORY_ORGANIZATION.Width;

			key = dGV_OrderHistory.Columns.Add(_T_Options.CN_ORDER_HISTORY_DATE_TIME.Name, _T_Options.CN_ORDER_HISTORY_DATE_TIME.Name);
			dGV_OrderHistory.Columns[key].Width = _T_Options.CN_ORDER_HISTORY_DATE_TIME.Width;

			// The end-state column is built as an image column. It is added as an object because
			// Columns.Add(name, header) would create a text column.
			var _t_HistoryIconCol = new DataGridViewImageColumn();
			_t_HistoryIconCol.Name = _T_Options.CN_ORDER_HISTORY_STATE_END.Name;
			_t_HistoryIconCol.HeaderText = _T_Options.CN_ORDER_HISTORY_STATE_END.Name;
			_t_HistoryIconCol.Width = _T_Options.CN_ORDER_HISTORY_STATE_END.Width;
			// A DataGridViewImageColumn normally draws a placeholder image in empty cells. Setting
			// NullValue to null makes cells without an image show nothing.
			_t_HistoryIconCol.DefaultCellStyle.NullValue = null;
			// The history columns get only a name, header and width. They are given no tooltip or
			// sort mode, unlike the payment and bad-story grids.
			key = dGV_OrderHistory.Columns.Add(_t_HistoryIconCol);
			
			key = dGV_OrderHistory.Columns.Add(_T_Options.CN_ORDER_HISTORY_USER_NAME.Name, _T_Options.CN_ORDER_HISTORY_USER_NAME.Name);
			dGV_OrderHistory.Columns[key].Width = _T_Options.CN_ORDER_HISTORY_USER_NAME.Width;

			key = dGV_OrderHistory.Columns.Add(_T_Options.CN_ORDER_HISTORY_INFO.Name, _T_Options.CN_ORDER_HISTORY_INFO.Name);
			dGV_OrderHistory.Columns[key].Width = _T_Options.CN_ORDER_HISTORY_INFO.Width;

			key = dGV_OrderHistory.Columns.Add(_T_Options.CN_ORDER_HISTORY_ACTION_NAME.Name, _T_Options.CN_ORDER_HISTORY_ACTION_NAME.Name);
			dGV_OrderHistory.Columns[key].Width = _T_Options.CN_ORDER_HISTORY_ACTION_NAME.Width;
			#endregion
			
			#region dGV_BadStory

			// The bad-story grid gets seven columns, all with a tooltip and automatic sorting. No
			// default sort is applied to it.
			index = dGV_BadStory.Columns.Add(_T_Options.CN_BAD_STORY_BEGIN_DT.Name, _T_Options.CN_BAD_STORY_BEGIN_DT.Name);
			dGV_BadStory.Columns[index].ToolTipText = _T_Options.CN_BAD_STORY_BEGIN_DT.ToolTipText;
			dGV_BadStory.Columns[index].Width = _T_Options.CN_BAD_STORY_BEGIN_DT.Width;
			dGV_BadStory.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			index = dGV_BadStory.Columns.Add(_T_Options.CN_BAD_STORY_REASON.Name, _T_Options.CN_BAD_STORY_REASON.Name);
			dGV_BadStory.Columns[index].ToolTipText = _T_Options.CN_BAD_STORY_REASON.ToolTipText;
			dGV_BadStory.Columns[index].Width = _T_Options.CN_BAD_STORY_REASON.Width;
			dGV_BadStory.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			index = dGV_BadStory.Columns.Add(_T_Options.CN_BAD_STORY_ORGANIZATION.Name, _T_Options.CN_BAD_STORY_ORGANIZATION.Name);
			dGV_BadStory.Columns[index].ToolTipText = _T_Options.CN_BAD_STORY_ORGANIZATION.ToolTipText;
			dGV_BadStory.Columns[index].Width = _T_Options.CN_BAD_STORY_ORGANIZATION.Width;
			dGV_BadStory.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			index = dGV_BadStory.Columns.Add(_T_Options.CN_BAD_STORY_OFFICE_CALL.Name, _T_Options.CN_BAD_STORY_OFFICE_CALL.Name);
			dGV_BadStory.Columns[index].ToolTipText = _T_Options.CN_BAD_STORY_OFFICE_CALL.ToolTipText;
			dGV_BadStory.Columns[index].Width = _T_Options.CN_BAD_STORY_OFFICE_CALL.Width;
			dGV_BadStory.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			index = dGV_BadStory.Columns.Add(_T_Options.CN_BAD_STORY_EXPIATION_DT.Name, _T_Options.CN_BAD_STORY_EXPIATION_DT.Name);
			dGV_BadStory.Columns[index].ToolTipText = _T_Options.CN_BAD_STORY_EXPIATION_DT.ToolTipText;
			dGV_BadStory.Columns[index].Width = _T_Options.CN_BAD_STORY_EXPIATION_DT.Width;
			dGV_BadStory.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			index = dGV_BadStory.Columns.Add(_T_Options.CN_BAD_STORY_ORG_EXPIATION_DT.Name, _T_Options.CN_BAD_STORY_ORG_EXPIATION_DT.Name);
			dGV_BadStory.Columns[index].ToolTipText = _T_Options.CN_BAD_STORY_ORG_EXPIATION_DT.ToolTipText;
			dGV_BadStory.Columns[index].Width = _T_Options.CN_BAD_STORY_ORG_EXPIATION_DT.Width;
			dGV_BadStory.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			index = dGV_BadStory.Columns.Add(_T_Options.CN_BAD_STORY_DELETE_DT.Name, _T_Options.CN_BAD_STORY_DELETE_DT.Name);
			dGV_BadStory.Columns[index].ToolTipText = _T_Options.CN_BAD_STORY_DELETE_DT.ToolTipText;
			dGV_BadStory.Columns[index].Width = _T_Options.CN_BAD_STORY_DELETE_DT.Width;
			dGV_BadStory.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;

			#endregion

			// The left tab control handles both KeyDown and KeyUp, so keyboard actions on it can
			// be told apart by press and release.
			tabControl_Left.KeyUp += new KeyEventHandler(tabControl_Left_KeyUp);
			tabControl_Left.KeyDown += new KeyEventHandler(tabControl_Left_KeyDown);

			
			// вкладка ищущие заказы
			// время заказа и await
			ExtFilter_Tarif.Enabled = false;
			ExtFilter_TimeBegin.Tag = new EST_ObjectTag(_ET_OrderComponents.Advance_Time);
			ExtFilter_TimeBegin.evChoiceComplete += new _EH_ControlChoiceComplete(ExtFilter_control_ChoiceComplete);
			// One pattern is built for both time fields. Its regexes accept exactly four digits,
			// or up to four characters that are digits or underscores. "00:00" and ":" are passed
			// as further arguments.
			var timePatterns = new List<PhoneNumberPattern>() { new PhoneNumberPattern("", 0, "Time", "^\\d{4}$", "^[\\d_]{0,4}$", "00:00", ":"), };
			ExtFilter_TimeBegin.PhList = timePatterns;
			ExtFilter_TimeBegin.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_TimeBegin.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_DateBegin.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_DateBegin.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_TimeEnd.Tag = new EST_ObjectTag(_ET_OrderComponents.Advance_Time);
			ExtFilter_TimeEnd.evChoiceComplete += new _EH_ControlChoiceComplete(ExtFilter_control_ChoiceComplete);
			// TimeEnd is given the same List object as TimeBegin, not a copy. Any change made to
			// one field's PhList affects the other as well.
			ExtFilter_TimeEnd.PhList = timePatterns;
			ExtFilter_TimeEnd.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_TimeEnd.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_DateEnd.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_DateEnd.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_PhoneNumber.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_PhoneNumber.Leave += new EventHandler(cyvadex_Control_Leave);
			// The phone filter accepts 1 to 21 digits. A second rule matches exactly 21 digits and
			// carries the false flag.
			ExtFilter_PhoneNumber.RxList = new List<_ST_Regex>() { new _ST_Regex("^\\d{1,21}$"), new _ST_Regex("^\\d{21}$", false), };
			// MaxTextLength 13 matches the regexes on the next line: 1 to 13 digits, and exactly
			// 13 digits with the default flag.
			ExtFilter_OrderId.MaxTextLength = 13;
			ExtFilter_OrderId.RxList = new List<_ST_Regex>() { new _ST_Regex("^\\d{1,13}$"), new _ST_Regex("^\\d{13}$", false), };
			ExtFilter_OrderId.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_OrderId.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_StreetFrom.Tag = new EST_ObjectTag(_ET_OrderComponents.from_Address_Street);
			ExtFilter_StreetFrom.AutoShow = true;
			ExtFilter_StreetFrom.MaxTextLength = 50;
			ExtFilter_StreetFrom.TextChanged += new EventHandler(ExtFilter_TextChanged);
			ExtFilter_StreetFrom.evChoiceComplete += new _EH_ControlChoiceComplete(ExtFilter_control_ChoiceComplete);
			// The street pattern allows word characters, whitespace, comma, hyphen, parentheses,
			// period, both slashes, apostrophe and backtick, up to 60 characters. MaxTextLength
			// above is 50.
			ExtFilter_StreetFrom.RxList = new List<_ST_Regex>() { new _ST_Regex(@"^[\w\s\,\-\(\)\.\\\/'`]{0,60}$", false), };
			ExtFilter_StreetFrom.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_StreetFrom.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_HouseFrom.Tag = new EST_ObjectTag(_ET_OrderComponents.from_Address_House);
			ExtFilter_HouseFrom.AutoShow = true;
			ExtFilter_HouseFrom.MaxTextLength = 20;
			ExtFilter_HouseFrom.TextChanged += new EventHandler(ExtFilter_TextChanged);
			ExtFilter_HouseFrom.evChoiceComplete += new _EH_ControlChoiceComplete(ExtFilter_control_ChoiceComplete);
			// ограниченный Regex-список для дома
			ExtFilter_HouseFrom.RxList = LocalizedValues.HouseRegex(ListOffice.CurrentOffice.Organization);
			ExtFilter_HouseFrom.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_HouseFrom.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_StreetTo.Tag = new EST_ObjectTag(_ET_OrderComponents.to_Address_Street);
			ExtFilter_StreetTo.AutoShow = true;
			ExtFilter_StreetTo.MaxTextLength = 50;
			ExtFilter_StreetTo.TextChanged += new EventHandler(ExtFilter_TextChanged);
			ExtFilter_StreetTo.evChoiceComplete += new _EH_ControlChoiceComplete(ExtFilter_control_ChoiceComplete);
			ExtFilter_StreetTo.RxList = new List<_ST_Regex>() { new _ST_Regex(@"^[\w\s\,\-\(\)\.\\\/'`]{0,60}$", false), };
			ExtFilter_StreetTo.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_StreetTo.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_HouseTo.Tag = new EST_ObjectTag(_ET_OrderComponents.to_Address_House);
			ExtFilter_HouseTo.AutoShow = true;
			ExtFilter_HouseTo.MaxTextLength = 20;
			ExtFilter_HouseTo.TextChanged += new EventHandler(ExtFilter_TextChanged);
			ExtFilter_HouseTo.evChoiceComplete += new _EH_ControlChoiceComplete(ExtFilter_control_ChoiceComplete);
			// ограниченный Regex-список для дома
			ExtFilter_HouseTo.RxList = LocalizedValues.HouseRegex(ListOffice.CurrentOffice.Organization);
			ExtFilter_HouseTo.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_HouseTo.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_Tarif.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_Tarif.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_Service.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_Service.Leave += new EventHandler(cyvadex_Control_Leave);
			// The callsign filter allows zero to seven digits, so an empty value also matches.
			ExtFilter_CallsignName.RxList = new List<_ST_Regex>() { new _ST_Regex("^\\d{0,7}$", false), };
			ExtFilter_CallsignName.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_CallsignName.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_Office.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_Office.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_OfficeCall.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_OfficeCall.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_Dispatcher.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_Dispatcher.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_Operator.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_Operator.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_MaxCount.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_MaxCount.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_CurrentOrders.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_CurrentOrders.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_CloseOrders.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_CloseOrders.Leave += new EventHandler(cyvadex_Control_Leave);
			ExtFilter_CancelOrders.Enter += new EventHandler(cyvadex_Control_Enter);
			ExtFilter_CancelOrders.Leave += new EventHandler(cyvadex_Control_Leave);
			
			ExtFilter_DateBegin.BackColor = System.Drawing.Color.Transparent;
			
			// Both ends of the filter range come from the database clock rather than the local
			// machine clock, so every workstation starts from the same time.
			DateTime dateTime = Clock.DBDateTime;
			// The begin date is one day before the clock time and the end date one day after,
			// giving a two-day window centred on now.
			ExtFilter_DateBegin.Value = dateTime.AddDays(-1);
			string time = dateTime.ToShortTimeString();
			// ToShortTimeString depends on the culture. A value shorter than five characters gets
			// a leading zero; for example "9:05" becomes "09:05", which fits the four-digit time
			// pattern. A longer value such as "9:05 AM" is left as it is.
			time = (time.Length < 5 ? "0" : "") + time;
			ExtFilter_TimeBegin.Text = time;
			ExtFilter_DateEnd.Value = dateTime.AddDays(1);
			// Both time fields receive the same clock time. Only the dates differ between the ends
			// of the range.
			ExtFilter_TimeEnd.Text = time;
			
			// ucOrderList
			ucOrderList.Parent = panel_orders;
			ucOrderList.Dock = DockStyle.Fill;
			
			// The parent learns about order selection and order-list changes through these two
			// events. The Enter event tells it when the list gains focus.
			ucOrderList.evSelectedChanged += new _EH_OrderEventHandler(ucOrderList_evSelectedChanged);
			ucOrderList.evOrderListChanged += new _EH_OrderListChangedEventHandler(ucOrderList_evOrderListChanged);
			ucOrderList.Enter += new EventHandler(ucOrderList_Enter);
			// dGV_Message
			dGV_Message.SelectionChanged += new EventHandler(dGV_Message_SelectionChanged);
			
			index = dGV_Message.Columns.Add(_T_Options.CN_MESSAGE_CREATE_DT.Name, _T_Options.CN_MESSAGE_CREATE_DT.Name);
			dGV_Message.Columns[index].ToolTipText = _T_Options.CN_MESSAGE_CREATE_DT.ToolTipText;
			dGV_Message.Columns[index].Width = _T_Options.CN_MESSAGE_CREATE_DT.Width;
			dGV_Message.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			// The false argument makes the column expect Image values, not Icon values. Zoom
			// scales each status image to fit its cell, and the column cannot be resized by the
			// user.
			var _t_statusIconCol = new DataGridViewImageColumn(false) {
				Name = _T_Options.CN_MESSAGE_STATUS.Name,
				HeaderText = _T_Options.CN_MESSAGE_STATUS.Name,
				ToolTipText = _T_Options.CN_MESSAGE_STATUS.ToolTipText,
				Width = _T_Options.CN_MESSAGE_STATUS.Width,
				SortMode = DataGridViewColumnSortMode.Automatic,
				ImageLayout = DataGridViewImageCellLayout.Zoom,
				Resizable = DataGridViewTriState.False
			};
			// The position this Add returns is not kept. index still holds the earlier column's
			// position until the next line overwrites it.
			dGV_Message.Columns.Add(_t_statusIconCol);
			
			index = dGV_Message.Columns.Add(_T_Options.CN_MESSAGE_FROM.Name, _T_Options.CN_MESSAGE_FROM.Name);
			dGV_Message.Columns[index].ToolTipText = _T_Options.CN_MESSAGE_FROM.ToolTipText;
			dGV_Message.Columns[index].Width = _T_Options.CN_MESSAGE_FROM.Width;
			dGV_Message.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			index = dGV_Message.Columns.Add(_T_Options.CN_MESSAGE_TO.Name, _T_Options.CN_MESSAGE_TO.Name);
			dGV_Message.Columns[index].ToolTipText = _T_Options.CN_MESSAGE_TO.ToolTipText;
			dGV_Message.Columns[index].Width = _T_Options.CN_MESSAGE_TO.Width;
			dGV_Message.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			index = dGV_Message.Columns.Add(_T_Options.CN_MESSAGE_TEXT.Name, _T_Options.CN_MESSAGE_TEXT.Name);
			dGV_Message.Columns[index].ToolTipText = _T_Options.CN_MESSAGE_TEXT.ToolTipText;
			dGV_Message.Columns[index].Width = _T_Options.CN_MESSAGE_TEXT.Width;
			dGV_Message.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			// dGV_AdditionalServices
			index = dGV_AdditionalServices.Columns.Add(_T_Options.CN_ADDITIONALSERVICES_NAME.Name, _T_Options.CN_ADDITIONALSERVICES_NAME.Name);
			dGV_AdditionalServices.Columns[index].Width = _T_Options.CN_ADDITIONALSERVICES_NAME.Width;
			dGV_AdditionalServices.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			index = dGV_AdditionalServices.Columns.Add(_T_Options.CN_ADDITIONALSERVICES_COUNT.Name, _T_Options.CN_ADDITIONALSERVICES_COUNT.Name);
			dGV_AdditionalServices.Columns[index].Width = _T_Options.CN_ADDITIONALSERVICES_COUNT.Width;
			dGV_AdditionalServices.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			
			// city
			CYVADEX_cb_City.Tag = new EST_ObjectTag(_ET_OrderComponents.City);
			CYVADEX_cb_City.Enter += new EventHandler(cyvadex_Control_Enter);
			CYVADEX_cb_City.Leave += new EventHandler(cyvadex_Control_Leave);
			CYVADEX_cb_City.evChoiceComplete += new _EH_ControlChoiceComplete(cyvadex_Control_ChoiceComplete);
			CYVADEX_cb_City.AutoShow = true;
			CYVADEX_cb_City.ReadOnly = true;
			RefreshCity(null);
			
			#region визуализация
			//visualization
			if(Mode==_ET_MainFormMode.CopyOrder || Mode==_ET_MainFormMode.EditOrder || Mode==_ET_MainFormMode.TakeOrder)
			{
				SetClientPropsLayoutExpanded();
			}
			else
			{
				SetClientPropsLayoutLimited();
			}
			#endregion
			
			#region button_FilterDrivers - фильтрация водителей и авто
			// The stored setting is cast straight to the enum. Only None shows the empty-filter
			// image; any other value, including one outside the named members, shows the
			// active-filter image.
			this.etDriverParkingFilter = (EnumDriverParkingFilter)Settings.DriverParkingFilter;
			this.button_FilterDrivers.Image = this.etDriverParkingFilter == EnumDriverParkingFilter.None
				? Properties.Resources.filter_drivers_void
				: Properties.Resources.filter_drivers;
			#endregion

		}
	}
}
