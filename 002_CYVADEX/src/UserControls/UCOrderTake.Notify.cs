/*
 * Part of the order-taking control that moves data between the form and the order being edited,
 * keeps dependent controls in step when the order changes, and moves the input focus. get_Order
 * writes the form's fields back into the shared stOrder object and returns it. notify_ChangeOrder
 * is called with a ChangeOrderFlag after a property of stOrder changes. Depending on the flag, it
 * recomputes the client balance, rebuilds service, service-level and car-class choices through a
 * chain of fallbacks, resets city-dependent fields, or recolours the control. stOrder must be
 * assigned before notify_ChangeOrder runs, and stOrderOrig is read in Edit mode to compare against
 * the order's starting state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using System.Data;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using CYVADEX.App;
using CYVADEX.Core;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using Newtonsoft.Json.Linq;
using LocalizationStrings;
using cyvadex.core.Helpers;

namespace CYVADEX.UserControls
{
    public partial class UCOrderTake : System.Windows.Forms.UserControl
    {
        #region public

        /// <summary>
        /// Copies the current state of the form into stOrder and returns that same instance, so the
        /// caller gets the live order object rather than a snapshot. Fields that are not touched
        /// here keep whatever values earlier notifications or edits gave them.
        /// </summary>
        public cyvadex.core.Data.Order get_Order()
        {
            // If the focused control is from the EST text-box namespace and is not the advance
            // checkbox, its choice is completed first. Otherwise a value that was typed but not
            // yet confirmed would be missing from the order built below.
            if (this.ActiveControl != null
                && this.ActiveControl != chB_Advance
                && this.ActiveControl.GetType().Namespace == typeof(ESTControls.EST_TextBox).Namespace)
            {
                EST_control_ChoiceComplete(this.ActiveControl, true);
            }
            // Set before the mode switch, which branches on IsCurrent and IsAdvance of this same
            // order.
            stOrder.TimeType = chB_Advance.Checked ? EnumOrderTimeType.Advance : EnumOrderTimeType.Current;

            // Only Edit, Sms and Site_NoClient modes change the order times here. The switch has
            // no default, so in any other mode the times already on stOrder are kept.
            switch (etMode)
            {
                case _ET_UC_TakeOrderMode.Edit:
                    {
                        int iMinutes;
                        if (stOrder.IsCurrent)
                        {
                            // When the time type differs from the one stored on the original
                            // order, the entered minutes go into TimeTo; otherwise they go into
                            // IdleTime. For example, DBDateTimeLast 10:00 and a field value of
                            // "15" give 10:15. A blank or non-numeric field changes neither.
                            if (stOrderOrig.TimeType != stOrder.TimeType)
                            {
                                if (Int32.TryParse(EST_tB_IdleTime.Text, out iMinutes))
                                {
                                    stOrder.TimeTo = Clock.DBDateTimeLast.Add(new TimeSpan(0, iMinutes, 0));
                                }
                            }
                            else
                            {
                                if (Int32.TryParse(EST_tB_IdleTime.Text, out iMinutes))
                                {
                                    stOrder.IdleTime = Clock.DBDateTimeLast.Add(new TimeSpan(0, iMinutes, 0));
                                }
                            }
                        }
                        // The advance picker holds city-local time, and the stored TimeTo is
                        // shifted back by the city's offset in hours. For example, 18:00 with an
                        // offset of 3 is stored as 15:00. When the order has no city, no shift is
                        // applied.
                        if (stOrder.IsAdvance)
                        {
                            stOrder.TimeTo = est_AdvanceTime.Value.AddHours(-1 * (stOrder.City == null ? 0 : stOrder.City.TimeZoneOffset));
                        }
                        break;
                    }
                // For SMS orders and site orders without a client, a current order's TimeTo is the
                // database clock plus the typed minutes. When the field does not parse, the
                // tariff's DefaultArriveMinute is used instead, so an empty field with a default
                // of 10 gives DBDateTimeLast plus 10 minutes. Unlike Edit mode, IdleTime is left
                // alone here.
                case _ET_UC_TakeOrderMode.Sms:
                case _ET_UC_TakeOrderMode.Site_NoClient:
                    {
                        int iMinutes;
                        if (stOrder.IsCurrent)
                        {
                            stOrder.TimeTo = Clock.DBDateTimeLast.Add(TimeSpan.FromMinutes(
                                        Int32.TryParse(EST_tB_IdleTime.Text, out iMinutes) ? iMinutes : stOrder.Tariff.DefaultArriveMinute));
                        }
                        if (stOrder.IsAdvance)
                        {
                            stOrder.TimeTo = est_AdvanceTime.Value.AddHours(-1 * (stOrder.City == null ? 0 : stOrder.City.TimeZoneOffset));
                        }
                        break;
                    }

            }

            // The order-level intercity flag and the flags on the from and main to addresses are
            // each taken from their own checkbox.
            stOrder.IsInterCity = chB_InterCity.Checked;
            stOrder.AddressFrom.IsInterCity = checkBox_InterCityFrom.Checked;
            stOrder.AddressTo.IsInterCity = checkBox_InterCityTo.Checked;
            // Each extra destination entry keeps its OrderAddress in Tag1, and keeps its intercity
            // checkbox in the Tag1 of the EST_ObjectTag stored in Tag4. The casts depend on that
            // layout, so entries added elsewhere must be built the same way.
            foreach (CYVADEX.Core.EST_ObjectTag val in listAddressTo)
            {
                var _adr = (cyvadex.core.Data.OrderAddress) val.Tag1;
                var _cb = (System.Windows.Forms.CheckBox)((CYVADEX.Core.EST_ObjectTag) val.Tag4).Tag1;

                _adr.IsInterCity = _cb.Checked;
            }

            stOrder.OnlyWoman = chB_OnlyWoman.Checked;
            stOrder.IsSpam = checkBox_IsSpam.Checked;
            // The area comes from the selected stand first, with the selected district as the
            // fallback. If neither is selected, AreaId ends up as an empty string, not null.
            stOrder.AddressFrom.AreaId = CB_Stand.SelectedItem == null ? "" : ((cyvadex.core.Data.Area)CB_Stand.SelectedItem).Id;
            if (string.IsNullOrEmpty(stOrder.AddressFrom.AreaId))
            {
                stOrder.AddressFrom.AreaId = CB_District.SelectedItem == null ? "" : ((cyvadex.core.Data.Area)CB_District.SelectedItem).Id;
            }
            // Blank address info is stored as null, while the order info is stored as trimmed text
            // that may be empty.
            stOrder.AddressFrom.Info = EST_tB_AddressInfo.Text.Trim().Length == 0 ? null : EST_tB_AddressInfo.Text.Trim();
            stOrder.Info = EST_tB_Info.Text.Trim();
            return stOrder;
        }

        /// <summary>
        /// Returns the order as it was before editing. Edit mode reads it in get_Order, and
        /// notify_ChangeOrder reads it to decide on two-zero tariff handling.
        /// </summary>
        public cyvadex.core.Data.Order get_OrderOrig()
        {
            return stOrderOrig;
        }

        public _ET_UC_TakeOrderMode Mode
        {
            get
            {
                return etMode;
            }
        }

        public Panel PhonePanel
        {
            get { return panel_Phone; }
        }

        /// <summary>
        /// Moves the mouse pointer to 4 pixels right of the top-left corner of panelMain, converted
        /// to screen coordinates, through api.SetCursorPos. The office-change notification calls
        /// this first.
        /// </summary>
        public void park_Mouse()
        {
            Point p = PointToScreen(panelMain.Location);
            api.SetCursorPos(p.X + 4, p.Y);
        }

        //Изменение заказа (событие)
        public void notify_ChangeOrder(cyvadex.core.Data.ChangeOrderFlag _stOrderProperty)
        {
            // The switch below matches the flag's numeric Value against the ChangeOrderFlag
            // constants. A flag with no case, such as Transfer_Summ, falls through with no effect.
            if (stOrder == null)
                throw new Exception("UC_OrderTake::notify_ChangeOrder <Order is null>");
            // Because && binds tighter than ||, this is true when the two-zero helper is enabled
            // for the order's organization. It is also true when the control is in Edit mode and
            // the original order was already a two-zero tariff order.
            var bTariffTwoZero = TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId) || Mode == _ET_UC_TakeOrderMode.Edit && stOrderOrig.IsTariffTwoZero;
            switch (_stOrderProperty.Value)
            {
                // Office change: service, car kind and car class can be edited only while the
                // order is NeedReview, NeedDistribute, DELAY or NP. In every other status these
                // selectors are disabled.
                case (long)ChangeOrderFlag.OfficeCallId:
                    park_Mouse();
                    EST_CB_Service.Enabled = stOrder.Status == EnumOrderStatus.NeedReview
                                        || stOrder.Status == EnumOrderStatus.NeedDistribute
                                        || stOrder.Status == EnumOrderStatus.DELAY
                                        || stOrder.Status == EnumOrderStatus.NP;
                    EST_CB_CarKind.Enabled = stOrder.Status == EnumOrderStatus.NeedReview
                                        || stOrder.Status == EnumOrderStatus.NeedDistribute
                                        || stOrder.Status == EnumOrderStatus.DELAY
                                        || stOrder.Status == EnumOrderStatus.NP;
                    EST_CB_CarClass.Enabled = stOrder.Status == EnumOrderStatus.NeedReview
                                        || stOrder.Status == EnumOrderStatus.NeedDistribute
                                        || stOrder.Status == EnumOrderStatus.DELAY
                                        || stOrder.Status == EnumOrderStatus.NP;
                    // The transfer sum is initialised only when none is set yet, so a value
                    // already chosen survives an office change.
                    if (!stOrder.ClientTransferSum.HasValue)
                        InitClientTransferSum();
                    // The background colour depends on four things: cashless payment, whether the
                    // tariff lock date has passed in city-local time (database time plus the city
                    // offset), the read-only flag, and the bad-story flag.
                    this.BackColor = _T_Options.get_ColorByTariffPayType(stOrder.IsCashless, stOrder.Tariff.LockDate <= Clock.DBDateTimeLast.AddHours(stOrder.City == null ? 0 : stOrder.City.TimeZoneOffset), stOrder.ReadOnly, stOrder.IsBadStory);
                    // The car class is reset from the tariff's contractor on every office change,
                    // before the service level list is rebuilt.
                    stOrder.CarClassId = stOrder.Tariff.Contractor.CarClassId;
                    Init_ServiceLevel();
                    // The service is chosen by one of three paths. With a two-zero tariff, a
                    // service level is picked. Otherwise the contractor's own service is used when
                    // it has one. Failing both, the default service of the order's office is used.
                    if (bTariffTwoZero)
                    {
                        // When a contractor tariff or a contractor client tariff is involved, the
                        // level comes only from the contractor and the selector is locked. If the
                        // contractor has no level, the selector simply stays locked on whatever it
                        // shows.
                        if (!string.IsNullOrEmpty(stOrder.Tariff.ContractorId) || !string.IsNullOrEmpty(stOrder.IdContractorClientTariff))
                        {
                            if (!string.IsNullOrEmpty(stOrder.Tariff.Contractor.IdServiceLevel))
                            {
                                bralaFen_ServiceLevel.SelectByObjectId(stOrder.Tariff.Contractor.IdServiceLevel);
                            }

                            bralaFen_ServiceLevel.Enabled = false;
                        }
                        else
                        {
                            // Otherwise the selection is cleared and rebuilt from the first source
                            // that matches. The sources are tried in order: the order's
                            // IdServiceLevel, then IdClientTariff, then a lone list item, then the
                            // office's default level. Each later step runs only while
                            // SelectedIndex is still -1.
                            bralaFen_ServiceLevel.SelectedIndex = -1;
                            //Назначем выбранный из меню уровень, если из КТ он не назначен
                            if (!string.IsNullOrEmpty(stOrder.IdServiceLevel))
                            {
                                bralaFen_ServiceLevel.SelectByObjectId(stOrder.IdServiceLevel);
                            }
                            //Если уровень все еще не назначен
                            if (bralaFen_ServiceLevel.SelectedIndex == -1 && !string.IsNullOrEmpty(stOrder.IdClientTariff))
                            {
                                bralaFen_ServiceLevel.SelectByObjectId(stOrder.IdClientTariff);
                            }

                            //Если уровень все еще не назначен, то выбираем его из офиса
                            if (bralaFen_ServiceLevel.SelectedIndex == -1)
                            {
                                //Уровней услуг не найдено
                                if (bralaFen_ServiceLevel.Items.Count == 1)
                                {
                                    bralaFen_ServiceLevel.SelectedIndex = 0;
                                }
                                else
                                {
                                    //Найдем уровень тарифа, указанный в настройках офиса
                                    foreach (_ST_BralaFenItem coi in bralaFen_ServiceLevel.Items)
                                    {
                                        // Picks the first item tagged with an OfficeServiceLevel
                                        // whose IsDefault is true, and selects it by
                                        // ClientTariffId. A null IsDefault counts as not default.
                                        // If no item qualifies, the selector stays at -1.
                                        if (coi.oTag is OfficeServiceLevel)
                                        {
                                            var service = coi.oTag as OfficeServiceLevel;
                                            if (service.IsDefault != null)
                                            {
                                                if (service.IsDefault == true)
                                                {
                                                    bralaFen_ServiceLevel.SelectByObjectId(
                                                        service.ClientTariffId);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // The selector is editable only when it offers at least two items.
                            // With zero or one item it is disabled, whatever was selected.
                            if (bralaFen_ServiceLevel.Items.Count <= 1)
                            {
                                bralaFen_ServiceLevel.Enabled = false;
                            }
                            else
                            {
                                bralaFen_ServiceLevel.Enabled = true;
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(stOrder.Tariff.Contractor.ServiceId))
                    {
                        // If the contractor's service is not in the list, it is looked up in
                        // ListService and appended as a new item so it can be selected. When the
                        // id is unknown there, the selection is left unchanged.
                        if (!EST_CB_Service.SelectByObjectId(stOrder.Tariff.Contractor.ServiceId))
                        {
                            var ser = ListService.Find(stOrder.Tariff.Contractor.ServiceId);

                            if (ser != null)
                            {
                                var coi = new _ST_BralaFenItem(ser.Name, ser.Name, ser) { Id = ser.Id };

                                EST_CB_Service.Items.Add(coi);

                                EST_CB_Service.SelectByObjectId(ser.Id);
                            }
                        }

                        // Car classes are rebuilt here only on the contractor-service path. The
                        // two-zero and office paths rely on Init_CarKind and the later steps
                        // instead.
                        bInitCarClass = false;
                        Init_CarClass();
                    }
                    else
                    {
                        //раньше выставлялась услуга по умолчанию, найденная по PhonePrefix_
                        //теперь устанавливается по офису, указанного в заказе
                        var office = ListOffice.Get().Find(stOrder.OfficeCallId);

                        if (office != null)
                        {
                            EST_CB_Service.SelectByObjectId(office.DefaultService(stOrder.CityId));

                            // The car class is taken from the office only when the contractor
                            // supplies none (CarClassId_ of 0). It is cleared first. Then the
                            // first OfficeService entry for the order's city whose ServiceId
                            // equals the office default supplies its car class, but only if that
                            // class is nonzero. The loop stops at that first matching entry either
                            // way.
                            if (stOrder.Tariff.Contractor.CarClassId_() == 0)
                            {
                                stOrder.CarClassId = null;

                                List<OfficeService> osList;

                                if (office.AllowableServiceDictionary != null && office.AllowableServiceDictionary.TryGetValue(stOrder.CityId, out osList))
                                {
                                    foreach (OfficeService osOffice in osList)
                                    {
                                        if (office.DefaultService(stOrder.CityId) != osOffice.ServiceId)
                                            continue;

                                        if (osOffice.CarClassId_() == 0 || stOrder.Tariff.Contractor.CarClassId_() != 0)
                                        {
                                            break;
                                        }

                                        stOrder.CarClassId = osOffice.CarClassId;
                                        break;
                                    }
                                }
                                
                            }
                        }
                    }

                    // After the service is settled, car kinds and phone names are reloaded, and
                    // the double-tariff marker in the info text is brought in line with the
                    // organization.
                    Init_CarKind();
                    Init_PhoneName();
                    UpdateTariffLevelInOrderInfo();
                    break;
                
                case (long)ChangeOrderFlag.IdleTime: //связано с балансом(после изменения номера, изменяется время создания заказа)
                    {
                        // The time used for the balance is the later of TimeTo and IdleTime for an
                        // advance order, and IdleTime otherwise. For example, an advance order
                        // with TimeTo 15:00 and IdleTime 12:00 uses 15:00. A DateTime.MinValue
                        // result is passed to the query as null.
                        DateTime dtIdleTime = stOrder.TimeType == EnumOrderTimeType.Advance ? (stOrder.TimeTo > stOrder.IdleTime ? stOrder.TimeTo : stOrder.IdleTime) : stOrder.IdleTime;

                        var _officeCall = ListOffice.Get().Find(stOrder.OfficeCallId);
                        // The balance is queried only when the phone has an id or a number, and it
                        // is otherwise set to 0. Phone, Phone.Id and Phone.Number are dereferenced
                        // here, so none of them may be null.
                        if ((stOrder.Phone.Id.Length > 0) || (stOrder.Phone.Number.Length > 0))
                        {
                            stOrder.ClientBalanceWithOrder = _List_Orders.get_ClientBalanceWithOrders(stOrder.Phone.Id, stOrder.Phone.Number,
                                dtIdleTime == DateTime.MinValue ? null : (DateTime?)dtIdleTime, stOrder.Id, _officeCall == null ? "" : _officeCall.Id, stOrder.CityId);
                        }
                        else stOrder.ClientBalanceWithOrder = 0;

                        est_tb_ClientBalanceWithOrder.Text = "" + stOrder.ClientBalanceWithOrder;

                        InitClientTransferSum();

                        // Builds the filter for the client's order history. It holds the phone
                        // number, the office phone prefix, the office, and the service type as its
                        // numeric code, or an empty string for All. Without a phone number the
                        // filter is dropped, so the list is cleared and not refreshed.
                        _ST_OrderFilter stFilter = new _ST_OrderFilter();
                        stFilter.sPhoneNumber = stOrder.Phone.Number;
                        var office = ListOffice.Get().Find(stOrder.OfficeCallId);
                        stFilter.sPhonePrefix = office == null ? null : office.PhonePrefix_();
                        stFilter.sOfficeCallId = stOrder.OfficeCallId;
                        stFilter.sServiceId = stOrder.ServiceType != EnumServiceType.All ? ((int) stOrder.ServiceType).ToString() : "";
                        if (stFilter.sPhoneNumber.Length == 0) stFilter = null;

                        ucOrderList._Clear();
                        if (stFilter != null)
                        {
                            ucOrderList._Filter = stFilter;
                            // The history list is reloaded with the new filter through
                            // _T_ORACLE_CON.ObjectRefreshNow.
                            _T_ORACLE_CON.ObjectRefreshNow(ucOrderList);
                        }
                        Init_PhoneName();
                        UpdateButtonSendInviteState(stOrder);
                        break;
                    }
                case (long)ChangeOrderFlag.Transfer_Summ:
                    break;
                // Tariff change: the transfer sum is cleared and the balance is recomputed in the
                // same way as in the IdleTime case. InitClientTransferSum therefore runs against
                // an order that has no transfer sum.
                case (long)ChangeOrderFlag.TariffId://связано с балансом(после изменения времени создания заказа, изменяется баланс)
                    //есть два вызова с этого места при добавлении заказа
                    {
                        stOrder.ClientTransferSum = null;
                        DateTime dtIdleTime = DateTime.MinValue;
                        if (stOrder.TimeType == EnumOrderTimeType.Advance)
                            dtIdleTime = stOrder.TimeTo > stOrder.IdleTime ? stOrder.TimeTo : stOrder.IdleTime;
                        else dtIdleTime = stOrder.IdleTime;
                        var _officeCall = ListOffice.Get().Find(stOrder.OfficeCallId);
                        if ((stOrder.Phone.Id.Length > 0) || (stOrder.Phone.Number.Length > 0))
                        {
                            stOrder.ClientBalanceWithOrder = _List_Orders.get_ClientBalanceWithOrders(stOrder.Phone.Id, stOrder.Phone.Number,
                                dtIdleTime == DateTime.MinValue ? null : (DateTime?)dtIdleTime, stOrder.Id, _officeCall == null ? "" : _officeCall.Id, stOrder.CityId);
                        }
                        else stOrder.ClientBalanceWithOrder = 0;

                        est_tb_ClientBalanceWithOrder.Text = "" + stOrder.ClientBalanceWithOrder;
                        InitClientTransferSum();
                        Init_Service(); 
                        // Both selectors are editable only in the four reviewable statuses. The
                        // service level is additionally locked when a contractor tariff or a
                        // contractor client tariff is present.
                        EST_CB_Service.Enabled = stOrder.Status == EnumOrderStatus.NeedReview
                            || stOrder.Status == EnumOrderStatus.NeedDistribute
                            || stOrder.Status == EnumOrderStatus.DELAY
                            || stOrder.Status == EnumOrderStatus.NP;

                        bralaFen_ServiceLevel.Enabled = (stOrder.Status == EnumOrderStatus.NeedReview
                            || stOrder.Status == EnumOrderStatus.NeedDistribute
                            || stOrder.Status == EnumOrderStatus.DELAY
                            || stOrder.Status == EnumOrderStatus.NP) && string.IsNullOrEmpty(stOrder.Tariff.ContractorId)
                            && string.IsNullOrEmpty(stOrder.IdContractorClientTariff);

                        // Service levels and additional services are rebuilt after the enabled
                        // states are set. The selection logic below then works on the fresh lists.
                        Init_ServiceLevel();
                        Init_AdditionalService();
                        
                        // The contractor card field and its two labels share one rule. They show
                        // only when the seller organization is supervised or absent and the
                        // two-zero helper is enabled for the order's organization. The Edit-mode
                        // fallback used by bTariffTwoZero does not apply to them.
                        EST_tb_ContractorCard.Visible = (ListOrganization.IsSupervised(stOrder.OrganizationSellerId)
                            || string.IsNullOrEmpty(stOrder.OrganizationSellerId))
                            && TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId);
                        label27.Visible = (ListOrganization.IsSupervised(stOrder.OrganizationSellerId)
                            || string.IsNullOrEmpty(stOrder.OrganizationSellerId))
                            && TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId);
                        label28.Visible = (ListOrganization.IsSupervised(stOrder.OrganizationSellerId)
                            || string.IsNullOrEmpty(stOrder.OrganizationSellerId))
                            && TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId);
                        // In two-zero mode the service is forced to the item with id "1", and the
                        // level is chosen by the same fallback chain as in the office case.
                        if (bTariffTwoZero)
                        {
                            EST_CB_Service.SelectByObjectId("1");
                            bralaFen_ServiceLevel.SelectedIndex = -1;
                            //Назначем выбранный из меню уровень, если из КТ он не назначен
                            if (!string.IsNullOrEmpty(stOrder.IdServiceLevel))
                            {
                                bralaFen_ServiceLevel.SelectByObjectId(stOrder.IdServiceLevel);
                            }
                            //Если уровень все еще не назначен
                            if (bralaFen_ServiceLevel.SelectedIndex == -1 && !string.IsNullOrEmpty(stOrder.IdClientTariff))
                            {
                                bralaFen_ServiceLevel.SelectByObjectId(stOrder.IdClientTariff);
                            }

                            //Если уровень все еще не назначен, то выбираем его из офиса
                            if (bralaFen_ServiceLevel.SelectedIndex == -1)
                            {
                                if (bralaFen_ServiceLevel.Items.Count == 1)
                                {
                                    bralaFen_ServiceLevel.SelectedIndex = 0;
                                }
                                else
                                {
                                    //Найдем уровень тарифа, указанный в настройках офиса
                                    foreach (_ST_BralaFenItem coi in bralaFen_ServiceLevel.Items)
                                    {
                                        if (coi.oTag is OfficeServiceLevel)
                                        {
                                            var service = coi.oTag as OfficeServiceLevel;
                                            if (service.IsDefault != null)
                                            {
                                                if (service.IsDefault == true)
                                                {
                                                    bralaFen_ServiceLevel.SelectByObjectId(service.ClientTariffId);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (bralaFen_ServiceLevel.Items.Count <= 1)
                            {
                                bralaFen_ServiceLevel.Enabled = false;
                            }
                        }
                        else if (!string.IsNullOrEmpty(stOrder.Tariff.Contractor.ServiceId))
                        {
                            // If the contractor's service is not in the list, it is appended from
                            // ListService and then selected, as in the office case.
                            if (!EST_CB_Service.SelectByObjectId(stOrder.Tariff.Contractor.ServiceId))
                            {
                                cyvadex.core.Data.Service ser = ListService.Find(stOrder.Tariff.Contractor.ServiceId);

                                _ST_BralaFenItem coi = new _ST_BralaFenItem(ser.Name, ser.Name, ser);
                                coi.Id = ser.Id;

                                EST_CB_Service.Items.Add(coi);

                                EST_CB_Service.SelectByObjectId(ser.Id);
                            }
                        }
                        else if (_officeCall != null)
                        {
                            EST_CB_Service.SelectByObjectId(_officeCall.DefaultService(stOrder.CityId));

                            if (stOrder.Tariff.Contractor.CarClassId_() == 0)
                            {
                                stOrder.CarClassId = null;

                                List<OfficeService> osList;

                                if (_officeCall.AllowableServiceDictionary != null && _officeCall.AllowableServiceDictionary.TryGetValue(stOrder.CityId, out osList))
                                {
                                    foreach (OfficeService osOffice in osList)
                                    {
                                        if (_officeCall.DefaultService(stOrder.CityId) != osOffice.ServiceId)
                                            continue;

                                        if (osOffice.CarClassId_() == 0 || stOrder.Tariff.Contractor.CarClassId_() != 0)
                                        {
                                            break;
                                        }

                                        stOrder.CarClassId = osOffice.CarClassId;
                                        break;
                                    }
                                }
                            }
                        }

                        // After the service changes, car kinds and car classes are reloaded, the
                        // double-tariff marker is synced, and the invite button state is updated.
                        Init_CarKind();
                        Init_CarClass();
                        UpdateTariffLevelInOrderInfo();
                        UpdateButtonSendInviteState(stOrder);
                        break;
                    }
                case (long)ChangeOrderFlag.CityId:
                    // The city falls back to the current office's city when the order has none.
                    string _sCityId = ListOffice.CurrentOffice.CityId;
                    if (!string.IsNullOrEmpty(stOrder.CityId))
                    {
                        _sCityId = stOrder.CityId;
                    }
                    EST_tB_AdditionalPhone.PhList.Clear();
                    // The additional-phone patterns are rebuilt from local patterns followed by
                    // city patterns, then sorted. With an organization, its town and city are
                    // used. Without one, the resolved city id is used for both arguments.
                    EST_tB_AdditionalPhone.PhList = ListPhoneNumberPattern.getList(EnumPhoneType.Local, 
                        stOrder.Organization == null ? _sCityId : stOrder.Organization.TownId, 
                        stOrder.Organization == null ? _sCityId : stOrder.Organization.CityId);
                    EST_tB_AdditionalPhone.PhList.AddRange(ListPhoneNumberPattern.getList(EnumPhoneType.City, 
                        stOrder.Organization == null ? _sCityId : stOrder.Organization.TownId, 
                        stOrder.Organization == null ? _sCityId : stOrder.Organization.CityId));
                    EST_tB_AdditionalPhone.PhList.Sort(new PhonePatternComparer());
                    // The from-address fields are cleared because they belong to the previous
                    // city. Destination addresses are also cleared, and the areas are reloaded for
                    // the order.
                    EST_CB_Street.Text = "";
                    EST_CB_House.Text = "";
                    EST_tB_Flat.Text = "";
                    EST_tB_Porch.Text = "";
                    UpdateTariffLevelInOrderInfo();

                    ClearAddressTo();
                    Init_Area(stOrder);
                    break;
                case (long)ChangeOrderFlag.TariffPayType:
                    // A pay-type change only recolours the control, using the same rule as on an
                    // office change.
                    this.BackColor = _T_Options.get_ColorByTariffPayType(stOrder.IsCashless, stOrder.Tariff.LockDate <= Clock.DBDateTimeLast.AddHours(stOrder.City == null ? 0 : stOrder.City.TimeZoneOffset), stOrder.ReadOnly, stOrder.IsBadStory);                    
                    break;     
            }
        }

        /// <summary>
        /// Keeps the localized TARIFF_DOUBLE marker in the order info text in step with the
        /// organization. For double-tariff organizations the marker is added when the tariff id is
        /// "1" or specialCase is set. For other organizations it is removed. Nothing is done when
        /// the order has no organization.
        /// </summary>
        private void UpdateTariffLevelInOrderInfo(bool specialCase = false)
        {
            if (stOrder.Organization == null)
                return;

            if (stOrder.Organization.IsDoubleTariff)
            {
                if ((stOrder.TariffId == "1") || specialCase)
                {
                    string TariffDouble = LocalizationStrings.CommonStrings.TARIFF_DOUBLE.ToLower();
                    // The check ignores case, so the marker is never added twice. If absent, it is
                    // put in front of the existing text with a space, and the result is trimmed,
                    // so an empty info field ends up holding just the marker.
                    if (!EST_tB_Info.Text.ToLower().Contains(TariffDouble))
                    {
                        TariffDouble = TariffDouble + " " + EST_tB_Info.Text;
                        EST_tB_Info.Text = TariffDouble.Trim();
                    }
                }
            }
            else
            {
                string TariffDouble = LocalizationStrings.CommonStrings.TARIFF_DOUBLE.ToLower();
                if (EST_tB_Info.Text.ToLower().Contains(TariffDouble))
                {
                    // Only the first occurrence is removed, matched without regard to case, and
                    // the remaining text is trimmed.
                    EST_tB_Info.Text = EST_tB_Info.Text.Remove(EST_tB_Info.Text.IndexOf(TariffDouble, StringComparison.OrdinalIgnoreCase), TariffDouble.Length).Trim();
                }
            }
        }

        /// <summary>
        /// Callback for the phone-name request. It refills listPhoneName from a List&lt;object&gt;
        /// result, keeping only elements whose exact type is PhoneName. A null or differently typed
        /// result leaves the list empty.
        /// </summary>
        private void _json_PCGetPhoneName_CallBack(object _obj)
        {
            listPhoneName.Clear();
            if (_obj == null || (_obj.GetType() != typeof(List<object>))) return;

            foreach (var val in (List<object>)_obj)
            {
                if (val != null && val.GetType() == typeof(cyvadex.core.Data.PhoneName))
                    listPhoneName.Add((cyvadex.core.Data.PhoneName)val);
            }
        }

        private void Init_PhoneName()
        {
            comboBoxEx_PhoneName.Items.Clear();
            // Because && binds tighter than ||, the panel shows in two cases. One is a contractor
            // tariff other than "1"; the other is a contractor client tariff. In both cases the
            // tariff must not be unbound and the phone must have an id.
            bool bVisible = (!string.IsNullOrEmpty(stOrder.ContractorTariffId) &&       //если по КТ позвонили
                stOrder.ContractorTariffId != "1" || !string.IsNullOrEmpty(stOrder.IdContractorClientTariff))       //по точке
                && !stOrder.Tariff.IsUnbound     //если тариф не невалидный
                && !string.IsNullOrEmpty(stOrder.Phone.Id);
            panelPhoneName.Visible = bVisible;
            // The panel is enabled when there is no contractor client tariff, no seller
            // organization, or a supervised seller.
            panelPhoneName.Enabled = string.IsNullOrEmpty(stOrder.IdContractorClientTariff)
                || string.IsNullOrEmpty(stOrder.OrganizationSellerId) 
                || ListOrganization.IsSupervised(stOrder.OrganizationSellerId);
            if ((stOrder.Phone.Id.Length > 0) && bVisible)
            {
                // A blank PhoneName is always the first item, so the combo enables only when at
                // least one real name follows it.
                comboBoxEx_PhoneName.Items.Add(new cyvadex.core.Data.PhoneName());
                _JSON_PCGetPhoneName _json = new _JSON_PCGetPhoneName();
                _json.PhoneId = stOrder.Phone.Id;

                listPhoneName.Clear();
                cyvadex.core.Data.JsonCommandResult jsResult;
                // The loop below reads listPhoneName right after action returns. It therefore sees
                // only the names the callback has delivered by then.
                CYVADEX.Core.Commander.Instance.action(_json, true, new delegate_JSON_ActionResult(_json_PCGetPhoneName_CallBack), out jsResult);

                foreach (cyvadex.core.Data.PhoneName phName in listPhoneName)
                {
                    comboBoxEx_PhoneName.Items.Add(phName);
                    // A name whose PhoneNameId equals the order's is preselected. If none matches,
                    // the combo stays unselected and the name fields below are cleared.
                    if (stOrder.PhoneNameId != null && stOrder.PhoneNameId == phName.PhoneNameId)
                    {
                        comboBoxEx_PhoneName.SelectedItem = phName;
                    }
                }
                comboBoxEx_PhoneName.Enabled = comboBoxEx_PhoneName.Items.Count > 1;
            }
            else
            {
                // When the panel does not apply, the order's phone name is reset to an empty one
                // with no id.
                stOrder.PhoneName = new cyvadex.core.Data.PhoneName();
                stOrder.PhoneNameId = null;
            }
            if (comboBoxEx_PhoneName.SelectedIndex == -1)
            {
                EST_tB_PhoneNameLastName.Text = "";
                EST_tB_PhoneNameFirstName.Text = "";
                EST_tB_PhoneNameMiddleName.Text = "";
            }
        }

        //Установка фокуса на первый объект
        public void setFocus()
        {
            // Acts only when focus is outside this control. It restores the last remembered
            // control, or the street field when there is none. Any exception is logged as a debug
            // message instead of being thrown.
            try
            {
                if (!this.ContainsFocus)
                {
                    if (cPreviousControl != null)
                    {
                        this.Focus();
                        this.ActiveControl = cPreviousControl;
                    }
                    else
                    {
                        this.Focus();
                        this.ActiveControl = EST_CB_Street;
                    }
                }
            }
            catch (Exception ex)
            {
                _T_Log._MessageDebug(0, "UC_TakeOrder.setFocus() " + (cPreviousControl == null ? "null" : cPreviousControl.Name) + " " + ex.Message);
            }
        }
        /// <summary>
        /// Focuses the mapped control without the warning highlight.
        /// </summary>
        public void setFocus(_ET_OrderTakeControls _etControl)
        {
            setFocus(_etControl, false);
        }
        /// <summary>
        /// Maps the enum value to one control, focuses it and optionally highlights it. Values with
        /// no case return without doing anything.
        /// </summary>
        public void setFocus(_ET_OrderTakeControls _etControl, bool _bFlash)
        {
            System.Windows.Forms.Control control = null;

            switch (_etControl)
            {
                case _ET_OrderTakeControls.Street_from:
                    control = EST_CB_Street;
                    break;
                case _ET_OrderTakeControls.PhoneNumberReply:
                    control = EST_tB_AdditionalPhone;
                    break;
                case _ET_OrderTakeControls.TimeTo:
                    control = est_AdvanceTime;
                    break;
                case _ET_OrderTakeControls.IdleTime:
                    control = EST_tB_IdleTime;
                    break;
                case _ET_OrderTakeControls.Street_to:
                    control = EST_CB_Street_to;
                    break;
                case _ET_OrderTakeControls.AddressInfo:
                    control = EST_tB_AddressInfo;
                    break;
                case _ET_OrderTakeControls.OrderInfo:
                    control = EST_tB_Info;
                    break;
                // When the transfer-sum button is visible, the transfer field is focused and
                // always flashed, whatever the caller passed. Otherwise ClientTransferSum is set
                // to 0 and no control is focused.
                case _ET_OrderTakeControls.ClientUsesTransferSum:
                    if (button_transfer_sum_1.Visible)
                    {
                        _bFlash = true;
                        control = EST_tB_Transfer_Summ;
                    }
                    else
                    {
                        stOrder.ClientTransferSum = 0;
                    }
                    break;
                case _ET_OrderTakeControls.Service:
                    control = EST_CB_Service;
                    break;
                case _ET_OrderTakeControls.ServiceLevel:
                    control = bralaFen_ServiceLevel;
                    break;
                case _ET_OrderTakeControls.CarKind:
                    control = EST_CB_CarKind;
                    break;
                case _ET_OrderTakeControls.PhoneNameLastName:
                    control = EST_tB_PhoneNameLastName;
                    break;
                case _ET_OrderTakeControls.PhoneNameFirstName:
                    control = EST_tB_PhoneNameFirstName;
                    break;
                case _ET_OrderTakeControls.PhoneNameMiddleName:
                    control = EST_tB_PhoneNameMiddleName;
                    break;
                default:
                    return;
            }

            if (control != null)
            {
                control.Focus();
                // BralaFen and EST_TextBox controls get the warning colour through
                // setESTControlColor_warning, and any other control gets a yellow background. The
                // checks compare exact types, so a subclass is painted yellow.
                if (_bFlash)
                {
                    if ((control.GetType() == typeof(ESTControls.BralaFen))
                        || (control.GetType() == typeof(ESTControls.EST_TextBox)))
                    {
                        setESTControlColor_warning(control);
                    }
                    else
                    {
                        control.BackColor = Color.Yellow;
                    }
                }
                // The caret is moved to the end of an EST text box's text, except for the
                // idle-time field, whose selection is left as it is.
                if (control.GetType() == typeof(ESTControls.EST_TextBox)
                    && _etControl != _ET_OrderTakeControls.IdleTime)
                {
                    ((ESTControls.EST_TextBox)control).Select(((ESTControls.EST_TextBox)control).TextLength, 0);
                }

            }
        }
    }
        #endregion
}
