/*
 * Looks up houses for the order-entry control and handles its UI events. It covers a house filter
 * that queries buildings on a street and fills a drop-down list, and an advance-time checkbox that
 * steps the pickup lead time through 20, 30, 40, 50 and 60 minutes. It also holds focus, key,
 * leave and selection handlers shared by the order fields. Handlers find which order field raised
 * them from the EST_ObjectTag in the control's Tag, whose Tag1 holds an _ET_OrderComponents value.
 * estTB_TimeHint.Tag carries the lead time as a TimeSpan between the time-text handler and the
 * checkbox handler, and each then calls Update_TimeHint. Most handlers return at once while bInit
 * is set, so filling the form in code does not trigger them.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Linq;

using CYVADEX.ESTControls;
using CYVADEX.Core;

using cyvadex.core.Enums;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using cyvadex.core.Storages;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using cyvadex.core;

namespace CYVADEX.UserControls
{
    public partial class UCOrderTake : UserControl
    {
        /// <summary>
        /// Rebuilds the house drop-down of the given control for one street from the typed text. On
        /// success it replaces Filter and DataSource. On an InternalException or any other
        /// exception the error is logged, and the list keeps its previous contents.
        /// </summary>
        private void Init_Filter_house(BralaFen _ucbralaFen, String _sStreetId, String _sFilter)
        {
            try
            {
                // The list pops up by itself only once something is typed, and an empty filter
                // also closes any open drop-down.
                _ucbralaFen.AutoShow = (_sFilter.Length > 0);
                if (_sFilter.Length == 0)
                {
                    _ucbralaFen.DroppedDown = false;
                }

                // This stays empty when no street id is given, so the control then gets an empty
                // list rather than stale entries.
                _T_List<App._ST_BralaFenItem> lstRet = new _T_List<App._ST_BralaFenItem>();

                // The typed text is split into a house part at index 0 and a building part at
                // index 1, and both are used below.
                String[] saNums = ListQuickAddress.split_HouseFull(_sFilter);
                String sHouseFilter = saNums[0];
                String sBuildingFilter = saNums[1];

                // Если пока введена только улица - берем всю улицу,
                // но не более 200
                if (!String.IsNullOrEmpty(_sStreetId) && sHouseFilter.Length >= 0)
                {
                    PCFindBuilding cmdFindBuilding = new PCFindBuilding();
                    cmdFindBuilding.StreetId = _sStreetId;
                    // At most 200 buildings are requested, so a street-only query still returns a
                    // bounded list.
                    cmdFindBuilding.MaxCount = 200;
                    // An empty house part is sent as null, which asks for the whole street instead
                    // of matching an empty house number.
                    cmdFindBuilding.House = String.IsNullOrEmpty(sHouseFilter) ? null : sHouseFilter;


                    // The loop below reads listFilterAddress after the call, so it is cleared
                    // first to keep results from an earlier street out of this list.
                    listFilterAddress.Clear();


                    JsonCommandResult _Result;
                    // _json_PCFindBuilding_Callback is passed to the call, and listFilterAddress
                    // is read right after it returns. The non-zero return code is negated into the
                    // exception number, and the catch below logs it with an "ORA-" prefix.
                    int iOraErr = Commander.Instance.action(cmdFindBuilding, true, _json_PCFindBuilding_Callback, out _Result);
                    if (iOraErr != 0) { throw new InternalException(-iOraErr, _Result); }



                    int iIdx = 0;
                    // Each entry is wrapped as a house-type filter item tied to this street, and
                    // iIdx numbers only the entries that pass.
                    foreach (Object stAddress in listFilterAddress)
                    {
                        // The type check is exact, so entries of any type derived from FindAddress
                        // are skipped as well.
                        if (stAddress.GetType() != typeof(FindAddress)) { continue; }

                        _ST_AddressFilter stAddressFilter = new _ST_AddressFilter((FindAddress)stAddress);
                        stAddressFilter.FilterType = _ET_AddressFilterType.House;
                        stAddressFilter.StreetId = _sStreetId;

                        // фильтр дома
                        bool bFlagPass = true;
                        // When the building part matches the entry's building, or there is no
                        // building part, the entry passes outright. Otherwise the whole typed text
                        // must prefix the full house text, ignoring spaces and case. For example,
                        // typed "12 a" becomes "12A", which passes for "12A1" but not for "13A".
                        if (sBuildingFilter != null && sBuildingFilter != stAddressFilter.Building)
                        {
                            bFlagPass = stAddressFilter.HouseFull.Replace(" ", "").ToUpper().StartsWith(_sFilter.Replace(" ", "").ToUpper());
                        }

                        if (bFlagPass)
                        {
                            lstRet.Add(new App._ST_BralaFenItem(stAddressFilter.HouseFull, stAddressFilter.HouseFull, stAddressFilter, Color.White, 0, iIdx));
                            iIdx++;
                        }
                    }
                }

                // Filter is set before DataSource so the control has the current text when the new
                // list arrives.
                _ucbralaFen.Filter = _sFilter;
                _ucbralaFen.DataSource = lstRet;
            }
            catch (InternalException _ieEx)
            {
                App._T_Log._SetLastAction(EnumLogType.Error, "UC_OrderTake::Init_Filter_house::InternalException ORA-" + _ieEx.Number + " <" + _ieEx.Message + ">");
            }
            catch (Exception e)
            {
                App._T_Log._MessageError("UC_OrderTake::Init_Filter_house " + e.Message);
            }
        }

        // проверка, что заполнен адрес подачи рактически до конца (остается только указать подъезд и квартиру)
        private bool check_AddressInfo_from()
        {
            // The pickup address counts as ready when the shared quick-address check accepts it as
            // a From address.
            return ListQuickAddress.check_IsReadyToCreate(stOrder.AddressFrom, EnumPhoneAddressType.From);
        }
        #region handlers

        /// <summary>
        /// Listeners receive the order itself, not this control, together with the flag describing
        /// what changed.
        /// </summary>
        public event _EH_OrderCompleteStateChange evCompleteStateChange;

        /// <summary>
        /// Raising is skipped when nobody has subscribed, so calling this before any subscription
        /// is harmless.
        /// </summary>
        void OnCompleteStateChange(ChangeOrderFlag _stOrderFlag)
        {
            if (evCompleteStateChange != null)
            {
                evCompleteStateChange(stOrder, _stOrderFlag);
            }
        }

        public event EventHandler evCancel;
        /// <summary>
        /// Lets the host react to a cancel request, with this control as sender.
        /// </summary>
        public void OnCancel()
        {
            if (evCancel != null)
            {
                evCancel(this, EventArgs.Empty);
            }
        }

        public event _EH_OrderPropertiesChanged evChangeOrderProperty;
        /// <summary>
        /// Raises the property-change event for the given order and flag. The selection handler
        /// below raises it after the service, service level, car kind or car class changes.
        /// </summary>
        public void OnEvChangeOrderProperty(Order _stOrder, ChangeOrderFlag _stOrderProperty)
        {
            if (evChangeOrderProperty != null)
            {
                evChangeOrderProperty(_stOrder, _stOrderProperty);
            }
        }
        public event EventHandler evEnter;
        /// <summary>
        /// Raises evEnter with this control as sender when anyone has subscribed.
        /// </summary>
        public void OnEnter()
        {
            if (evEnter != null)
            {
                evEnter(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Recomputes the lead time whenever the advance time text changes. It has no bInit guard,
        /// so it also runs when the value is set in code.
        /// </summary>
        private void est_AdvanceTime_TextChanged(object sender, EventArgs e)
        {
            // A cleared time means no advance order, so the last lead time in estTB_TimeHint.Tag
            // is left as it is.
            if (est_AdvanceTime.Value == DateTime.MinValue) return;


            DateTime time = est_AdvanceTime.Value;
            // "Now" is the last database time shifted by the order city's TimeZoneOffset in hours,
            // with no shift when there is no order or no city.
            DateTime minuteNow = Clock.DBDateTimeLast.AddHours(stOrder == null ? 0 : stOrder.City == null ? 0 : stOrder.City.TimeZoneOffset);
            // Seconds and milliseconds are dropped, so 12:07:45.300 becomes 12:07:00.
            minuteNow = minuteNow.Subtract(new TimeSpan(0, 0, 0, minuteNow.Second, minuteNow.Millisecond)); //round to minute

            TimeSpan span = time.Subtract(minuteNow);
            // The difference is rounded to whole minutes. For example, a chosen time of 12:27:00
            // against now 12:07:00 gives 20 minutes.
            span = new TimeSpan(0, (int)Math.Round(span.TotalMinutes), 0);

            estTB_TimeHint.Tag = span;
            Update_TimeHint();
        }

        /// <summary>
        /// Toggles between an advance order with a lead time and an immediate order with an idle
        /// time. Each check of the box moves the lead time one step along the sequence 20, 30, 40,
        /// 50, 60 minutes. Any other value ends the advance order and returns to the idle-time
        /// field.
        /// </summary>
        private void chB_Advance_CheckedChanged(object sender, EventArgs e)
        {
            if (bInit) return;

            // The time editor and hint are shown only for an advance order, and the idle-time
            // panel only for an immediate one.
            est_AdvanceTime.Enabled = chB_Advance.Checked;
            estTB_TimeHint.Visible = chB_Advance.Checked;
            panel_IdleTime.Visible = !chB_Advance.Checked;

            switch (etMode)
            {
                // В режиме добавления
                case _ET_UC_TakeOrderMode.Template:
                // Template mode is handled exactly like a new order.
                case _ET_UC_TakeOrderMode.New:
                    if (chB_Advance.Checked)
                    {
                        // The current lead time is read back from the hint's Tag, where the
                        // time-text handler or an earlier pass left it.
                        TimeSpan i = (TimeSpan)estTB_TimeHint.Tag;

                        // Zero means no lead time yet, so the first step starts at 20 minutes.
                        // From 60 minutes, or from any value outside the sequence, the else branch
                        // resets instead.
                        if (i == TimeSpan.Zero)
                        {
                            i = TimeSpan.FromMinutes(20);
                        }
                        else if (i == TimeSpan.FromMinutes(20))
                        {
                            i = TimeSpan.FromMinutes(30);
                        }
                        else if (i == TimeSpan.FromMinutes(30))
                        {
                            i = TimeSpan.FromMinutes(40);
                        }
                        else if (i == TimeSpan.FromMinutes(40))
                        {
                            i = TimeSpan.FromMinutes(50);
                        }
                        else if (i == TimeSpan.FromMinutes(50))
                        {
                            i = TimeSpan.FromMinutes(60);
                        }
                        else
                        {
                            /* время ушло выше 1 часа:
                             *  сбрасываем чекбокс
                             *  возвращаемся к времени ожидания машины
                             */
                            est_AdvanceTime.Value = DateTime.MinValue;  //сбрасываем дату и время предварительного заказа до мин возможной даты
                            est_AdvanceTime.Enabled = false; //блокируем вторичное редактирование 
                            // Unchecking here raises CheckedChanged again, so this handler
                            // re-enters and runs its unchecked branch. The break then leaves the
                            // switch without storing a lead time, and because the time editor is
                            // disabled the code after the switch sets the lead time back to zero.
                            chB_Advance.Checked = false;
                            EST_tB_IdleTime.Enabled = true;
                            EST_tB_IdleTime.Focus();
                            EST_tB_IdleTime.Select(0, EST_tB_IdleTime.Text.Length);
                            break;
                        }
                        estTB_TimeHint.Tag = i;

                        // The advance time becomes rounded "now" plus the lead time. For example,
                        // 12:07:45 with a 30-minute step gives 12:37:00.
                        DateTime date = Clock.DBDateTimeLast.AddHours(stOrder.City == null ? 0 : stOrder.City.TimeZoneOffset);
                        date = date.Subtract(new TimeSpan(0, 0, 0, date.Second, date.Millisecond));
                        date = date.Add(i);
                        est_AdvanceTime.Value = date;

                        est_AdvanceTime.Enabled = true;  //запускаем вторичное редактирование
                        est_AdvanceTime.Focus(); //фокус на вторичное редактирование
                        est_AdvanceTime.Select(0, 0); //снятие автовыделения
                        // While an advance time is being edited, the idle-time box stays locked.
                        EST_tB_IdleTime.Enabled = false;  //блокируем реакцию на отмену выбора предварительного заказа

                    }
                    else
                    {
                        // Unchecking by the user re-enables the idle time and clears the advance
                        // time to the minimum date, which the time-text handler ignores.
                        EST_tB_IdleTime.Enabled = true;
                        est_AdvanceTime.Value = DateTime.MinValue;  //сбрасываем дату и время предварительного заказа до мин возможной даты
                    }
                    break;

                // В режиме редактирования
                case _ET_UC_TakeOrderMode.Edit:
                    if (chB_Advance.Checked)
                    {
                        // In edit mode the fields depend on whether the order was first saved as
                        // immediate or as advance, taken from stOrderOrig rather than the edited
                        // copy.
                        switch (stOrderOrig.TimeType)
                        {
                            case EnumOrderTimeType.Current:

                                // An immediate order that becomes an advance one loses its idle
                                // time, and the field is locked.
                                EST_tB_IdleTime.Text = "";      //ставим состояние ждать машину не
                                EST_tB_IdleTime.Enabled = false;//блокируем реакцию на данное состояние 

                                // This is the same 20 to 60 minute stepping as for a new order.
                                // Here the advance time itself is set after the switch from the
                                // stored lead time.
                                TimeSpan i = (TimeSpan)estTB_TimeHint.Tag;

                                if (i == TimeSpan.Zero)
                                {
                                    i = TimeSpan.FromMinutes(20);
                                }
                                else if (i == TimeSpan.FromMinutes(20))
                                {
                                    i = TimeSpan.FromMinutes(30);
                                }
                                else if (i == TimeSpan.FromMinutes(30))
                                {
                                    i = TimeSpan.FromMinutes(40);
                                }
                                else if (i == TimeSpan.FromMinutes(40))
                                {
                                    i = TimeSpan.FromMinutes(50);
                                }
                                else if (i == TimeSpan.FromMinutes(50))
                                {
                                    i = TimeSpan.FromMinutes(60);
                                }
                                else
                                {
                                    /* время ушло выше 1 часа:
                                     *  сбрасываем чекбокс
                                     *  возвращаемся к времени ожидания машины
                                     */
                                    est_AdvanceTime.Value = DateTime.MinValue;  //сбрасываем дату и время предварительного заказа до мин возможной даты
                                    est_AdvanceTime.Enabled = false; //блокируем вторичное редактирование
                                    // As in the new-order branch, this re-enters the handler
                                    // through CheckedChanged, and the break skips storing the lead
                                    // time.
                                    chB_Advance.Checked = false;
                                    EST_tB_IdleTime.Enabled = true;
                                    EST_tB_IdleTime.Focus();
                                    EST_tB_IdleTime.Select(0, EST_tB_IdleTime.Text.Length);
                                    break;
                                }
                                estTB_TimeHint.Tag = i;

                                est_AdvanceTime.Enabled = true;  //запускаем вторичное редактирование
                                est_AdvanceTime.Focus(); //фокус на вторичное редактирование
                                est_AdvanceTime.Select(0, 0); //снятие автовыделения
                                break;

                            case EnumOrderTimeType.Advance:

                                // An order first saved as advance keeps its idle-time box editable
                                // but cleared while the advance box is checked.
                                EST_tB_IdleTime.Text = "";
                                EST_tB_IdleTime.Enabled = true;

                                // The same lead-time stepping is applied for an order first saved
                                // as advance.
                                TimeSpan j = (TimeSpan)estTB_TimeHint.Tag;

                                if (j == TimeSpan.Zero)
                                {
                                    j = TimeSpan.FromMinutes(20);
                                }
                                else if (j == TimeSpan.FromMinutes(20))
                                {
                                    j = TimeSpan.FromMinutes(30);
                                }
                                else if (j == TimeSpan.FromMinutes(30))
                                {
                                    j = TimeSpan.FromMinutes(40);
                                }
                                else if (j == TimeSpan.FromMinutes(40))
                                {
                                    j = TimeSpan.FromMinutes(50);
                                }
                                else if (j == TimeSpan.FromMinutes(50))
                                {
                                    j = TimeSpan.FromMinutes(60);
                                }
                                else
                                {
                                    /* время ушло выше 1 часа:
                                     *  сбрасываем чекбокс
                                     *  возвращаемся к времени ожидания машины
                                     */
                                    est_AdvanceTime.Value = DateTime.MinValue;  //сбрасываем дату и время предварительного заказа до мин возможной даты
                                    est_AdvanceTime.Enabled = false; //блокируем вторичное редактирование
                                    chB_Advance.Checked = false;
                                    EST_tB_IdleTime.Enabled = true;
                                    EST_tB_IdleTime.Focus();
                                    EST_tB_IdleTime.Select(0, EST_tB_IdleTime.Text.Length);
                                    break;
                                }

                                estTB_TimeHint.Tag = j;

                                est_AdvanceTime.Enabled = true;  //запускаем вторичное редактирование
                                est_AdvanceTime.Focus(); //фокус на вторичное редактирование
                                est_AdvanceTime.Select(0, 0); //снятие автовыделения

                                break;
                        }
                    }
                    else
                    {
                        // The advance time is reset before the idle-time field is restored.
                        est_AdvanceTime.Value = DateTime.MinValue;  //сбрасываем дату и время предварительного заказа до мин возможной даты
                        switch (stOrderOrig.TimeType)
                        {
                            case EnumOrderTimeType.Current:

                                EST_tB_IdleTime.Enabled = true;
                                EST_tB_IdleTime.Text = "";
                                break;

                            case EnumOrderTimeType.Advance:

                                EST_tB_IdleTime.Enabled = true;
                                // Returning an order first saved as advance to an immediate one
                                // fills the idle time with the tariff's default arrival minutes.
                                EST_tB_IdleTime.Text = stOrder.Tariff.DefaultArriveMinute.ToString();
                                break;
                        }
                    }
                    break;
            }

            // Marks the time editor as complete after every toggle, whichever branch ran.
            EST_control_Complete(est_AdvanceTime);
            // When the editor is still enabled, the advance time is rebuilt from the stored lead
            // time. When it is disabled, the lead time goes back to zero, so the next check starts
            // again at 20 minutes.
            if (est_AdvanceTime.Enabled)
            {
                // The type check guards the cast, since the Tag may not hold a TimeSpan.
                if (estTB_TimeHint.Tag != null && estTB_TimeHint.Tag.GetType() == typeof(TimeSpan))
                {
                    TimeSpan i = (TimeSpan)estTB_TimeHint.Tag;

                    DateTime date = Clock.DBDateTimeLast.AddHours(stOrder.City == null ? 0 : stOrder.City.TimeZoneOffset); //текущая дата
                    date = date.Subtract(new TimeSpan(0, 0, 0, date.Second, date.Millisecond)); //round to minute
                    est_AdvanceTime.Value = date.Add(i);
                }
            }
            else
            {
                estTB_TimeHint.Tag = TimeSpan.Zero;
            }

            Update_TimeHint();
        }

        void EST_control_evSelectedIndexChanged(object sender, EventArgs e)
        {
            // Reacts to a new selection in one of the order's list controls, which one being read
            // from Tag1 of the sender's EST_ObjectTag.
            if (bInit) return;

            _ET_OrderComponents cpNo = (_ET_OrderComponents)((EST_ObjectTag)((Control)sender).Tag).Tag1;
            switch (cpNo)
            {
                case _ET_OrderComponents.from_Address_Street:
                    // The pickup hint shows the full address only for items of type TOaddress, and
                    // it is cleared otherwise, including when nothing is selected.
                    _ST_AddressFilter stAddressFilter = (_ST_AddressFilter)((BralaFen)sender).SelectedItemTag;
                    if (stAddressFilter != null && stAddressFilter.AddressType == EnumAddressType.TOaddress)
                    {
                        label_HintFrom.Text = stAddressFilter.FullAddress2(stOrder.Organization?.SettlementId);
                    }
                    else
                    {
                        label_HintFrom.Text = "";
                    }
                    break;
                case _ET_OrderComponents.to_Address_Street:
                    BralaFen escb = (BralaFen)sender;
                    Int32 iAddressToId = -1;
                    // Tag2 holds the index of an extra destination in listAddressTo. When it is
                    // missing, the index stays at -1 and the main destination hint label is used.
                    if (((EST_ObjectTag)escb.Tag).Tag2 != null) { iAddressToId = (Int32)((EST_ObjectTag)escb.Tag).Tag2; }
                    Label _label_HintTo = null;
                    if (iAddressToId == -1)
                    {
                        _label_HintTo = label_HintTo;
                    }
                    else
                    {
                        // An extra destination keeps its own hint label in Tag2 of the
                        // EST_ObjectTag stored in Tag3 of its listAddressTo entry.
                        _label_HintTo = (Label)((EST_ObjectTag)listAddressTo[iAddressToId].Tag3).Tag2;
                    }
                    _ST_AddressFilter stAddressFilter_To = (_ST_AddressFilter)escb.SelectedItemTag;
                    if (stAddressFilter_To != null && stAddressFilter_To.AddressType == EnumAddressType.TOaddress)
                    {
                        _label_HintTo.Text = stAddressFilter_To.FullAddress2(stOrder.Organization?.SettlementId);

                        QuickAddressType stQuickAddressType = null;
                        // The quick-address type name is appended in parentheses only when the
                        // type is found and its class is Address.
                        if (stAddressFilter_To.QuickAddressTypeId != null) { stQuickAddressType = ListQuickAddressType.Find(stAddressFilter_To.QuickAddressTypeId); }
                        if (stQuickAddressType != null && stQuickAddressType.Class == EnumQuickAddressClass.Address)
                        {
                            _label_HintTo.Text += " (" + stQuickAddressType.Name + ")";
                        }


                    }
                    else
                    {
                        _label_HintTo.Text = "";
                    }
                    break;
                case _ET_OrderComponents.Service:
                    EST_control_Complete(EST_CB_Service);
                    // After a service change, the client transfer sum and the car kind and car
                    // class lists are rebuilt, since they are set up again here.
                    OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x40000L));
                    InitClientTransferSum();
                    Init_CarKind();
                    Init_CarClass();
                    break;
                case _ET_OrderComponents.ServiceLevel:
                    EST_control_Complete(bralaFen_ServiceLevel);
                    // A service-level change raises two separate property-change notifications, in
                    // this order.
                    OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x100000000000L));
                    OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x200000000000L));
                    break;
                case _ET_OrderComponents.CarKind:
                    EST_control_Complete(EST_CB_CarKind);
                    OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x400000000000000L));
                    break;
                case _ET_OrderComponents.CarClass:
                    EST_control_Complete(EST_CB_CarClass);
                    OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x2000000000000000L));
                    break;
            }
        }

        void EST_control_TextChanged(object sender, EventArgs e)
        {
            if (bInit) return;

            BralaFen escb = (BralaFen)sender;
            InitFilter(escb);
        }

        /// <summary>
        /// Runs on key down in an order field.
        /// </summary>
        void EST_control_KeyDown(object sender, KeyEventArgs e)
        {
            if (bInit) return;

            // Masking with Keys.KeyCode drops modifier bits, so Shift or Ctrl with numpad plus or
            // minus is caught too. These keys are swallowed in every field except the additional
            // phone, including fields with no tag.
            if ((e.KeyCode & Keys.KeyCode) == Keys.Add || (e.KeyCode & Keys.KeyCode) == Keys.Subtract)
            {
                if (((Control)sender).Tag == null || (_ET_OrderComponents)((EST_ObjectTag)((Control)sender).Tag).Tag1 != _ET_OrderComponents.PhoneAdditional)
                {
                    e.Handled = true;
                }
            }

            // For the phone, additional phone and tariff fields, park_Mouse is called on each key
            // press.
            if (((Control)sender).Tag != null)
            {
                switch ((_ET_OrderComponents)((EST_ObjectTag)((Control)sender).Tag).Tag1)
                {
                    case _ET_OrderComponents.Phone:
                    case _ET_OrderComponents.PhoneAdditional:
                    case _ET_OrderComponents.Tariff:
                        park_Mouse();
                        break;
                }
            }

            //настройка границ вокруг текущго элемента
            App._T_BorderPanel.setBorderPanel(sender);
        }

        /// <summary>
        /// Runs when an order field gains focus.
        /// </summary>
        void EST_control_FocusEnter(object sender, EventArgs e)
        {
            if (bInit) return;

            if (((Control)sender).Tag != null)
            {
                _ET_OrderComponents _cpNo = (_ET_OrderComponents)((EST_ObjectTag)((Control)sender).Tag).Tag1;
                switch (_cpNo)
                {
                    // Building, porch and area fields get no special handling, but their border is
                    // still set below.
                    case _ET_OrderComponents.from_Address_Building:
                    case _ET_OrderComponents.from_Address_Porch:
                    case _ET_OrderComponents.from_Address_Area:
                        break;

                    case _ET_OrderComponents.from_Address_Street:
                    case _ET_OrderComponents.from_Address_House:
                    case _ET_OrderComponents.to_Address_Street:
                    case _ET_OrderComponents.to_Address_House:

                        BralaFen escb = (BralaFen)sender;
                        park_Mouse();
                        // An address list that is still empty and not completed is filled from its
                        // current text on entry, so suggestions appear without typing.
                        if (escb.Items.Count == 0 && !escb.IsCompleted)
                        {
                            InitFilter(escb);
                        }
                        // The text is selected so that typing replaces the previous value.
                        escb.SelectAll();
                        break;

                    case _ET_OrderComponents.IdleTime:
                        EST_tB_IdleTime.SelectAll();
                        break;

                    case _ET_OrderComponents.from_Address_Flat:
                        EST_tB_Flat.SelectAll();
                        break;
                }
            }

            //настройка границ вокруг текущго элемента
            App._T_BorderPanel.setBorderPanel(sender);
        }

        /// <summary>
        /// Runs when an order field loses focus.
        /// </summary>
        void EST_control_Leave(object sender, EventArgs e)
        {
            if (bInit) return;
            if (((Control)sender).Tag != null)
            {
                switch ((_ET_OrderComponents)((EST_ObjectTag)((Control)sender).Tag).Tag1)
                {
                    // Only these address and text fields are remembered in cPreviousControl.
                    // Leaving any other field keeps the last remembered one.
                    case _ET_OrderComponents.from_Address_Street:
                    case _ET_OrderComponents.from_Address_House:
                    case _ET_OrderComponents.from_Address_Building:
                    case _ET_OrderComponents.from_Address_Flat:
                    case _ET_OrderComponents.from_Address_Porch:
                    case _ET_OrderComponents.to_Address_Street:
                    case _ET_OrderComponents.to_Address_House:
                    case _ET_OrderComponents.from_Address_Info:
                    case _ET_OrderComponents.Info:
                    case _ET_OrderComponents.BonusSumm:
                        cPreviousControl = (Control)sender;
                        break;
                    default:
                        break;
                }
            }

            //предыдущий бордюр на пустой
            App._T_BorderPanel.setBorderPanel(null);

            //восстанавливаем цвет 
            set_ControlColor((Control)sender);
        }
    }
}
