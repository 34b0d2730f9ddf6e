/*
 * Handles what happens after an order-entry field finishes its choice, and lays out the client
 * transfer-sum buttons on the order-taking control. EST_control_ChoiceComplete dispatches on the
 * component enum stored in the sender's EST_ObjectTag. For pickup-address fields it resolves the
 * area by parent address and then by coordinates, then calls ShowArea, get_Route and
 * ShowPointInMap. It then moves focus and recomputes readiness through _List_Orders.IsReadyToTake.
 * InitClientTransferSum builds the sum buttons from the office minimum and maximum and the client
 * balance, and button_transfer_sum_CheckedChanged applies one of them to the order. The
 * isUpdatingCheckboxes and bShowArea flags mark the spans where the control changes its own state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYVADEX.Core;
using CYVADEX.Forms;
using CYVADEX.ESTControls;
using cyvadex.core;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace CYVADEX.UserControls
{
    /// <summary>
    /// Контрол для просмотра и изменения факторов заказа
    /// </summary>
    public partial class UCOrderTake : UserControl
    {
        private void _json_PCGetAddressArea_CallBack(object _obj)
        {

            // The shared field is cleared first, so an empty or malformed reply leaves no area
            // rather than a stale one.
            sAddressAreaId = null;

            // Only a List<object> counts as a valid reply; any other shape returns with the area
            // still null.
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            foreach (var _item in (List<object>)_obj)
            {
                // The first entry that is a non-empty string other than the literal "null" wins,
                // and the loop stops there.
                if (_item == null || _item.GetType() != typeof(string) || _item.Equals("null") || ((string)_item).Length < 1)
                    continue;

                sAddressAreaId = (string)_item;
                break;
            }

        }

        private void _json_PCGetPointArea_CallBack(object _obj)
        {

            // Like the address-area callback, this writes sAddressAreaId, which the caller reads
            // right after the command returns.
            sAddressAreaId = null;

            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            foreach (var _item in (List<object>)_obj)
            {
                // Unlike the address-area callback, this check does not reject an empty string, so
                // "" can become the area id.
                if (_item == null || _item.GetType() != typeof(string) || _item.Equals("null"))
                    continue;

                sAddressAreaId = (string)_item;
                break;
            }

        }

        /// <summary>
        /// Обработка завершения выбора на любом из компонентов
        /// </summary>
        /// <param name="_sender">Компонент</param>
        /// <param name="_bValidated">Признак, был ли контрол провалидирован, если ДА, то будет осуществлен переход на след.контрол</param>
        private void EST_control_ChoiceComplete(object _sender, bool _bValidated)
        {
            // Events raised while the control is initialising are ignored, so filling the fields
            // programmatically does not trigger area lookups, routing or focus moves.
            if (bInit)
                return;
            try
            {
                // EST_control_Complete returns the control that focus should go back to, or null
                // to fall back to tab order.
                var cPrevious = (Control)null;//Контрол предыдущий в техническом порядке
                // Senders without an EST_ObjectTag are not order components and are ignored, since
                // Tag1 holds the component kind.
                if (((Control)_sender).Tag == null || ((Control)_sender).Tag.GetType() != typeof(EST_ObjectTag))
                    return;
                cPrevious = EST_control_Complete((Control)_sender);
                switch ((_ET_OrderComponents)((EST_ObjectTag)((Control)_sender).Tag).Tag1)
                {
                    #region Адрес подачи
                    case _ET_OrderComponents.from_Address_Street:
                    case _ET_OrderComponents.from_Address_House:
                    case _ET_OrderComponents.from_Address_Building:
                        {
                            // A chosen street with no ParentId but with a street id, a full house
                            // and a non-Area type means the house was prefilled (see the comment
                            // below), so the house control is completed as well.
                            if ((_ET_OrderComponents)((EST_ObjectTag)((Control)_sender).Tag).Tag1 == _ET_OrderComponents.from_Address_Street && stOrder.AddressFrom.ParentId.Length < 1 && stOrder.AddressFrom.StreetId != null && stOrder.AddressFrom.StreetId.Length > 0 && stOrder.AddressFrom.HouseFull != null && stOrder.AddressFrom.HouseFull.Length > 0 && stOrder.AddressFrom.AddressType != EnumAddressType.Area)
                            {//Контрол заполнен из последней использованной квартиры
                                EST_control_Complete(EST_CB_House);
                            }
                            //Определить районирование по адресу
                            sAddressAreaId = null;
                                // Step one: look up the area by the resolved parent address.
                                // sAddressAreaId is read right after action returns 0, so the
                                // callback must have run by then.
                                if (stOrder.AddressFrom.ParentId.Length > 0)
                                {
                                    var cmdAddressArea = new PCGetAddressArea();
                                    cmdAddressArea.AddressId = stOrder.AddressFrom.ParentId;
                                    JsonCommandResult jres;
                                    if (Global.Commander.action(cmdAddressArea, true, _json_PCGetAddressArea_CallBack, out jres) == 0)
                                    {
                                        stOrder.AddressFrom.AreaId = sAddressAreaId;
                                        stOrder.AddressFrom.AreaIdManual = null;
                                        // Any area from the lookup replaces a manually chosen one,
                                        // and the order-change event is raised with this flag
                                        // value.
                                        OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(33554432L));
                                    }
                                }

                                //Если фай не нашел в базе район, определим его по координатам
                                if (sAddressAreaId == null && stOrder.AddressFrom.IsCorrectCoords)
                                {
                                    // Step two runs only when step one found nothing or was
                                    // skipped because ParentId was empty, and only when the
                                    // coordinates are valid.
                                    var cmdPCGetPointArea = new _JSON_PCGetPointArea();
                                    cmdPCGetPointArea.Longitude = stOrder.AddressFrom.Coords.Longitude;
                                    cmdPCGetPointArea.Latitude = stOrder.AddressFrom.Coords.Latitude;
                                    JsonCommandResult jresPoint;
                                    if (Global.Commander.action(cmdPCGetPointArea, true, _json_PCGetPointArea_CallBack, out jresPoint) == 0)
                                    {
                                        stOrder.AddressFrom.AreaId = sAddressAreaId;
                                        stOrder.AddressFrom.AreaIdManual = null;
                                        OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(33554432L));
                                    }
                                }

                            // The area combos are refreshed and the route recalculated even when
                            // neither lookup found an area.
                            ShowArea();
                            get_Route();
                            break;
                        }
                    // Destination streets and houses only affect the route; no area lookup is done
                    // for them.
                    case _ET_OrderComponents.to_Address_Street:
                    case _ET_OrderComponents.to_Address_House:
                        {
                            if ((_ET_OrderComponents)((EST_ObjectTag)((Control)_sender).Tag).Tag1 == _ET_OrderComponents.to_Address_Street)
                            {
                                // Tag2 holds the index of an intermediate point in listAddressTo.
                                // When it is null the index stays -1, which means the main
                                // destination address.
                                int _iIdxPoint = -1;
                                if (((EST_ObjectTag)((Control)_sender).Tag).Tag2 != null)
                                    _iIdxPoint = (int)((EST_ObjectTag)((Control)_sender).Tag).Tag2;
                                var cHouse = (BralaFen)null;
                                var pAddress = (OrderAddress)null;
                                if (_iIdxPoint == -1)
                                {//Промежуточная точка не указана, контрол дома берется из базового адреса
                                    cHouse = EST_CB_House_to;
                                    pAddress = stOrder.AddressTo;
                                }
                                else
                                {//Промежуточная точка указана, контрол дома берется из промежуточного адреса
                                    // Each listAddressTo entry keeps its OrderAddress in Tag1 and
                                    // an EST_ObjectTag in Tag2, whose own Tag2 is the BralaFen
                                    // house control for that point.
                                    cHouse = (BralaFen)((EST_ObjectTag)listAddressTo[_iIdxPoint].Tag2).Tag2;
                                    pAddress = (OrderAddress)listAddressTo[_iIdxPoint].Tag1;
                                }
                                // The same prefilled-house rule as for the pickup street: street
                                // and house already known without a parent address, so the house
                                // control is completed too.
                                if (pAddress.ParentId.Length < 1 && pAddress.StreetId != null && pAddress.StreetId.Length > 0 && pAddress.HouseFull != null && pAddress.HouseFull.Length > 0 && pAddress.AddressType != EnumAddressType.Area)
                                    EST_control_Complete(cHouse);
                            }
                            get_Route();
                            break;
                        }
                    #endregion

                    case _ET_OrderComponents.Advance_DateTime:
                        {
                            // Completing the advance date returns focus to the field that was
                            // active before, if one was recorded.
                            if (cPreviousControl!= null)
                                cPreviousControl.Focus();
                            break;
                        }
                    
                    case _ET_OrderComponents.Service:
                        {
                            // Changing the service can change whether the transfer-sum panel
                            // applies, so the buttons are rebuilt.
                            InitClientTransferSum();
                            break;
                        }

                    case _ET_OrderComponents.ServiceLevel:
                        {
                            break;
                        }
                }



                // The component is read again after the switch, so only the three pickup-address
                // kinds put the point on the map.
                var etOrderType=(_ET_OrderComponents)((EST_ObjectTag)((Control)_sender).Tag).Tag1;
                if (etOrderType==_ET_OrderComponents.from_Address_Street ||
                        etOrderType== _ET_OrderComponents.from_Address_House||
                        etOrderType==_ET_OrderComponents.from_Address_Building
                    )
                {
                    ShowPointInMap();                            
                }

                // Focus is moved only when the control was not validated; a validated control has
                // already moved on.
                if (!_bValidated)
                {
                        // Enter on a visible idle-time box, or on the street when the idle-time
                        // box is hidden, ends entry here and sends focus to the pay sum in the
                        // main window.
                        if (ActiveControl == EST_tB_IdleTime && EST_tB_IdleTime.Visible ||
                            cPrevious == EST_CB_Street && !EST_tB_IdleTime.Visible)
                        {//Если был нажат ENTER и валидация не была выполнена, переход на сумму оплаты в главном окне
                            var form = TopLevelControl != null && TopLevelControl.GetType() == typeof(FMain) ? (FMain)TopLevelControl : null;
                            if (form != null)
                            {
                                form.TopInfo.setFocus(_ET_OrderInfoControls.PaySum);
                                // Forgets the transfer-sum box as a return target once it holds a
                                // value, so later Enter presses do not come back to it.
                                if (!string.IsNullOrEmpty(EST_tB_Transfer_Summ.Text.Trim()) && cPreviousControl == EST_tB_Transfer_Summ)
                                    cPreviousControl = null;
                                // Returning here skips the readiness recalculation at the end of
                                // the method.
                                return;
                            }
                        }
                         
                    // The control returned by EST_control_Complete takes priority over plain tab
                    // order.
                    if (cPrevious != null)
                        cPrevious.Focus();
                    else
                        SelectNextControl((Control)_sender, true, true, true, true);

                    // Opens the list of a combo that just gained focus, or selects the whole porch
                    // text, so the next keystroke replaces it.
                    if (ActiveControl == CB_Stand)
                        CB_Stand.DroppedDown = true;
                    else if (ActiveControl == CB_District)
                        CB_District.DroppedDown = true;
                    else if (ActiveControl == EST_tB_Porch)
                        EST_tB_Porch.SelectAll();
                }

                // Readiness to take the order is recomputed after every completed field, against
                // the original order and the current mode.
                OnCompleteStateChange(_List_Orders.IsReadyToTake(stOrder, stOrderOrig, Mode));

            }
            catch (System.Exception ex)
            {
                // Any exception is logged and swallowed so a failing handler does not break the UI
                // event loop.
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }
        }

        /// <summary>
        /// Выполнить райнонирование по адресу подачи
        /// </summary>
        private void ShowArea()
        {
            // bShowArea stays set for the whole body, and the finally block clears it even on the
            // early null-order return.
            try
            {
                //Блокировка событий изменения
                bShowArea = true;
                //Очистим комбобоксы
                CB_District.SelectedIndex = 0;
                // The district is reset to index 0 and its handler run before anything else, so an
                // order without an area ends with empty combos.
                CB_District_SelectionChangeCommitted(null, EventArgs.Empty);
                //Определим район места подачи
                if (stOrder == null)
                    return;
                // With an area, a district area is matched by its own Id and a stand area by its
                // ParentAreaId, so a stand selects its parent district.
                if (stOrder.AddressFrom.Area != null && stOrder.AddressFrom.Area.Id.Length > 0)
                {
                    //Если в таблице не будут найдены значения - будет установлен пустой район
                    var bEmpty = false;
                    //Выбор стоянки и района
                    for (var i = 0; i < CB_District.Items.Count; i++)
                        if (stOrder.AddressFrom.Area.AreaTypeId == EnumAreaType.District && stOrder.AddressFrom.Area.Id == ((Area)CB_District.Items[i]).Id ||
                                stOrder.AddressFrom.Area.AreaTypeId == EnumAreaType.Stand && stOrder.AddressFrom.Area.ParentAreaId == ((Area)CB_District.Items[i]).Id)
                        {
                            // bEmpty ends true only when a district matched; otherwise the
                            // district falls back to index 0 below.
                            bEmpty = true;
                            CB_District.SelectedIndex = i;
                            CB_District_SelectionChangeCommitted(null, EventArgs.Empty);
                            break;
                        }
                    if (!bEmpty)
                    {
                        CB_District.SelectedIndex = 0;
                        CB_District_SelectionChangeCommitted(null, EventArgs.Empty);
                    }

                    // The stand combo is searched only for stand-type areas; it is filled through
                    // the district handler called above.
                    if (stOrder.AddressFrom.Area.AreaTypeId == EnumAreaType.Stand)
                        for (var i = 0; i < CB_Stand.Items.Count; i++)
                            if (stOrder.AddressFrom.Area.Id == ((Area)CB_Stand.Items[i]).Id)
                            {
                                CB_Stand.SelectedIndex = i;
                                CB_Stand_SelectionChangeCommitted(null, EventArgs.Empty);
                                break;
                            }

                }
                else
                {
                    // With no area, the stand is reset to index 0 as well.
                    CB_Stand.SelectedIndex = 0;
                    CB_Stand_SelectionChangeCommitted(null, EventArgs.Empty);
                }

                //Блокировка комбобоксов
                CB_District.Enabled = stOrder.AddressFrom.AreaId == null || stOrder.AddressFrom.Area == null || stOrder.AddressFrom.AreaId.Length == 0 || (stOrder.AddressFrom.ParentId.Length == 0 && !stOrder.AddressFrom.IsCorrectCoords);
                CB_Stand.Enabled = stOrder.AddressFrom.AreaId == null || stOrder.AddressFrom.Area == null || stOrder.AddressFrom.AreaId.Length == 0 || (stOrder.AddressFrom.ParentId.Length == 0 && !stOrder.AddressFrom.IsCorrectCoords);
            }
            finally
            {//Блокировка событий изменения
                bShowArea = false;
            }

        }

        /// <summary>
        /// Обработка нажатий клавиш
        /// </summary>
        /// <param name="sender">возбудитель</param>
        /// <param name="e">Параметры события</param>
        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            // Masking with Keys.KeyCode removes modifier bits, so Shift+Enter is handled the same
            // as Enter.
            switch ((e.KeyCode & Keys.KeyCode))
            {
                #region Enter/Escape
                // On Enter, a stand or district selection is committed first, and the code then
                // goes on to the tag-based focus move below.
                case Keys.Return:
                    {//Переход через тэг
                        if (ActiveControl == CB_Stand)
                            CB_Stand_SelectionChangeCommitted(sender, EventArgs.Empty);
                        else if (ActiveControl == CB_District)
                            CB_District_SelectionChangeCommitted(sender, EventArgs.Empty);
                        else if (ActiveControl == comboBoxEx_PhoneName)
                        {
                            // The phone-name fields form their own Enter chain: name combo, last
                            // name, first name, middle name. Each step breaks before the generic
                            // navigation.
                            EST_tB_PhoneNameLastName.Focus();
                            break;
                        }
                        else if (ActiveControl == EST_tB_PhoneNameLastName)
                        {
                            EST_tB_PhoneNameFirstName.Focus();
                            break;
                        }
                        else if (ActiveControl == EST_tB_PhoneNameFirstName)
                        {
                            EST_tB_PhoneNameMiddleName.Focus();
                            break;
                        }
                        // Untagged senders follow tab order. Tagged ones return to
                        // cPreviousControl, or to the pickup street when none is recorded.
                        if (((Control)sender).Tag == null)
                            SelectNextControl((Control)sender, true, true, true, true);
                        else
                            if (cPreviousControl != null)
                            cPreviousControl.Focus();
                        else
                            EST_CB_Street.Focus();
                        // Opens the list at once when focus lands on the stand or district combo.
                        if (ActiveControl == CB_Stand)
                            CB_Stand.DroppedDown = true;
                        else if (ActiveControl == CB_District)
                            CB_District.DroppedDown = true;
                        break;
                    }
                case Keys.Escape:
                    {
                        // GetType() == typeof(ComboBox) matches only plain ComboBox instances. For
                        // them the first Escape closes an open list, and any other Escape cancels
                        // through OnCancel.
                        if (sender.GetType() == typeof(ComboBox) && ((ComboBox)sender).DroppedDown)
                            ((ComboBox)sender).DroppedDown = false;
                        else
                            OnCancel();
                        break;
                    }
                #endregion
                case Keys.Add:
                case Keys.Subtract:
                    {
                        // Plus and minus on the numeric keypad are marked handled and so never
                        // reach the focused control.
                        e.Handled = true;
                        break;
                    }
            }
        }

        private void panel_MousePark_MouseLeave(object sender, EventArgs e)
        {
            // Hover highlights the panel yellow and leaving it restores white.
            panel_MousePark.BackColor = Color.White;
        }

        private void panel_MousePark_MouseHover(object sender, EventArgs e)
        {
            panel_MousePark.BackColor = Color.Yellow;
        }

        private void EST_CB_Street_to_Load(object sender, EventArgs e)
        {

        }

        private void UC_OrderTake_Enter(object sender, EventArgs e)
        {
            // Passes the control's Enter event on to evEnter subscribers, when any exist.
            if (evEnter != null)
            evEnter(sender, e);
        }

        private void EST_CB_House_Load(object sender, EventArgs e)
        {

        }

        private void panel1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            
        }

        internal void _Close()
        {
            // On close, the embedded order list is emptied and its filter removed.
            if (ucOrderList != null)
            {
                ucOrderList._Clear();
                ucOrderList._Filter = null;
            }
        }

        private void panelMain_Enter(object sender, EventArgs e)
        {
            if (bInit)
                return;

            // Only a hosting FMain is considered; in any other host this handler does nothing.
            var f = TopLevelControl != null && TopLevelControl.GetType() == typeof(FMain) ? (FMain)TopLevelControl : null;
            // When the main form's top info is not already in an order mode, it is re-initialised
            // with the mode matching etMode (Edit, New or Copy) and the current order.
            if (f != null && f.TopInfo.Mode != _ET_MainFormMode.EditOrder && f.TopInfo.Mode != _ET_MainFormMode.TakeOrder && f.TopInfo.Mode != _ET_MainFormMode.CopyOrder)
            {
                var o = stOrder;
                if (etMode == _ET_UC_TakeOrderMode.Edit)
                    f.TopInfo.Init(_ET_MainFormMode.EditOrder, o);
                else if (etMode == _ET_UC_TakeOrderMode.New)
                    f.TopInfo.Init(_ET_MainFormMode.TakeOrder, o);
                else if (etMode == _ET_UC_TakeOrderMode.Copy)
                    f.TopInfo.Init(_ET_MainFormMode.CopyOrder, o);
            }
        }

        private void buttonMoreAdditionalService_Click(object sender, EventArgs e)
        {
            // Ignores a click that arrives while the button is disabled.
            if (!buttonMoreAdditionalService.Enabled)
                return;

            // The second argument is true for any status other than None, AcceptedAdvance,
            // FromSite and Offered.
            var f = new FormChooseAdditionalService(
                stOrder.IdServiceLevel,
                stOrder.Status != EnumOrderStatus.None && stOrder.Status != EnumOrderStatus.AcceptedAdvance && stOrder.Status != EnumOrderStatus.FromSite && stOrder.Status != EnumOrderStatus.Offered,
                stOrder.AdditionalServicesWithNumbers,
                stOrder.CityId);
            // Only an OK result replaces the services and rebuilds their text;
            // EST_control_Complete runs for the text box whatever the result.
            if (DialogResult.OK == f.ShowDialog())
            {
                stOrder.AdditionalServicesWithNumbers = f.AdditionalServicesWithNumbers;
                EST_TB_AdditionalService.Clear();
                Fill_TB_AdditionalService(stOrder.AdditionalServicesWithNumbers);
            }
            EST_control_Complete(EST_TB_AdditionalService);
        }

        private void Fill_TB_AdditionalService(AdditionalServiceWithNumber[] additionalServiceWithNumbers)
        {
            // Each service is appended to the text box as " Name;", or as " Name xN;" when its
            // count is above one. For example, count 2 gives " Name x2;". Entries with a count of
            // zero or less are skipped.
            EST_TB_AdditionalService.Clear();
            if (additionalServiceWithNumbers != null)
            {
                foreach (var _o in additionalServiceWithNumbers)
                {
                    if (_o == null)
                        continue;

                    if (_o.Nmbr == 1)
                    {
                        EST_TB_AdditionalService.Text += string.Format(" {0};", _o.Name);
                    }
                    if (_o.Nmbr > 1)
                    {
                        EST_TB_AdditionalService.Text += string.Format(" {0} x{1};", _o.Name, _o.Nmbr);
                    }
                }
            }
            // The change event is raised even for a null array, which leaves the text box empty.
            OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(68719476736L));
        }

        private void _json_PCSendInvite_Callback(object _obj)
        { 

            // The invite counts as sent only when the reply holds a _JSON_PCSendInvite whose phone
            // number and office call id both match the current order.
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            foreach (var _item in (List<object>)_obj)
            {
                if (_item != null &&
                    _item.GetType() == typeof(_JSON_PCSendInvite) && 
                    stOrder != null && ((_JSON_PCSendInvite)_item).PhoneNumber == stOrder.Phone.Number &&
                    ((_JSON_PCSendInvite)_item).OfficeCallId == stOrder.OfficeCallId)
                {
                    return;
                }
            }

            // Any other reply, including a non-list one, shows the error and recomputes the invite
            // button state.
            MessageBox.Show(this, LocalizationStrings.CommonStrings.LINK_APP_CALL_TAXI_ERROR, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            UpdateButtonSendInviteState(stOrder);
            
        }

        private void button_SendInvite_Click(object sender, EventArgs e)
        {
            // Invites are sent only for orders that have an office call.
            if (stOrder.OfficeCall != null)
            {
                // Orders from restricted organizations only get an information message, and
                // nothing is sent.
                if (ListRestrictedOrganizations.IsRestrictedOrganization(stOrder.OfficeCall.OrganizationId))
                {
                    MessageBox.Show(this, LocalizationStrings.CommonStrings.SMS_DISTRIBUTION_FORBIDDEN, LocalizationStrings.CommonStrings.SMS_DISTRIBUTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                _JSON_PCSendInvite _cmInvite = new _JSON_PCSendInvite();
                _cmInvite.PhoneNumber = stOrder.Phone.Number;
                _cmInvite.OfficeCallId = stOrder.OfficeCallId;
                // The button is disabled before the request so the same invite cannot be sent
                // twice. The callback or the error path below restores its state.
                button_SendInvite.Enabled = false;
                JsonCommandResult resInvite;

                var res = CYVADEX.Core.Commander.Instance.action(_cmInvite, false, _json_PCSendInvite_Callback, out resInvite);
                if (res != 0)
                {
                    // A non-zero result code is negated into an InternalException to build the
                    // error text.
                    MessageBox.Show(this, "При выполнении запроса произошла ошибка\r\n" + Global.get_OracleErrorText(new InternalException(-res, resInvite)), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    UpdateButtonSendInviteState(stOrder);
                }
            }
        }

        private void UC_OrderTake_SizeChanged(object sender, EventArgs e)
        {
            // The last-order box stretches to 3 px before the right edge of panelMain and is
            // capped at 300 px. The phone panel does the same with a 608 px cap, and its height
            // fills down to 3 px above the bottom.
            groupBoxLastOrder.Width = panelMain.Width - groupBoxLastOrder.Left - 3;
            if (groupBoxLastOrder.Width > 300)
            {
                groupBoxLastOrder.Width = 300;
            }
            groupBoxLastOrder.Visible = true;

            panel_Phone.Width = panelMain.Width - panel_Phone.Left - 3;
            if (panel_Phone.Width > 608)
            {
                panel_Phone.Width = 608;
            }

            panel_Phone.Height = panelMain.Height - panel_Phone.Top - 3;
        }

        private void button_transfer_sum_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made by this control while it restyles the buttons are ignored here.
            if (isUpdatingCheckboxes)
                return;

            var radioButton = sender as Button;
            if (sender == null || radioButton == null)
                return;

            // The near-black colour (1,1,1) marks the selected button, while reset buttons use
            // Color.Black. Clicking the button that is already selected with the same sum does
            // nothing.
            if (stOrder.ClientTransferSum != null && Convert.ToDecimal(stOrder.ClientTransferSum) == Convert.ToDecimal(radioButton.Text) && radioButton.ForeColor == Color.FromArgb(1, 1, 1))
                return;

            isUpdatingCheckboxes = true;
            // All buttons are first restored to the unselected look. Buttons other than the
            // clicked one take its height, undoing the extra pixel a selected button gets below.
            foreach (var btn in transferSumButtons)
            {
                btn.ForeColor = Color.Black;
                btn.BackgroundImage = null;
                btn.FlatStyle = FlatStyle.Standard;
                btn.Margin = new Padding(0, 5, 0, 5);
                if (radioButton != btn)
                    btn.Height = radioButton.Height;
            }
            isUpdatingCheckboxes = false;
                        
            // For a seller organization that is not supervised, the buttons are reset but no sum
            // is chosen, so the stored sum stays as it is.
            if (stOrder.OrganizationSellerId.Length > 0)
                if (!ListOrganization.IsSupervised(stOrder.OrganizationSellerId))
                    return;


            try
            {
                radioButton.ForeColor = Color.FromArgb(1, 1, 1);
                radioButton.FlatStyle = FlatStyle.Flat;
                // The pressed-look bitmap is created once, at the size of the first button
                // selected, and cached. InitClientTransferSum rebuilds it at the computed button
                // size.
                if (backgroundReverseButtonImage == null)
                    backgroundReverseButtonImage = new Bitmap(CYVADEX.Properties.Resources.btnPressWithBorder, new Size(radioButton.Width, radioButton.Height));
                radioButton.BackgroundImage = backgroundReverseButtonImage;
                radioButton.Margin = new Padding(0, 15, 0, 15);
                radioButton.Height = radioButton.Height + 1;

                // The sum goes through the text box into ClientTransferSum as a float, and
                // readiness is recomputed from the new value.
                EST_tB_Transfer_Summ.Text = radioButton.Text;
                stOrder.ClientTransferSum = (float)Convert.ToDouble(EST_tB_Transfer_Summ.Text);
                
                OnCompleteStateChange(_List_Orders.IsReadyToTake(stOrder, stOrderOrig, Mode));
            } catch (Exception exc)
            {
                Console.WriteLine("EST.UC_OrderTake::button_transfer_sum_Click[" + exc.Message + "]");
            }

            // Selects the sum text so that typing replaces it.
            EST_tB_Transfer_Summ.SelectionLength = EST_tB_Transfer_Summ.TextLength;
        }

        private void InitClientTransferSum()
        {
            if (stOrder == null)
                return;

            // With a positive balance, the balance box moves to (269,3) and the transfer text box
            // is shown. Otherwise the balance box takes the text box's position and the text box
            // is hidden.
            if (stOrder.ClientBalanceWithOrder > 0M)
            {
                Parent.Visible = true;
                Parent.Enabled = true;
                est_tb_ClientBalanceWithOrder.Location = new Point(269, 3);
                EST_tB_Transfer_Summ.Visible = true;
                label_bonusSumm.Visible = true;
            }
            else
            {
                est_tb_ClientBalanceWithOrder.Location = EST_tB_Transfer_Summ.Location;
                EST_tB_Transfer_Summ.Visible = false;
                label_bonusSumm.Visible = false;
            }

            var officeId = stOrder.OfficeCallId;
            // The office is the order's call office, or Global.OfficeId when that is empty. An
            // unknown office gives a minimum and maximum of 0, which hides the panel.
            var f_office = ListOffice.Get().Find(string.IsNullOrEmpty(officeId) ? Global.OfficeId : officeId);

            _selectedOffice = f_office;
            var min_necessary_transfer_sum = f_office == null 
                ? 0 
                : f_office.MinimumTransferSum(stOrder.CityId);
            var max_necessary_transfer_sum = f_office == null 
                ? 0 
                : f_office.MaximumTransferSum(stOrder.CityId);

            Console.WriteLine("{0} - {1} - {2} - {3} - {4} - {5}",stOrder.IsCashless,stOrder.IdContractorClientTariff,stOrder.Phone.PhoneType,stOrder.ServiceParentType,min_necessary_transfer_sum,f_office);
            // The panel applies only to cash orders without a contractor tariff, from a cell
            // phone, for the Taxi service, with a positive minimum.
            var showClientTransferSum = !stOrder.IsCashless && string.IsNullOrEmpty(stOrder.IdContractorClientTariff) && stOrder.Phone.PhoneType == EnumPhoneType.Cell && stOrder.ServiceParentType == EnumServiceType.Taxi && min_necessary_transfer_sum > 0;
            if (!showClientTransferSum)
            {
                // When it does not apply and the seller is absent or supervised, the sum and any
                // trip discount are cleared and the panel is hidden.
                if (stOrder.OrganizationSellerId.Length == 0 || ListOrganization.IsSupervised(stOrder.OrganizationSellerId))
                {
                    stOrder.ClientTransferSum = null;
                    if(stOrder.TripCostCalculationResult != null && stOrder.TripCostCalculationResult.TripDetails != null)
                    {
                        stOrder.TripCostCalculationResult.TripDetails.Discount = 0m;
                    }
                    panel_ClientUseTransferSum.Visible = false;
                    return;
                }
                // For an unsupervised seller, an already stored sum keeps the panel shown even
                // though the conditions above fail.
                if (stOrder.ClientTransferSum.HasValue)
                    showClientTransferSum = true;
            }

            panel_ClientUseTransferSum.Visible = showClientTransferSum;
            panel_ClientUseTransferSum.Enabled = showClientTransferSum;

            // Every button is hidden, disabled, reset to the unselected style and set to the
            // contractor-card box height before the visible set is chosen.
            isUpdatingCheckboxes = true;
            EST_tB_Transfer_Summ.Text = stOrder.ClientTransferSum.ToString();
            foreach (var button in transferSumButtons)
            {
                button.Visible = false;
                button.Enabled = false;
                button.ForeColor = Color.Black;
                button.BackgroundImage = null;
                button.FlatStyle = FlatStyle.Standard;
                button.Margin = new Padding(0, 5, 0, 5);
                if (EST_tb_ContractorCard.Height != button.Height)
                    button.Height = EST_tb_ContractorCard.Height;
            }
            isUpdatingCheckboxes = false;

            decimal actual_transfer_sum = 0;

            var counter = 1;

            // An unsupervised seller gets only the first button, showing the stored sum. With no
            // sum it is red and empty.
            if (stOrder.OrganizationSellerId.Length > 0 && !ListOrganization.IsSupervised(stOrder.OrganizationSellerId))
            {
                    if (!(stOrder.ClientTransferSum).HasValue)
                    {
                        this.button_transfer_sum_1.ForeColor = Color.Red;
                        this.button_transfer_sum_1.Text = "";
                    }
                    else
                    {
                        this.button_transfer_sum_1.ForeColor = Color.FromArgb(1, 1, 1);
                        this.button_transfer_sum_1.Text = ((decimal)stOrder.ClientTransferSum).ToString();
                    }
                    button_transfer_sum_1.Visible = true;
                    counter++;
            }
            else
            {
            try
            {
                // Есть деньги и офис поддерживает платежи
                if (stOrder.ClientBalanceWithOrder >= min_necessary_transfer_sum)
                {
                    // Buttons get the values 0, min, 2×min and so on while the value is at most
                    // the maximum. For example, with min 100, max 300 and balance 250, buttons get
                    // 0, 100, 200 and 300, and 300 is disabled and hidden because it exceeds the
                    // balance.
                    while (min_necessary_transfer_sum > 0 && actual_transfer_sum <= max_necessary_transfer_sum)
                    {
                        Button btn = null;

                        // The loop also stops when counter reaches the button count, so the last
                        // entry of transferSumButtons is never filled here.
                        if (counter >= transferSumButtons.Count)
                            break;
                        else
                            btn = transferSumButtons[counter - 1];

                        if (btn != null)
                        {
                            btn.Text = Convert.ToDecimal(actual_transfer_sum).ToString();

                            // Red means no sum is chosen yet, the near-black (1,1,1) marks the
                            // button equal to the stored sum, and black marks the rest.
                            if (!stOrder.ClientTransferSum.HasValue)
                            {
                                btn.ForeColor = Color.Red;
                            }
                            else if (((decimal)stOrder.ClientTransferSum) == Convert.ToDecimal(actual_transfer_sum))
                            {
                                btn.ForeColor = Color.FromArgb(1, 1, 1);
                            }
                            else
                            {
                                btn.ForeColor = Color.Black;
                            }

                            if ((actual_transfer_sum <= stOrder.ClientBalanceWithOrder) && (stOrder.ClientBalanceWithOrder) >= min_necessary_transfer_sum)
                            {
                                // Устанавливаем доступность кнопки
                                btn.Enabled = true;
                            }
                            else
                            {
                                btn.Enabled = false;
                            }

                            // A button is visible only when it is enabled and its step, min ×
                            // (counter − 1), is within the maximum.
                            btn.Visible = (btn.Enabled && min_necessary_transfer_sum * (counter - 1) <= max_necessary_transfer_sum);
                        }

                        actual_transfer_sum = actual_transfer_sum + min_necessary_transfer_sum;
                        counter++;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Global.Logger.MessageExceptionToRemoteServer(ex, "<uc.OrderTake::InitClientTransferSum> InitBtn ");
                Global.Logger.MessageError("<uc.OrderTake::InitClientTransferSum> InitBtn " + ex.Message + "\n" + ex.StackTrace);
            }
            }

            // Buttons from index counter up to the end are disabled, which also hides them.
            var counter2 = counter;
            while (counter2 <= transferSumButtons.Count - 1)
            {
                var btn = transferSumButtons[counter2];
                if (btn != null)
                {
                    btn.Enabled = false;
                    btn.Visible = (btn.Enabled && min_necessary_transfer_sum * (counter2 - 1) <= max_necessary_transfer_sum);
                }

                counter2++;
            }

            // Кнопка нулл

            button_transfer_sum_1.Enabled = true;
            // The first button is always enabled and visible, and for an absent or supervised
            // seller it reads "0".
            button_transfer_sum_1.Visible = true;
            if (stOrder.OrganizationSellerId.Length == 0 || ListOrganization.IsSupervised(stOrder.OrganizationSellerId))
                button_transfer_sum_1.Text = "0";

            int toSumm = 0;
            // The visible buttons share the panel width. With fewer than 10 of them, 2 px each is
            // reserved, and each width is capped at the first button's MaximumSize width. For
            // example, 4 buttons on a 400 px panel give (400 − 8) / 4 = 98 px each.
            int countButton = transferSumButtons.Count(x => x.Visible == true);
            if (countButton <= 0)
                return;
            if (countButton < 10)
            {
                toSumm = countButton * 2;
            }
            int allSumm = panel_ClientUseTransferSum.Width - toSumm;
            
            int sizeButton = allSumm / countButton;
            if (sizeButton > button_transfer_sum_1.MaximumSize.Width)
                sizeButton = button_transfer_sum_1.MaximumSize.Width;
            int heightButton = button_transfer_sum_1.Height;
            int summGabs = 0;
            summGabs = (allSumm - (sizeButton * countButton)) / countButton;
            summGabs = summGabs >= button_transfer_sum_1.MaximumSize.Width / 2 ? (button_transfer_sum_1.MaximumSize.Width / 2) - 10 : summGabs;

            // Every button, hidden or not, gets the computed width, and a button with a smaller
            // maximum lowers the width used for the ones after it.
            foreach (Button b in transferSumButtons)
            {
                if (b.MaximumSize.Width < sizeButton)
                {
                    b.Width = b.MaximumSize.Width;
                    sizeButton = b.Width;
                }
                else
                {
                    b.Width = sizeButton;
                }
                heightButton = b.Height;
            }

            // The pressed-look bitmap is rebuilt at the final button size so the selected button's
            // background fits.
            backgroundReverseButtonImage = new Bitmap(CYVADEX.Properties.Resources.btnPressWithBorder, new Size(sizeButton, heightButton));

            isUpdatingCheckboxes = true;

            var oldButtonLocationX = button_transfer_sum_1.Location.X;
            summGabs = 0;
            // Enabled, visible buttons after the first are placed side by side in list order, each
            // one sizeButton to the right of the previous, on the first button's Y.
            foreach (var b in transferSumButtons)
            {
                if (b.Enabled && b.Visible)
                    if (b != button_transfer_sum_1)
                    {
                        b.Location = new Point(oldButtonLocationX + sizeButton + summGabs, button_transfer_sum_1.Location.Y);
                        oldButtonLocationX = b.Location.X;
                    }

            }

            isUpdatingCheckboxes = false;

            // Если баланс не больше минимальной суммы, выбираем первую кнопку
            if (stOrder.ClientBalanceWithOrder <= min_necessary_transfer_sum)
            {
                // When the balance does not exceed the minimum, the first button is selected
                // automatically, going through the same path as a click.
                button_transfer_sum_CheckedChanged(button_transfer_sum_1, new EventArgs());
            }

            button_SendInvite.Visible = true;
        }
    }
}
