/*
 * Loads an order into the order-taking control in one of three modes. New and Copy share one
 * branch that picks the service, service level, car class and pickup address from tariff, office
 * and contractor settings. That branch also computes the client's balance and loads the earlier
 * orders for the caller's phone. Edit hands field filling to init_EditOrder and then re-selects
 * the stored service, level, car kind and car class, adding any list item that is missing. After
 * the switch, steps common to all modes set up the invite button and the contractor card fields,
 * and attach the transfer-sum buttons once per control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.ESTControls;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Helpers;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using Newtonsoft.Json;
using CarKind = cyvadex.core.Data.CarKind;

namespace CYVADEX.UserControls
{
    public partial class UCOrderTake : UserControl
    {

        /// <summary>
        /// Fills the control from an order. Take and copy share one path, and edit has its own.
        /// bInit stays true until the end of this method.
        /// </summary>
        public void Init(_ET_UC_TakeOrderMode _etAction, Order _stOrder, PCZMQGetCallContext.Answer _callContext = null)
        {
            // Cleared before any other step, so a value kept from an earlier Init is not used
            // while this order is loaded.
            cPreviousControl = null;

            // The lambda reads the field stOrder when the event fires, not the _stOrder argument,
            // so it judges whichever order the latest Init stored.
            VisibleChanged += (sender, args) => 
            {
                // True only when a service level is picked, at least one ListServiceLevelElement
                // entry has the order's IdServiceLevel, and the status is None, Accepted,
                // OS_SELECTCAR or OS_SELECTCARGRPS.
                buttonMoreAdditionalService.Enabled = bralaFen_ServiceLevel.SelectedItemTag != null
                                      && (ListServiceLevelElement.Get().Count(_serviceLevelElement => _serviceLevelElement.IdServiceLevel.Equals(stOrder.IdServiceLevel)) > 0)
                                      && stOrder.IdServiceLevel != null
                                      && (stOrder.Status == EnumOrderStatus.None
                                          || stOrder.Status == EnumOrderStatus.Accepted
                                          || stOrder.Status == EnumOrderStatus.OS_SELECTCAR
                                          || stOrder.Status == EnumOrderStatus.OS_SELECTCARGRPS);

                // The additional-service box is enabled exactly when its "more" button is, so
                // neither can be used without the other.
                EST_TB_AdditionalService.Enabled = buttonMoreAdditionalService.Enabled;
            };

            // Any change to ReadOnly is set back to true, so the box stays read-only even if other
            // code clears the flag.
            EST_TB_AdditionalService.ReadOnlyChanged += (o, eventArgs) =>
            {
                EST_TB_AdditionalService.ReadOnly = true;
            };

            Visible = true;
            // Hidden here, and this method does not show them again, although their Enabled and
            // Checked states are still set further down.
            this.checkBox_InterCityFrom.Visible = false;
            this.checkBox_InterCityTo.Visible = false;
            // Stored before Clear() and the Init_ calls so they see the new mode.
            this.etMode = _etAction;
            this.bInit = true;

            this._firsInitEditMode = false;

            // Runs after etMode and bInit are set, so the reset happens while the control is
            // marked as initializing.
            Clear();

            // May be null, because the parameter defaults to null.
            this.CallContext = _callContext;

            // The flat label names business premises when the pickup address is an office, and an
            // apartment otherwise.
            label_Flat.Text = _stOrder.AddressFrom.IsOffice ? LocalizationStrings.CommonStrings.BUSINESS_PREMISES : LocalizationStrings.CommonStrings.APARTMENT;

            // Rebuilds the district and stand lists for the order's city before any address field
            // is filled.
            Init_Area(_stOrder);

            this.EST_tB_AdditionalPhone.PhList.Clear();
            // When the order has an organization, the town and city arguments come from it
            // (TownId, CityId); without one, the order's CityId is passed for both.
            this.EST_tB_AdditionalPhone.PhList = ListPhoneNumberPattern.getList(EnumPhoneType.PhoneStation,
                    _stOrder.Organization == null
                        ? _stOrder.CityId
                        : _stOrder.Organization.TownId, _stOrder.Organization == null
                            ? _stOrder.CityId
                            : _stOrder.Organization.CityId);
            this.EST_tB_AdditionalPhone.PhList.AddRange(ListPhoneNumberPattern.getList(EnumPhoneType.PhoneStation,
                    _stOrder.Organization == null ? _stOrder.CityId : _stOrder.Organization.TownId, _stOrder.Organization == null
                        ? _stOrder.CityId
                        : _stOrder.Organization.CityId));
            // The combined pattern list is reordered by PhonePatternComparer, so list order
            // depends only on that comparer.
            this.EST_tB_AdditionalPhone.PhList.Sort(new PhonePatternComparer());

            // The earlier-orders panel starts collapsed at zero height.
            this.panelOrderList.Height = 0;
            // The orders list is built only once per control, so its four event handlers and the
            // subscription below are attached once, no matter how often Init runs.
            if (this.ucOrderList == null)
            {
                this.ucOrderList = new UC_OrdersList(_ET_OrderListType.LastByPhoneId)
                {
                    Parent = this.panelOrderList,
                    Dock = DockStyle.Fill,
                    TabStop = false,
                };
                this.ucOrderList.evSelectedChanged += this.ucOrderList_evSelectedChanged;
                this.ucOrderList.evOrderListChanged += this.ucOrderList_evOrderListChanged;
                this.ucOrderList.evClose += this.ucOrderList_evClose;
                this.ucOrderList.evKeyUp += this.ucOrderList_evKeyUp;
                _T_ORACLE_CON.Subscribe(ucOrderList, new TimeSpan(24, 0, 0), false);
            }
            // Drops the filter from the previous order so the list cannot refresh with another
            // caller's phone; only the New/Copy branch sets a new one.
            this.ucOrderList._Filter = null;
            #region // User interface initiation //

            // The switch has no default case, so any other mode skips both branches and runs only
            // the shared steps after it.
            switch (_etAction)
            {
                case _ET_UC_TakeOrderMode.New:
                case _ET_UC_TakeOrderMode.Copy:
                    {
                        // These three flags are cleared before Init_Service, Init_ServiceLevel and
                        // Init_CarClass run below.
                        bInitService = false;
                        bInitCarClass = false;
                        bInitCarKind = false;

                        this.stOrder = _stOrder;

                        // Reports whether the order already has enough data to be taken, before
                        // any field is filled.
                        OnCompleteStateChange(_List_Orders.IsReadyToTake(stOrder));

                        // Services must be loaded before service levels and additional services,
                        // because the later lists are chosen against the earlier selection.
                        Init_Service();

                        Init_ServiceLevel();

                        Init_AdditionalService();

                        Init_CarClass();
                        // The car class can be changed in fewer statuses than the service:
                        // Accepted is excluded here but allowed for EST_CB_Service.
                        EST_CB_CarClass.Enabled =
                            (stOrder.Status == EnumOrderStatus.None
                                || stOrder.Status == EnumOrderStatus.OS_SELECTCAR
                                || stOrder.Status == EnumOrderStatus.OS_SELECTCARGRPS);

                        EST_tB_IdleTime.Enabled = true;

                        // A copied non-advance order keeps its remaining wait in whole minutes,
                        // counted from the DB clock to TimeTo. For example, TimeTo 10:20 and a DB
                        // time of 10:07:40 give 12.33, shown as 12. Math.Round rounds halves to
                        // even, and the value is negative once TimeTo has passed.
                        if (_etAction == _ET_UC_TakeOrderMode.Copy && !this.stOrder.IsAdvance)
                        {
                            EST_tB_IdleTime.Text =
                                ((long)Math.Round(_stOrder.TimeTo.Subtract(Clock.DBDateTime).TotalMinutes))
                                .ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            // New orders, and copies of advance orders, start with the tariff's
                            // default arrival minutes.
                            EST_tB_IdleTime.Text = this.stOrder.Tariff.DefaultArriveMinute
                                .ToString(CultureInfo.InvariantCulture);
                        }

                        // For an advance order the idle-time panel is hidden and the advance time
                        // is shown in city time. For example, TimeTo 09:00 with a TimeZoneOffset
                        // of 3 shows 12:00; an order with no city gets no shift.
                        if (this.stOrder.IsAdvance)
                        {
                            this.chB_Advance.Enabled = true;
                            this.chB_Advance.Checked = true;
                            this.panel_IdleTime.Visible = !this.chB_Advance.Checked;
                            this.est_AdvanceTime.Value = this.stOrder.TimeTo.AddHours(this.stOrder.City == null ? 0 : this.stOrder.City.TimeZoneOffset);
                            this.est_AdvanceTime.Enabled = true;
                            this.estTB_TimeHint.Visible = true;
                        }
                        else
                        {
                            // For a non-advance order the check box stays usable but is left as
                            // Clear() set it, and the time picker is locked.
                            this.chB_Advance.Enabled = true;
                            this.est_AdvanceTime.Enabled = false;
                            this.estTB_TimeHint.Visible = false;
                        }
                        ShowArea();

                        // Only the street can be entered at first; the other address fields are
                        // unlocked further down once the pickup address has an id.
                        EST_CB_Street.Enabled = true;
                        EST_CB_House.Enabled = false;
                        EST_tB_Flat.Enabled = false;
                        EST_tB_Porch.Enabled = false;
                        EST_tB_AddressInfo.Enabled = false;
                        EST_tB_Info.Enabled = false;
                        EST_CB_Street_to.Enabled = false;
                        EST_CB_House_to.Enabled = false;
                        chB_InterCity.Enabled = true;
                        chB_OnlyWoman.Enabled = true;
                        checkBox_InterCityFrom.Enabled = true;
                        checkBox_InterCityTo.Enabled = true;

                        // The service box is editable only while the order is None, Accepted,
                        // OS_SELECTCAR or OS_SELECTCARGRPS.
                        EST_CB_Service.Enabled = ((stOrder.Status == EnumOrderStatus.None)
                         || (stOrder.Status == EnumOrderStatus.Accepted)
                         || (stOrder.Status == EnumOrderStatus.OS_SELECTCAR)
                         || (stOrder.Status == EnumOrderStatus.OS_SELECTCARGRPS));

                        // The service level also needs a tariff with no contractor and no
                        // contractor client tariff; either id being set locks the level.
                        bralaFen_ServiceLevel.Enabled = ((stOrder.Status == EnumOrderStatus.None)
                         || (stOrder.Status == EnumOrderStatus.Accepted)
                         || (stOrder.Status == EnumOrderStatus.OS_SELECTCAR)
                         || (stOrder.Status == EnumOrderStatus.OS_SELECTCARGRPS))
                         && string.IsNullOrEmpty(stOrder.Tariff.ContractorId)
                         && string.IsNullOrEmpty(stOrder.IdContractorClientTariff);

                        EST_CB_CarKind.Enabled = true;
                        // Tariff 2.0 path. The service is fixed to id "1", and the level is chosen
                        // in this order: IdServiceLevel, then IdClientTariff, then the only item,
                        // then the first OfficeServiceLevel marked IsDefault. For example, with
                        // three items, no stored ids and the second item default, the second
                        // item's ClientTariffId is selected.
                        if (TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId)
                        || (Mode == _ET_UC_TakeOrderMode.Edit && stOrderOrig.IsTariffTwoZero))
                        {
                            EST_CB_Service.SelectByObjectId("1");
                            bralaFen_ServiceLevel.SelectedIndex = -1;

                            if (!string.IsNullOrEmpty(stOrder.IdServiceLevel))
                            {
                                bralaFen_ServiceLevel.SelectByObjectId(stOrder.IdServiceLevel);
                            }
                            if (bralaFen_ServiceLevel.SelectedIndex == -1 && !string.IsNullOrEmpty(stOrder.IdClientTariff))
                            {
                                bralaFen_ServiceLevel.SelectByObjectId(stOrder.IdClientTariff);
                            }
                            if (bralaFen_ServiceLevel.SelectedIndex == -1)
                            {
                                if (bralaFen_ServiceLevel.Items.Count == 1)
                                {
                                    bralaFen_ServiceLevel.SelectedIndex = 0;
                                }
                                else
                                {
                                    foreach (_ST_BralaFenItem _item in bralaFen_ServiceLevel.Items)
                                    {
                                        if (_item.oTag is OfficeServiceLevel)
                                        {
                                            var _level = (_item.oTag as OfficeServiceLevel);
                                            if (_level.IsDefault == true)
                                            {
                                                bralaFen_ServiceLevel.SelectByObjectId(_level.ClientTariffId);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // With zero or one level there is nothing to choose, so the box is
                            // locked even if the status allowed editing.
                            if (bralaFen_ServiceLevel.Items.Count <= 1)
                            {
                                bralaFen_ServiceLevel.Enabled = false;
                            }
                        }
                        else
                        {
                            // Non-2.0 path. If the order's calling office is known, its per-city
                            // allowed services decide the service; otherwise the current office's
                            // default service for the city is used.
                            if (stOrder.OfficeCallId.Length > 0 && ListOffice.Get().Find(stOrder.OfficeCallId) != null)
                            {
                                Office _office = ListOffice.Get().Find(stOrder.OfficeCallId);
                                if (_office != null)
                                {
                                    // A preset service is kept only if the office allows it in the
                                    // order's city. For example, a service missing from the
                                    // office's list for CityId resets ServiceType to None, which
                                    // sends the order into the default-service block below.
                                    if (stOrder.ServiceType != EnumServiceType.None)
                                    {
                                        Service _service = ListService.Find(stOrder.ServiceType);
                                        bool _find = false;
                                        List<OfficeService> allowableService;
                                        if (_service != null && _office.AllowableServiceDictionary != null &&
                                            _office.AllowableServiceDictionary.TryGetValue(stOrder.CityId,
                                                out allowableService))
                                        {
                                            foreach (OfficeService os in allowableService)
                                            {
                                                if (_service.Id == os.ServiceId)
                                                {
                                                    this.EST_CB_Service.SelectByObjectId(os.ServiceId);
                                                    // The office service's car class is used only when
                                                    // it is set and the tariff's contractor has no car
                                                    // class of its own.
                                                    if (os.CarClassId_() != 0 && stOrder.Tariff.Contractor.CarClassId_() == 0)
                                                    {
                                                        stOrder.CarClassId = os.CarClassId;
                                                    }
                                                    _find = true;
                                                    break;
                                                }
                                            }
                                        }

                                        if (!_find)
                                        {
                                            stOrder.ServiceType = EnumServiceType.None;
                                        }
                                    }

                                    // Also reached after a disallowed service was reset above. The
                                    // office's default service for the city is selected, and that
                                    // default's car class is applied under the same contractor
                                    // rule.
                                    if (stOrder.ServiceType == EnumServiceType.None)
                                    {
                                        if (_office.IsServiceAllowable("", this.stOrder.CityId))
                                        {
                                            this.EST_CB_Service.SelectByObjectId(_office.DefaultService(this.stOrder.CityId));

                                            List<OfficeService> _officeServices;
                                            if (_office.AllowableServiceDictionary != null && _office.AllowableServiceDictionary.TryGetValue(this.stOrder.CityId, out _officeServices))
                                            {
                                                foreach (var _officeService in _officeServices)
                                                {
                                                    // Skips every allowed service except the office
                                                    // default for this city; the loop ends at the first
                                                    // match.
                                                    if (!(_office.DefaultService(this.stOrder.CityId) == _officeService.ServiceId))
                                                        continue;
                                                    if (_officeService.CarClassId_() != 0 && stOrder.Tariff.Contractor.CarClassId_() == 0)
                                                    {
                                                        stOrder.CarClassId = _officeService.CarClassId;
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no known calling office, only the service is set from the
                                // current office; the car class is not touched on this path.
                                if (ListOffice.CurrentOffice.IsServiceAllowable("", this.stOrder.CityId))
                                {
                                    this.EST_CB_Service.SelectByObjectId(ListOffice.CurrentOffice.DefaultService(this.stOrder.CityId));
                                }
                            }

                            // A contractor's car class overrides the order's, except on a copy,
                            // which keeps the class already on the order.
                            if (stOrder.Tariff.Contractor.CarClassId_() != 0 && _etAction != _ET_UC_TakeOrderMode.Copy)
                            {
                                stOrder.CarClassId = stOrder.Tariff.Contractor.CarClassId;
                            }

                            // A contractor's service is forced into the box. SelectByObjectId
                            // returns false when the service is not listed, so it is added from
                            // ListService and then selected.
                            if (!string.IsNullOrEmpty(stOrder.Tariff.Contractor.ServiceId) &&
                                !EST_CB_Service.SelectByObjectId(stOrder.Tariff.Contractor.ServiceId))
                            {
                                var _service = ListService.Find(stOrder.Tariff.Contractor.ServiceId);
                                var _item = new _ST_BralaFenItem(_service.Name, _service.Name, _service) { Id = _service.Id };
                                EST_CB_Service.Items.Add(_item);
                                EST_CB_Service.SelectByObjectId(_service.Id);
                            }
                        }

                        // A pickup address with an id counts as already chosen. Its street, house,
                        // flat, porch and info are filled in, and the dependent fields are
                        // unlocked.
                        if (stOrder.AddressFrom.Id.Length > 0)
                        {
                            EST_CB_House.Enabled = true;
                            EST_tB_Flat.Enabled = true;
                            EST_tB_Porch.Enabled = true;
                            EST_tB_AddressInfo.Enabled = true;
                            EST_tB_Info.Enabled = true;
                            EST_CB_Street_to.Enabled = true;

                            // The additional phone box is filled from the order's reply phone, not
                            // its main phone.
                            EST_tB_AdditionalPhone.Text = stOrder.PhoneReply.NumberFrendly;

                            // Улица
                            var addr = new _ST_AddressFilter(stOrder.AddressFrom)
                            {
                                FilterType = _ET_AddressFilterType.TOSETFORHOUSE
                            };
                            this.EST_CB_Street.Items.Clear();
                            // The street box gets one green item built from the saved address, and
                            // that item is marked complete, so the street search is not run again.
                            var cb = new _ST_BralaFenItem(addr.get_AddressFrendly(stOrder.Organization?.SettlementId), addr.FullStreetWithSufix(stOrder.Organization?.SettlementId), addr, Color.LightGreen);
                            this.EST_CB_Street.Items.Add(cb);
                            this.EST_CB_Street.SelectedIndex = 0;
                            this.EST_CB_Street.IsCompleted = true;
                            // The full address hint is shown only for addresses of type Base and
                            // is blank for other types.
                            this.label_HintFrom.Text = addr.AddressType == EnumAddressType.Base ? addr.FullAddress2(stOrder.Organization?.SettlementId) : "";

                            // Дом
                            this.EST_CB_House.Text = stOrder.AddressFrom.HouseFull;
                            // The house label follows the building type; any type not listed here
                            // is shown as an ordinary house.
                            switch (stOrder.AddressFrom.BuildingType)
                            {
                                case EnumBuildingType.Private:
                                    this.label_House.Text = LocalizationStrings.CommonStrings.PRIVATE_HOUSE;
                                    break;
                                case EnumBuildingType.Kotedzh:
                                    this.label_House.Text = LocalizationStrings.CommonStrings.COTTAGE;
                                    break;
                                case EnumBuildingType.Hostel:
                                    this.label_House.Text = LocalizationStrings.CommonStrings.HOSTEL;
                                    break;
                                default:
                                    this.label_House.Text = LocalizationStrings.CommonStrings.HOUSE;
                                    break;
                            }
                            this.EST_CB_House.IsCompleted = true;
                            this.EST_tB_Flat.Text = stOrder.AddressFrom.Flat;
                            this.EST_tB_Porch.Text = stOrder.AddressFrom.Porch;
                            this.EST_tB_AddressInfo.Text = stOrder.AddressFrom.Info;
                        }

                        // The order note is copied even when the pickup address has no id and the
                        // note box stays locked.
                        EST_tB_Info.Text = _stOrder.Info;
                        
                        // Each box that already has a selection is completed in this order:
                        // service, level, car kind, class. This branch does not call Init_CarKind,
                        // so car kind is completed only if it already holds a selection.
                        if (EST_CB_Service.SelectedItemTag != null)
                        {
                            EST_control_Complete(EST_CB_Service);
                        }
                        if (bralaFen_ServiceLevel.SelectedItemTag != null)
                        {
                            EST_control_Complete(bralaFen_ServiceLevel);
                        }
                        if (EST_CB_CarKind.SelectedItemTag != null)
                        {
                            EST_control_Complete(EST_CB_CarKind);
                        }
                        if (EST_CB_CarClass.SelectedItemTag != null)
                        {
                            EST_control_Complete(EST_CB_CarClass);
                        }

                        UpdateTariffLevelInOrderInfo(true);

                        // The last-order box fills the space to the right up to 300 pixels. For
                        // example, panelMain 900 wide with the box at Left 550 gives 347, which is
                        // clamped to 300.
                        this.groupBoxLastOrder.Width = this.panelMain.Width - this.groupBoxLastOrder.Left - 3;
                        if (this.groupBoxLastOrder.Width > 300)
                        {
                            this.groupBoxLastOrder.Width = 300;
                        }

                        this.groupBoxLastOrder.Visible = true;


                        // The phone panel width is capped at 608 in the same way, and its height
                        // fills the rest of panelMain less a 3-pixel margin.
                        this.panel_Phone.Width = this.panelMain.Width - this.panel_Phone.Left - 3;
                        if (this.panel_Phone.Width > 608)
                        {
                            this.panel_Phone.Width = 608;
                        }

                        this.panel_Phone.Height = this.panelMain.Height - this.panel_Phone.Top - 3;
                        
                        try
                        {
                            // The relative path is resolved against the process's current
                            // directory and read with the system default encoding.
                            using (TextReader reader = new StreamReader("LastOrder.txt", Encoding.Default))
                            {
                                this.textBox1.Text = reader.ReadToEnd();
                            }
                        }
                        catch
                        {
                            // Any failure to open or read the file, such as a missing file, just
                            // leaves the box empty.
                            this.textBox1.Text = "";
                        }

                        //Отображаем текушую сумму заказа, по времени если предварительный
                        DateTime tmpTimeToIdle;
                        if (stOrder.IsAdvance)
                        {
                            // An advance order uses the later of TimeTo and IdleTime. For example,
                            // TimeTo 18:00 and IdleTime 17:30 give 18:00.
                            tmpTimeToIdle = (stOrder.TimeTo > stOrder.IdleTime) ? stOrder.TimeTo : stOrder.IdleTime;
                        }
                        else
                        {
                            tmpTimeToIdle = stOrder.IdleTime;
                        }
                        // The balance is asked for only when the phone has an id or a number; with
                        // neither it is zero. A tmpTimeToIdle of DateTime.MinValue is passed as
                        // null, and an unknown office is passed as an empty id.
                        if (
                            stOrder.Phone.Id.Length != 0 ||
                            stOrder.Phone.Number.Length != 0
                            )
                        {
                            var _office = ListOffice.Get().Find(stOrder.OfficeCallId);
                            stOrder.ClientBalanceWithOrder =
                                _List_Orders.get_ClientBalanceWithOrders(
                                    stOrder.Phone.Id,
                                    stOrder.Phone.Number,
                                    tmpTimeToIdle == DateTime.MinValue ? null : (DateTime?)tmpTimeToIdle,
                                    stOrder.Id,
                                    _office == null ? "" : _office.Id,
                                    this.stOrder.CityId
                                );
                        }
                        else
                        {
                            stOrder.ClientBalanceWithOrder = Decimal.Zero;
                        }
                        // Formatted with the invariant culture, so the decimal separator is always
                        // a dot.
                        est_tb_ClientBalanceWithOrder.Text = stOrder.ClientBalanceWithOrder.ToString(CultureInfo.InvariantCulture);

                        // Called here with the new balance and again at the end of Init, after the
                        // transfer-sum buttons are registered.
                        InitClientTransferSum();

                        {
                            var _office = ListOffice.Get().Find(stOrder.OfficeCallId);
                            {
                                // The filter combines the caller's number, the calling office's
                                // phone prefix (null with no office), the office id and the
                                // service as its integer enum value, or "" when ServiceType is
                                // None.
                                _ST_OrderFilter filter = new _ST_OrderFilter()
                                                         {
                                                             sPhoneNumber =
                                                                stOrder.Phone.Number,
                                                             sPhonePrefix =
                                                                _office == null
                                                                ? null
                                                                : _office.
                                                                PhonePrefix_(),
                                                                 sOfficeCallId =
                                                                stOrder.OfficeCallId,
                                                                 sServiceId =
                                                                stOrder.ServiceType
                                                                ==
                                                                EnumServiceType.
                                                                None
                                                                ? ""
                                                                : ((int)
                                                                stOrder.
                                                                ServiceType)
                                                                .ToString(
                                                                    CultureInfo.
                                                                        InvariantCulture)
                                                         };
                                // With no phone number, no filter is set, so the list below is
                                // only cleared and not refreshed.
                                if (filter.sPhoneNumber.Length == 0) filter = null;

                                ucOrderList._Clear();
                                if (filter != null)
                                {
                                    ucOrderList._Filter = filter;
                                    _T_ORACLE_CON.ObjectRefreshNow(ucOrderList);
                                }


                            }
                        }
                        // The background color depends on cashless payment, a tariff lock date at
                        // or before the last DB time shifted into city time, read-only state and
                        // bad history.
                        this.BackColor = _T_Options.get_ColorByTariffPayType(stOrder.IsCashless, stOrder.Tariff.LockDate <= Clock.DBDateTimeLast.AddHours(stOrder.City == null ? 0 : stOrder.City.TimeZoneOffset), stOrder.ReadOnly, stOrder.IsBadStory);
                        chB_InterCity.Checked = stOrder.IsInterCity;
                        chB_OnlyWoman.Checked = stOrder.OnlyWoman;

                        checkBox_IsSpam.Visible = false;

                        // Called directly so its logic runs once for the advance time set above,
                        // whether or not the picker raised TextChanged.
                        this.est_AdvanceTime_TextChanged(this, EventArgs.Empty);
                        Init_PhoneName();
                        checkBox_InterCityFrom.Checked = stOrder.AddressFromIsInterCity;
                        checkBox_InterCityTo.Checked = stOrder.AddressToIsInterCity;
                        // In New/Copy the contractor card can always be edited; Edit locks it once
                        // a driver is set.
                        EST_tb_ContractorCard.Enabled = true;
                        
                        break;
                    }
                case _ET_UC_TakeOrderMode.Edit:
                    {
                        // The idle time is blanked in edit mode. Code after init_EditOrder reads
                        // the fields stOrder and stOrderOrig, not the _stOrder argument.
                        EST_tB_IdleTime.Enabled = true;
                        EST_tB_IdleTime.Text = "";
                        init_EditOrder(_stOrder);
                        set_LightFields(_stOrder.ChangeFlag);
                        // A route is requested only for orders that are not cancelled.
                        if (_stOrder.Status != EnumOrderStatus.Cancel &&
                            _stOrder.Status != EnumOrderStatus.Cancel)
                        {
                            this.get_Route();
                        }

                        ShowPointInMap();
                        
                        // In edit mode readiness is checked against the original order and the
                        // mode, not the current order alone.
                        OnCompleteStateChange(_List_Orders.IsReadyToTake(stOrder, stOrderOrig, Mode));

                        Init_Service();

                        // If the order's service is not in the freshly loaded list, it is added
                        // from ListService and selected, so an edited order keeps its service.
                        if (!this.EST_CB_Service.SelectByObjectId(ListService.Find(stOrder.ServiceType).Id))
                        {
                            var _service = ListService.Find(stOrder.ServiceType);
                            var _item = new _ST_BralaFenItem(_service.Name, _service.Name, _service) { Id = _service.Id };
                            EST_CB_Service.Items.Add(_item);
                            EST_CB_Service.SelectByObjectId(_service.Id);
                        }
                        Init_ServiceLevel();
                        // Edit re-selects the level by IdServiceLevel and then IdClientTariff
                        // only; it has no single-item or default fallback as New/Copy does.
                        if (!string.IsNullOrEmpty(stOrder.IdServiceLevel))
                        {
                            bralaFen_ServiceLevel.SelectByObjectId(stOrder.IdServiceLevel);
                        }
                        if (bralaFen_ServiceLevel.SelectedIndex == -1 && !string.IsNullOrEmpty(stOrder.IdClientTariff))
                        {
                            bralaFen_ServiceLevel.SelectByObjectId(stOrder.IdClientTariff);
                        }

                        // A car kind missing from the list is added when ListCarKind knows it; an
                        // unknown id leaves no kind selected.
                        Init_CarKind();
                        if (!EST_CB_CarKind.SelectByObjectId(stOrder.CarKindId))
                        {
                            //если нет вида автомобиля в коллекции, то добавляем его.
                            var _carKind = ListCarKind.Find(stOrder.CarKindId);
                            if (_carKind != null)
                            {
                                _ST_BralaFenItem _item = new _ST_BralaFenItem(_carKind.Name, _carKind.Name, _carKind) { Id = _carKind.Id };
                                EST_CB_CarKind.Items.Add(_item);
                                EST_CB_CarKind.SelectByObjectId(_carKind.Id);
                            }
                        }

                        // The car class list is built only when tariff 2.0 is off for the order's
                        // organization. The numeric CarClassId is turned into a string to match
                        // item ids, and a missing class is added as for car kind.
                        if (!TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId))
                        {
                            Init_CarClass();
                            if (!EST_CB_CarClass.SelectByObjectId(stOrder.CarClassId.ToString()))
                            {
                                //если нет класса автомобиля в коллекции, то добавляем его.
                                var _class = ListCarClass.Find(stOrder.CarClassId.ToString());
                                if (_class != null)
                                {
                                    _ST_BralaFenItem _item = new _ST_BralaFenItem(_class.Name, _class.Name, _class) { Id = _class.Id };
                                    EST_CB_CarClass.Items.Add(_item);
                                    EST_CB_CarClass.SelectByObjectId(_item.Id);
                                }
                            }
                        }

                        // The earlier-orders box is hidden in edit mode but still sized, as in
                        // New/Copy.
                        groupBoxLastOrder.Visible = false;

                        this.groupBoxLastOrder.Width = this.panelMain.Width - this.groupBoxLastOrder.Left - 3;
                        if (this.groupBoxLastOrder.Width > 300)
                        {
                            this.groupBoxLastOrder.Width = 300;
                        }

                        this.panel_Phone.Width = this.panelMain.Width - this.panel_Phone.Left - 3;
                        if (this.panel_Phone.Width > 608)
                        {
                            this.panel_Phone.Width = 608;
                        }

                        this.panel_Phone.Height = this.panelMain.Height - this.panel_Phone.Top - 3;

                        DateTime tmpTimeToIdle;
                        if (stOrder.IsAdvance)
                        {
                            tmpTimeToIdle = (stOrder.TimeTo > stOrder.IdleTime) ? stOrder.TimeTo : stOrder.IdleTime;
                        }
                        else
                        {
                            tmpTimeToIdle = stOrder.IdleTime;
                        }
                        if (
                            stOrder.Phone.Id.Length != 0 ||
                            stOrder.Phone.Number.Length != 0
                            )
                        {
                            var _office = ListOffice.Get().Find(stOrder.OfficeCallId);
                            stOrder.ClientBalanceWithOrder =
                                _List_Orders.get_ClientBalanceWithOrders(
                                    stOrder.Phone.Id,
                                    stOrder.Phone.Number,
                                    tmpTimeToIdle == DateTime.MinValue ? null : (DateTime?)tmpTimeToIdle,
                                    stOrder.Id,
                                    _office == null ? "" : _office.Id,
                                    this.stOrder.CityId
                                );
                        }
                        else
                        {
                            stOrder.ClientBalanceWithOrder = Decimal.Zero;
                        }
                        // Unlike the New/Copy branch, this uses the current culture, so the
                        // decimal separator follows the system settings.
                        est_tb_ClientBalanceWithOrder.Text = stOrder.ClientBalanceWithOrder.ToString();
                        InitClientTransferSum();
                        // In edit mode the lock date is compared with the order's TimeAccept
                        // rather than with the DB clock.
                        this.BackColor =
                            _T_Options.get_ColorByTariffPayType(stOrder.IsCashless,
                                stOrder.Tariff.LockDate <= stOrder.TimeAccept, stOrder.ReadOnly,
                                stOrder.IsBadStory);
                        chB_InterCity.Checked = stOrder.IsInterCity;
                        chB_OnlyWoman.Checked = stOrder.OnlyWoman;

                        // The spam box is shown only for an order already marked as spam, so in
                        // edit mode it cannot be set on an order that is not.
                        checkBox_IsSpam.Visible = stOrder.IsSpam;
                        checkBox_IsSpam.Checked = stOrder.IsSpam;

                        this.est_AdvanceTime_TextChanged(this, EventArgs.Empty);
                        checkBox_InterCityFrom.Checked = stOrder.AddressFromIsInterCity;
                        checkBox_InterCityTo.Checked = stOrder.AddressToIsInterCity;

                        // Once a driver is set, the contractor card can no longer be changed.
                        EST_tb_ContractorCard.Enabled = !stOrder.IsSetDriver;
                        // In edit mode additional services load last, after the service level is
                        // re-selected; New/Copy loads them right after Init_ServiceLevel.
                        this.Init_AdditionalService();
                        break;
                    }
            }

            #endregion
            park_Mouse();

            // Reads the field stOrder, so in every mode it uses the order the branch above left
            // there.
            UpdateButtonSendInviteState(stOrder);
            button_SendInvite.Visible = true;

            if (!string.IsNullOrEmpty(stOrder.ContractorCardId))
            {
                // Shows the number of the first ListContractorCard entry whose Id matches the
                // order's card id.
                EST_tb_ContractorCard.Text = ListContractorCard.Get().FirstOrDefault(card => card.Id.Equals(stOrder.ContractorCardId)).CardNum;
            }
            // The card box and its two labels share one rule. The seller must be supervised or
            // absent, and tariff 2.0 must be on for the current office's organization, not the
            // order's.
            EST_tb_ContractorCard.Visible = (ListOrganization.IsSupervised(stOrder.OrganizationSellerId) 
                                         || string.IsNullOrEmpty(stOrder.OrganizationSellerId)) 
                                        && TariffTwoZeroHelper.IsEnabled(ListOffice.CurrentOffice.OrganizationId);
            label27.Visible = (ListOrganization.IsSupervised(stOrder.OrganizationSellerId)
                                         || string.IsNullOrEmpty(stOrder.OrganizationSellerId))
                                        && TariffTwoZeroHelper.IsEnabled(ListOffice.CurrentOffice.OrganizationId);
            label28.Visible = (ListOrganization.IsSupervised(stOrder.OrganizationSellerId)
                                         || string.IsNullOrEmpty(stOrder.OrganizationSellerId))
                                        && TariffTwoZeroHelper.IsEnabled(ListOffice.CurrentOffice.OrganizationId);


            // The list is filled only while it holds fewer than 10 buttons. The first fill adds
            // 11, so every later Init skips this block and Click is never attached twice.
            if (transferSumButtons.Count < 10)
            {
                transferSumButtons.Clear();
                transferSumButtons.Add(this.button_transfer_sum_1);
                transferSumButtons.Add(this.button_transfer_sum_2);
                transferSumButtons.Add(this.button_transfer_sum_3);
                transferSumButtons.Add(this.button_transfer_sum_4);
                transferSumButtons.Add(this.button_transfer_sum_5);
                transferSumButtons.Add(this.button_transfer_sum_6);
                transferSumButtons.Add(this.button_transfer_sum_7);
                transferSumButtons.Add(this.button_transfer_sum_8);
                transferSumButtons.Add(this.button_transfer_sum_9);
                transferSumButtons.Add(this.button_transfer_sum_10);
                transferSumButtons.Add(this.button_transfer_sum_11);

                foreach (var button in transferSumButtons)
                {
                    // The tag marks each button as the ClientUsesTransferSum component, and all
                    // eleven share one click handler.
                    button.Tag = new EST_ObjectTag(_ET_OrderComponents.ClientUsesTransferSum);
                    button.Click += this.button_transfer_sum_CheckedChanged;
                    button.FlatStyle = FlatStyle.System;
                    button.BackgroundImageLayout = ImageLayout.Stretch;
                }
            }
            // Runs again now that the button list is certainly filled, so the buttons reflect the
            // balance computed above.
            InitClientTransferSum();
            // Cleared only after every field is set, so everything above runs with bInit true.
            this.bInit = false;
        }

        private void UpdateButtonSendInviteState(Order order)
        {
            // Enabled only when the order's phone is a station phone, the order has a calling
            // office and the user may perform ORDER_CHANGE_ORDER.
            button_SendInvite.Enabled = order.Phone.PhoneType == EnumPhoneType.PhoneStation
                  && order.OfficeCall != null
                  && Access.CheckAction(EnumDBAction.ORDER_CHANGE_ORDER);
        }

        private void Init_Area(Order _stOrder)
        {
            // Each box starts with an empty Area at index 0, which is then selected, so "no
            // district" and "no stand" are the defaults. The city's districts or stands follow in
            // the order FindAll returns them.
            this.CB_District.Items.Clear();
            var az = new Area();
            this.CB_District.Items.Add(az);

            foreach (var a in ListArea.FindAll(EnumAreaType.District, "", _stOrder.CityId))
            {
                this.CB_District.Items.Add(a);
            }
            this.CB_District.SelectedIndex = 0;

            this.CB_Stand.Items.Clear();
            var s = new Area();
            this.CB_Stand.Items.Add(s);

            foreach (var a in ListArea.FindAll(EnumAreaType.Stand, "", _stOrder.CityId))
            {
                this.CB_Stand.Items.Add(a);
            }
            this.CB_Stand.SelectedIndex = 0;
        }

    }
}
