/*
 * Keeps the order info panel's tabs and the panels inside them in step with the current order and
 * with what the operator types or clicks. ExtFilter_control_Complete turns the text or selection
 * in the street and house filter boxes into an address filter. It writes the result into
 * stAddressFrom or stAddressTo. A completed street also completes the matching house box. The
 * tab-change handlers refresh the left and right tabs from stOrder (or stOrderListOrder) and fill
 * the extended filter's combo boxes the first time that tab is opened. The driver handlers assign
 * callsigns, build the shift context menu and dial a driver's phone through the global phone line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using CYVADEX.UserControls;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.CYVADEXControls;
using CYVADEX.ESTControls;
using CYVADEX.Forms;
using cyvadex.core.Storages;

namespace CYVADEX.UserControls
{
    /// <summary>
    /// Информационная панель по заказу
    /// </summary>
    public partial class UCTopInfo : UserControl
    {
        #region Page Filter

        /// <summary>
        /// Finishes input in one of the four address filter boxes. It works in two passes. The
        /// first pass resolves a _ST_AddressFilter from the selected item or the list contents,
        /// falling back to a Quick filter built from the raw text. The second pass copies that
        /// filter into the From or To address and updates the linked boxes.
        /// </summary>
        private System.Windows.Forms.Control ExtFilter_control_Complete(System.Windows.Forms.Control _control)
        {
            _ST_AddressFilter stFilter = null;
            Control ret = null;

            // The control's Tag must be an EST_ObjectTag whose Tag1 holds an
            // _ET_OrderComponents value, or the cast throws. Components other than the four
            // address parts return null with no change.
            _ET_OrderComponents currentComponenet = (_ET_OrderComponents)((EST_ObjectTag)_control.Tag).Tag1;
            // First pass: find a filter for the current box. The From and To branches are mirror
            // copies, so a change to one usually needs the same change in the other.
            switch (currentComponenet)
            {
                case _ET_OrderComponents.from_Address_Street:
                    // обнулим, чтоб не поймать бабу в jpeg'e
                    ExtFilter_HouseFrom.Enabled = false;

                    // если не выбрали из списка, и список невыпадающий
                    // пробую определить как определяется при FreeInput213.. определяется ID в FMain
                    BralaFen cb_StreetFrom = (BralaFen)_control;
                    stFilter = (_ST_AddressFilter)cb_StreetFrom.SelectedItemTag;
                    if (stFilter == null)
                    {
                        // InitFilter is called when nothing was selected. The lookup below only
                        // runs if the box then has a DataSource and items.
                        InitFilter(cb_StreetFrom);
                    }

                    // This matches typed text against the list without regard to case, using
                    // either the friendly address or Street2. The first match wins. For example,
                    // the text "lenina" matches an item whose Street2 is "Lenina".
                    if (stFilter == null && cb_StreetFrom.DataSource != null && cb_StreetFrom.Items.Count > 0)
                    {
                        for (int i = 0; i < cb_StreetFrom.Items.Count; i++)
                        {
                            _ST_AddressFilter item = (_ST_AddressFilter)cb_StreetFrom.Items[i].oTag;
                            if (item.get_AddressFrendly(item.MainSettlementId).ToUpper() == cb_StreetFrom.Text.ToUpper() || item.Street2.ToUpper() == cb_StreetFrom.Text.ToUpper())
                            {
                                stFilter = item;
                                break;
                            }
                        }
                    }
                    break;
                case _ET_OrderComponents.from_Address_House:
                    BralaFen cb_HouseFrom = (BralaFen)_control;
                    stFilter = (_ST_AddressFilter)cb_HouseFrom.SelectedItemTag;
                    // Only the first list item is tried for a house. Its House value must equal
                    // the text exactly, with case counted.
                    if (stFilter == null && cb_HouseFrom.DataSource != null && cb_HouseFrom.Items.Count > 0)
                    {
                        _ST_AddressFilter item = (_ST_AddressFilter)cb_HouseFrom.Items[0].oTag;
                        if (item.House == cb_HouseFrom.Text)
                        {
                            stFilter = item;
                            // This break leaves the switch itself, so on an exact match the
                            // IsChanged check below is skipped.
                            break;
                        }
                    }

                    // если выделяется два раза соседние улицы, то при выходе из улиц на дом попадает на 
                    // пересечение этих улиц, ловлю и запрашиваю повторно
                    if (ExtFilter_HouseFrom.IsChanged)
                        return null;

                    break;
                case _ET_OrderComponents.to_Address_Street:
                    // обнулим, чтоб не поймать бабу в jpeg'e
                    ExtFilter_HouseTo.Enabled = false;

                    // если не выбрали из списка, и список невыпадающий
                    // пробую определить как определяется при FreeInput213.. определяется ID в FMain
                    BralaFen cb_StreetTo = (BralaFen)_control;
                    stFilter = (_ST_AddressFilter)cb_StreetTo.SelectedItemTag;
                    if (stFilter == null)
                    {
                        InitFilter(cb_StreetTo);
                    }

                    // This is the same case-insensitive search as in the from-street branch,
                    // applied to the To box.
                    if (stFilter == null && cb_StreetTo.DataSource != null && cb_StreetTo.Items.Count > 0)
                    {
                        for (int i = 0; i < cb_StreetTo.Items.Count; i++)
                        {
                            _ST_AddressFilter item = (_ST_AddressFilter)cb_StreetTo.Items[i].oTag;
                            if (item.get_AddressFrendly(item.MainSettlementId).ToUpper() == cb_StreetTo.Text.ToUpper() || item.Street2.ToUpper() == cb_StreetTo.Text.ToUpper())
                            {
                                stFilter = item;
                                break;
                            }
                        }
                    }
                    break;
                case _ET_OrderComponents.to_Address_House:
                    BralaFen cb_HouseTo = (BralaFen)_control;
                    stFilter = (_ST_AddressFilter)cb_HouseTo.SelectedItemTag;
                    if (stFilter == null && cb_HouseTo.DataSource != null && cb_HouseTo.Items.Count > 0)
                    {
                        _ST_AddressFilter item = (_ST_AddressFilter)cb_HouseTo.Items[0].oTag;
                        if (item.House == cb_HouseTo.Text)
                        {
                            stFilter = item;
                            // As in the from-house branch, this break leaves the whole switch and
                            // skips the IsChanged check.
                            break;
                        }
                    }

                    // если выделяется два раза соседние улицы, то при выходе из улиц на дом попадает на 
                    // пересечение этих улиц, ловлю и запрашиваю повторно
                    if (ExtFilter_HouseTo.IsChanged)
                        return null;

                    break;
                default:
                    return null;
            }

            // если удалось определить однозначно адрес
            if (stFilter == null)
            {
                // Nothing was resolved, so the raw text becomes a Quick filter with no address
                // type. Street boxes fill Street, and house boxes fill ParseHouse.
                stFilter = new _ST_AddressFilter();
                stFilter.FilterType = _ET_AddressFilterType.Quick;
                stFilter.AddressType = EnumAddressType.None;
                if (currentComponenet == _ET_OrderComponents.from_Address_Street || currentComponenet == _ET_OrderComponents.to_Address_Street)
                    stFilter.Street = ((BralaFen)_control).Text;
                if (currentComponenet == _ET_OrderComponents.from_Address_House || currentComponenet == _ET_OrderComponents.to_Address_House)
                    stFilter.ParseHouse = ((BralaFen)_control).Text;
            }

            // Second pass: apply the resolved filter to the From or To address. For a street, the
            // action depends on FilterType.
            switch (currentComponenet)
            {
                case _ET_OrderComponents.from_Address_Street:
                    switch (stFilter.FilterType)
                    {
                        case _ET_AddressFilterType.Street:
                            // A real street was chosen. The house box is unlocked, the street is
                            // copied over while the typed house is kept, and the street box shows
                            // the friendly name.
                            ExtFilter_HouseFrom.Enabled = true;

                            stAddressFrom.CopyOf(stFilter);
                            stAddressFrom.House = ExtFilter_HouseFrom.Text;
                            ExtFilter_StreetFrom.Text = stFilter.get_AddressFrendly(stFilter.MainSettlementId);
                            stAddressFrom.AddressType = stFilter.AddressType;

                            if (ExtFilter_StreetFrom.Text.Length > 0)
                                ExtFilter_control_Complete(ExtFilter_HouseFrom);
                            break;

                        case _ET_AddressFilterType.Quick:
                            ExtFilter_HouseFrom.Enabled = true;

                            // Free text: all identifiers are cleared, so the address is carried
                            // only by the street and house strings.
                            stAddressFrom.Street = ExtFilter_StreetFrom.Text;
                            stAddressFrom.House = ExtFilter_HouseFrom.Text;
                            stAddressFrom.Id = "";
                            stAddressFrom.StreetId = null;
                            stAddressFrom.ParentId = "";
                            stAddressFrom.QuickId = null;
                            stAddressFrom.AreaId = null;
                            stAddressFrom.AddressType = stFilter.AddressType;
                            break;

                        case _ET_AddressFilterType.FULL_ADDRESS:
                            stAddressFrom.CopyOf(stFilter);
                            ExtFilter_HouseFrom.Enabled = true;
                            // The street box shows the street with its suffix when a non-blank
                            // street exists. Otherwise it shows QuickName, or an empty string when
                            // that is null.
                            ExtFilter_StreetFrom.Text = (stAddressFrom.Street != null && stAddressFrom.Street.Trim().Length > 0) ?
                                            stAddressFrom.FullStreetWithSufix(stAddressFrom.MainSettlementId) :
                                            (stAddressFrom.QuickName == null) ? "" : stAddressFrom.QuickName;
                            ExtFilter_HouseFrom.Text = stAddressFrom.HouseFull;
                            stAddressFrom.AddressType = stFilter.AddressType;
                            break;
                    }
                    break;

                case _ET_OrderComponents.from_Address_House:
                    // The house text is normalised to HouseFull, and the address type becomes
                    // Base.
                    ExtFilter_HouseFrom.Text = stFilter.HouseFull;
                    stAddressFrom.ParentId = stFilter.ParentId;
                    stAddressFrom.ParseHouse = stFilter.HouseFull;
                    stAddressFrom.AddressType = EnumAddressType.Base;

                    // Если находимся на закладке просмотра, то Адрес из быстрых списков должен быть быстрым, независимо от наличия в нем букв
                    stAddressFrom.ParentId = ListQuickAddress.Get().GetAddressId(stAddressFrom.StreetId, stAddressFrom.House, stAddressFrom.Building, stAddressFrom.BuildingTitleType);
                    break;

                case _ET_OrderComponents.to_Address_Street:
                    switch (stFilter.FilterType)
                    {
                        case _ET_AddressFilterType.Street:
                            ExtFilter_HouseTo.Enabled = true;

                            stAddressTo.CopyOf(stFilter);
                            stAddressTo.House = ExtFilter_HouseTo.Text;
                            // The To side mirrors the From side exactly.
                            ExtFilter_StreetTo.Text = stFilter.get_AddressFrendly(stFilter.MainSettlementId);
                            stAddressTo.AddressType = stFilter.AddressType;

                            if (ExtFilter_StreetTo.Text.Length > 0)
                                ExtFilter_control_Complete(ExtFilter_HouseTo);
                            break;

                        case _ET_AddressFilterType.Quick:
                            ExtFilter_HouseTo.Enabled = true;

                            stAddressTo.Street = ExtFilter_StreetTo.Text;
                            stAddressTo.House = ExtFilter_HouseTo.Text;
                            stAddressTo.Id = "";
                            stAddressTo.StreetId = null;
                            stAddressTo.ParentId = "";
                            stAddressTo.QuickId = null;
                            stAddressTo.AreaId = null;
                            stAddressTo.AddressType = stFilter.AddressType;
                            break;

                        case _ET_AddressFilterType.FULL_ADDRESS:
                            stAddressTo.CopyOf(stFilter);
                            ExtFilter_HouseTo.Enabled = true;
                            ExtFilter_StreetTo.Text = (stAddressTo.Street != null && stAddressTo.Street.Trim().Length > 0) ?
                                            stAddressTo.FullStreetWithSufix(stAddressTo.MainSettlementId) :
                                            (stAddressTo.QuickName == null) ? "" : stAddressTo.QuickName;
                            ExtFilter_HouseTo.Text = stAddressTo.HouseFull;
                            stAddressTo.AddressType = stFilter.AddressType;
                            break;
                    }
                    break;

                case _ET_OrderComponents.to_Address_House:
                    ExtFilter_HouseTo.Text = stFilter.HouseFull;
                    stAddressTo.ParentId = stFilter.ParentId;
                    stAddressTo.ParseHouse = stFilter.HouseFull;
                    stAddressTo.AddressType = EnumAddressType.Base;

                    // Если находимся на закладке просмотра, то ID из быстрых списков должен быть быстрым, независимо от наличия в нем букв
                    stAddressTo.ParentId = ListQuickAddress.Get().GetAddressId(stAddressTo.StreetId, stAddressTo.House, stAddressTo.Building, stAddressTo.BuildingTitleType);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Refreshes whichever right-hand tab became visible. The last statement sets the freeze
        /// checkbox from the tab type.
        /// </summary>
        private void tabControl_Right_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl_Right.SelectedTab == tp_Payment)
            {
                if (stOrder != null)
                {
                    // In edit, take and copy modes, payment and history describe the order picked
                    // in the order list when there is one, not the order being edited.
                    RefreshOrderPay(
                        ((Mode == _ET_MainFormMode.EditOrder || Mode == _ET_MainFormMode.TakeOrder || Mode == _ET_MainFormMode.CopyOrder)
                        && stOrderListOrder != null) ? stOrderListOrder : stOrder);
                }
                else
                {
                    // With no order loaded, the remembered payment order id is reset.
                    sPayOrderId = "";
                }
            }
            if (tabControl_Right.SelectedTab == tp_History)
            {
                if (stOrder != null)
                {
                    RefreshOrderHistory(
                        ((Mode == _ET_MainFormMode.EditOrder || Mode == _ET_MainFormMode.TakeOrder || Mode == _ET_MainFormMode.CopyOrder)
                        && stOrderListOrder != null) ? stOrderListOrder : stOrder);
                }
                else
                {
                    // The same reset applies to the history order id.
                    sHistoryOrderId = "";
                }
            }
            // Закладка просмотра "Инфо"
            if (tabControl_Right.SelectedTab == tp_DriverInfo || tabControl_Right.SelectedTab == tp_Auto)
            {
                RefreshDriverInfoAsync(sStaffId);
            }
            // Закладка просмотра "Сообщения"
            if (tabControl_Right.SelectedTab == tp_Message)
            {
                RefreshMessageAsync(sMessageOrderId, sMessageDriverId, sMessageUserId, sMessageCityId, stOrder);
            }
            // Закладка просмотра "Доплаты"
            if (tabControl_Right.SelectedTab == tp_AdditionalServices)
            {
                RefreshAdditionalServiceLevel(stOrder);
            }
            // Freezing is switched on for the payment, history, driver info, auto and message tabs
            // and off for all others, including additional services. UC_TopInfo_Leave reads this
            // checkbox.
            cB_FreezPage_Right.Checked = (tabControl_Right.SelectedTab == tp_Payment || tabControl_Right.SelectedTab == tp_History || tabControl_Right.SelectedTab == tp_DriverInfo || tabControl_Right.SelectedTab == tp_Auto ||  tabControl_Right.SelectedTab == tp_Message);
        }

        /// <summary>
        /// Refreshes the left-hand tab that was selected. On the first visit to the extended filter
        /// tab, it also fills that tab's combo boxes. Any exception is logged and swallowed, so a
        /// failed refresh leaves the tab as it was.
        /// </summary>
        private void tabControl_Left_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tabControl_Left.SelectedTab == tp_OrderList)
                {
                    if (stOrder != null)
                    {
                        // The order list is loaded for the current order's phone number, phone id
                        // and call office.
                        RefreshOrderList((stOrder.Phone.Number),
                                stOrder.Phone.Id, stOrder.OfficeCallId);
                        ucOrderList.Visible = true;
                    }
                    else
                    {
                        // With no order, the list is cleared, the "-1" markers are stored for
                        // phone and call office, and the list control is hidden.
                        RefreshOrderList("", "", "");
                        sOrderListPhoneId = "-1";
                        sOrderListOfficeCallId = "-1";
                        ucOrderList.Visible = false;
                    }
                }
                else if (tabControl_Left.SelectedTab == tp_ExtFilter)
                {
                    // Each combo box is filled only while it is empty. Reopening the tab does not
                    // reload the lists.
                    if (ExtFilter_Service.Items.Count == 0)
                    {
                        // Sorted is on while adding and off before the insert, so the "all" entry
                        // stays at index 0 above the sorted items.
                        ExtFilter_Service.Sorted = true;
                        foreach (Service item in ListService.FindAll())
                            ExtFilter_Service.Items.Add(item);
                        ExtFilter_Service.Sorted = false;
                        Service service = new Service();
                        service.Name = LocalizationStrings.CommonStrings.ALL;
                        ExtFilter_Service.Items.Insert(0, service);
                    }

                    if (ExtFilter_Office.Items.Count == 0)
                    {
                        ExtFilter_Office.Sorted = true;
                        foreach (Office item in ListOffice.Get())
                            if (!item.IsCallOffice && ListOrganization.IsSupervised(item.OrganizationId))
                                ExtFilter_Office.Items.Add(item);
                        ExtFilter_Office.Sorted = false;
                        Office office = new Office(true);
                        office.Name = LocalizationStrings.CommonStrings.ALL;
                        ExtFilter_Office.Items.Insert(0, office);
                    }

                    if (ExtFilter_OfficeCall.Items.Count == 0)
                    {
                        ExtFilter_OfficeCall.Sorted = true;

                        // Call offices of supervised organizations are gathered first, so entries
                        // with the same display text can be told apart before any are added.
                        List<Office> officeList = new List<Office>();
                        foreach (Office item in ListOffice.Get())
                        {
                            if (item.IsCallOffice && ListOrganization.IsSupervised(item.OrganizationId))
                                officeList.Add(item.CopyOf() as Office);
                        }

                        foreach (var office in officeList)
                        {
                            if (office == null) continue;

                            // Entries with the same ToString text are found. When there is more
                            // than one, the dropdown is widened, and the city is put into each
                            // ShortName. If ShortName is null it becomes the city name. Otherwise
                            // " - city" is appended, unless ShortName already contains that city
                            // text.
                            var tmp1 = officeList.Where(x => ((Office)x).ToString() == office.ToString()).ToList();
                            if (tmp1.Count() > 1)
                            {
                                ExtFilter_OfficeCall.DropDownWidth = 200;
                                foreach (var i in tmp1)
                                {
                                    if (i.ShortName == null)
                                        i.ShortName = i.City?.ToString();
                                    else if (!i.ShortName.Contains(i.City?.ToString() ?? ""))
                                        i.ShortName = i.ShortName + " - " + i.City;
                                }
                            }
                            ExtFilter_OfficeCall.Items.Add(office);
                        }

                        ExtFilter_OfficeCall.Sorted = false;
                        Office office_a = new Office();
                        office_a.Name = LocalizationStrings.CommonStrings.ALL;
                        ExtFilter_OfficeCall.Items.Insert(0, office_a);
                    }

                    // The dispatcher and operator lists are rebuilt together whenever either one
                    // is empty, so they always come from the same staff pass.
                    if (ExtFilter_Dispatcher.Items.Count == 0 || ExtFilter_Operator.Items.Count == 0)
                    {

                        ExtFilter_Dispatcher.Items.Clear();
                        ExtFilter_Dispatcher.Sorted = true;
                        ExtFilter_Operator.Items.Clear();
                        ExtFilter_Operator.Sorted = true;
                        foreach (Staff item in ListStaff.FindAll())
                        {
                            // Only staff in supervised organizations who are not dismissed are
                            // included. Role "2" goes into both lists, and role "3" goes only into
                            // operators.
                            if (ListOrganization.IsSupervised(item.OrganizationId) && item.IsDismissed == false)
                            {
                                if (item.Roles.Contains("2"))
                                {
                                    ExtFilter_Dispatcher.Items.Add(item);
                                    ExtFilter_Operator.Items.Add(item);
                                }
                                else
                                    if (item.Roles.Contains("3"))
                                    ExtFilter_Operator.Items.Add(item);
                            }
                        }
                        ExtFilter_Dispatcher.Sorted = false;
                        ExtFilter_Operator.Sorted = false;

                        // A single Staff object with Id "-1" serves as the "all" entry at the top
                        // of both lists.
                        Staff all = new Staff();
                        all.Id = "-1";
                        all.LastName = LocalizationStrings.CommonStrings.ALL;
                        ExtFilter_Dispatcher.Items.Insert(0, all);
                        ExtFilter_Operator.Items.Insert(0, all);
                    }
                }
                else if (tabControl_Left.SelectedTab == tp_BadStory)
                {
                    if (stOrder == null)
                    {
                        // With no order, the bad-story view is refreshed with an empty client and
                        // address.
                        RefreshBadStory(null, "", false);
                    }
                    else
                    {
                        // The bad-story view is keyed by the client phone and the pickup address
                        // ParentId.
                        RefreshBadStory(stOrder.PhoneClient, stOrder.AddressFrom.ParentId, false);
                    }
                }
                // The left side counts as frozen only while the order list tab is shown.
                Left_FreezPage = tabControl_Left.SelectedTab == tp_OrderList;
            }
            catch (Exception ex)
            {
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }
        }

        /// <summary>
        /// When focus leaves the control, it is reset through SetMode to the current mode and
        /// order. This happens if either side shows something other than its default tab (Addition
        /// on the right, Order on the left) and that side is not frozen.
        /// </summary>
        private void UC_TopInfo_Leave(object sender, EventArgs e)
        {
            if ((RightSelectedTab != _ET_OrderInfoPageType_Right.Addition && cB_FreezPage_Right.Checked == false)
                || (LeftSelectedTab != EnumOrderInfoPageTypeLeft.Order && Left_FreezPage == false))
            {
                SetMode(Mode, stOrder);
            }
        }

        // двойной клик в верхнем левом углу
        private void panel1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a double click within the top-left 10 by 10 pixels toggles the fields. The
            // order status box always takes the same visibility as the order id box.
            if (e.Location.X < 10 && e.Location.Y < 10)
            {
                tb_OrderId.Visible = !tb_OrderId.Visible;
                tb_OrderStatus.Visible = tb_OrderId.Visible;
            }
        }

        // фильтрация списка заказов по sOrdertId
        internal void FilterInit(string _sOrdertId)
        {
            // The order id is put in the filter box only for this one filter run. It is cleared
            // afterwards so a later manual filter is not limited to this order.
            ExtFilter_OrderId.Text = _sOrdertId;
            ApplyExtFilter_Click(this, EventArgs.Empty);
            ExtFilter_OrderId.Text = "";
        }
        #endregion Page Filter

        #region Page Driver

        /// <summary>
        /// Formats cells that hold a double with the "N" format, which gives group separators and
        /// two decimals in the current culture. For example, 1234.5 becomes "1,234.50" in an en-US
        /// culture. A null cell value shows as an empty string.
        /// </summary>
        private void dGV_OrderPay_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dGV_OrderPay = (System.Windows.Forms.DataGridView)sender;
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Value != null
                && e.Value.GetType() == typeof(double))
            {
                if (dGV_OrderPay[e.ColumnIndex, e.RowIndex].Value == null)
                {
                    e.Value = "";
                    return;
                }

                e.Value = String.Format("{0:N}", (double)dGV_OrderPay[e.ColumnIndex, e.RowIndex].Value);
                e.FormattingApplied = true;
            }
        }

        private void label_DriverParking_MouseClick(object sender, MouseEventArgs e)
        {
            // The field is cleared first, so it stays null unless the right-click path below
            // reaches the menu.
            stDriverParkingCurrent = null;
            // The exact type is checked, so a subclass of Label or of _ST_DriverParking as the tag
            // does nothing here.
            if (sender.GetType() == typeof(System.Windows.Forms.Label)
                && ((Label)sender).Tag != null && ((Label)sender).Tag.GetType() == typeof(_ST_DriverParking))
            {
                switch (e.Button)
                {
                    // если у таблы установлен флаг "Назначение в смену", то присвоить Водителю позывной на которого указал ЛКМ
                    case MouseButtons.Left:
                        // A left click only works in SetCallsign mode. It fills the office and
                        // callsign boxes from the clicked parking label.
                        if (Mode == _ET_MainFormMode.SetCallsign)
                        {
                            _ST_DriverParking stDriverParking = (_ST_DriverParking)((Label)sender).Tag;
                            // bInitCallsign is held true while the callsign box is filled and its
                            // TextChanged handler is called by hand. It is then reset.
                            bInitCallsign = true;
                            CYVADEX_tb_Office.Text = stDriverParking.Office.ShortName;
                            CYVADEX_tb_Office.Tag = stDriverParking.Office;
                            CYVADEX_tb_Callsign.Text = stDriverParking.CallsignName;
                            estTB_Callsign_TextChanged(sender, EventArgs.Empty);
                            CYVADEX_tb_Callsign.SelectAll();
                            bInitCallsign = false;
                        }
                        break;
                    // если ПКМ на водителе с позывным в смене, то скрыть/показать пункты меню управления сменой водителя
                    case MouseButtons.Right:
                        _ST_DriverParking stDriverParking2 = (_ST_DriverParking)((Label)sender).Tag;
                        // найти объект смены водителя
                        Staff staff = null;
                        DriverShift stDriverShift = null;
                        // The right-click menu is shown only when both the driver shift and its
                        // driver are found. Otherwise nothing appears.
                        stDriverShift = ListDriverShift.Get().Find(stDriverParking2.DriverShiftId);
                        if (stDriverShift != null)
                        {
                            staff = ListStaff.Get().Find(stDriverShift.DriverId);
                            if (staff != null)
                            {
                                EnumDriverState state = staff.prpState;
                                // These three flags are tested as bits of the driver's state, so a
                                // driver can be on shift, working and assigned to an order all at
                                // once.
                                bool state_driver_orders = (state & EnumDriverState.AssignedForOrder) == EnumDriverState.AssignedForOrder;
                                bool state_on_shift = (state & EnumDriverState.Shift) == EnumDriverState.Shift;
                                bool state_driver_queue = (state & EnumDriverState.Working) == EnumDriverState.Working;

                                foreach (ToolStripItem mitem in cmenu.Items)
                                {
                                    // Only ToolStripMenuItem entries with a Tag are changed.
                                    // Separators and untagged items keep their visibility.
                                    if (mitem.Tag == null || mitem.GetType() != typeof(ToolStripMenuItem))
                                        continue;

                                    if (mitem.Tag.GetType() == typeof(Area))
                                    {
                                        // An Area item is shown only when its CityId equals the
                                        // driver's office city, and one of two cases holds. A
                                        // plain area item needs the driver either on an order with
                                        // order status SetDriver, or off orders with a shift
                                        // status other than "0". A subscription/area item, which
                                        // has sub-items, needs the driver off orders with a shift
                                        // status of "0".
                                        mitem.Visible = ((((ToolStripMenuItem)mitem).DropDownItems.Count == 0 // Если это не пункт с абонементом/областью
                                                            && (state_driver_orders && (staff.prpOrderState == EnumOrderStatus.SetDriver) // на заказе и на подъезде
                                                            || state_driver_orders == false && stDriverShift != null && stDriverShift.DriverStatusId != "0")) // или не на заказе и не находится на ГЗ
                                                        || ((((ToolStripMenuItem)mitem).DropDownItems.Count != 0 // Если это пункт с абонементом/областью
                                                            && state_driver_orders == false && stDriverShift != null && stDriverShift.DriverStatusId == "0"))) // и не находится на ГЗ
                                                            && staff.Office != null && staff.Office.CityId == ((Area)mitem.Tag).CityId;
                                    }
                                    else if (mitem.Tag.GetType() == typeof(StaffStatus))
                                    {
                                        // Staff status items are shown only for a working driver
                                        // who is not on an order.
                                        mitem.Visible = state_driver_queue && state_driver_orders == false;
                                    }
                                    else if (mitem.Tag.GetType() == typeof(EnumDBAction)
                                        && ((EnumDBAction)mitem.Tag) == _T_Options.DB_ACTION_DRIVER_SHIFT_END.enumDBAction)
                                    {
                                        // The end-shift item is shown for a working driver who is
                                        // either not on shift or not on an order.
                                        mitem.Visible = (state_on_shift == false || state_driver_orders == false) && state_driver_queue == true;
                                    }
                                }

                                // The menu opens just below the label. The first visible item is
                                // then selected, so the keyboard starts on a usable entry.
                                cmenu.Show((Control)sender, new Point(0, ((Control)sender).Height));
                                for (int i = 0; i < cmenu.Items.Count; i++)
                                {
                                    if (cmenu.Items[i].Visible)
                                    {
                                        cmenu.Items[i].Select();
                                        break;
                                    }
                                }

                                // сохранить выделенную строчку driverShift
                                stDriverParkingCurrent = stDriverParking2;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Dials a driver's phone from a button whose text is the number and whose Tag is the
        /// driver's Staff. Only numbers whose pattern is an office or city phone type are dialed.
        /// </summary>
        private void label_Phone_Click(object sender, EventArgs e)
        {
            if (sender != null && sender.GetType() == typeof(Button))
            {
                Staff stDriver = null;
                String sCodeCountry = "";
                String sCityId = "";
                if (((Button)sender).Tag != null && ((Button)sender).Tag.GetType() == typeof(Staff))
                    stDriver = ((Staff)((Button)sender).Tag);

                string sOrganizationId = "";
                // The driver's organization is used only if it is supervised, and its city id is
                // taken when present. Otherwise the current office's organization is used.
                if (stDriver != null && stDriver.Organization != null)
                {
                    if (ListOrganization.IsSupervised(stDriver.OrganizationId))
                        sOrganizationId = stDriver.OrganizationId;
                    if (stDriver.Organization.City != null)
                        sCityId = stDriver.Organization.City.Id;
                }
                if (sOrganizationId.Length == 0)
                    sOrganizationId = ListOffice.CurrentOffice.OrganizationId;

                PhoneNumberPattern oNumberPattern;
                // sCodeCountry starts empty, so the prefix always comes from the chosen
                // organization's DriverPhonePrefix first.
                if (sCodeCountry == null || sCodeCountry.Length == 0)
                {
                    AllowableOrganization org = ListOrganization.GetAllowableOrganization(sOrganizationId);
                    if (org != null)
                        sCodeCountry = org.DriverPhonePrefix;
                }
                if (sCodeCountry == null || sCodeCountry.Length == 0)
                {
                    // If the chosen organization gives no prefix, the current office's
                    // organization is tried, but only when it is a different organization.
                    if (sOrganizationId != ListOffice.CurrentOffice.OrganizationId)
                    {
                        AllowableOrganization org = ListOrganization.GetAllowableOrganization(ListOffice.CurrentOffice.OrganizationId);
                        if (org != null)
                            sCodeCountry = org.DriverPhonePrefix;
                    }
                }

                // The button text is turned into the stored number format. The out parameter
                // reports which pattern matched, or null when none did, and in that case no call
                // is made.
                string Phone = ListPhoneNumberPattern.convert_PatternToDB(((Button)sender).Text, sCityId, ListOrganization.Get().Find(sOrganizationId), out oNumberPattern);

                if (oNumberPattern != null)
                {
                    if (oNumberPattern.PhoneType == EnumPhoneType.OFFICE || oNumberPattern.PhoneType == EnumPhoneType.City)
                    {
                        // Inside the main form, the phone line gets focus and any visible left or
                        // right docked panel is closed before dialing. The call is placed even
                        // when the control is not hosted in FMain.
                        FMain fMainForm = this.TopLevelControl != null && this.TopLevelControl.GetType() == typeof(FMain) ? (FMain)this.TopLevelControl : null;
                        if (fMainForm != null)
                        {
                            _T_GLOBAL.ucPhoneLine.Focus();

                            UC_UserControlPW uc = (UC_UserControlPW)fMainForm.oDockManager.Get(ET_Align.Left);
                            if (uc.Visible) uc._Close(sender, e);

                            uc = (UC_UserControlPW)fMainForm.oDockManager.Get(ET_Align.Right);
                            if (uc.Visible) uc._Close(sender, e);
                        }

                        _T_GLOBAL.ucPhoneLine.action_MakeCall(Phone, sCodeCountry);
                    }
                }
            }
        }


        #endregion Page Driver
    }
}
