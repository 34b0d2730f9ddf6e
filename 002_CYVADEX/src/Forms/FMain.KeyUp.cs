/*
 * Routes key releases on the main order window to the order lists, the phone line panel, the order
 * entry panel and the center-docked popup, and changes the form Mode through SetMode. A key first
 * goes to the focused current order list. Only a key that list leaves unhandled reaches the
 * per-key switch. An accepted call, from Insert or from phone_evCallAccept, either loads the
 * call's lookup data into local caches and shows a filtered order list, or opens a new order
 * filled from the call. The file also draws the clock label, sets up the form when it is first
 * shown, and opens property and password dialogs, keeping one live instance of each.
 */
using CYVADEX;
using CYVADEX.CYVADEXControls;
using CYVADEX.CYVADEX_Phone;
using CYVADEX.UserControls;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using CYVADEX.App;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.Forms;
using CYVADEX.UserControls.ContextMenu;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using CYVADEX.ESTControls;
using static CYVADEX.UserControls.UCTopInfo;
using static CYVADEX.UserControls.UCPhoneLine;

namespace CYVADEX.Forms
{
    public partial class FMain : Form
    {
        /// <summary>
        /// Reacts on key release. A true e.Handled from any earlier stage ends processing. The
        /// method also calls itself with a synthetic Escape after a filtered list has handled a
        /// key.
        /// </summary>
        private void FMain_KeyUp(object sender, KeyEventArgs e)
        {
            // A Ctrl+Alt+Delete release is marked handled and does nothing else, so neither the
            // order lists nor the switch below ever see it.
            if ((e.KeyCode & Keys.KeyCode) == Keys.Delete && e.Control && e.Alt)
            {
                e.Handled = true;
                return;
            }
            // In the three order-viewing modes, the current order list gets the key first, but
            // only while it contains focus. The flag returned by action_KeyUp becomes e.Handled.
            switch (Mode)
            {
                case _ET_MainFormMode.ViewOrders:
                case _ET_MainFormMode.ViewFilterOrders:
                case _ET_MainFormMode.ViewExtFilterOrders:
                    // The reference is captured before action_KeyUp runs, so the type check below
                    // looks at the list that received the key even if ucCurrentOrderList is
                    // reassigned during that call.
                    var curList = ucCurrentOrderList;
                    if (ucCurrentOrderList != null && ucCurrentOrderList.ContainsFocus == true)
                        e.Handled = ucCurrentOrderList.action_KeyUp(e);
                    // When a list of type AllByFilter handled the key, a synthetic Escape goes
                    // back through this handler. Unless a dropdown menu is open, that Escape
                    // reaches the Escape case and calls _SetFocus.
                    if (e.Handled && curList != null && curList.OrderListType == _ET_OrderListType.AllByFilter)
                        FMain_KeyUp(sender, new KeyEventArgs(Keys.Escape));
                    break;
            }
            // Stops once the order list consumed the key, so no key acts twice.
            if (e.Handled == true)
                return;

            // Masking with Keys.KeyCode removes the modifier bits, so Ctrl+F8 or Shift+Insert
            // still land on the F8 or Insert case. The cases then check e.Modifiers themselves
            // where modifiers matter.
            switch (e.KeyCode & Keys.KeyCode)
            {
                case Keys.Tab:
                    // Searches the whole subtree of the active control for that control name. Tab
                    // is forwarded to action_KeyDown only when the first match is an
                    // EST_MaskedDatePicker, going to ucTopInfo or else ucOrderTake, whichever
                    // contains focus. In every other case Tab is left unhandled.
                    Control[] r = (sender as FMain).ActiveControl.Controls.Find("CYVADEX_dp_ClientBirthDate", true);
                    if (r != null && r.Length >= 1 && r[0] is EST_MaskedDatePicker)
                    {
                        if (ucTopInfo.ContainsFocus == true)
                        {
                            e.Handled = ucTopInfo.action_KeyDown(e);
                            break;
                        }
                        else if (ucOrderTake.ContainsFocus == true)
                        {
                            e.Handled = ucOrderTake.action_KeyDown(e);
                            break;
                        }
                    }
                    break;

                case Keys.ControlKey:
                    // SuppressKeyUp is a one-shot flag: while it is true, exactly one Ctrl release
                    // is skipped and the flag is cleared.
                    if (SuppressKeyUp == true)
                    {
                        SuppressKeyUp = false;
                        break;
                    }
                    if (Mode == _ET_MainFormMode.ViewOrders)
                    {
                        // Focus switches between order lists only on a bare Ctrl release with no
                        // other modifier reported, and only in plain ViewOrders mode.
                        if (e.Modifiers != Keys.None)
                            break;
                        changeFocused_ucOrder();
                    }
                    break;

                case Keys.Escape:
                    // While the current list's dropdown menu is open, Escape is consumed here and
                    // does not move focus with _SetFocus.
                    if (ucCurrentOrderList != null && ucCurrentOrderList.IsMenuDropDown == true)
                        e.Handled = true;
                    else
                        _SetFocus();
                    break;

                case Keys.Multiply:
                    // cancelCall is tried first. The toggle below runs only if cancelCall returns
                    // false and the phone panel is not showing a message box. If the phone number
                    // field has focus, it gets an Escape and focus returns to the form. Otherwise
                    // number entry is activated.
                    if (ucPhoneLine.cancelCall() == false && ucPhoneLine.Mode != _ET_PhoneLineMode.MessageBox)
                        if (ucPhoneLine.bIsPhoneFocused() == true)
                        {
                            if (ucCurrentOrderList != null && ucCurrentOrderList.IsMenuDropDown == true)
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                ucPhoneLine.action_KeyDown(Keys.Escape);
                                _SetFocus();
                            }
                        }
                        else
                            ucPhoneLine.activatePhoneNum();
                    // The key press is suppressed whichever branch ran, including when cancelCall
                    // succeeded.
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Next:
                    // Next (Page Down) does the same phone toggle as Multiply, but it does not try
                    // to cancel a call first.
                    if (ucPhoneLine.Mode != _ET_PhoneLineMode.MessageBox)
                        if (ucPhoneLine.bIsPhoneFocused() == true)
                        {
                            if (ucCurrentOrderList != null && ucCurrentOrderList.IsMenuDropDown == true)
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                ucPhoneLine.action_KeyDown(Keys.Escape);
                                _SetFocus();
                            }
                        }
                        else
                            ucPhoneLine.activatePhoneNum();
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Capital:
                    // Caps Lock only acts when the product version string contains this fragment.
                    // Otherwise the key passes through untouched.
                    if (Application.ProductVersion.Contains("199.") == false)
                        break;
                    // Pressing Caps Lock again while the edit emulation thread is alive aborts it
                    // and stops there. A new start first aborts any live take-order emulation, so
                    // from this handler the two emulations never run together.
                    if (EmulateEditOrderThread != null && EmulateEditOrderThread.IsAlive)
                    {
                        EmulateEditOrderThread.Abort();
                        break;
                    }
                    if (EmulateTakeOrderThread != null && EmulateTakeOrderThread.IsAlive)
                        EmulateTakeOrderThread.Abort();
                    EmulateEditOrderThread = new Thread(new ThreadStart(this.EmulateEditOrder));
                    // The apartment state can only be set before Start, so it must precede the
                    // Start call.
                    EmulateEditOrderThread.TrySetApartmentState(ApartmentState.STA);
                    EmulateEditOrderThread.Start();
                    break;

                case Keys.Scroll:
                    // Scroll Lock mirrors the Caps Lock toggle for the take-order emulation. It
                    // aborts a running edit emulation first and starts EmulateTakeOrder with the
                    // argument true.
                    if (Application.ProductVersion.Contains("199.") == false)
                        break;
                    if (EmulateTakeOrderThread != null && EmulateTakeOrderThread.IsAlive)
                    {
                        EmulateTakeOrderThread.Abort();
                        break;
                    }
                    if (EmulateEditOrderThread != null && EmulateEditOrderThread.IsAlive)
                        EmulateEditOrderThread.Abort();
                    EmulateTakeOrderThread = new Thread(new ParameterizedThreadStart(this.EmulateTakeOrder));
                    EmulateTakeOrderThread.TrySetApartmentState(ApartmentState.STA);
                    EmulateTakeOrderThread.Start(true);
                    break;

                case Keys.Insert:
                    // Insert acts only without modifiers. What it does depends on the current
                    // Mode, and modes not listed below ignore it.
                    if (e.Modifiers != Keys.None)
                        break;
                    if (Mode == _ET_MainFormMode.ViewOrders)
                    {
                        // The active line is read only when a phone object exists. Without a
                        // phone, or without an active line, the call-accept path below cannot be
                        // taken.
                        Line aobjCurrentPhoneLine = App._T_GLOBAL.phone == null ? null : App._T_GLOBAL.phone.getActiveLine();
                        // The type starts as the cast value 99 and is replaced only when there is
                        // an active line, so the HardDevice test below runs only on a real
                        // classification.
                        EnumPhoneType ePhoneType = (EnumPhoneType)99;
                        if (aobjCurrentPhoneLine != null)
                            ePhoneType = ListPhoneNumberPattern.get_PhoneType(aobjCurrentPhoneLine.Number, "", null);

                        // An incoming call on a line not classed as HardDevice is accepted through
                        // phone_evCallAccept. Any other state opens a new empty order.
                        if (aobjCurrentPhoneLine != null && aobjCurrentPhoneLine.Direction == CallDirection.Incoming && ePhoneType != EnumPhoneType.HardDevice)
                            phone_evCallAccept(new PhoneLine(aobjCurrentPhoneLine));
                        else
                        {
                            // The current mode is saved so it can be restored if switching to
                            // TakeOrder fails. The elapsed seconds of the switch are logged.
                            _ET_MainFormMode eC = this.Mode;
                            var sw = new Stopwatch();
                            Global.Logger.MessageInfo("======== Insert Press :: SetMode(_ET_MainFormMode.TakeOrder) start");
                            sw.Start();
                            if (this.SetMode(_ET_MainFormMode.TakeOrder, null, null) == false)
                                SetMode(eC, null, null);
                            sw.Stop();
                            Global.Logger.MessageInfo("======== Insert Press :: SetMode(_ET_MainFormMode.TakeOrder) end sec = " + sw.Elapsed.TotalSeconds);
                        }
                    }
                    else if (Mode == _ET_MainFormMode.ViewFilterOrders)
                    {
                        // Copies the order selected in the filtered list. A non-empty filter phone
                        // that differs from the order's phone replaces the number on the copy and
                        // blanks Phone.Id, so the copy no longer carries the old phone record id.
                        Order oNewOrder = ucOrder_Filter.CurrentOrder.Clone();
                        if (ucOrder_Filter._Filter.sPhoneNumber.Length != 0 &&
                            ucOrder_Filter._Filter.sPhoneNumber != oNewOrder.Phone.Number)
                        {
                            oNewOrder.Phone.Number = ucOrder_Filter._Filter.sPhoneNumber;
                            oNewOrder.Phone.Id = "";
                        }
                        Line aobjCurrentPhoneLine = App._T_GLOBAL.phone == null ? null : App._T_GLOBAL.phone.getActiveLine();
                        EnumPhoneType ePhoneType = (EnumPhoneType)99;
                        if (aobjCurrentPhoneLine != null)
                            ePhoneType = ListPhoneNumberPattern.get_PhoneType(aobjCurrentPhoneLine.Number, oNewOrder.CityId, oNewOrder.Organization);

                        // An incoming, non-HardDevice line supplies its prefix and office number
                        // to the copy. Otherwise the literal prefix HAND* is set and
                        // XOfficePhoneNumber keeps the cloned value.
                        if (aobjCurrentPhoneLine != null && aobjCurrentPhoneLine.Direction == CallDirection.Incoming && ePhoneType != EnumPhoneType.HardDevice)
                        {
                            oNewOrder.PhonePrefix = aobjCurrentPhoneLine.Prefix;
                            oNewOrder.XOfficePhoneNumber = aobjCurrentPhoneLine.XOfficePhoneNumber;
                        }
                        else
                            oNewOrder.PhonePrefix = "HAND*";

                        // When the order's organization is not supervised, both office call id and
                        // organization id are blanked on the copy.
                        if (ListOrganization.IsSupervised(oNewOrder.OrganizationId) == false)
                        {
                            oNewOrder.OfficeCallId = "";
                            oNewOrder.OrganizationId = "";
                        }
                        
                        SetMode(_ET_MainFormMode.CopyOrder, oNewOrder, null);
                    }
                    else if (Mode == _ET_MainFormMode.TakeOrder || Mode == _ET_MainFormMode.CopyOrder)//copy order
                    {
                        // The order returned by dlg_TakeOrder_Ok(false) is cloned. The copy is
                        // built only if Mode is ViewOrders after that call, that is, only when
                        // dlg_TakeOrder_Ok has left the entry mode.
                        Order oNewOrder = dlg_TakeOrder_Ok(false).Clone();
                        if (Mode == _ET_MainFormMode.ViewOrders)
                        {
                            Line aobjCurrentPhoneLine = App._T_GLOBAL.phone == null ? null : App._T_GLOBAL.phone.getActiveLine();
                            EnumPhoneType ePhoneType = (EnumPhoneType)99;
                            if (aobjCurrentPhoneLine != null)
                                ePhoneType = ListPhoneNumberPattern.get_PhoneType(aobjCurrentPhoneLine.Number, oNewOrder.CityId, oNewOrder.Organization);

                            // Here the line's prefix is reused only when the order's phone equals
                            // the line number converted to DB form for the order's city and
                            // organization. A different number gets HAND*.
                            if (aobjCurrentPhoneLine != null && aobjCurrentPhoneLine.Direction == CallDirection.Incoming && ePhoneType != EnumPhoneType.HardDevice && 
                                oNewOrder.PhoneNumber == ListPhoneNumberPattern.convert_PatternToDB(aobjCurrentPhoneLine.Number, oNewOrder.CityId, oNewOrder.Organization))
                            {
                                oNewOrder.PhonePrefix = aobjCurrentPhoneLine.Prefix;
                                oNewOrder.XOfficePhoneNumber = aobjCurrentPhoneLine.XOfficePhoneNumber;
                            }
                            else
                                oNewOrder.PhonePrefix = "HAND*";

                            if (ListOrganization.IsSupervised(oNewOrder.OrganizationId) == false)
                            {
                                oNewOrder.OfficeCallId = "";
                                oNewOrder.OrganizationId = "";
                            }
                            SetMode(_ET_MainFormMode.CopyOrder, oNewOrder, null);
                        }
                    }
                    else if (Mode == _ET_MainFormMode.EditOrder)
                    {
                        // Edit mode is left first. The order is then read from ucOrderTake, cloned
                        // and run through the same prefix and organization rules before CopyOrder
                        // opens.
                        SetMode(_ET_MainFormMode.ViewOrders, null, null);

                        Order oNewOrder = ucOrderTake.get_Order().Clone();
                        Line aobjCurrentPhoneLine = App._T_GLOBAL.phone == null ? null : App._T_GLOBAL.phone.getActiveLine();
                        EnumPhoneType ePhoneType = (EnumPhoneType)99;
                        if (aobjCurrentPhoneLine != null)
                            ePhoneType = ListPhoneNumberPattern.get_PhoneType(aobjCurrentPhoneLine.Number, oNewOrder.CityId, oNewOrder.Organization);

                        if (aobjCurrentPhoneLine != null && aobjCurrentPhoneLine.Direction == CallDirection.Incoming && ePhoneType != EnumPhoneType.HardDevice && 
                            oNewOrder.PhoneNumber == ListPhoneNumberPattern.convert_PatternToDB(aobjCurrentPhoneLine.Number, oNewOrder.CityId, oNewOrder.Organization))
                        {
                            oNewOrder.PhonePrefix = aobjCurrentPhoneLine.Prefix;
                            oNewOrder.XOfficePhoneNumber = aobjCurrentPhoneLine.XOfficePhoneNumber;
                        }
                        else
                            oNewOrder.PhonePrefix = "HAND*";

                        if (ListOrganization.IsSupervised(oNewOrder.OrganizationId) == false)
                        {
                            oNewOrder.OfficeCallId = "";
                            oNewOrder.OrganizationId = "";
                        }
                        SetMode(_ET_MainFormMode.CopyOrder, oNewOrder, null);
                    }
                    else
                        break;
                    break;

                case Keys.Right:
                    // Right arrow moves focus along OnSale to Accepted to SetDriver, and from
                    // Advance to Working. With none of these active, the key is ignored.
                    if (ucOrder_OnSale.IsActive)
                        ucOrder_Accepted.Focus();
                    else if (ucOrder_Accepted.IsActive)
                        ucOrder_SetDriver.Focus();
                    else if (ucOrder_Advance.IsActive)
                        ucOrder_Working.Focus();
                    else
                        break;
                    break;

                case Keys.Left:
                    if (ucOrder_SetDriver.IsActive)
                        ucOrder_Accepted.Focus();
                    else if (ucOrder_Accepted.IsActive)
                    {
                        // The list being left is remembered, so changeFocused_ucOrder and the F10
                        // to F12 handlers can return focus to it.
                        ucLastActiveOrderList = ucOrder_Accepted;
                        ucOrder_OnSale.Focus();
                    }
                    // This pair is checked independently of the one above, so Working moves to
                    // Advance, and Advance moves to OnSale while Advance is recorded.
                    if (ucOrder_Working.IsActive)
                        ucOrder_Advance.Focus();
                    else if (ucOrder_Advance.IsActive)
                    {
                        ucLastActiveOrderList = ucOrder_Advance;
                        ucOrder_OnSale.Focus();
                    }
                    else
                        break;
                    break;

                case Keys.F8:
                    // F8 confirms the order entry dialog with true in TakeOrder and CopyOrder and
                    // with false in EditOrder. F9 below always passes false. Outside these modes
                    // both keys do nothing.
                    if (Mode == _ET_MainFormMode.CopyOrder || Mode == _ET_MainFormMode.TakeOrder || Mode == _ET_MainFormMode.EditOrder)
                        dlg_TakeOrder_Ok(Mode != _ET_MainFormMode.EditOrder);
                    else
                        break;
                    break;

                case Keys.F9:
                    if (Mode == _ET_MainFormMode.CopyOrder || Mode == _ET_MainFormMode.TakeOrder || Mode == _ET_MainFormMode.EditOrder)
                        dlg_TakeOrder_Ok(false);
                    else
                        break;
                    break;

                case Keys.F10:
                    // F10 is marked handled before the mode check, so it is consumed even when
                    // order entry modes return early. F11 and F12 do not set Handled.
                    e.Handled = true;
                    if (Mode == _ET_MainFormMode.CopyOrder || Mode == _ET_MainFormMode.TakeOrder || Mode == _ET_MainFormMode.EditOrder)
                        return;
                    new Car();
                    // The center-docked control is cast to UC_UserControlPW. If it is already
                    // showing DriverShift, F10 only returns focus to the last active list, or
                    // calls _SetFocus when none was recorded. Otherwise the DriverShift popup
                    // opens. F11 and F12 follow the same toggle for Driver and UserShift.
                    UserControl dialog_F10 = oDockManager.Get(ET_Align.Center);
                    if (dialog_F10.Visible == true && (dialog_F10 as UC_UserControlPW)._CurrentType == EnumDBObjectType.DriverShift)
                    {
                        if (ucLastActiveOrderList != null)
                            ucLastActiveOrderList.Focus();
                        else
                            _SetFocus();
                    }
                    else
                        (dialog_F10 as UC_UserControlPW).PopUp(ET_UserContolType.DriverShift, SystemColors.ActiveCaption, "");
                    break;

                case Keys.F11:
                    if (Mode == _ET_MainFormMode.CopyOrder || Mode == _ET_MainFormMode.TakeOrder || Mode == _ET_MainFormMode.EditOrder)
                        return;
                    UserControl dialog_F11 = oDockManager.Get(ET_Align.Center);
                    if (dialog_F11.Visible == true && (dialog_F11 as UC_UserControlPW)._CurrentType == EnumDBObjectType.Driver)
                    {
                        if (ucLastActiveOrderList != null)
                            ucLastActiveOrderList.Focus();
                        else
                            _SetFocus();
                    }
                    else
                        (dialog_F11 as UC_UserControlPW).PopUp(ET_UserContolType.Driver, SystemColors.ActiveCaption, "");
                    break;

                case Keys.F12:
                    if (Mode == _ET_MainFormMode.CopyOrder || Mode == _ET_MainFormMode.TakeOrder || Mode == _ET_MainFormMode.EditOrder)
                        return;
                    UserControl dialog_F12 = oDockManager.Get(ET_Align.Center);
                    if (dialog_F12.Visible == true && (dialog_F12 as UC_UserControlPW)._CurrentType == EnumDBObjectType.UserShift)
                    {
                        if (ucLastActiveOrderList != null)
                            ucLastActiveOrderList.Focus();
                        else
                            _SetFocus();
                    }
                    else
                        (dialog_F12 as UC_UserControlPW).PopUp(ET_UserContolType.UserShift, SystemColors.ActiveCaption, "");
                    break;
            }
        }
        /// <summary>
        /// Swaps focus within two pairs of lists, each checked on its own. Accepted or OnSale moves
        /// to Advance. Advance returns to Accepted only if Accepted was the recorded list,
        /// otherwise to OnSale. SetDriver and Working swap with each other.
        /// </summary>
        private void changeFocused_ucOrder()
        {
            if (ucOrder_Accepted.IsActive || ucOrder_OnSale.IsActive)
                ucOrder_Advance.Focus();
            else if (ucOrder_Advance.IsActive)
            {
                if (ucLastActiveOrderList == ucOrder_Accepted)
                    ucOrder_Accepted.Focus();
                else
                    ucOrder_OnSale.Focus();
            }

            if (ucOrder_SetDriver.IsActive)
                ucOrder_Working.Focus();
            else if (ucOrder_Working.IsActive)
                ucOrder_SetDriver.Focus();
        }
        private void timer_Clock_Tick(object sender, EventArgs e)
        {
            // Database time is shifted by TimeZoneOffset hours and shown on two lines. The first
            // is a 24-hour time with leading zeros, such as 09:05:07. The second is the day
            // without a leading zero, the abbreviated month name in the current culture, and the
            // year, followed by a trailing space.
            var dateTimeNow = Clock.DBDateTime;
            dateTimeNow = dateTimeNow.AddHours(TimeZoneOffset);
            tSL_Time.Text = string.Format("{0}\r\n{1} ", dateTimeNow.ToString("HH:mm:ss"), dateTimeNow.ToString("d MMM. yyyy"));
        }
        /// <summary>
        /// Handles an accepted call on one of three paths, each ending in a logged elapsed time. A
        /// call from another schema with full context fills the caches and opens orders. A driver
        /// line shows driver info. Any other call is classified by number and opens a filtered list
        /// or a new order.
        /// </summary>
        private void phone_evCallAccept(PhoneLine _pline)
        {
            Stopwatch oSWatch = new Stopwatch();
            Global.Logger.MessageInfo("FMain:phone_evCallAccept: start");
            oSWatch.Start();
            // The remote path needs a schema name different from the local one and every context
            // part non-null. The office, organization, city, country and number patterns sent with
            // the call are added to the local lists, so the SetMode calls below can resolve them.
            if (!string.IsNullOrEmpty(_pline.line.SchemaName)
                && _pline.line.SchemaName != Global.Commander.LocalSchema
                && _pline.CallContext != null
                && _pline.CallContext.Office != null
                && _pline.CallContext.AllowableOfficeServiceList != null
                && _pline.CallContext.Organization != null
                && _pline.CallContext.City != null
                && _pline.CallContext.Country != null
                && _pline.CallContext.PhoneNumber != null)
            {
                //ListAllowableOfficeService
                Office office = ListOffice.Get().Add(_pline.CallContext.Office);
                // The office instance returned by Add gets its service map rebuilt from the
                // context. Services are grouped by CityId, and each default service is stored per
                // city. If one city has two defaults, the last one in the list wins.
                if (office.AllowableServiceDictionary == null)
                    office.AllowableServiceDictionary = new Dictionary<string, List<OfficeService>>();
                office.AllowableServiceDictionary.Clear();
                office.AllowableServiceDefault.Clear();
                foreach (OfficeService oRow in _pline.CallContext.AllowableOfficeServiceList)
                {
                    if (!office.AllowableServiceDictionary.ContainsKey(oRow.CityId))
                        office.AllowableServiceDictionary.Add(oRow.CityId, new List<OfficeService>());
                    if (oRow.IsDefault_())
                        office.AllowableServiceDefault[oRow.CityId] = oRow.ServiceId;
                    office.AllowableServiceDictionary[oRow.CityId].Add(oRow);
                }

                //ListOrganization
                ListOrganization.Get().Add(_pline.CallContext.Organization);

                // An unknown city is added with IsOffice and IsOfficeCall forced to false. A city
                // already cached is left as it is, and so is a country already cached.
                if (ListAllowableCity.Get().Find(_pline.CallContext.City.Id) == null)
                {
                    _pline.CallContext.City.IsOffice = false;
                    _pline.CallContext.City.IsOfficeCall = false;
                    ListAllowableCity.Get().Add(_pline.CallContext.City);
                }
                if (ListCountry.Get().Find(_pline.CallContext.Country.Id) == null)
                {
                    ListCountry.Get().Add(_pline.CallContext.Country);
                }
                // Only patterns whose Id is not found yet are added, so a repeated call does not
                // duplicate patterns.
                foreach (PhoneNumberPattern PhonePattern in _pline.CallContext.PhoneNumberPatternList)
                {
                    var ListPhonePattern = new ListPhoneNumberPattern();
                    if (ListPhonePattern.Find(PhonePattern.Id) == null)
                    {
                        ListPhonePattern._Add(PhonePattern);
                    }
                }

                // Orders sent with the call are shown as a filtered list built from that array.
                // With none, a new taxi order is filled from the context's client data and the
                // line's number, prefix and office number, and the context is passed on to
                // SetMode.
                if (_pline.CallContext != null && _pline.CallContext.Orders != null && _pline.CallContext.Orders.Count > 0)
                {
                    this.SetMode(_ET_MainFormMode.ViewFilterOrders, new _ST_OrderFilter() { OrderArray = _pline.CallContext.Orders.ToArray() }, null);
                }
                else
                {
                    var loOrder = new Order();
                    loOrder.Phone.CopyOf(new OrderPhone
                    {
                        Id = _pline.CallContext.PhoneNumber.PhoneId,
                        CityId = _pline.CallContext.City.Id,
                        OrganizationId = _pline.CallContext.Organization.Id,
                        Number = _pline.line.Number,
                        ClientFirstName = _pline.CallContext.PhoneNumber.ClientFirstName,
                        ClientMiddleName = _pline.CallContext.PhoneNumber.ClientMiddleName,
                        ClientLastName = _pline.CallContext.PhoneNumber.ClientLastName,
                        ClientEmail = _pline.CallContext.PhoneNumber.ClientEmail,
                        OrganizationName = _pline.CallContext.PhoneNumber.OrganizationName,
                        stInfoByContractor =
                        {
                            BirthDate = _pline.CallContext.PhoneNumber.BirthDate,
                            Gender = _pline.CallContext.PhoneNumber.Gender,
                        }
                    });
                    loOrder.PhonePrefix = _pline.line.Prefix;
                    loOrder.ServiceType = EnumServiceType.Taxi;
                    loOrder.OfficeCallId = _pline.CallContext.Office.Id;
                    loOrder.OrganizationId = _pline.CallContext.Organization.Id;
                    loOrder.CityId = _pline.CallContext.City.Id;
                    loOrder.XOfficePhoneNumber = _pline.line.XOfficePhoneNumber;
                    this.SetMode(_ET_MainFormMode.TakeOrder, loOrder, _pline.CallContext);
                }
                oSWatch.Stop();
                Console.WriteLine("FMain:phone_evCallAccept: _1_ Total millisec: " + oSWatch.ElapsedMilliseconds);
                return;
            }
            // A driver line changes no order mode. With a non-empty driverId, the right pane
            // switches to driver info, that driver is loaded, and both panes are unfrozen. An
            // empty driverId just ends the handler.
            if (_pline.isDriver == true)
            {
                if (_pline.driverId.Length != 0)
                {
                    this.ucTopInfo.RightSelectedTab = _ET_OrderInfoPageType_Right.DriverInfo;
                    this.ucTopInfo.RefreshDriverInfo(_pline.driverId, false);
                    this.ucTopInfo.RightFreezPage = false;
                    this.ucTopInfo.Left_FreezPage = false;
                }
                oSWatch.Stop();
                Console.WriteLine("FMain:phone_evCallAccept: _2_ Total millisec: " + oSWatch.ElapsedMilliseconds);
                return;
            }

            // The office is found by the line prefix. Without a match, classification and
            // conversion get an empty city id and a null organization.
            Office office2 = ListOffice.GetOfficeCallByPhonePrefix(_pline.line.Prefix);
            EnumPhoneType ePhoneType = ListPhoneNumberPattern.get_PhoneType(_pline.line.Number, office2 == null ? "" : office2.CityId, office2 == null ? null : office2.Organization);
            if (ePhoneType == EnumPhoneType.City || ePhoneType == EnumPhoneType.Cell)
            {
                // City and cell numbers are converted to DB form and used to search current
                // orders. An empty converted number turns the filter into null before the search.
                var oParamOrder = new _ST_OrderFilter();
                oParamOrder.sPhoneNumber = ListPhoneNumberPattern.convert_PatternToDB(_pline.line.Number, office2 == null ? "" : office2.CityId, office2 == null ? null : office2.Organization);
                oParamOrder.bIsCall = true;
                oParamOrder.sPhonePrefix = _pline.line.Prefix;
                if (oParamOrder.sPhoneNumber.Length == 0)
                    oParamOrder = null;
                var oListOrders = _List_Orders.get_ListCurrentOrders(oParamOrder);
                App._T_Log._MessageDebug(0, "FMain::phone_evCallAccept::<" +
                    (_pline.line == null ? "null" : ("phone='" + _pline.line.Number + "' '" + _pline.line.Remote + "' prefix='" + _pline.line.Prefix + "' number='" + (oParamOrder == null ? "" : oParamOrder.sPhoneNumber) + "' found=" + (oListOrders == null ? "?" : oListOrders.Count.ToString()))) + ">");
                // Existing orders open a filtered view with the same filter. Otherwise a new taxi
                // order opens, with its phone looked up by the converted number and the office's
                // city and organization.
                if (oListOrders != null && oListOrders.Count > 0)
                {
                    this.SetMode(_ET_MainFormMode.ViewFilterOrders, oParamOrder, null);
                }
                else
                {
                    var oParamOrders = new Order();
                    oParamOrders.Phone.CopyOf(ListContractorPhone.get_OrderPhoneByNumber(oParamOrder == null ? "" : oParamOrder.sPhoneNumber, office2 == null ? "" : office2.CityId, office2 == null ? "" : office2.OrganizationId));
                    oParamOrders.PhonePrefix = _pline.line.Prefix;
                    oParamOrders.XOfficePhoneNumber = _pline.line.XOfficePhoneNumber;
                    oParamOrders.ServiceType = EnumServiceType.Taxi;
                    this.SetMode(_ET_MainFormMode.TakeOrder, oParamOrders, null);
                }
            }
            else if (ePhoneType == EnumPhoneType.City || ePhoneType == (EnumPhoneType)99)
            {
                // Here a new taxi order opens with the line's prefix and office number. A missing
                // prefix only logs a warning and the order still opens. Phone types handled by
                // neither branch change no mode.
                Order oParamOrders = new Order();
                if (_pline.line.Number.Length != 0)
                    oParamOrders.PhonePrefix = "HAND*";
                oParamOrders.PhonePrefix = _pline.line.Prefix;
                if (String.IsNullOrEmpty(oParamOrders.PhonePrefix))
                    Global.Logger.MessageWarning("Не указан префикс телефонной линии. Возможно неправильно определится служба такси");
                oParamOrders.XOfficePhoneNumber = _pline.line.XOfficePhoneNumber;
                oParamOrders.ServiceType = EnumServiceType.Taxi;
                this.SetMode(_ET_MainFormMode.TakeOrder, oParamOrders, null);
            }
            oSWatch.Stop();
            Console.WriteLine("FMain:phone_evCallAccept: _3_ Total millisec: " + oSWatch.ElapsedMilliseconds);
        }
        private void b_OrderCancel_Click(object sender, EventArgs e)
        {
            // Returns to ViewOrders and passes DialogResult.Cancel as the mode parameter.
            SetMode(_ET_MainFormMode.ViewOrders, DialogResult.Cancel, null);
        }
        private void FMain_Shown(object sender, EventArgs e)
        {
            // On first show, the window is raised to the foreground, focus goes to the Accepted
            // list, both split layouts are recalculated, the two startup checks run, and the staff
            // context menu is built only if its menu item is enabled.
            App.api.SetForegroundWindow(this.Handle);
            ucOrder_Accepted.Focus();
            splitC_Right_SizeChanged(sender, e);
            splitC_Left_SizeChanged(sender, e);
            DemandAlertCheck();
            UnconfirmChangesCheck();
            if (this.TSMI_Staff.Enabled)
                CYVADEX_ContextMenu.Create(EnumDBObjectType.Staff, EnumContextMenuState.Default);
        }
        private void _dialog_QuickAddressProperty()
        {
            Debug(2, "exec: _dialog_QuickAddressProperty");
            // A visible dialog is reused and only raised. A hidden one is disposed and recreated,
            // and the orders-by-driver popup handler is attached again each time a new instance is
            // made. The contractor and organization dialogs below follow the same pattern.
            if (this.formAddressQuickProperty == null)
            {
                this.formAddressQuickProperty = new FObjectProperty(EnumDBObjectType.AddressQuick);
                this.formAddressQuickProperty._PopupOrdersByDriver += new EH_OrdersByDriverHandler_OnPopup(_PopupOrdersByDriver);
            }
            else if (this.formAddressQuickProperty.Visible == false)
            {
                this.formAddressQuickProperty.Dispose();
                this.formAddressQuickProperty = new FObjectProperty(EnumDBObjectType.AddressQuick);
                this.formAddressQuickProperty._PopupOrdersByDriver += new EH_OrdersByDriverHandler_OnPopup(_PopupOrdersByDriver);
            }
            this.formAddressQuickProperty.Show();
            this.formAddressQuickProperty.BringToFront();
        }
        private void _dialog_ChangePassword()
        {
            Debug(2, "exec: _dialog_ChangePassword");
            // Same single-instance rule for the password dialog, which has no event to attach.
            if (formChangePassword == null)
            {
                formChangePassword = new FormChangePassword();
            }
            else if (formChangePassword.Visible == false)
            {
                formChangePassword.Dispose();
                formChangePassword = new FormChangePassword();
            }
            formChangePassword.Show();
            formChangePassword.BringToFront();
        }
        private void _dialog_ContractorProperty()
        {
            Debug(2, "exec: _dialog_ContractorProperty");
            if (this.formContractorProperty == null)
            {
                this.formContractorProperty = new FObjectProperty(EnumDBObjectType.Contractor);
                this.formContractorProperty._PopupOrdersByDriver += new EH_OrdersByDriverHandler_OnPopup(_PopupOrdersByDriver);
            }
            else if (this.formContractorProperty.Visible == false)
            {
                this.formContractorProperty.Dispose();
                this.formContractorProperty = new FObjectProperty(EnumDBObjectType.Contractor);
                this.formContractorProperty._PopupOrdersByDriver += new EH_OrdersByDriverHandler_OnPopup(_PopupOrdersByDriver);
            }
            this.formContractorProperty.Show();
            this.formContractorProperty.BringToFront();
        }
        private void _dialog_OrganizationProperty()
        {
            Debug(2, "exec: _dialog_OrganizationProperty");
            if (this.formOrganizationProperty == null)
            {
                this.formOrganizationProperty = new FObjectProperty(EnumDBObjectType.Organization);
                this.formOrganizationProperty._PopupOrdersByDriver += new EH_OrdersByDriverHandler_OnPopup(_PopupOrdersByDriver);
            }
            else if (this.formOrganizationProperty.Visible == false)
            {
                this.formOrganizationProperty.Dispose();
                this.formOrganizationProperty = new FObjectProperty(EnumDBObjectType.Organization);
                this.formOrganizationProperty._PopupOrdersByDriver += new EH_OrdersByDriverHandler_OnPopup(_PopupOrdersByDriver);
            }
            this.formOrganizationProperty.Show();
            this.formOrganizationProperty.BringToFront();
        }
    }
}
