/*
 * Handles the top info panel's input events: applying a completed field to the current order, the
 * extended order filter, and the street and house suggestion lists. A control's finished input is
 * routed by its tag to a case that copies the value into stOrder, raises change notifications, and
 * then moves focus unless the case marked the input validated. Street suggestions go through the
 * presenter into the combo box recorded as the current target. House suggestions are fetched by a
 * command whose callback fills listFilterAddress, and are then filtered against the typed text.
 * The extended filter button checks each field in turn before raising the filter event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using CYVADEX.Core;
using CYVADEX.App;
using CYVADEX.CYVADEXControls;
using CYVADEX.ESTControls;

using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Commands;
using utils = cyvadex.core.Utils.Global;
using cyvadex.core.Storages;
using static cyvadex.core.Data.ChangeOrderFlag;

namespace CYVADEX.UserControls
{
    /// <summary>Верхняя информационная панель</summary>
    public partial class UCTopInfo : UserControl
    {
        /// <summary>Обработчик завершения задачи (Allow==true, Errors==null)</summary>
        /// <param name="_sender"></param>
        /// <param name="_bValidated"></param>
        private void cyvadex_Control_ChoiceComplete(object _sender, bool _bValidated)
        {
            // In the two filter-view modes a finished choice neither changes the order nor moves
            // focus, because the method returns before the switch.
            if (Mode == Forms._ET_MainFormMode.ViewFilterOrders
                || Mode == Forms._ET_MainFormMode.ViewExtFilterOrders)
                return;

            // Panel controls carry an EST_ObjectTag whose Tag1 names the order component; a
            // control with no Tag maps to 0, so it falls through the switch and only focus moves
            // on.
            switch ((_ET_OrderComponents)(((Control)_sender).Tag != null ? ((CYVADEX.Core.EST_ObjectTag)((Control)_sender).Tag).Tag1 : 0))
            {
                // The phone case only acts in take, copy and edit modes, and only when the phone
                // text box reports a change; otherwise it just falls through to the focus move.
                case _ET_OrderComponents.Phone:
                    if (stOrder != null)
                    {
                        PhoneNumberPattern stPhonePattern;
                        // Converts the typed text to the stored number format for the order's city
                        // and organization; the matched pattern comes back through the out
                        // parameter and is null when nothing matches.
                        string contractorPhone = ListPhoneNumberPattern
                            .convert_PatternToDB(CYVADEX_tb_PhoneNum.Text, stOrder.CityId, stOrder.Organization, out stPhonePattern);

                        if (etMode == Forms._ET_MainFormMode.TakeOrder
                                || etMode == Forms._ET_MainFormMode.CopyOrder
                                || etMode == Forms._ET_MainFormMode.EditOrder)
                        {
                            if (CYVADEX_tb_PhoneNum.IsChanged)
                            {
                                if (stPhonePattern != null)
                                {
                                    // Only a number matching a city or cell pattern replaces
                                    // the order phone; for other pattern types, or when no pattern
                                    // matches, the order is left as it was.
                                    if (stPhonePattern.PhoneType == EnumPhoneType.City
                                            || stPhonePattern.PhoneType == EnumPhoneType.Cell)
                                    {
                                        // CopyOf fills the order's existing phone object from the
                                        // contractor phone record found by number, city and
                                        // organization, so holders of stOrder.Phone see the new
                                        // values.
                                        stOrder.Phone
                                            .CopyOf(ListContractorPhone.get_OrderPhoneByNumber(
                                                contractorPhone, stOrder.CityId, stOrder.OrganizationId));

                                        // The type is checked a second time because the record
                                        // loaded by number can differ from the pattern's type; the
                                        // current-orders search runs only when the loaded phone is
                                        // still a city or cell one.
                                        if (stOrder.Phone.PhoneType == EnumPhoneType.City
                                                || stOrder.Phone.PhoneType == EnumPhoneType.Cell)
                                        {
                                            // Builds a current-orders filter from the phone
                                            // number, the call office's phone prefix (null when
                                            // the office is not found), the office id and the
                                            // service id ("" when the service type is 0).
                                            _ST_OrderFilter stFilter = new _ST_OrderFilter();

                                            stFilter.sPhoneNumber = stOrder.Phone.Number;

                                            Office _office = ListOffice.Find(stOrder.OfficeCallId, true);

                                            stFilter.sPhonePrefix = (_office == null) ? null : _office.PhonePrefix_();

                                            stFilter.sOfficeCallId = stOrder.OfficeCallId;
                                            stFilter.sServiceId = (int)stOrder.ServiceType == 0 ? "" : ((int)stOrder.ServiceType).ToString();

                                            // An empty number drops the whole filter, and null is
                                            // what gets passed to the search.
                                            if (stFilter.sPhoneNumber.Length == 0) stFilter = null;

                                            var lstOrders = _List_Orders.get_ListCurrentOrders(stFilter);

                                            // When current orders exist for this phone, the filter
                                            // is handed to evOrderFilterInit subscribers and the
                                            // method returns, which skips the tab switch, the
                                            // notifications and the focus move below.
                                            if (lstOrders != null && lstOrders.Count != 0)
                                            {
                                                if (evOrderFilterInit != null)
                                                    evOrderFilterInit(stFilter);

                                                return;
                                            }
                                        }

                                        // With no current orders, the right tab goes to Addition
                                        // and the order-list ids are reset to "-1" before the left
                                        // order-list tab is refreshed.
                                        RightSelectedTab = _ET_OrderInfoPageType_Right.Addition;
                                        sOrderListPhoneId = "-1";
                                        sOrderListOfficeCallId = "-1";

                                        // If the order-list tab is already selected, its handler
                                        // is called directly so the refresh still runs even though
                                        // the tab does not change.
                                        if (LeftSelectedTab == EnumOrderInfoPageTypeLeft.OrderList)
                                        {
                                            // Автоматический вызов смены вкладки
                                            this.tabControl_Left_SelectedIndexChanged(this, EventArgs.Empty);
                                        }
                                        else
                                        {
                                            // Автоматический вызов смены вкладки
                                            this.LeftSelectedTab = EnumOrderInfoPageTypeLeft.OrderList;
                                        }

                                        // The same flag value goes to notify_ChangeOrder and to
                                        // the property-change event, and OnChoiceComplete follows.
                                        // Because _bValidated is not set here, focus still moves
                                        // on at the end of the method.
                                        this.CYVADEX_tb_PhoneNum.BackColor = Color.White;
                                        notify_ChangeOrder(cyvadex.core.Data.ChangeOrderFlag.FromInt64(1024L));
                                        this.OnEvChangeOrderProperty(stOrder, cyvadex.core.Data.ChangeOrderFlag.FromInt64(1024L));
                                        this.OnChoiceComplete();
                                    }
                                }
                            }
                        }
                    }

                    break;
                case _ET_OrderComponents.CustomerFirstName:
                    // The name fields are copied as typed, with no check, and the same holds for
                    // the middle and last names below.
                    if (stOrder != null) stOrder.Phone.ClientFirstName = CYVADEX_tb_CustomerFirstName.Text;

                    break;
                case _ET_OrderComponents.CustomerMiddleName:
                    if (stOrder != null) stOrder.Phone.ClientMiddleName = CYVADEX_tb_CustomerMiddleName.Text;

                    break;
                case _ET_OrderComponents.CustomerLastName:
                    if (stOrder != null) stOrder.Phone.ClientLastName = CYVADEX_tb_CustomerLastName.Text;

                    break;
                case _ET_OrderComponents.CustomerBirthDate:
                    if (stOrder != null)
                    {
                        // DateTime.MinValue in the picker stands for no date, so the order stores
                        // null rather than that value.
                        if (CYVADEX_dp_ClientBirthDate.Value == DateTime.MinValue)
                        {
                            stOrder.Phone.ClientBirthDate = null;
                        }
                        else
                        {
                            stOrder.Phone.ClientBirthDate = CYVADEX_dp_ClientBirthDate.Value;
                        }
                    }

                    break;
                case _ET_OrderComponents.CustomerEmail:
                    // An address that fails Phone.IsEmailValid is not stored, and the order keeps
                    // its previous email.
                    if (stOrder != null && Phone.IsEmailValid(CYVADEX_tb_Email.Text)) stOrder.Phone.ClientEmail = CYVADEX_tb_Email.Text;

                    break;
                case _ET_OrderComponents.Tariff:
                    if (stOrder != null)
                    {
                        // The selected item's tag is the tariff. When nothing is selected but the
                        // list has items, the typed text is matched against the list instead.
                        ContractorTariff _evSelectedTariff = (ContractorTariff)CYVADEX_cb_Organization.SelectedItemTag;

                        if (_evSelectedTariff == null && CYVADEX_cb_Organization.DataSource != null && ((_T_List<_ST_BralaFenItem>)CYVADEX_cb_Organization.DataSource).Count > 0)
                        {
                            ContractorTariff stTmpTariff;
                            int iIndex;

                            for (iIndex = 0; iIndex < ((_T_List<_ST_BralaFenItem>)CYVADEX_cb_Organization.DataSource).Count; iIndex++)
                            {
                                stTmpTariff = (ContractorTariff)((_T_List<_ST_BralaFenItem>)CYVADEX_cb_Organization.DataSource)[iIndex].oTag;

                                // The comparison ignores case. For the item with Id "1" it uses
                                // the order phone's organization name in place of the tariff name,
                                // so typing "acme" matches that item when OrganizationName is
                                // "ACME". The first match wins and is cloned.
                                if ((((stTmpTariff.Id == "1") ? stOrder.Phone.OrganizationName : stTmpTariff.Name) ?? "").ToUpper()
                                    == CYVADEX_cb_Organization.Text.ToUpper())
                                {
                                    _evSelectedTariff = stTmpTariff.Clone();
                                    break;
                                }
                            }
                        }

                        if (_evSelectedTariff != null)
                        {
                            stOrder.Tariff.CopyOf(_evSelectedTariff);
                        }
                        else
                        {
                            // With no selection and no text match, the order falls back to the
                            // tariff with Id "1".
                            stOrder.Tariff.CopyOf(ListContractorTariff.get_TariffById("1"));
                        }

                        // Only FIXCOST and Cashless pay types mark the order as cashless; any
                        // other type clears the flag.
                        if (stOrder != null)
                            stOrder.IsCashless = (stOrder.Tariff.PayType == EnumTariffPayType.FIXCOST || stOrder.Tariff.PayType == EnumTariffPayType.Cashless);

                        stOrder.ContractorTariffId = stOrder.Tariff.ContractorId;

                        // The cash-payment placeholder text, written as "<" + text + ">", is
                        // replaced in the combo box by the order phone's organization name.
                        if (CYVADEX_cb_Organization.Text == "<" + LocalizationStrings.CommonStrings.CASH_PAYMENT + ">")
                            CYVADEX_cb_Organization.Text = stOrder.Phone.OrganizationName;

                        // The free-text organization name is kept only when the tariff's
                        // contractor id is empty or "1". A tariff tied to another contractor
                        // clears it.
                        if (String.IsNullOrEmpty(this.stOrder.Tariff.ContractorId)
                                || this.stOrder.Tariff.ContractorId == "1")
                        {
                            stOrder.Phone.OrganizationName = CYVADEX_cb_Organization.Text;
                        }
                        else
                        {
                            stOrder.Phone.OrganizationName = "";
                        }

                        // The trade info box is rebuilt from the block reason, contractor
                        // password, contractor note and order trade info. Each non-empty part is
                        // added in that order, with CRLF between parts, so two parts give "BLOCK:
                        // x\r\nNOTE: y".
                        this.tb_TradeInfo.Text = "";

                        if (!String.IsNullOrEmpty(stOrder.Tariff.LockDescription))
                        {
                            tb_TradeInfo.Text += LocalizationStrings.CommonStrings.BLOCK + ": " + stOrder.Tariff.LockDescription;
                        }

                        if (!String.IsNullOrEmpty(stOrder.Tariff.Contractor.ContractorPassword))
                        {
                            tb_TradeInfo.Text +=
                                ((tb_TradeInfo.Text.Length == 0) ? "" : "\r\n")
                                + LocalizationStrings.CommonStrings.CONTRACTOR_PASSWORD + ": " + stOrder.Tariff.Contractor.ContractorPassword;
                        }

                        if (!String.IsNullOrEmpty(stOrder.Tariff.Contractor.Description))
                        {
                            tb_TradeInfo.Text +=
                                ((tb_TradeInfo.Text.Length == 0) ? "" : "\r\n")
                                + LocalizationStrings.CommonStrings.NOTE + ": " + stOrder.Tariff.Contractor.Description;
                        }

                        if (!String.IsNullOrEmpty(stOrder.TradeInfo))
                        {
                            tb_TradeInfo.Text +=
                                ((tb_TradeInfo.Text.Length == 0) ? "" : "\r\n")
                                + stOrder.TradeInfo;
                        }

                        // Puts the caret at the end of the text, so the ScrollToCaret call below
                        // shows the last part.
                        tb_TradeInfo.Select(tb_TradeInfo.Text.Length, 0);

                        // Measures the text with word wrapping inside the box's client area; the
                        // vertical scroll bar is shown only when the wrapped height exceeds the
                        // visible height.
                        Size fisze = TextRenderer.MeasureText(tb_TradeInfo.Text, tb_TradeInfo.Font, tb_TradeInfo.ClientSize, TextFormatFlags.WordBreak);

                        if (fisze.Height > tb_TradeInfo.ClientSize.Height)
                        {
                            tb_TradeInfo.ScrollBars = ScrollBars.Vertical;
                        }
                        else
                        {
                            tb_TradeInfo.ScrollBars = ScrollBars.None;
                        }

                        tb_TradeInfo.ScrollToCaret();
                    }

                    break;
                case _ET_OrderComponents.City:
                    // The city is applied only when the combo box has a selected item; free text
                    // that matches no item changes nothing.
                    if (stOrder != null && CYVADEX_cb_City.SelectedItemTag != null)
                    {
                        City stCity_ = (City)CYVADEX_cb_City.SelectedItemTag;

                        stOrder.CityId = stCity_.Id;
                        // After the city id changes, notification and event get the same flag, and
                        // _bValidated is set so focus stays on the city box.
                        notify_ChangeOrder(cyvadex.core.Data.ChangeOrderFlag.FromInt64(576460752303423488L));
                        this.OnEvChangeOrderProperty(stOrder, cyvadex.core.Data.ChangeOrderFlag.FromInt64(576460752303423488L));

                        _bValidated = true;
                    }

                    break;
                case _ET_OrderComponents.PaySum:
                    if (stOrder != null)
                    {
                        decimal _PaySum;

                        // Text that does not parse as a decimal under the current culture leaves
                        // PaySum and the cost result untouched.
                        if (decimal.TryParse(CYVADEX_tb_Price.Text, out _PaySum))
                        {
                            stOrder.PaySum = _PaySum;
                            // A manual sum replaces any calculated trip cost with a single detail
                            // coded "dispatcher-specified" whose sum and total both equal the
                            // typed value.
                            var tripDetails = new TripDetails
                                                {
                                                    TripDetailArray = new[]
                                                                            {
                                                                                new TripDetail
                                                                                    {
                                                                                        Code = "dispatcher-specified",
                                                                                        Sum = _PaySum
                                                                                    }
                                                                            },
                                                    TotalCost = _PaySum
                                                };
                            stOrder.TripCostCalculationResult
                                = new TripCostCalculationResult
                                    {
                                        TripDetails = tripDetails
                                    };
                            _T_Log._MessageDebug(0, "UC_TopInfo::PaySum manualy entered sum ("
                                + CYVADEX_tb_Price.Text + ")!");
                        }

                        // Для недопущения затирания введенного значения в OnLOstFocus свойства CYVADEX_cb_Organization
                        _sender = CYVADEX_tb_PhoneNum;
                    }

                    break;
                case _ET_OrderComponents.CustomerGender:
                    if (stOrder != null)
                    {
                        // Gender is stored as the list index minus one, so index 0 gives -1, the
                        // same as no selection, and indexes 1 and 2 give 0 and 1.
                        if (CYVADEX_cb_Gender.SelectedIndex == -1)
                            stOrder.Phone.ClientGender = -1;
                        else
                            stOrder.Phone.ClientGender = CYVADEX_cb_Gender.SelectedIndex - 1;
                    }

                    break;
                // These components need no order update, so only the focus move below applies to
                // them.
                case _ET_OrderComponents.PhoneAdditional:
                    break;
                case _ET_OrderComponents.IdleTime:
                    break;
                case _ET_OrderComponents.Distance:
                    break;
                case _ET_OrderComponents.AddressInfoFull:
                    break;
                case _ET_OrderComponents.Service:
                    break;
                case _ET_OrderComponents.ServiceLevel:
                    break;
            }

            // Unless a case marked the input validated, focus moves forward to the next tab stop
            // without wrapping. When there is no next control, OnChoiceComplete is raised instead.
            if (!_bValidated)
            {
                if (!SelectNextControl((Control)_sender, true, true, true, false))
                    OnChoiceComplete();
            }
        }

        /// <summary>Обработчик получения фокуса (контрола)</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cyvadex_Control_Enter(object sender, EventArgs e)
        {
            // The focused control is handed to the shared border panel, which is cleared again in
            // the Leave handler.
            _T_BorderPanel.setBorderPanel(sender);
        }

        /// <summary>Обработчик потери фокуса (контрола)</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cyvadex_Control_Leave(object sender, EventArgs e)
        {
            _T_BorderPanel.setBorderPanel(null);
        }

        private void ApplyExtFilter_Click(object sender, EventArgs e)
        {
            // Each field is checked in turn, and the first invalid one gets focus and stops the
            // method, so the filter event fires only when every check passes.
            Debug(5, "ApplyExtFilter_Click");

            if (ExtFilter_DateBegin.Value == DateTime.MinValue)
            {
                ExtFilter_DateBegin.Focus();
                return;
            }

            DateTime dtBegArg, dtBeg;
            if (!DateTime.TryParse(ExtFilter_TimeBegin.Text, out dtBegArg))
            {
                ExtFilter_TimeBegin.Focus();
                return;
            }

            // The hour and minute of the parsed time text are added to the date picker's value;
            // any seconds in the text are dropped, so "14:30:59" adds 14 hours 30 minutes.
            dtBeg = ExtFilter_DateBegin.Value.AddHours(dtBegArg.Hour).AddMinutes(dtBegArg.Minute);

            if (ExtFilter_DateEnd.Value == DateTime.MinValue)
            {
                ExtFilter_DateEnd.Focus();
                return;
            }

            DateTime dtEndArg, dtEnd;
            if (!DateTime.TryParse(ExtFilter_TimeEnd.Text, out dtEndArg))
            {
                ExtFilter_TimeEnd.Focus();
                return;
            }

            dtEnd = ExtFilter_DateEnd.Value.AddHours(dtEndArg.Hour).AddMinutes(dtEndArg.Minute);

            // A begin time after the end time sends focus to the end date. Equal times pass.
            if (dtBeg > dtEnd)
            {
                ExtFilter_DateEnd.Focus();
                return;
            }

            long lTmpOut;
            // The order id and callsign fields may be empty, but any text in them must parse as a
            // long.
            if (ExtFilter_OrderId.Text.Trim().Length > 0 && !long.TryParse(ExtFilter_OrderId.Text.Trim(), out lTmpOut))
            {
                ExtFilter_OrderId.Focus();
                return;
            }

            if (ExtFilter_CallsignName.Text.Trim().Length > 0 && !long.TryParse(ExtFilter_CallsignName.Text.Trim(), out lTmpOut))
            {
                ExtFilter_CallsignName.Focus();
                return;
            }

            // The wait cursor covers only the synchronous work of OnOrderExtFilterInit.
            Cursor.Current = Cursors.WaitCursor;
            OnOrderExtFilterInit();
            Cursor.Current = Cursors.Default;
        }

        private void ExtFilter_TextChanged(object sender, EventArgs e)
        {
            // The sender must be a BralaFen, because the cast throws for any other control type.
            BralaFen c = (BralaFen)sender;
            InitFilter(c);
        }

        /// <summary>Коллекция адресов</summary>
        public _T_List<_ST_BralaFenItem> ListFilterAddresses
        {
            set
            {
                // The list is stored and also pushed into the combo box last recorded by
                // Init_Filter_street. When no target has been recorded yet, it is only stored.
                _listFilterAddresses = value;

                if (_listFilterAddressesTarget != null)
                {
                    _listFilterAddressesTarget.DataSource = value;
                }
            }
            get
            {
                return _listFilterAddresses;
            }
        }

        private void Init_Filter_street(BralaFen _ucbralaFen, string _sFilter, EnumPhoneAddressType _etPhoneAddrType)
        {
            // The target combo box is recorded before the presenter is called, so a list assigned
            // through ListFilterAddresses after that call appears in this box.
            _listFilterAddressesTarget = _ucbralaFen;

            try
            {
                // The lookup uses the current office's city, its organization's settlement and its
                // organization id, not values from the order.
                _presenter.Init_Filter_street(_sFilter
                    , ListOffice.CurrentOffice.CityId
                    , ListOffice.CurrentOffice.Organization.SettlementId
                    , ListOffice.CurrentOffice.OrganizationId
                    , _etPhoneAddrType);
            }
            catch (InternalException _IntEx)
            {
                // An InternalException is logged as the last action and not rethrown, so the
                // suggestions simply stay unchanged. Any other exception is rethrown with the
                // method name prefixed to its message.
                _T_Log._SetLastAction(EnumLogType.Error, utils.get_OracleErrorText(_IntEx));
            }
            catch (Exception _Ex)
            {
                throw new Exception("UC_TopInfo::Init_Filter_street" + _Ex.Message);
            }
        }

        private void pcFindBuilding_Callback(object _obj)
        {
            // Only a result whose runtime type is exactly List<object> is read. From it, only
            // elements of exactly type FindAddress are kept, so nulls and derived types are
            // skipped.
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            foreach (object _obj_ in (List<object>)_obj)
            {
                if (_obj_ != null && _obj_.GetType() == typeof(FindAddress))
                {
                    listFilterAddress.Add(_obj_);
                }
            }
        }

        private void Init_Filter_house(BralaFen _ucbralaFen, string _sStreetId, string _sFilter)
        {
            try
            {
                _T_List<_ST_BralaFenItem> _stAddresses_House = new _T_List<_ST_BralaFenItem>();
                // split_HouseFull splits the typed text into a house part at index 0 and a
                // building part at index 1.
                string[] _slHouses = ListQuickAddress.split_HouseFull(_sFilter);
                string _sHouse = _slHouses[0];
                string _sBuilding = _slHouses[1];

                // With no street id, no command runs and the combo box gets an empty list.
                if (!String.IsNullOrEmpty(_sStreetId))
                {
                    PCFindBuilding _pcFb = new PCFindBuilding
                    {
                        StreetId = _sStreetId,
                        House = String.IsNullOrEmpty(_sHouse) ? null : _sHouse,
                        MaxCount = 200
                    };
                    // The shared list is cleared before the command, because the callback appends
                    // to it and earlier results would otherwise mix in.
                    listFilterAddress.Clear();
                    JsonCommandResult jsonResult;
                    // The command asks for at most 200 buildings. Its callback fills
                    // listFilterAddress, and a non-zero return code becomes an InternalException
                    // with the negated code, which is logged by the catch below.
                    int rc = Commander.Instance.action(_pcFb, true, pcFindBuilding_Callback, out jsonResult);
                    if (rc != 0)
                        throw new InternalException(-rc, jsonResult);

                    int _iCounter = 0;
                    foreach (FindAddress _stAddr_House_ in listFilterAddress)
                    {
                        if (_stAddr_House_.GetType() != typeof(FindAddress))
                            continue;
                        _ST_AddressFilter stAddr_House_ = new _ST_AddressFilter(_stAddr_House_)
                        {
                            FilterType = _ET_AddressFilterType.BUILDING,
                            StreetId = _sStreetId
                        };
                        // ParseHouse is set from the parsed House value before the item is tested
                        // and added.
                        stAddr_House_.ParseHouse = stAddr_House_.House;

                        // An address is kept when no building part was typed, when its building
                        // equals the typed one, or when its full house text starts with the typed
                        // text, ignoring spaces and case. So "12 a" keeps "12A" and "12A/1".
                        if (_sBuilding == null || _sBuilding == stAddr_House_.Building ||
                            stAddr_House_.HouseFull.Replace(" ", "").ToUpper().StartsWith(_sFilter.Replace(" ", "").ToUpper()))
                        {
                            // _iCounter numbers only the kept items, so the indexes stay
                            // consecutive from 0.
                            _stAddresses_House.Add(new _ST_BralaFenItem(stAddr_House_.HouseFull,
                                _ucbralaFen.Text, stAddr_House_, Color.White, 0, _iCounter));
                            _iCounter++;
                        }
                    }
                }

                // The filter text is set on the combo box before its data source.
                _ucbralaFen.Filter = _sFilter;
                _ucbralaFen.DataSource = _stAddresses_House;
            }
            catch (InternalException _IntEx)
            {
                _T_Log._SetLastAction(EnumLogType.Error, utils.get_OracleErrorText(_IntEx));
            }
            catch (Exception _Ex)
            {
                throw new Exception("UC_TopInfo::Init_Filter_house" + _Ex.Message);
            }
        }

        private void InitFilter(BralaFen _control)
        {
            string _sFilter = _control.Text;

            // The Tag here is cast without a null check, so every combo box wired to this handler
            // must carry an EST_ObjectTag.
            switch ((_ET_OrderComponents)((CYVADEX.Core.EST_ObjectTag)_control.Tag).Tag1)
            {
                case _ET_OrderComponents.from_Address_House:
                    // House lookups use the street id of the matching from or to address. All four
                    // cases pass the combo box's Filter with leading spaces trimmed.
                    Init_Filter_house(_control, stAddressFrom.StreetId, _control.Filter.TrimStart());
                    break;
                case _ET_OrderComponents.to_Address_House:
                    Init_Filter_house(_control, stAddressTo.StreetId, _control.Filter.TrimStart());
                    break;
                case _ET_OrderComponents.from_Address_Street:
                    Init_Filter_street(_control, _control.Filter.TrimStart(), EnumPhoneAddressType.From);
                    break;
                case _ET_OrderComponents.to_Address_Street:
                    Init_Filter_street(_control, _control.Filter.TrimStart(), EnumPhoneAddressType.To);
                    break;
            }
        }

        private void ExtFilter_control_ChoiceComplete(object _sender, bool _bValidated)
        {
            // Controls without a tag are ignored completely, including the focus move.
            if (((Control)_sender).Tag == null) return;

            Control _uctl_evComboBox_Link;

            // ExtFilter_control_Complete may return a linked control. When the input is not
            // validated, that control gets focus; otherwise focus goes to the next tab stop,
            // wrapping at the end, unlike the main handler.
            _uctl_evComboBox_Link = ExtFilter_control_Complete((Control)_sender);

            if (!_bValidated)
            {
                if (_uctl_evComboBox_Link != null)
                    _uctl_evComboBox_Link.Focus();
                else
                    SelectNextControl((Control)_sender, true, true, true, true);
            }
        }

    }
}
