/*
 * Handles the callsign box of the top info panel: Enter resolves the typed callsign and, depending
 * on Mode, either gives the current order (stOrder) a driver shift or sells it to the organization
 * with that callsign. Setting a driver runs a chain: the key handler finds driver ids, a pick
 * (direct or from a context menu) reaches event_cm_DriverShiftItem_Click, which sets the shift
 * through action_SetDriver or, for a driver with no shift, opens a car menu whose choice reaches
 * BeginDriverShift. Paths that give up restore the office and callsign boxes from stOrder and call
 * OnEvEndSetDriver. Arrow keys step the boxes through listDriverParking, and bInitCallsign is
 * raised while the boxes are rewritten in code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.CYVADEXControls;
using LocalizationStrings;
using CYVADEX.ESTControls;

namespace CYVADEX.UserControls
{
    public partial class UCTopInfo : UserControl
    {
        #region *** CALLSIGN INPUT ***
        /// <summary>
        /// Dispatches on the key pressed in the callsign box. Enter does the work chosen by Mode,
        /// Escape restores the boxes from stOrder and ends the mode, Tab is swallowed, and the four
        /// arrow keys walk listDriverParking.
        /// </summary>
        private void cyvadexTB_Callsign_KeyDown(object sender, KeyEventArgs e)
        {
            // The key is masked with Keys.KeyCode so that only the key part is compared. Any key
            // but an arrow clears the auto info text and the driver status picture and tooltip,
            // because a typed change makes them stale; arrow keys keep them.
            if (!new[] { Keys.Left, Keys.Up, Keys.Right, Keys.Down }.Contains(e.KeyCode & Keys.KeyCode))
            {
                label_AutoInfo.Text = "";

                pB_DriverStatus.Image = null;
                toolTipMgr.SetToolTip(pB_DriverStatus, "");
            }

            switch ((e.KeyCode & Keys.KeyCode))
            {
                // Tab is marked handled and the method returns at once, so nothing below runs for
                // it.
                case Keys.Tab:
                    e.Handled = true;
                    return;
                case Keys.Return:
                {
                    switch (Mode)
                    {
                        case Forms._ET_MainFormMode.SetCallsign:
                            try
                            {
                                // A blank or all-space callsign does nothing: no lookup, no
                                // message, and the mode is not ended.
                                if (CYVADEX_tb_Callsign.Text.Trim().Length != 0)
                                {
                                    string sDriverCallsign = CYVADEX_tb_Callsign.Text;
                                    // The office id comes from the office box's Tag only when it
                                    // holds an Office; otherwise an empty id is passed.
                                    string sDriverOfficeId = ((CYVADEX_tb_Office.Tag is Office)
                                        ? (CYVADEX_tb_Office.Tag as Office).Id
                                        : "");

                                    int iHaveOrder;
                                    // The lookup returns the matching driver ids and reports
                                    // through iHaveOrder a count used below: it adds a second
                                    // reason to the error message when it is above zero, and it
                                    // allows the direct assignment only when it equals 1.
                                    List<string> lDriverIds = ListStaff.Get().GetDriverIdByCallsignName(
                                        sDriverCallsign, sDriverOfficeId, EnumDriverState.None, stOrder,
                                        out iHaveOrder);

                                    ToolStripMenuItem stripMenuItem = null;
                                    // No driver matched: the message names the typed callsign, and
                                    // the boxes are then put back to the order's office and
                                    // callsign (blank when stOrder is null) and the mode is ended.
                                    if (lDriverIds.Count == 0)
                                    {
                                        MessageBox.Show(
                                            CommonStrings.SET_DRIVER_SHIFT_ERROR_2 + " '" + CYVADEX_tb_Callsign.Text +
                                            "'" + (
                                                iHaveOrder > 0 ? ", " + CommonStrings.SET_DRIVER_SHIFT_ERROR_3 : ""),
                                            CommonStrings.SET_DRIVER_SHIFT, MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);

                                        bInitCallsign = true;
                                        CYVADEX_tb_Office.Text = (stOrder == null) || (stOrder.Office == null)
                                            ? ""
                                            : stOrder.Office.ShortName;
                                        CYVADEX_tb_Office.Tag = (stOrder == null) ? null : stOrder.Office;
                                        CYVADEX_tb_Callsign.Text = (stOrder == null) ? "" : stOrder.CallsignName;
                                        bInitCallsign = false;
                                        OnEvEndSetDriver(stOrder, true);
                                    }
                                    else if ((lDriverIds.Count == 1) && (iHaveOrder == 1))
                                    {
                                        stripMenuItem = new ToolStripMenuItem();
                                        stripMenuItem.Name = lDriverIds[0];

                                        App._T_Log._MessageDebug(1, "cyvadexTB_Callsign_KeyDown set_driver");
                                        event_cm_DriverShiftItem_Click(stripMenuItem, EventArgs.Empty);
                                    }
                                    else
                                    {
                                        // Several ids, or one id with iHaveOrder other than 1,
                                        // lead to a menu. The order's present driver is moved to
                                        // the top so that it is the preselected item; for example
                                        // ids [A, B, C] with the shift's driver C become [C, A,
                                        // B].
                                        if (stOrder.DriverShiftId.Length > 0)
                                        {
                                            DriverShift ds = ListDriverShift.FindDriverShift(stOrder.DriverShiftId,
                                                0);
                                            if (
                                                (ds != null)
                                                && lDriverIds.Contains(ds.DriverId)
                                                && (lDriverIds[0] != ds.DriverId)
                                            )
                                            {
                                                lDriverIds.Remove(ds.DriverId);
                                                lDriverIds.Insert(0, ds.DriverId);
                                            }
                                        }
                                        else if ((stOrder.OfficeId.Length > 0) && (stOrder.CallsignName.Length > 0))
                                        {
                                            Staff staff = ListStaff.Get().GetStaffByOfficeCallsign(stOrder.OfficeId,
                                                stOrder.CallsignName, false);
                                            if (
                                                (staff != null)
                                                && lDriverIds.Contains(staff.Id)
                                                && (lDriverIds[0] != staff.Id)
                                            )
                                            {
                                                lDriverIds.Remove(staff.Id);
                                                lDriverIds.Insert(0, staff.Id);
                                            }
                                        }

                                        var contextMenu = new ContextMenuStrip();
                                        // Ids that ListStaff cannot find get no menu item, so the
                                        // menu can hold fewer entries than lDriverIds.
                                        foreach (string idDriver  in lDriverIds)
                                        {
                                            Staff driver = ListStaff.Get().Find(idDriver);
                                            if (driver != null)
                                            {
                                                stripMenuItem = new ToolStripMenuItem();
                                                stripMenuItem.Text =
                                                    String.Format("{0} - {1}", driver.prpCallsignNameFull,
                                                        driver.prpFullName);
                                                stripMenuItem.Name = idDriver;
                                                stripMenuItem.Enabled = true;
                                                stripMenuItem.Click += event_cm_DriverShiftItem_Click;
                                                contextMenu.Items.Add(stripMenuItem);
                                            }
                                        }

                                        // The last item is Cancel; its Name equals
                                        // CommonStrings.CANCEL, which
                                        // event_cm_DriverShiftItem_Click takes as a request to do
                                        // nothing.
                                        stripMenuItem = new ToolStripMenuItem();
                                        stripMenuItem.Text = CommonStrings.CANCEL;
                                        stripMenuItem.Name = CommonStrings.CANCEL;
                                        stripMenuItem.Enabled = true;
                                        stripMenuItem.Click += event_cm_DriverShiftItem_Click;
                                        contextMenu.Items.Add(stripMenuItem);

                                        // The menu opens right under the callsign box and its
                                        // first item is selected, so Enter at once picks the top
                                        // driver.
                                        contextMenu.Show(CYVADEX_tb_Callsign, 0, CYVADEX_tb_Callsign.Height);
                                        contextMenu.Items[0].Select();
                                    }
                                }
                            }
                            catch (InternalException ex)
                            {
                                bInitCallsign = true;
                                CYVADEX_tb_Office.Text = (stOrder == null) || (stOrder.Office == null)
                                    ? ""
                                    : stOrder.Office.ShortName;
                                CYVADEX_tb_Office.Tag = (stOrder == null) ? null : stOrder.Office;
                                CYVADEX_tb_Callsign.Text = (stOrder == null) ? "" : stOrder.CallsignName;
                                bInitCallsign = false;
                                OnEvEndSetDriver(stOrder, true);

                                App._T_Log._MessageError("UC_TopInfo::cyvadexTB_Callsign_KeyDown::SetCallsign[<" + Global.get_OracleErrorText(ex) + ">]");
                            }
                            catch (Exception ex)
                            {
                                bInitCallsign = true;
                                CYVADEX_tb_Office.Text = (stOrder == null) || (stOrder.Office == null)
                                    ? ""
                                    : stOrder.Office.ShortName;
                                CYVADEX_tb_Office.Tag = (stOrder == null) ? null : stOrder.Office;
                                CYVADEX_tb_Callsign.Text = (stOrder == null) ? "" : stOrder.CallsignName;
                                bInitCallsign = false;
                                OnEvEndSetDriver(stOrder, true);

                                App._T_Log._MessageError("UC_TopInfo::cyvadexTB_Callsign_KeyDown::SetCallsign[<" + ex.Message + ">]");
                            }
                            break;
                        // Selling: the typed callsign is looked up as an organization in the
                        // order's city. When one is found, the order is sold to it; when none is
                        // found, a warning with the order caption and the typed text is logged.
                        case Forms._ET_MainFormMode.SellOrder:
                            try
                            {
                                if (CYVADEX_tb_Callsign.Text.Trim().Length > 0)
                                {
                                    Organization org =
                                        ListOrganization.getOrganizationByCallsign(CYVADEX_tb_Callsign.Text,
                                            stOrder.CityId);
                                    if (org != null)
                                    {
                                        _List_Orders.action_SellOrder(stOrder, org.Id, org.Callsign);
                                    }
                                    else
                                    {
                                        App._T_Log._SetLastAction(EnumLogType.Warn,
                                            (CommonStrings.ORDER + " (" + stOrder.Caption + "): " +
                                             CommonStrings.SELL_ORDER_ERROR + " " + CYVADEX_tb_Callsign.Text));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                App._T_Log._MessageError("UC_TopInfo::cyvadexTB_Callsign_KeyDown::SellOrder[<" + ex.Message + ">]");
                            }
                            finally
                            {
                                OnEvEndSellOrder(stOrder);
                            }
                            break;
                    }
                }
                    break;
                // Escape discards the typed text: the boxes get the order's office and callsign
                // back (blank when stOrder is null) and the set-driver mode ends.
                case Keys.Escape:
                    bInitCallsign = true;
                    CYVADEX_tb_Office.Text = (stOrder == null) || (stOrder.Office == null)
                        ? ""
                        : stOrder.Office.ShortName;
                    CYVADEX_tb_Office.Tag = (stOrder == null) ? null : stOrder.Office;
                    CYVADEX_tb_Callsign.Text = (stOrder == null) ? "" : stOrder.CallsignName;
                    bInitCallsign = false;
                    OnEvEndSetDriver(stOrder, true);
                    break;
                // Left and Up step back through listDriverParking. The current entry is the one
                // whose callsign and office short name match the two boxes; at the first entry the
                // boxes stay as they are, and when nothing matches the last entry is taken.
                case Keys.Left:
                case Keys.Up:
                {
                    if (listDriverParking.Count > 0)
                    {
                        var bFind = false;
                        int index = 0;
                        for (index = 0; index < listDriverParking.Count; index++)
                        {
                            if (
                                (listDriverParking[index].CallsignName == CYVADEX_tb_Callsign.Text)
                                && (listDriverParking[index].Office.ShortName == CYVADEX_tb_Office.Text)
                            )
                            {
                                bFind = true;
                                // The index is moved along with the boxes so that the label
                                // highlighting below marks the newly shown entry.
                                if (index > 0)
                                {
                                    bInitCallsign = true;
                                    CYVADEX_tb_Office.Text = listDriverParking[index - 1].Office.ShortName;
                                    CYVADEX_tb_Office.Tag = listDriverParking[index - 1].Office;
                                    CYVADEX_tb_Callsign.Text = listDriverParking[index - 1].CallsignName;
                                    bInitCallsign = false;
                                    index--;
                                }
                                break;
                            }
                        }
                        if (!bFind)
                        {
                            bInitCallsign = true;
                            CYVADEX_tb_Office.Text = listDriverParking[listDriverParking.Count - 1].Office.ShortName;
                            CYVADEX_tb_Office.Tag = listDriverParking[listDriverParking.Count - 1].Office;
                            CYVADEX_tb_Callsign.Text = listDriverParking[listDriverParking.Count - 1].CallsignName;
                            bInitCallsign = false;
                            index = listDriverParking.Count - 1;
                        }
                        // Only the first five positions have labels: the label whose position
                        // equals the index is drawn sunken, the others flat. For example, with
                        // three entries and the boxes on entry 1, Up shows entry 0 and sinks label
                        // 1; an index of 5 or more sinks none.
                        label_DriverParking1.BorderStyle = (index == 0) ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
                        label_DriverParking2.BorderStyle = (index == 1) ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
                        label_DriverParking3.BorderStyle = (index == 2) ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
                        label_DriverParking4.BorderStyle = (index == 3) ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
                        label_DriverParking5.BorderStyle = (index == 4) ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
                        // The whole callsign is selected so that typing replaces it at once.
                        CYVADEX_tb_Callsign.SelectAll();
                        e.Handled = true;
                    }
                }
                    break;
                // Right and Down step forward the same way: at the last entry the boxes stay, and
                // when nothing matches the first entry is taken.
                case Keys.Right:
                case Keys.Down:
                {
                    if (listDriverParking.Count > 0)
                    {
                        var bFind = false;
                        int index = 0;
                        for (index = 0; index < listDriverParking.Count; index++)
                        {
                            if (
                                (listDriverParking[index].CallsignName == CYVADEX_tb_Callsign.Text)
                                && (listDriverParking[index].Office.ShortName == CYVADEX_tb_Office.Text)
                            )
                            {
                                bFind = true;
                                if (index < (listDriverParking.Count - 1))
                                {
                                    bInitCallsign = true;
                                    CYVADEX_tb_Office.Text = listDriverParking[index + 1].Office.ShortName;
                                    CYVADEX_tb_Office.Tag = listDriverParking[index + 1].Office;
                                    CYVADEX_tb_Callsign.Text = listDriverParking[index + 1].CallsignName;
                                    bInitCallsign = false;
                                    index++;
                                }
                                break;
                            }
                        }
                        if (!bFind)
                        {
                            bInitCallsign = true;
                            CYVADEX_tb_Office.Text = listDriverParking[0].Office.ShortName;
                            CYVADEX_tb_Office.Tag = listDriverParking[0].Office;
                            CYVADEX_tb_Callsign.Text = listDriverParking[0].CallsignName;
                            bInitCallsign = false;
                            index = 0;
                        }
                        label_DriverParking1.BorderStyle = (index == 0) ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
                        label_DriverParking2.BorderStyle = (index == 1) ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
                        label_DriverParking3.BorderStyle = (index == 2) ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
                        label_DriverParking4.BorderStyle = (index == 3) ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
                        label_DriverParking5.BorderStyle = (index == 4) ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
                        CYVADEX_tb_Callsign.SelectAll();
                        e.Handled = true;
                    }
                }
                    break;
            }
        }

        /// <summary>
        /// Runs for a picked driver, from the menu or from the direct one-driver path; the item's
        /// Name holds the staff id, and an empty Name or the Cancel item does nothing. A driver
        /// with a shift gets it set on the order; a driver without one is offered a new shift,
        /// which goes on to the car menu.
        /// </summary>
        void event_cm_DriverShiftItem_Click(object sender, EventArgs e)
        {
            var idSet = (sender as ToolStripMenuItem).Name;
            if (!string.IsNullOrEmpty(idSet) && (idSet != CommonStrings.CANCEL))
            {
                try
                {
                    // An empty result means the driver has no driver shift, which leads to the
                    // else branch further down.
                    string idDsNew = ListDriverShift.get_DriverShiftIdByDriverId(idSet);
                    if (!string.IsNullOrEmpty(idDsNew))
                    {
                        // A driver whose state has the AssignedForOrder flag is already on an
                        // order. The question defaults to No; Yes undoes that shift, takes the id
                        // undo_DriverShift returns, and reloads the orders list, while No returns
                        // with the mode still open.
                        if (
                            (ListStaff.Get().Find(idSet).prpState &
                             EnumDriverState.AssignedForOrder) == EnumDriverState.AssignedForOrder
                        )
                        {
                            if (
                                DialogResult.Yes == MessageBox.Show(this, CommonStrings.SET_DRIVER_QUESTION,
                                    CommonStrings.SET_DRIVER, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2)
                            )
                            {
                                idDsNew = ListDriverShift.undo_DriverShift(idDsNew, true);
                                _List_Orders.RefreshList();
                            }
                            else
                            {
                                return;
                            }
                        }

                        // The shift is looked up again by the id, which may have changed after the
                        // undo; when it is not found, the status warning is skipped and the id is
                        // still used.
                        var newPosition = ListDriverShift.Get().Find(idDsNew);

                        if (newPosition != null)
                        {
                            // For these driver statuses a warning dialog is shown. No keeps the
                            // menus open without ending the mode (the callsign box takes the focus
                            // back: mono gives it to no control when the dialog closes), Yes goes
                            // on, and any other result ends the mode.
                            if (newPosition.DriverStatusId == "2" || newPosition.DriverStatusId == "3" || newPosition.DriverStatusId == "4")
                            {
                                var staffStatus = new Forms.FormSetDriverWarning(ListStaff.Get().Find(idSet));
                                var dialogStatus = staffStatus.ShowDialog();

                                if (dialogStatus == DialogResult.No)
                                {
                                    CYVADEX_tb_Callsign.Focus();
                                    return;
                                }

                                if (dialogStatus != DialogResult.Yes)
                                {
                                    OnEvEndSetDriver(stOrder, true);
                                    return;
                                }
                            }
                        }
                        // action_SetDriver reads the chosen shift id from the callsign box's Tag,
                        // so the Tag must be set before the call.
                        CYVADEX_tb_Callsign.Tag = idDsNew;

                        App._T_Log._MessageDebug(1, "event_cm_DriverShiftItem_Click set_driver");
                        action_SetDriver();

                        // The mode ends after the assignment; the second argument is true only
                        // when the shift id is empty. Errors from action_SetDriver skip this line
                        // and reach the catch blocks below, which end the mode with true.
                        OnEvEndSetDriver(stOrder, (idDsNew.Length == 0));
                    }
                    else
                    {
                        // No shift: the question defaults to Yes. Yes passes the same item, whose
                        // Name is the driver id, to event_cm_DriverItem_Click to choose a car; No
                        // ends the mode.
                        if (
                            DialogResult.Yes == MessageBox.Show(
                                (CommonStrings.SET_DRIVER_SHIFT_Q1 + " " + CYVADEX_tb_Callsign.Text + " " +
                                 CommonStrings.SET_DRIVER_SHIFT_Q2).Trim() + "?",
                                CommonStrings.SET_DRIVER_SHIFT, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1)
                        )
                        {
                            event_cm_DriverItem_Click(sender, e);
                        }
                        else
                        {
                            OnEvEndSetDriver(stOrder, true);
                        }
                    }
                }
                catch (InternalException ex)
                {
                    OnEvEndSetDriver(stOrder, true);
                    // The mode is always ended, but an InternalException is written to the
                    // last-action log only when its Number is below 20000.
                    if (ex.Number < 20000)
                    {
                        App._T_Log._SetLastAction(EnumLogType.Error,
                            "UC_TopInfo::event_cm_DriverShiftItem_Click::ORACLE ERROR::<" + ex.Message + ">");
                    }
                }
                catch (Exception ex)
                {
                    OnEvEndSetDriver(stOrder, true);
                    App._T_Log._SetLastAction(EnumLogType.Error,
                        "UC_TopInfo::event_cm_DriverShiftItem_Click::ERROR::<" + ex.Message + ">");
                }
            }
        }

        /// <summary>
        /// Sets the shift held in the callsign box's Tag on stOrder after a series of checks; each
        /// failed check throws, and some show a message first. It returns silently when the Tag is
        /// not a non-empty string or already equals the order's shift id, so a repeated pick of the
        /// present shift does nothing.
        /// </summary>
        void action_SetDriver()
        {
            if (
                (CYVADEX_tb_Callsign.Tag == null) || !(CYVADEX_tb_Callsign.Tag is string) ||
                string.IsNullOrEmpty((string) CYVADEX_tb_Callsign.Tag) ||
                ((string) CYVADEX_tb_Callsign.Tag == stOrder.DriverShiftId)
            )
            {
                return;
            }
            string idDsNew = (string) CYVADEX_tb_Callsign.Tag;
            try
            {
                DriverShift ds = ListDriverShift.FindDriverShift(idDsNew, 0);
                if (ds == null)
                {
                    throw new Exception(CommonStrings.SET_DRIVER_SHIFT_ERROR_4 + " (" + idDsNew + ")");
                }
                if (ds.Driver == null)
                {
                    throw new Exception(CommonStrings.SET_DRIVER_SHIFT_ERROR_5 + " (" + idDsNew + ")");
                }

                // An order limited to women drivers accepts only a female driver.
                if (stOrder.OnlyWoman && (ds.Driver.Gender != EnumStaffGender.Female))
                {
                    MessageBox.Show(CommonStrings.SET_DRIVER_SHIFT_ERROR_6, CommonStrings.SET_DRIVER_SHIFT,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    throw new Exception(CommonStrings.SET_DRIVER_SHIFT_ERROR_6);
                }

                // A shift whose car is missing or has an empty id is refused.
                var carNew = ListCar.Get().Find(ds.CarId);
                if ((carNew == null) || (carNew.Id.Length == 0))
                {
                    throw new Exception(CommonStrings.SET_DRIVER_SHIFT_ERROR_7 + " (" + idDsNew + ")");
                }

                // The order's car class bits must all be present on the car when the order has a
                // class. For example, an order class of 6 and a car class of 4 give 4 & 6 = 4, not
                // 6, so the car is refused, while a car class of 7 gives 6 and passes. A
                // PreversionGold order also refuses a car with bit 16 set, and a car kind set on
                // the order must match the car's kind.
                if (
                    (
                        (stOrder.CarClassId_() != 0) &&
                        ((carNew.CarClassId_() & stOrder.CarClassId_()) != stOrder.CarClassId_())
                    )
                    ||
                    (
                        (
                            (stOrder.Status == EnumOrderStatus.PreversionGold) &&
                            ((carNew.CarClassId_() & 16) == 16)
                        ) ||
                        (
                            !string.IsNullOrEmpty(stOrder.CarKindId) &&
                            (stOrder.CarKindId != carNew.CarKindId)
                        )
                    )
                )
                {
                    MessageBox.Show(CommonStrings.SET_DRIVER_SHIFT_ERROR_8, CommonStrings.SET_DRIVER_SHIFT,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    throw new Exception(CommonStrings.SET_DRIVER_SHIFT_ERROR_8);
                }

                if (ds.Driver != null)
                {
                    string idOffice = ds.Driver.OfficeId;
                    // The shift's city must be the order's city.
                    if (!ds.IdCity.Equals(stOrder.CityId))
                    {
                        MessageBox.Show(CommonStrings.SET_DRIVER_SHIFT_ERROR_10, CommonStrings.SET_DRIVER_SHIFT,
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        throw new Exception(CommonStrings.SET_DRIVER_SHIFT_ERROR_10);
                    }

                    // When no office delay is found for the driver's office and the order's
                    // service type, a new OfficeDelay with its default values is used instead.
                    var od = _List_Orders.GetAdvanceOrderDelay(idOffice, ((int) stOrder.ServiceType).ToString(), stOrder) ??
                        new OfficeDelay();
                    DateTime dtAgap1;
                    // The driver may take the order only once the base time, plus GoldDelay in
                    // milliseconds, plus the office OrderDelay in seconds, has passed on the
                    // database clock. The base time is TimeToBuy for the driver's organization on
                    // a PreversionGold order and TimeAccept otherwise. For example, TimeAccept
                    // 12:00:00, GoldDelay 30000 and OrderDelay 60 give 12:01:30, so at 12:01:00
                    // the driver is refused.
                    if (stOrder.Status == EnumOrderStatus.PreversionGold)
                    {
                        dtAgap1 = stOrder.TimeToBuy(ds.Driver.OrganizationId);
                        dtAgap1 = dtAgap1.AddMilliseconds(stOrder.GoldDelay);
                        if (dtAgap1.AddSeconds(od.OrderDelay) > Clock.DBDateTime)
                        {
                            MessageBox.Show(CommonStrings.SET_DRIVER_SHIFT_ERROR_9,
                                CommonStrings.SET_DRIVER_SHIFT, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            throw new Exception(CommonStrings.SET_DRIVER_SHIFT_ERROR_9);
                        }
                    }
                    else
                    {
                        dtAgap1 = stOrder.TimeAccept;
                        dtAgap1 = dtAgap1.AddMilliseconds(stOrder.GoldDelay);
                        if (dtAgap1.AddSeconds(od.OrderDelay) > Clock.DBDateTime)
                        {
                            MessageBox.Show(CommonStrings.SET_DRIVER_SHIFT_ERROR_9,
                                CommonStrings.SET_DRIVER_SHIFT, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            throw new Exception(CommonStrings.SET_DRIVER_SHIFT_ERROR_9);
                        }
                    }
                }

                // An order that already has a driver gets a reassignment. So does an order with
                // only a callsign when more than 35 is returned by getRemainderTime_minut; any
                // other order gets a first assignment that passes its ChangeFlag along.
                if (stOrder.IsSetDriver)
                {
                    UC_OrdersList.action_ReSetDriver(stOrder, idDsNew);
                }
                else
                {
                    if (stOrder.IsSetCallsign && (stOrder.getRemainderTime_minut() > 35))
                    {
                        UC_OrdersList.action_ReSetDriver(stOrder, idDsNew);
                    }
                    else
                    {
                        App._T_Log._MessageDebug(1, "action_SetDriver() set_driver");
                        UC_OrdersList.action_SetDriver(stOrder, idDsNew, stOrder.ChangeFlag, "", "", false);
                    }
                }

                // The order is read back from the list after the change and shown as a clone in
                // view mode; when it is no longer in the list, the panel is left as it is.
                Order order = _List_Orders.Find(stOrder.Id);
                if (order == null)
                    return;

                order = order.Clone();
                init_forExistOrder(order, Forms._ET_MainFormMode.ViewOrders);
            }
            catch (InternalException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new Exception("UC_TopInfo::action_SetDriver::" + ex.Message);
            }
        }

        /// <summary>
        /// Builds the car menu for a driver who is about to open a shift; the item's Name holds the
        /// driver id, and an empty id or Cancel does nothing. When the driver has exactly one car
        /// entry, it is taken at once without showing the menu.
        /// </summary>
        void event_cm_DriverItem_Click(object sender, EventArgs e)
        {
            try
            {
                string driverId = ((ToolStripMenuItem) sender).Name;
                if (!string.IsNullOrEmpty(driverId) && (driverId != CommonStrings.CANCEL))
                {
                    List<EST_BASE> lDriverCars = ListDriverCar.getDriverCar(driverId, "");

                    if ((driverId != null) && (driverId.Length > 0))
                    {
                        Staff staffCur = ListStaff.Get().Find(driverId);
                        // For staff that IsWithoutCar_ marks, every car with the
                        // Classes_WithoutCar property is added in fleet number order, unless the
                        // driver's car list already holds an equal driver-car entry.
                        if (staffCur.IsWithoutCar_())
                        {
                            List<Car> lCars = ListCar.FindAll(EnumCarProperties.Classes_WithoutCar, true);
                            lCars.Sort(ListCar.CompareCarByFleetNumber);
                            foreach (Car car in lCars)
                            {
                                var dcNew = new DriverCar();
                                dcNew.DriverId = driverId;
                                dcNew.CarId = car.Id;

                                var bFind = false;
                                foreach (DriverCar dc in lDriverCars)
                                {
                                    if (dc == dcNew)
                                    {
                                        bFind = true;
                                        break;
                                    }
                                }

                                if (!bFind)
                                {
                                    lDriverCars.Add(dcNew);
                                }
                            }
                        }
                    }

                    ToolStripMenuItem carItem = null;
                    // With no car at all, an error is shown and no menu opens, and the set-driver
                    // mode stays open.
                    if (lDriverCars.Count == 0)
                    {
                        MessageBox.Show(CommonStrings.SET_DRIVER_SHIFT_ERROR_7, CommonStrings.SET_DRIVER_SHIFT,
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        var cm_Car = new CYVADEX_ContextMenuStrip();
                        // Closing the car menu any way other than an item click ends the
                        // set-driver mode (see context_menu_Closed).
                        cm_Car.Closed += context_menu_Closed;
                        cm_Car.KeyUp += cm_Car_KeyUp;

                        var bOnShift = false;
                        int iCmHeight = 0;
                        foreach (DriverCar dc in lDriverCars)
                        {
                            carItem = new CYVADEX_ToolStripMenuItem();
                            try
                            {
                                var car = ListCar.Get().Find(dc.CarId);
                                // A car id that ListCar cannot find is skipped entirely: no item
                                // is added for it, and it is left out of the height count.
                                if (car == null)
                                {
                                    continue;
                                }
                                carItem.Text =
                                    $"{car.FleetNumber} {((car.Model == null) ? "" : car.Model.ShortName) + " " + car.CarColorShortName} /{car.RegnumFrendly}/";

                                // Cars already on shift are coloured red and hidden until "All
                                // cars" is picked; free cars are yellow, visible, and counted for
                                // the menu height.
                                var bIsOnShift = car.IsOnShift;
                                carItem.BackColor = bIsOnShift ? Color.Red : Color.Yellow;
                                carItem.Visible = !bIsOnShift;
                                if (bIsOnShift)
                                    bOnShift = true;
                                else
                                    iCmHeight++;
                            }
                            catch (Exception ex)
                            {
                                App._T_Log._SetLastAction(EnumLogType.Error,
                                    "UC_TopInfo::event_cm_DriverItem_Click:CP1:<" + ex.Message + ">");
                            }
                            // When building the text throws, the error is logged and the item is
                            // still added, with the car id as its Name and the driver id in its
                            // Tag for event_cm_CarItem_Click.
                            carItem.Name = dc.CarId;
                            carItem.Enabled = true;
                            carItem.Click += event_cm_CarItem_Click;
                            carItem.Tag = driverId;

                            // The driver's default car is drawn bold when the font allows it and
                            // inserted at the top, so it is the one selected when the menu opens.
                            if (dc.IsDefault)
                            {
                                if (carItem.Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
                                {
                                    carItem.Font = new Font(carItem.Font, FontStyle.Bold);
                                }

                                cm_Car.Items.Insert(0, carItem);
                            }
                            else
                            {
                                cm_Car.Items.Add(carItem);
                            }
                        }

                        // This test counts the driver's car entries, not the menu items. With one
                        // entry, the top item is clicked in code, even if that car is on shift and
                        // its item is hidden.
                        if (lDriverCars.Count == 1)
                        {
                            event_cm_CarItem_Click(cm_Car.Items[0], EventArgs.Empty);
                        }
                        else
                        {
                            // When some car was hidden, an "All cars" item is added at the end and
                            // counted, so the hidden cars can be brought in.
                            if (bOnShift)
                            {
                                carItem = new ToolStripMenuItem();
                                carItem.Text = CommonStrings.ALL_CARS + " >>>";
                                carItem.Name = CommonStrings.ALL_CARS;
                                carItem.Enabled = true;
                                carItem.Click += event_cm_CarItem_Click;

                                cm_Car.Items.Add(carItem);
                                iCmHeight++;
                            }

                            // AutoSize is turned off and the height is 22 per counted item plus 5.
                            // For example, three free cars plus "All cars" give 22 * 4 + 5 = 93;
                            // hidden items take no room.
                            cm_Car.AutoSize = false;
                            cm_Car.Height = (22*iCmHeight) + 5;

                            cm_Car.Show(CYVADEX_tb_Callsign, 0, CYVADEX_tb_Callsign.Height);
                            cm_Car.Items[0].Select();
                        }
                    }
                }
            }
            catch (InternalException ex)
            {
                if (ex.Number < 20000)
                {
                    App._T_Log._SetLastAction(EnumLogType.Error,
                        "UC_TopInfo::event_cm_DriverItem_Click::ORACLE ERROR::<" + ex.Message + ">");
                }
            }
            catch (Exception ex)
            {
                App._T_Log._SetLastAction(EnumLogType.Error,
                    "UC_TopInfo::event_cm_DriverItem_Click::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Attached to the car menu's KeyUp event; its body is empty.
        /// </summary>
        void cm_Car_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Shared by the car menus: any close reason other than ItemClicked, such as a key or a
        /// click outside, ends the set-driver mode. Picking "All cars" counts as an item click, so
        /// the mode stays open while the menu is shown again.
        /// </summary>
        void context_menu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (e.CloseReason != ToolStripDropDownCloseReason.ItemClicked)
            {
                OnEvEndSetDriver(stOrder, true);
            }
        }

        /// <summary>
        /// Takes a pick from the car menu. "All cars" reopens the same menu with every car visible;
        /// any other item opens a shift for the driver held in the item's Tag with the car named by
        /// the item.
        /// </summary>
        void event_cm_CarItem_Click(object sender, EventArgs e)
        {
            var cm_Car = (ContextMenuStrip) ((ToolStripMenuItem) sender).Owner;
            // The "All cars" item has no Tag, so driverId is null for it; it is only used in the
            // branch that starts a shift.
            string driverId = (string) ((ToolStripMenuItem) sender).Tag;

            var carId = ((ToolStripMenuItem) sender).Name;
            if (carId == CommonStrings.ALL_CARS)
            {
                int iCmHeight = 0;
                foreach (
                    ToolStripMenuItem itemCm in
                        cm_Car.Items.Cast<ToolStripMenuItem>().Where(item => !item.Visible))
                {
                    itemCm.Visible = true;
                    iCmHeight++;
                }
                ((ToolStripMenuItem) sender).Visible = false;
                // Every car item is now shown and the "All cars" item is hidden just above, so the
                // height counts all items but that one.
                iCmHeight = cm_Car.Items.Count - 1;
                // Only when a car item is left does the menu get a new height from the same
                // formula and open again under the callsign box, with its first item selected.
                if (iCmHeight > 0)
                {
                    cm_Car.Height = (22*iCmHeight) + 5;
                    cm_Car.Show(CYVADEX_tb_Callsign, 0, CYVADEX_tb_Callsign.Height);
                    cm_Car.Items[0].Select();
                }
            }
            else if (!string.IsNullOrEmpty(carId))
            {
                // A car item with an empty Name starts nothing; otherwise the driver id and car id
                // go to BeginDriverShift.
                BeginDriverShift(driverId, carId, false);
            }
        }

        #endregion ***

    }
}
