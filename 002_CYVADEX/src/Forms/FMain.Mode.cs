/*
 * Switches the main window between its work modes (order list, taking, copying or editing an
 * order, filtered order lists and the analyzer) and puts keyboard focus back on a list afterwards.
 * SetMode first checks whether the switch may happen and updates the user's shift status. It then
 * tears down the panels and controls of the current mode, which Mode still reports at that point,
 * and builds those of the requested one. Last it records the old mode and object in
 * etMainFormModePrev and oMainFormObjectPrev, so a later SetMode(None) can return to them.
 * _SetFocus picks which order list or control gets focus when a view is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

using System.Diagnostics;

using CYVADEX.Core;
using CYVADEX.CYVADEXControls;
using CYVADEX.App;
using CYVADEX.UserControls;
using CYVADEX.Forms;

using cyvadex.core.Storages;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using cyvadex.core.Commands;

using CYVADEX;


using LocalizationStrings;


namespace CYVADEX.Forms
{
    public partial class FMain : Form
    {
        /// <summary>
        /// Returns true when the switch is done or quietly skipped, and false when it is refused or
        /// order set-up fails. _object depends on the target mode: a source Order for
        /// TakeOrder/CopyOrder (optional) and EditOrder (required), a _ST_OrderFilter for the
        /// filter views, a _ET_AnalizerMode for the analyzer, or a boxed DialogResult when
        /// returning to ViewOrders. _callContext is only passed on for TakeOrder/CopyOrder.
        /// </summary>
        public bool SetMode(_ET_MainFormMode _etMode, object _object = null, PCZMQGetCallContext.Answer _callContext = null)
        {
            Debug(5, "SetMode OldMode = " + Mode.ToString() + " NewMode = " + _etMode.ToString());

            // Order-entry modes are gated. If Access.CheckAction(PHONE_SET) fails and
            // ucTopInfo.SetDriverWorking is false, the method returns true without changing
            // anything, so callers cannot tell the request was ignored.
            if (_etMode == _ET_MainFormMode.CopyOrder || _etMode == _ET_MainFormMode.TakeOrder || _etMode == _ET_MainFormMode.EditOrder)
            {
                if (!Access.CheckAction(EnumDBAction.PHONE_SET))
                {
                    if (!ucTopInfo.SetDriverWorking)
                    {
                        return true;
                    }
                }
            }

            // None means "go back": the target mode and object are replaced by the ones saved by
            // the last completed switch.
            if (_etMode == _ET_MainFormMode.None)
            {
                _etMode = etMainFormModePrev;
                _object = oMainFormObjectPrev;
            }

            // Re-entering the current mode is refused and logged, except for the two filter views,
            // which can be entered again with a new filter object.
            if (Mode == _etMode && Mode != _ET_MainFormMode.ViewFilterOrders && Mode != _ET_MainFormMode.ViewExtFilterOrders)
            {
                App._T_Log._MessageError("FMain::SetMode::Incorrect set mode::" + _etMode.ToString());
                return false;
            }

            // Shift status is only updated when the current user has a shift with a non-empty Id.
            // The mapping is: list, None and InternalError give None (only written if it differs)
            // and reset iIdleTime; take, edit and copy give OrderChange; filter views and analyzer
            // give Busy; SetCallsign and SellOrder give OrderSetDriver.
            _ST_UserShift oUserShift = _List_UserShift.getByUserId(Global.UserId);
            if (oUserShift != null && oUserShift.Id.Length > 0)
            {
                switch (_etMode)
                {
                    case _ET_MainFormMode.None:
                    case _ET_MainFormMode.ViewOrders:
                    case _ET_MainFormMode.InternalError:

                        iIdleTime = 0;
                        if (oUserShift.UserShiftStatus != _ET_UserShiftStatus.None)
                        {
                            _List_UserShift.SetUserShiftStatus(oUserShift.Id, _ET_UserShiftStatus.None);
                        }                        
                        break;

                    case _ET_MainFormMode.TakeOrder:
                    case _ET_MainFormMode.EditOrder:
                    case _ET_MainFormMode.CopyOrder:

                        _List_UserShift.SetUserShiftStatus(oUserShift.Id, _ET_UserShiftStatus.OrderChange);
                        break;

                    case _ET_MainFormMode.ViewFilterOrders:
                    case _ET_MainFormMode.ViewExtFilterOrders:
                    case _ET_MainFormMode.ViewAnalizer:

                        // A failure while setting Busy is swallowed, so the mode switch still goes
                        // on.
                        try
                        {
                            if (oUserShift.UserShiftStatus != _ET_UserShiftStatus.Busy)
                            {
                                _List_UserShift.SetUserShiftStatus(oUserShift.Id, _ET_UserShiftStatus.Busy);
                            }
                        }
                        catch
                        {
                        }
                        break;

                    case _ET_MainFormMode.SetCallsign:
                    case _ET_MainFormMode.SellOrder:

                        _List_UserShift.SetUserShiftStatus(oUserShift.Id, _ET_UserShiftStatus.OrderSetDriver);
                        break;

                }
            }

            // Both locals are filled only when leaving a filter view (see the case below).
            // stFilter is later used for the defaults of a new order, and oOrder decides which
            // order gets the focus when returning to the list.
            Order oOrder = null;
            _ST_OrderFilter stFilter = null;

            #region по предыдущему режиму

            // Mode still returns the old value here because etMainFormMode is only written near
            // the end of the method, so this switch undoes the state of the mode being left.
            switch (Mode)
            {
                case _ET_MainFormMode.ViewOrders:

                    // The active list and the left info tab are remembered so that the ViewOrders
                    // case can restore them when the user returns.
                    ucLastActiveOrderList = ucCurrentOrderList;
                    etLastActiveOrderInfoPageType_Left = ucTopInfo.LeftSelectedTab;

                    panel_OrderList.Enabled = false;
                    panel_OrderList.Visible = false;

                    break;

                case _ET_MainFormMode.TakeOrder:
                case _ET_MainFormMode.EditOrder:
                case _ET_MainFormMode.CopyOrder:

                    // The OR of old and new mode equals TakeOrder|CopyOrder when moving from one
                    // of these two modes straight to the other. That switch is refused before any
                    // panel is touched.
                    if ((Mode | _etMode) == (_ET_MainFormMode.TakeOrder | _ET_MainFormMode.CopyOrder))
                    {
                        App._T_Log._MessageError("FMain::SetMode::Set mode::" + Mode.ToString() + " & " + _etMode.ToString() + "::Unavailable.");
                        return false;
                    }

                    // The docked controls at the left and right edges are closed if they are
                    // shown, so no side window from the order form is left open in the next mode.
                    UC_UserControlPW uc = (UC_UserControlPW)oDockManager.Get(ET_Align.Left);

                    if (uc.Visible)
                    {
                        uc._Close(null, EventArgs.Empty);
                    }
                    
                    uc = (UC_UserControlPW)oDockManager.Get(ET_Align.Right);

                    if (uc.Visible)
                    {
                        uc._Close(null, EventArgs.Empty);
                    }

                    panel_OrderTake.Visible = false;
                    panel_OrderTake.Enabled = false;

                    if (!panel_PopWindowBottom.Visible)
                    {
                        panel_PopWindowBottom.Visible = true;
                    }

                    // The order form is closed and both info pages are unfrozen before another
                    // mode takes over the area.
                    ucOrderTake._Close();
                    ucTopInfo.RightFreezPage = false;
                    ucTopInfo.Left_FreezPage = false;
                    break;

                case _ET_MainFormMode.ViewFilterOrders:
                case _ET_MainFormMode.ViewExtFilterOrders:

                    panel_OrderListFilter.Enabled = false;
                    panel_OrderListFilter.Visible = false;
                    panelOrderListFilterBottom.Visible = true;
                    // The selected order and the filter are read before the filter list is
                    // disposed and set to null. A later entry into a filter view creates a new
                    // list control because of that null.
                    oOrder = ucOrder_Filter.CurrentOrder;

                    stFilter = ucOrder_Filter._Filter;

                    if (ucOrder_Filter != null)
                    {
                        ucOrder_Filter.Dispose();
                        ucOrder_Filter = null;
                    }

                    if (!panel_PopWindowBottom.Visible)
                    {
                        panel_PopWindowBottom.Visible = true;
                    }

                    ucTopInfo.RightFreezPage = false;
                    ucTopInfo.Left_FreezPage = false;

                    break;

                // The analyzer control is disposed and nulled so the next ViewAnalizer entry
                // builds a new one with whatever analyzer mode it is given.
                case _ET_MainFormMode.ViewAnalizer:

                    panel_OrderListFilter.Enabled = false;
                    panel_OrderListFilter.Visible = false;
                    panelOrderListFilterBottom.Visible = true;

                    if (ucAnalizer != null)
                    {
                        ucAnalizer.Dispose();
                        ucAnalizer = null;
                    }

                    if (!panel_PopWindowBottom.Visible)
                    {
                        panel_PopWindowBottom.Visible = true;
                    }

                    break;
            }

            // The order lock held by the order form is stopped and dropped for every target other
            // than EditOrder. A switch into editing keeps any existing lock.
            if (_etMode != _ET_MainFormMode.EditOrder && ucOrderTake.Lock != null)
            {
                ucOrderTake.Lock.Stop();
                ucOrderTake.Lock = null;
            }

            // Both info pages are unfrozen whatever the old mode was, since only some of the cases
            // above do this.
            ucTopInfo.RightFreezPage = false;
            ucTopInfo.Left_FreezPage = false;

            #endregion по предыдущему режиму

            #region по смене режима
            // Second phase: builds the UI for the requested mode. Mode still holds the old value
            // and is used below to decide focus.
            switch (_etMode)
            {
                case _ET_MainFormMode.TakeOrder:
                case _ET_MainFormMode.CopyOrder:

                    try
                    {
                        panel_PopWindowBottom.Visible = false;

                        b_OrderTake.Text = CommonStrings.FMAIN_TAKE + " [F9]";
                        b_OrderTake.Enabled = false;
                        // The Tag records whether the take button confirms a new order or a copy.
                        // The buttons start disabled.
                        b_OrderTake.Tag = _etMode == _ET_MainFormMode.TakeOrder ? _ET_UC_TakeOrderMode.New : _ET_UC_TakeOrderMode.Copy;

                        b_OrderTakeNoSell.Text = CommonStrings.FMAIN_TAKE + " (" + CommonStrings.FMAIN_NOT_FOR_SALE + ") [F8]";
                        b_OrderTakeNoSell.Enabled = false;
                        b_OrderTakeNoSell.Visible = true;

                        b_OrderTakeDublicate.Text = CommonStrings.FMAIN_TAKE_AND_DUPLICATE + " [Ins]";
                        b_OrderTakeDublicate.Enabled = false;

                        // A fresh order gets the defaults. When a source Order is given, its
                        // phone, tariff, contractor, office, car and address fields are copied,
                        // and its times are shifted to the present.
                        Order oDefaultOrder = new Order();
                        
                        // The check is for the exact type, so a subclass of Order is treated like
                        // no source order at all.
                        if (_object != null && _object.GetType() == typeof(Order))
                        {
                            // Only in TakeOrder: a phone with a number but no Id is filled from
                            // the contractor phone list by number, city and organization. The copy
                            // is written into the caller's object before it is copied into the
                            // default order.
                            if (((Order)_object).Phone.Number.Length != 0 && ((Order)_object).Phone.Id.Length == 0 && _etMode == _ET_MainFormMode.TakeOrder)
                            {
                                ((Order)_object).Phone.CopyOf(ListContractorPhone.get_OrderPhoneByNumber(((Order)_object).Phone.Number, ((Order)_object).CityId, ((Order)_object).OrganizationId));
                            }

                            oDefaultOrder.Phone.CopyOf(((Order)_object).Phone);
                            oDefaultOrder.XOfficePhoneNumber = ((Order)_object).XOfficePhoneNumber;
                            oDefaultOrder.Tariff.CopyOf(((Order)_object).Tariff);
                            oDefaultOrder.TariffId = ((Order)_object).TariffId;
                            oDefaultOrder.ContractorTariffId = ((Order)_object).ContractorTariffId;
                            oDefaultOrder.IdServiceLevel = ((Order)_object).IdServiceLevel;
                            oDefaultOrder.IdClientTariff = ((Order)_object).IdClientTariff;
                            oDefaultOrder.IdContractor = ((Order)_object).IdContractor;
                            oDefaultOrder.IdContractorClientTariff = ((Order)_object).IdContractorClientTariff;

                            // stFilter is non-null only when the old mode was a filter view. If
                            // its bIsCall is set, prefix and call id come from the filter, and the
                            // service type comes from ListService (Taxi when not found). City and
                            // organization come from the source's OfficeCall, or from the current
                            // office when it has none.
                            if (stFilter != null && stFilter.bIsCall)
                            {
                                oDefaultOrder.PhonePrefix = stFilter.sPhonePrefix;
                                oDefaultOrder.OfficeCallId = stFilter.sOfficeCallId;

                                Service oService = ListService.Find(stFilter.sServiceId);
                                oDefaultOrder.ServiceType = oService == null ? EnumServiceType.Taxi : oService.ServiceType;
                                oDefaultOrder.CityId = ((Order)_object).OfficeCall != null ? ((Order)_object).OfficeCall.CityId : ListOffice.CurrentOffice.CityId;
                                oDefaultOrder.OrganizationId = ((Order)_object).OfficeCall != null ? ((Order)_object).OfficeCall.OrganizationId : ListOffice.CurrentOffice.OrganizationId;
                            }
                            else
                            {
                                oDefaultOrder.PhonePrefix = ((Order)_object).PhonePrefix;
                                oDefaultOrder.OfficeCallId = ((Order)_object).OfficeCallId;
                                oDefaultOrder.ServiceType = ((Order)_object).ServiceType;
                                oDefaultOrder.CityId = ((Order)_object).CityId;
                                oDefaultOrder.OrganizationId = ((Order)_object).OrganizationId;
                            }
                            oDefaultOrder.CarClassId = ((Order)_object).CarClassId;
                            oDefaultOrder.CarKindId = ((Order)_object).CarKindId;
                            oDefaultOrder.OnlyWoman = ((Order)_object).OnlyWoman;
                            oDefaultOrder.IsInterCity = ((Order)_object).IsInterCity;

                            // An advance order keeps its time and the Advance type only if it is
                            // at least 20 minutes after Clock.DBDateTimeLast. For example, with
                            // the clock at 10:00, a time of 10:30 is kept, but 10:15 becomes 10:00
                            // plus the tariff's DefaultArriveMinute, and the type is not set.
                            if (((Order)_object).IsAdvance)
                            {
                                if (((Order)_object).TimeTo >= Clock.DBDateTimeLast.AddMinutes(20))
                                {
                                    oDefaultOrder.TimeType = EnumOrderTimeType.Advance;
                                    oDefaultOrder.TimeTo = ((Order)_object).TimeTo;
                                }
                                else
                                {
                                    oDefaultOrder.TimeTo = Clock.DBDateTimeLast.AddMinutes(((Order)_object).Tariff.DefaultArriveMinute);
                                }                    
                            }
                            else
                            {
                                // A regular order keeps the same lead time between acceptance and
                                // arrival. For example, accepted at 09:00 with TimeTo 09:12, and
                                // the clock now at 10:00, the new TimeTo is 10:12. When either
                                // time is unset, the tariff's DefaultArriveMinute from now is
                                // used.
                                if (((Order)_object).TimeTo != DateTime.MinValue && ((Order)_object).TimeAccept != DateTime.MinValue)
                                {
                                    oDefaultOrder.TimeTo = Clock.DBDateTimeLast.Add(((Order)_object).TimeTo.Subtract(((Order)_object).TimeAccept));
                                }
                                else
                                {
                                    oDefaultOrder.TimeTo = Clock.DBDateTimeLast.AddMinutes(((Order)_object).Tariff.DefaultArriveMinute);
                                }
                            }

                            oDefaultOrder.AddressFrom.CopyOf(((Order)_object).AddressFrom);

                            // With a known phone, orders already placed from that number are
                            // counted so the operator can see that this would be a second or later
                            // car.
                            if (oDefaultOrder.Phone.Number.Length != 0)
                            {
                                _ST_OrderFilter stOrderFilter = new _ST_OrderFilter();

                                stOrderFilter.sPhoneNumber = ListPhoneNumberPattern.convert_PatternToDB(oDefaultOrder.Phone.Number, oDefaultOrder.CityId, oDefaultOrder.Organization);

                                // The search window is one hour each side of the source TimeTo,
                                // unless that time is more than an hour before the clock. Then the
                                // window is one hour each side of the clock. For example, a clock
                                // of 10:00 and a TimeTo of 08:30 give 09:00–11:00.
                                if (((Order)_object).TimeTo >= Clock.DBDateTimeLast.AddHours(-1))
                                {
                                    stOrderFilter.dtDateTimeBegin = ((Order)_object).TimeTo.AddHours(-1);
                                    stOrderFilter.dtDateTimeEnd = ((Order)_object).TimeTo.AddHours(1);
                                }
                                else
                                {
                                    stOrderFilter.dtDateTimeBegin = Clock.DBDateTimeLast.AddHours(-1);
                                    stOrderFilter.dtDateTimeEnd = Clock.DBDateTimeLast.AddHours(1);
                                }

                                // Orders carried by the call context go into the filter as
                                // OrderArray as well.
                                if (_callContext != null && _callContext.Orders != null && _callContext.Orders.Count > 0)
                                {
                                    stOrderFilter.OrderArray = _callContext.Orders.ToArray();
                                }
                                
                                List<Order> lOrders = _List_Orders.get_ListCurrentOrders(stOrderFilter);

                                // The new order is the next one, so one existing order gives 2
                                // with the NUMERAL_ND suffix, and two give 3 with NUMERAL_RD. Any
                                // other count gets NUMERAL_TH, and no prior orders (count 1)
                                // leaves Info untouched.
                                Int32 iOrderCount = lOrders.Count + 1;

                                if (iOrderCount != 1)
                                {
                                    String sOrderOrderPostfix = CommonStrings.NUMERAL_TH;

                                    if (iOrderCount == 2)
                                    {
                                        sOrderOrderPostfix = CommonStrings.NUMERAL_ND;
                                    }

                                    if (iOrderCount == 3)
                                    {
                                        sOrderOrderPostfix = CommonStrings.NUMERAL_RD;
                                    }

                                    // For example, a count of 2 builds Info as "2" + NUMERAL_ND +
                                    // " " + FMAIN_N_CAR + " ".
                                    oDefaultOrder.Info = iOrderCount + sOrderOrderPostfix + " " + CommonStrings.FMAIN_N_CAR + " ";
                                }

                                lOrders.Clear();
                            }

                        }
                        else
                        {
                            // With no source order, the order is a Taxi order marked with the
                            // "HAND*" prefix. The office search below uses that prefix.
                            oDefaultOrder.ServiceType = EnumServiceType.Taxi;
                            oDefaultOrder.PhonePrefix = "HAND*";
                        }

                        // When no call office has been chosen yet, one is looked up among the call
                        // offices, sorted by name.
                        if (oDefaultOrder.OfficeCallId.Length == 0)
                        {
                            Int32 iCount = 0;

                            List<Office> lOffices = new List<Office>();
                            foreach (Office oOffice in ListOffice.Get())
                            {
                                if (oOffice.IsCallOffice) lOffices.Add(oOffice);
                            }
                            // OrderBy is lazy, so oOfficeOrdered is sorted again on each of the
                            // two loops below. lOffices does not change between them, so both
                            // loops see the same order.
                            var oOfficeOrdered = lOffices.OrderBy(_office => _office.Name);

                            foreach (Office oOffice in oOfficeOrdered)
                            {
                                // First pass: only offices of supervised organizations count. The
                                // first one whose PhonePrefix_() equals the order's is taken; a
                                // "HAND*" order takes the first office with an empty prefix.
                                // iCount counts the supervised offices seen up to that point.
                                if (ListOrganization.IsSupervised(oOffice.OrganizationId))
                                {
                                    iCount++;

                                    if (oOffice.PhonePrefix_() == oDefaultOrder.PhonePrefix_() || (oDefaultOrder.PhonePrefix == "HAND*" && oOffice.PhonePrefix_().Length == 0))
                                    {
                                        oDefaultOrder.OfficeCallId = oOffice.Id;
                                        oDefaultOrder.CityId = oOffice.CityId;
                                        oDefaultOrder.OrganizationId = oOffice.OrganizationId;
                                        break;
                                    }
                                }
                            }

                            // Second pass, only when the first found supervised offices but no
                            // match: the first office by name that belongs to the current office's
                            // organization supplies city and organization. The call office Id is
                            // set only for "HAND*" orders, so other prefixes leave OfficeCallId
                            // empty.
                            if (oDefaultOrder.OfficeCallId.Length == 0 && iCount > 0)
                            {
                                foreach (Office oOffice in oOfficeOrdered)
                                {
                                    if (oOffice.OrganizationId != ListOffice.CurrentOffice.OrganizationId) continue;

                                    if (oDefaultOrder.PhonePrefix == "HAND*")
                                    {
                                        oDefaultOrder.OfficeCallId = oOffice.Id;
                                    }

                                    oDefaultOrder.CityId = oOffice.CityId;
                                    oDefaultOrder.OrganizationId = oOffice.OrganizationId;
                                    break;
                                }
                            }
                        }

                        // The info bar's mode and order are saved so they can be restored if Init
                        // rejects the new order. In that case an error box is shown, the mode
                        // field is set to InternalError, and the method returns false before the
                        // final bookkeeping.
                        _ET_MainFormMode _eMode = ucTopInfo.Mode;
                        Order _oOrder = ucTopInfo.get_Order();

                        if (!ucTopInfo.Init(_etMode, oDefaultOrder, _callContext))
                        {
                            ucTopInfo.Init(_eMode, _oOrder, null);

                            MessageBox.Show(CommonStrings.FMAIN_CRITICAL_ERROR, CommonStrings.FMAIN_INTERNAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            etMainFormMode = _ET_MainFormMode.InternalError;

                            return false;
                        }
                        
                        // The order form is only set up after the info bar accepted the defaults,
                        // with the same order object and call context.
                        ucOrderTake.Init(_etMode == _ET_MainFormMode.TakeOrder ? _ET_UC_TakeOrderMode.New : _ET_UC_TakeOrderMode.Copy, oDefaultOrder, _callContext);

                        panel_OrderTake.Enabled = true;
                        panel_OrderTake.BringToFront();
                        panel_OrderTake.Dock = DockStyle.Fill;
                        panel_OrderTake.Visible = true;

                        // Focus goes to the field the operator has to fill next. The call-office
                        // selector comes first when no office is attached and more than one call
                        // office exists. Otherwise: a phone of Unknown or None type gets the reply
                        // field; an order with a known pickup address Id gets OrderInfo; one
                        // without gets Street_from; and no phone gets the phone number field in
                        // the info bar.
                        if (_object == null || oDefaultOrder.OfficeCall == null)
                        {
                            if (ListOffice.OfficeCallCount > 1)
                            {
                                ucTopInfo.setFocus(_ET_OrderInfoControls.OfficeCall);
                            }
                            else
                            {
                                if (_object != null && oDefaultOrder.Phone.Number.Length != 0)
                                {
                                    if (oDefaultOrder.Phone.PhoneType == EnumPhoneType.Unknown || oDefaultOrder.Phone.PhoneType == EnumPhoneType.None)
                                    {
                                        ucOrderTake.setFocus(_ET_OrderTakeControls.PhoneNumberReply);
                                    }
                                    else
                                    {
                                        if (oDefaultOrder.AddressFrom.Id.Length != 0)
                                        {
                                            ucOrderTake.setFocus(_ET_OrderTakeControls.OrderInfo);
                                        }
                                        else
                                        {
                                            ucOrderTake.setFocus(_ET_OrderTakeControls.Street_from);
                                        }
                                    }
                                }

                                else
                                {
                                    ucTopInfo.setFocus(_ET_OrderInfoControls.PhoneNumber);
                                }
                            }
                        }
                        else
                        {
                            if (_object != null && oDefaultOrder.Phone.Number.Length != 0)
                            {
                                if (oDefaultOrder.Phone.PhoneType == EnumPhoneType.Unknown || oDefaultOrder.Phone.PhoneType == EnumPhoneType.None)
                                {
                                    ucOrderTake.setFocus(_ET_OrderTakeControls.PhoneNumberReply);
                                }
                                else
                                {
                                    if (oDefaultOrder.AddressFrom.Id.Length != 0)
                                    {
                                        ucOrderTake.setFocus(_ET_OrderTakeControls.OrderInfo);
                                    }
                                    else
                                    {
                                        ucOrderTake.setFocus(_ET_OrderTakeControls.Street_from);
                                    }
                                }
                            }
                            else
                            {
                                ucTopInfo.setFocus(_ET_OrderInfoControls.PhoneNumber);
                            }
                        }
                        // The phone line control is moved into the order form's phone panel. The
                        // ViewOrders case moves it back to pList_Phone.
                        if (ucPhoneLine != null)
                        {
                            ucPhoneLine.Parent = ucOrderTake.PhonePanel;
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any exception during take/copy set-up is only logged. The switch then
                        // falls through to the bookkeeping at the end, and the method returns
                        // true.
                        App._T_Log._MessageError("FMain::SetMode(_ET_MainFormMode.TakeOrder)::<" + ex.Message + ">");
                    }

                    break;

                case _ET_MainFormMode.EditOrder:

                    // EditOrder needs an Order. Any other object, or null, throws, and this method
                    // does not catch it.
                    if (_object == null || _object.GetType() != typeof(Order))
                    {
                        throw new Exception("FMain::SetMode::" + _ET_MainFormMode.EditOrder.ToString() + "::Wrong argument type _object.");
                    }

                    panel_PopWindowBottom.Visible = false;

                    b_OrderTake.Text = CommonStrings.FMAIN_CHANGE + " [F9]";
                    b_OrderTake.Enabled = false;

                    b_OrderTakeNoSell.Text = CommonStrings.FMAIN_CHANGE + " (" + CommonStrings.FMAIN_NOT_FOR_SALE + ") [F8]";
                    b_OrderTakeNoSell.Enabled = false;
                    b_OrderTakeNoSell.Visible = false;

                    b_OrderTakeDublicate.Text = CommonStrings.FMAIN_DUPLICATE + " [Ins]";
                    b_OrderTakeDublicate.Enabled = false;

                    // oOrder keeps the instance passed in, while both controls get the clone
                    // returned by Clone, so the edit is made on that clone.
                    oOrder = ((Order)_object);

                    Order oClone = oOrder.Clone();

                    ucOrderTake.Init(_ET_UC_TakeOrderMode.Edit, oClone, null);
                    ucTopInfo.Init(_ET_MainFormMode.EditOrder, oClone, null);

                    panel_OrderTake.Enabled = true;
                    panel_OrderTake.BringToFront();
                    panel_OrderTake.Dock = DockStyle.Fill;
                    panel_OrderTake.Visible = true;

                    // The mode fields are updated here when they differ from their saved copies.
                    // The final block then skips them, because mode and target are both EditOrder.
                    // This way etMainFormModePrev keeps the mode before editing, and SetMode(None)
                    // returns there. When the fields match, the final block does the update
                    // instead.
                    if (etMainFormModePrev != etMainFormMode || oMainFormObjectPrev != oMainFormObject)
                    {
                        etMainFormModePrev = etMainFormMode;
                        oMainFormObjectPrev = oMainFormObject;

                        etMainFormMode = _etMode;
                        oMainFormObject = _object;
                    }

                    ucOrderTake.setFocus(_ET_OrderTakeControls.Street_from);
                    if (ucPhoneLine != null)
                    {
                        ucPhoneLine.Parent = ucOrderTake.PhonePanel;
                    }

                    break;

                // Returning to the main list restores the left tab saved when the list was left,
                // and shows the list panel again.
                case _ET_MainFormMode.ViewOrders:

                    if (!panel_PopWindowBottom.Visible)
                    {
                        panel_PopWindowBottom.Visible = true;
                    }

                    ucTopInfo.LeftSelectedTab = etLastActiveOrderInfoPageType_Left;
                    ucTopInfo.SetMode(_ET_MainFormMode.ViewOrders, null);

                    panel_OrderList.Enabled = true;
                    panel_OrderList.Visible = true;
                    panel_OrderList.BringToFront();

                    // From these modes, _object is read as a boxed DialogResult, so callers must
                    // pass one or null. Cancel hands focus to _SetFocus; any other value moves
                    // focus to the order that was just worked on.
                    if (Mode == _ET_MainFormMode.InternalError || Mode == _ET_MainFormMode.TakeOrder || Mode == _ET_MainFormMode.CopyOrder || Mode == _ET_MainFormMode.EditOrder || Mode == _ET_MainFormMode.ViewFilterOrders || Mode == _ET_MainFormMode.ViewExtFilterOrders || Mode == _ET_MainFormMode.ViewAnalizer)
                    {
                        if (_object != null && (DialogResult)_object == DialogResult.Cancel)
                        {
                            _SetFocus();
                        }
                        else
                        {
                            // This switch is on the old mode, because Mode has not been updated
                            // yet.
                            switch (Mode)
                            {
                                case _ET_MainFormMode.InternalError:
                                    ucLastActiveOrderList.Focus();
                                    break;

                                case _ET_MainFormMode.TakeOrder:
                                case _ET_MainFormMode.CopyOrder:

                                    // After take or copy, the list focuses the order form's order
                                    // by Id. It is selected only if the order list already
                                    // contains it.
                                    oOrder = ucOrderTake.get_Order();

                                    set_FocusToOrder(oOrder.Id);
                                    
                                    if (_List_Orders.Find(oOrder.Id) != null)
                                    {
                                        ucOrder_SelectedChanged(this, oOrder);
                                    }

                                    break;

                                case _ET_MainFormMode.EditOrder:

                                    // After an edit, the order is looked up by Id and the result,
                                    // which may be null, is passed to the selection handler.
                                    oOrder = ucOrderTake.get_Order();

                                    set_FocusToOrder(oOrder.Id);
                                    ucOrder_SelectedChanged(this, _List_Orders.Find(oOrder.Id));

                                    break;

                                case _ET_MainFormMode.ViewFilterOrders:
                                case _ET_MainFormMode.ViewExtFilterOrders:
                                case _ET_MainFormMode.ViewAnalizer:
                                    
                                    // oOrder is the order selected in the filter list, read before
                                    // that list was disposed. It stays null when coming from the
                                    // analyzer, so the selection handler gets null.
                                    if (oOrder != null)
                                    {
                                        set_FocusToOrder(oOrder.Id);
                                    }

                                    ucOrder_SelectedChanged(this, oOrder);

                                    break;
                            }
                        }
                    }
                    // The phone line control goes back from the order form to the list panel.
                    if (ucPhoneLine != null)
                    {
                        ucPhoneLine.Parent = pList_Phone;
                    }

                    break;

                case _ET_MainFormMode.ViewFilterOrders:

                    panel_PopWindowBottom.Visible = false;
                    ucTopInfo.SetMode(_ET_MainFormMode.ViewFilterOrders, null);

                    panel_OrderListFilter.BringToFront();
                    panel_OrderListFilter.Dock = DockStyle.Fill;
                    panel_OrderListFilter.Enabled = true;
                    panel_OrderListFilter.Visible = true;
                    panelOrderListFilterBottom.Visible = false;

                    // _object must be a _ST_OrderFilter, because the cast throws for any other
                    // type.
                    _ST_OrderFilter oFilter = (_ST_OrderFilter)_object;

                    // A new list control is created and wired only when none exists. The same
                    // handlers are used as for the other order lists, plus the filter's own key
                    // and focus handlers.
                    if (ucOrder_Filter == null)
                    {
                        ucOrder_Filter = new UC_OrdersList(_ET_OrderListType.AllByFilter);

                        ucOrder_Filter.evSelectedChanged += new _EH_OrderEventHandler(ucOrder_SelectedChanged);
                        ucOrder_Filter.evMouseDoubleClick += new MouseEventHandler(ucOrder_MouseDoubleClick);
                        ucOrder_Filter.evOrderSetDriver += new _EH_OrderEventHandler(ucOrder_evOrderSetDriver);
                        ucOrder_Filter.evKeyUp += new KeyEventHandler(ucOrder_KeyUp);
                        ucOrder_Filter.evKeyUp += new KeyEventHandler(ucOrder_Filter_KeyUp);
                        ucOrder_Filter.evClose += new EventHandler(button_close_Click);

                        ucOrder_Filter.Enter += new EventHandler(ucOrder_Filter_Enter);
                        ucOrder_Filter.Leave += new EventHandler(ucOrder_Filter_Leave);
                    }

                    // The filter is set before _Refresh so the list loads with the new criteria.
                    ucOrder_Filter._Filter = oFilter;
                    ucOrder_Filter._Refresh();

                    ucOrder_Filter.Parent = panel_OrderListFilter;
                    ucOrder_Filter.BringToFront();
                    ucOrder_Filter.Dock = DockStyle.Fill;
                    ucOrder_Filter.Focus();

                    // Coming from an edit, the edited order is selected in the filtered list.
                    if (Mode == _ET_MainFormMode.EditOrder)
                    {
                        oOrder = ucOrderTake.get_Order();
                        ucOrder_Filter.selectOrderById(oOrder.Id);
                    }

                    break;

                // Same layout as ViewFilterOrders, but the info bar mode is not changed, and no
                // set-driver handler is attached to a newly created list.
                case _ET_MainFormMode.ViewExtFilterOrders:

                    panel_PopWindowBottom.Visible = false;

                    panel_OrderListFilter.BringToFront();
                    panel_OrderListFilter.Dock = DockStyle.Fill;
                    panel_OrderListFilter.Enabled = true;
                    panel_OrderListFilter.Visible = true;
                    panelOrderListFilterBottom.Visible = false;

                    oFilter = (_ST_OrderFilter)_object;

                    if (ucOrder_Filter == null)
                    {
                        ucOrder_Filter = new UC_OrdersList(_ET_OrderListType.AllByExtFilter);

                        ucOrder_Filter.evSelectedChanged += new _EH_OrderEventHandler(ucOrder_SelectedChanged);
                        ucOrder_Filter.evMouseDoubleClick += new MouseEventHandler(ucOrder_MouseDoubleClick);
                        ucOrder_Filter.evKeyUp += new KeyEventHandler(ucOrder_KeyUp);
                        ucOrder_Filter.evKeyUp += new KeyEventHandler(ucOrder_Filter_KeyUp);
                        ucOrder_Filter.evClose += new EventHandler(button_close_Click);

                        ucOrder_Filter.Enter += new EventHandler(ucOrder_Filter_Enter);
                        ucOrder_Filter.Leave += new EventHandler(ucOrder_Filter_Leave);
                    }

                    Debug(5, "SetMode stFilter = " + oFilter);
                    ucOrder_Filter._Filter = oFilter;

                    Debug(5, "SetMode etOrderListType = " + _etMode);

                    ucOrder_Filter._Refresh();

                    ucOrder_Filter.Parent = panel_OrderListFilter;
                    ucOrder_Filter.BringToFront();
                    ucOrder_Filter.Dock = DockStyle.Fill;
                    ucOrder_Filter.Focus();

                    // A row count equal to the filter's iMaxCount means the search hit its cap.
                    // The message tells the user this limit, so the list may not hold every
                    // matching order.
                    if (ucOrder_Filter.RowCount == oFilter.iMaxCount)
                    {
                        MessageBox.Show(this, CommonStrings.FMAIN_FIND_ORDER_ERROR_1 + " (" + oFilter.iMaxCount + "). " + CommonStrings.FMAIN_FIND_ORDER_ERROR_2, CommonStrings.FMAIN_FIND_ORDER, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    break;

                case _ET_MainFormMode.ViewAnalizer:

                    panel_PopWindowBottom.Visible = false;

                    panel_OrderListFilter.BringToFront();
                    panel_OrderListFilter.Dock = DockStyle.Fill;
                    panel_OrderListFilter.Enabled = true;
                    panel_OrderListFilter.Visible = true;
                    panelOrderListFilterBottom.Visible = false;

                    // The analyzer mode is read from _object only when the control is created. An
                    // existing analyzer keeps its mode.
                    if (ucAnalizer == null)
                    {
                        ucAnalizer = new UC_Analizer((_ET_AnalizerMode)_object);

                        ucAnalizer.evSelectedChanged += new cyvadex.core.Events.ObjectEventHandler(ucObject_SelectedChanged);
                        ucAnalizer.evKeyUp += new KeyEventHandler(ucOrder_Filter_KeyUp);
                        ucAnalizer.evClose += new EventHandler(ucReport_Close);
                    }
                    
                    // Passing null clears the current order selection while the analyzer is shown.
                    ucOrder_SelectedChanged(null, null);

                    ucAnalizer.Parent = panel_OrderListFilter;
                    ucAnalizer.BringToFront();
                    ucAnalizer.Dock = DockStyle.Fill;
                    ucAnalizer.Focus();

                    break;
            }
            #endregion по смене режима
            
            // Final bookkeeping: the mode being left and its object become the "previous" pair,
            // and the new pair is stored. It is skipped only when an EditOrder switch already did
            // this above.
            if (etMainFormMode != _etMode || _etMode != _ET_MainFormMode.EditOrder)
            {
                etMainFormModePrev = etMainFormMode;
                oMainFormObjectPrev = oMainFormObject;
                etMainFormMode = _etMode;
                oMainFormObject = _object;
            }

            return true;
        }

        /// <summary>
        /// Restores focus after a view was cancelled. The last active order list is preferred;
        /// without one, the last active control; without that, the accepted list if it has rows,
        /// else the set-driver list.
        /// </summary>
        public void _SetFocus()
        {
            if (ucLastActiveOrderList != null)
            {
                // The filtered list lives in its own panel, so that panel is brought to the front
                // before the list gets focus.
                if (ucLastActiveOrderList == ucOrder_Filter)
                {
                    ucLastActiveOrderList.Parent.BringToFront();
                }
                // The last list only gets focus when there is no current list or its type is None.
                // Otherwise the method returns without moving focus.
                if (ucCurrentOrderList == null || ucCurrentOrderList.OrderListType == _ET_OrderListType.None)
                {
                    ucLastActiveOrderList.Focus();
                    return;
                }
            }
            else
            {
                if (ucLastActiveControl != null)
                {
                    ucLastActiveControl.Focus();
                    return;
                }
                else
                {
                    // This branch is reached only when ucLastActiveOrderList is null, so the null
                    // test holds and one of the two default lists gets focus.
                    if (ucLastActiveOrderList == ucOrder_Accepted || ucLastActiveOrderList == null)
                    {
                        if (ucOrder_Accepted.RowCount > 0)
                        {
                            ucOrder_Accepted.Focus();
                        }
                        else
                        {
                            ucOrder_SetDriver.Focus();
                        }
                    }
                    else
                    {
                        this.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Read-only view of etMainFormMode. SetMode changes that field only near its end, so
        /// during SetMode this still reports the mode being left.
        /// </summary>
        public _ET_MainFormMode Mode
        {
            get { return etMainFormMode; }
        }
    }
}
