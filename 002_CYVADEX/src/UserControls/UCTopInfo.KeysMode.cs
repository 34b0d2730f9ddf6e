/*
 * Handles keyboard commands, reports validation errors and switches modes for the order-entry
 * control. action_KeyDown takes each key. It forwards some function keys to the main form's
 * OrderTake, moves focus through the client fields and cycles combo-box selections. Escape closes
 * an open drop-down or cancels, and arrows, Tab and Return move between fields or end the choice.
 * get_Order commits any pending input before handing out the shared stOrder. TrySetFocusToError
 * and setFocus take the user to a flagged field. SetMode first runs exit steps for the old mode,
 * then sets up the new one and stores it in etMode last, so a failed change keeps the old state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Net.NetworkInformation;

using cyvadex.core.Data;
using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

using CYVADEX.Forms;
using CYVADEX.ESTControls;
using LocalizationStrings;

namespace CYVADEX.UserControls
{
  /// <summary>
  /// Компонент ввода инф
  /// </summary>
  public partial class UCTopInfo : UserControl
  {
    #region Keyboards

    /// <summary>
    /// Every case chooses its own boolean result, which goes back to the caller. Keys with no case,
    /// and forwarded keys the main form does not accept, fall through to the final false.
    /// </summary>
    public bool action_KeyDown(KeyEventArgs e)
    {
      Control c = this.ActiveControl; 
      // c is the direct active child of this control, while g follows nested container controls
      // down to the innermost focused control. The price and office-call checks below need that
      // innermost control.
      Control g = c;
      while (g as IContainerControl != null)
      {
        g = (g as IContainerControl).ActiveControl;
      }

      switch (e.KeyCode)
      {
        case Keys.F1:
          // The top-level form must be exactly FMain; a form of any other type, including a
          // derived one, gives null, and the key falls through to return false.
          FMain mmMain = (this.TopLevelControl == null || this.TopLevelControl.GetType() != typeof(FMain)) ? null : ((FMain)this.TopLevelControl);
          if (mmMain != null)
          {
            // F1, F5, F6 and F7 are handled the same way: the main form's OrderTake gets the key
            // first, and only its true result ends handling here.
            bool fRes = mmMain.OrderTake.action_KeyDown(e);
            if (fRes)
              return true;
          }
          break;
        case Keys.F2:
          // When the organization combo is disabled, F2 still returns true and does nothing.
          if (CYVADEX_cb_Organization.Enabled)
          {
            // F2 on the already focused combo moves to the next item if the combo is editable and
            // returns false; otherwise it focuses the combo, reloads tariffs for the order's phone
            // and office organization, and preselects object id "1" before opening the list.
            if (CYVADEX_cb_Organization.Focused)
            {
              if (!CYVADEX_cb_Organization.ReadOnly)
                CYVADEX_cb_Organization.SelectNextItemIndex();
              return false;
            }
            if (!CYVADEX_cb_Organization.ReadOnly)
            {
              CYVADEX_cb_Organization.Focus();
              this.Init_Tariff(stOrder.Phone, "", stOrder.OfficeCall == null ? "" : stOrder.OfficeCall.OrganizationId);
              if (CYVADEX_cb_Organization.SelectByObjectId("1")) // Основной тариф
              {
                CYVADEX_cb_Organization.DroppedDown = true;
              }
            }
          }
          return true;
        case Keys.F3:
          // F3 acts only when all six client fields are enabled. Otherwise it returns false and
          // focus stays where it is.
          if (
            !this.CYVADEX_tb_CustomerLastName.Enabled
            || !this.CYVADEX_tb_CustomerFirstName.Enabled
            || !this.CYVADEX_tb_CustomerMiddleName.Enabled
            || !this.CYVADEX_dp_ClientBirthDate.Enabled
            || !this.CYVADEX_cb_Gender.Enabled
            || !this.CYVADEX_tb_Email.Enabled
            )
            return false;
          //
          if (CYVADEX_tb_CustomerLastName.Focused)
          {
            // F3 goes from last name to first name, middle name, birth date, gender (opened) and
            // email. On email it returns false. From any field outside this chain it starts again
            // at last name.
            CYVADEX_tb_CustomerFirstName.Focus();
          }
          else if (CYVADEX_tb_CustomerFirstName.Focused)
          {
            CYVADEX_tb_CustomerMiddleName.Focus();
          }
          else if (CYVADEX_tb_CustomerMiddleName.Focused)
          {
            CYVADEX_dp_ClientBirthDate.Focus();
          }
          else if (CYVADEX_dp_ClientBirthDate.Focused)
          {
            CYVADEX_cb_Gender.Focus();
            CYVADEX_cb_Gender.DroppedDown = true;
          }
          else if (CYVADEX_cb_Gender.Focused)
          {
            CYVADEX_tb_Email.Focus();
          }
          else if (CYVADEX_tb_Email.Focused)
          {
            return false;
          }
          else
          {
            CYVADEX_tb_CustomerLastName.Focus();
          }
          return true;
        case Keys.F5:
          FMain mmMainF5 = (this.TopLevelControl == null || this.TopLevelControl.GetType() != typeof(FMain)) ? null : ((FMain)this.TopLevelControl);
          if (mmMainF5 != null)
          {
            bool fRes = mmMainF5.OrderTake.action_KeyDown(e);
            if (fRes)
              return true;
          }
          break;
        case Keys.F6:
          FMain mmMainF6 = (this.TopLevelControl == null || this.TopLevelControl.GetType() != typeof(FMain)) ? null : ((FMain)this.TopLevelControl);
          if (mmMainF6 != null)
          {
            bool fRes = mmMainF6.OrderTake.action_KeyDown(e);
            if (fRes)
              return true;
          }
          break;
        case Keys.F7:
          FMain mmMainF7 = (this.TopLevelControl == null || this.TopLevelControl.GetType() != typeof(FMain)) ? null : ((FMain)this.TopLevelControl);
          if (mmMainF7 != null)
          {
            bool fRes = mmMainF7.OrderTake.action_KeyDown(e);
            if (fRes)
              return true;
          }
          break;
        case Keys.F10:
          if (comboBox_OfficeCall.Visible)
            if (comboBox_OfficeCall.Items.Count > 0)
            {
              // F10 moves the office-call selection forward and wraps around: with 3 items, index
              // 2 goes back to 0. Index -1 (nothing selected) moves to 0.
              if (comboBox_OfficeCall.SelectedIndex < (comboBox_OfficeCall.Items.Count - 1))
                comboBox_OfficeCall.SelectedIndex++;
              else
                comboBox_OfficeCall.SelectedIndex = 0;
            }
          return true;
        case Keys.F11:
          if (CYVADEX_cb_City.Visible)
          {
            // F11 steps the city only while it is shown as a text box, and it completes the choice
            // at once without focusing the field.
            if (CYVADEX_cb_City.ViewType == _ET_BralaFenViewType.AsTextBox)
            {
              CYVADEX_cb_City.SelectNextItemIndex();
              cyvadex_Control_ChoiceComplete(CYVADEX_cb_City, false);
            }
          }
          return true;
        case Keys.F8:
        case Keys.F9:
          // F8, F9 and Insert commit the price only when the innermost focused control is the
          // price box; the key is taken as handled either way.
          if (g == CYVADEX_tb_Price)
            cyvadex_Control_ChoiceComplete(c, false);
          return true;
        case Keys.Escape:
          if (c == null)
            return false;
          // Any non-BralaFen focus is replaced with the result of FindFocused, which may
          // return null.
          if (c.GetType() != typeof(BralaFen))
            c = CYVADEX.App._T_Options.FindFocused(this);
          // FindFocused may have replaced c, so c is checked for null a second time.
          if (c == null)
            return false;
          // The type checks below match exact types, so a subclass of BralaFen or ComboBox falls
          // into the last branch.
          if (c.GetType() == typeof(BralaFen))
          {
            // The first Escape closes an open list. A second Escape on the gender, organization or
            // city combo cancels.
            if (((BralaFen)c).DroppedDown)
              ((BralaFen)c).DroppedDown = false;
            else if (c == CYVADEX_cb_Gender || c == CYVADEX_cb_Organization || c == CYVADEX_cb_City)
              OnCancel();
          }
          else if (c.GetType() == typeof(ComboBox))
          {
            if (((ComboBox)c).DroppedDown)
              ((ComboBox)c).DroppedDown = false;
            else if (c == comboBox_OfficeCall)
              OnCancel();
          }
          else
          {
            if (c == CYVADEX_tb_PhoneNum ||
                c == CYVADEX_tb_CustomerFirstName ||
                c == CYVADEX_tb_CustomerMiddleName ||
                c == CYVADEX_tb_CustomerLastName ||
                c == CYVADEX_dp_ClientBirthDate ||
                c == CYVADEX_tb_Email ||
                c == CYVADEX_tb_Price)
            {
              // Escape on one of the listed text fields cancels only in the edit, take and copy
              // modes.
              if (Mode == _ET_MainFormMode.EditOrder || Mode == _ET_MainFormMode.TakeOrder || Mode == _ET_MainFormMode.CopyOrder)
                OnCancel();
            }
            // Any EST_TextBox whose text equals the birth-date field's text also cancels, whatever
            // the mode.
            if ((c is EST_TextBox) && ((c as EST_TextBox).Text == CYVADEX_dp_ClientBirthDate.Text))
              OnCancel();
          }
          return true;
        case Keys.Down:
          // Alt with an arrow is taken as handled and does nothing.
          if (e.Alt)
            return true;
          // Returning false on these combos leaves the arrow key unhandled here, so it does not
          // move focus to another field.
          if (g == comboBox_OfficeCall)
            return false;
          if (c == CYVADEX_cb_Gender)
            return false;
          if (c == CYVADEX_cb_City)
            return false;
          else if (c == CYVADEX_cb_Organization)
            return false;
          // SelectNextControl moves forward through tab stops and nested children without
          // wrapping. When no next control exists, the choice is completed instead.
          if (!SelectNextControl(c, true, true, true, false))
          {
            OnChoiceComplete();
            return true;
          }
          return false;
        case Keys.Up:
          if (e.Alt)
            return true;
          if (g == comboBox_OfficeCall)
            return false;
          if (c == CYVADEX_cb_Gender)
            return false;
          if (c == CYVADEX_cb_City)
            return false;
          else if (c == CYVADEX_cb_Organization)
            return false;
          // Same as Down but moving backwards; at the first tab stop the choice is completed.
          if (!SelectNextControl(c, false, true, true, false))
          {
            OnChoiceComplete();
            return true;
          }
          return false;
        case Keys.Tab:
        case Keys.Return:
          // For the office-call combo, a selected office sends focus to the phone field. If Focus
          // fails, ActiveControl is set directly. With nothing selected, the list is opened.
          if (c == comboBox_OfficeCall)
          {
            //показ тарифов по выбранному телефону в оффисе
            e.Handled = true;
            if (comboBox_OfficeCall.SelectedItem != null)
            {
              if (!CYVADEX_tb_PhoneNum.Focus())
                ActiveControl = CYVADEX_tb_PhoneNum;
            }
            else if (!comboBox_OfficeCall.DroppedDown)
            {
              comboBox_OfficeCall.DroppedDown = true;
            }
          }
          else if (etMode != _ET_MainFormMode.EditOrder && etMode != _ET_MainFormMode.TakeOrder && etMode != _ET_MainFormMode.CopyOrder)
          {
            e.Handled = true;
            OnOrderFilterInit();
          }
          else if (!SelectNextControl(c, true, true, true, false))
          {
            OnChoiceComplete();
          }
          else if (c is EST_TextBox)
          {
            EST_TextBox tb = c as EST_TextBox;
            if (tb == CYVADEX_tb_CustomerLastName || 
                tb == CYVADEX_tb_CustomerFirstName || 
                tb == CYVADEX_tb_CustomerMiddleName || 
                tb == CYVADEX_tb_Email || 
                tb == CYVADEX_tb_PhoneNum)
            {
              OnChoiceComplete();
            }
          }
          else if (c is BralaFen)
          {
            BralaFen cb = c as BralaFen;
            if (cb == CYVADEX_cb_City || 
                cb == CYVADEX_cb_Gender || 
                cb == CYVADEX_cb_Organization)
            {
              OnChoiceComplete();
            }
          }
          // Tab and Return are always reported as handled.
          return true;
        case Keys.Insert:
          if (g == CYVADEX_tb_Price)
            cyvadex_Control_ChoiceComplete(c, false);
          return true;
      }
      return false;
    }
    #endregion


    /// <summary>
    /// Получить ордер. Метод должен быть вызван непосредственно перед операциями с серверной базой для получения актуальных данных.
    /// </summary>
    public Order get_Order()
    {
      // A focused control whose type is in the same namespace as EST_TextBox may hold uncommitted
      // input. It is committed with the true flag before the order is returned.
      if (ActiveControl != null)
      {
        if (ActiveControl.GetType().Namespace == typeof(EST_TextBox).Namespace)
        {
          cyvadex_Control_ChoiceComplete(ActiveControl, true);
        }
      }
      // The shared stOrder field itself is returned, so the caller sees later edits made through
      // this control.
      return stOrder;
    }

    /// <summary>
    /// Отображает первую ошибку
    /// </summary>
    /// <returns>true - фокус установлен на поле с ошибкой</returns>
    public bool TrySetFocusToError(ChangeOrderFlag _stOrderFlag)
    {
      // The flags are checked in a fixed order: phone, office call, last, first and middle name,
      // birth date, then tariff. Only the first set flag gets focus and the yellow highlight, even
      // if several are set.
      if (_stOrderFlag.IsSetFlag(1024L))
      {
        setFocus(_ET_OrderInfoControls.PhoneNumber, true);
        return true;
      }
      if (_stOrderFlag.IsSetFlag(16777216L))
      {
        setFocus(_ET_OrderInfoControls.OfficeCall, true);
        return true;
      }
      if (_stOrderFlag.IsSetFlag(9007199254740992L))
      {
        setFocus(_ET_OrderInfoControls.PhoneClientLastName, true);
        return true;
      }
      if (_stOrderFlag.IsSetFlag(18014398509481984L))
      {
        setFocus(_ET_OrderInfoControls.PhoneClientFirstName, true);
        return true;
      }
      if (_stOrderFlag.IsSetFlag(36028797018963968L))
      {
        setFocus(_ET_OrderInfoControls.PhoneClientMiddleName, true);
        return true;
      }
      if (_stOrderFlag.IsSetFlag(2251799813685248L))
      {
        setFocus(_ET_OrderInfoControls.PhoneClientBirthDate, true);
        return true;
      }
      if (_stOrderFlag.IsSetFlag(16384L))
      {
        setFocus(_ET_OrderInfoControls.Tariff, true);
        return true;
      }
      return false;
    }

    public void setFocus(_ET_OrderInfoControls _etControl)
    {
      setFocus(_etControl, false);
    }

    /// <summary>
    /// The target is chosen by a lookup from the enum to a control. _bFlash paints it yellow. After
    /// focusing, the office-call and tariff combos open their lists and the price box selects its
    /// text so typing replaces it.
    /// </summary>
    public void setFocus(_ET_OrderInfoControls _etControl,bool _bFlash)
    {
      Control cFocused = null;
      switch (_etControl)
      {
        case _ET_OrderInfoControls.PhoneNumber:
          cFocused = CYVADEX_tb_PhoneNum;
          break;
        case _ET_OrderInfoControls.OfficeCall:
          cFocused = comboBox_OfficeCall;
          break;
        case _ET_OrderInfoControls.Tariff:
          cFocused = CYVADEX_cb_Organization;
          break;
        case _ET_OrderInfoControls.PaySum:
          cFocused = CYVADEX_tb_Price;
          break;
        case _ET_OrderInfoControls.PhoneClientLastName:
          cFocused = CYVADEX_tb_CustomerLastName;
          break;
        case _ET_OrderInfoControls.PhoneClientFirstName:
          cFocused = CYVADEX_tb_CustomerFirstName;
          break;
        case _ET_OrderInfoControls.PhoneClientMiddleName:
          cFocused = CYVADEX_tb_CustomerMiddleName;
          break;
        case _ET_OrderInfoControls.PhoneClientEmail:
          cFocused = CYVADEX_tb_Email;
          break;
        case _ET_OrderInfoControls.PhoneClientBirthDate:
          cFocused = CYVADEX_dp_ClientBirthDate;
          break;
      }
      if (_bFlash)
        cFocused.BackColor = Color.Yellow;
      cFocused.Focus();
      switch (_etControl)
      {
        case _ET_OrderInfoControls.OfficeCall:
          comboBox_OfficeCall.DroppedDown = true;
          break;
        case _ET_OrderInfoControls.Tariff:
          CYVADEX_cb_Organization.DroppedDown = true;
          break;
        case _ET_OrderInfoControls.PaySum:
          CYVADEX_tb_Price.SelectAll();
          break;
      }
    }

    public void setESTControlColor_warning(Control _cControl)
    {
      _cControl.BackColor = Color.Yellow;
    }



    #region Метод смены режима

    /// <summary>
    /// // Метод смены режима
    /// </summary>
    /// <param name="_etMode">Новый режим</param>
    /// <param name="_object">При смене режима связанный с ним объект</param>
    public bool SetMode(_ET_MainFormMode _etMode, object _object = null)
    {
      // A request for the current mode is refused with false. The exceptions are the three view
      // modes, which can be entered again to load another order.
      if (Mode == _etMode && Mode != _ET_MainFormMode.ViewFilterOrders && Mode != _ET_MainFormMode.ViewExtFilterOrders && Mode != _ET_MainFormMode.ViewOrders)
        return false;
      CYVADEX_tb_Email.BackColor = Color.White;
      // This switch runs on the old mode, before anything changes. It holds exit steps for the
      // mode being left.
      switch (Mode)
      {
        case _ET_MainFormMode.ViewOrders:
        case _ET_MainFormMode.TakeOrder:
        case _ET_MainFormMode.EditOrder:
        case _ET_MainFormMode.ViewFilterOrders:
        case _ET_MainFormMode.ViewExtFilterOrders:
        case _ET_MainFormMode.SetCallsign:
        case _ET_MainFormMode.CopyOrder:
          // From take, edit or copy, a request whose combined enum bits equal TakeOrder |
          // EditOrder is logged and refused, and the mode stays as it was.
          if ((Mode == _ET_MainFormMode.TakeOrder || Mode == _ET_MainFormMode.EditOrder || Mode == _ET_MainFormMode.CopyOrder) && (Mode | _etMode) == (_ET_MainFormMode.TakeOrder | _ET_MainFormMode.EditOrder))
          {
            CYVADEX.App._T_Log._MessageError("UC_TopInfo::SetMode::Illegal mode changing::" + Mode.ToString() + " and " + _etMode.ToString());
            return false;
          }
          // Leaving SetCallsign for any other mode ends the driver-setting step for the current
          // order first.
          if (Mode == _ET_MainFormMode.SetCallsign && _etMode != _ET_MainFormMode.SetCallsign)
            OnEvEndSetDriver(stOrder, true);
          break;
      }
      try
      {
        // od is null when _object is not an Order. The phone patterns and every init call below
        // get it as is.
        Order od = _object as Order;
        PopulatePhoneNumberPatterns(od);
        switch (_etMode)
        {
          #region Смотреть существующие
          case _ET_MainFormMode.ViewOrders:
            SetTextHits(false);
            // This test is on _object, not on od. Without an object, the order list tab is shown,
            // the bad-story tab hidden, and the order, call context and fields cleared.
            if (_object != null)
            {
              init_forExistOrder(od, _etMode);
            }
            else
            {
              tcLeft_Show(EnumOrderInfoPageTypeLeft.OrderList);
              tcLeft_Hide(EnumOrderInfoPageTypeLeft.BadStory);
              stOrder = null;
              CallContext = null;
              Clear();
            }
            // The left and right tab selections are reset only when their freeze options are off,
            // so a frozen page stays where the user left it.
            if (!this.Left_FreezPage && LeftSelectedTab != EnumOrderInfoPageTypeLeft.Order)
              LeftSelectedTab = EnumOrderInfoPageTypeLeft.Order;
            if (!cB_FreezPage_Right.Checked && RightSelectedTab != _ET_OrderInfoPageType_Right.Addition)
              RightSelectedTab = _ET_OrderInfoPageType_Right.Addition;
            // Viewing makes the organization a read-only text-box view and locks the name fields.
            CYVADEX_cb_Organization.ReadOnly = true;
            CYVADEX_cb_Organization.ViewType = _ET_BralaFenViewType.AsTextBox;
            CYVADEX_tb_CustomerFirstName.ReadOnly = true;
            CYVADEX_tb_CustomerMiddleName.ReadOnly = true;
            CYVADEX_tb_CustomerLastName.ReadOnly = true;
            SetClientPropsLayoutLimited();
            break;
          #endregion
          #region Смотреть существующие из общего фильтра
          case _ET_MainFormMode.ViewFilterOrders:
            SetTextHits(false);
            if (od != null)
              init_forExistOrder(od, _etMode);
            CYVADEX_cb_Organization.ReadOnly = true;
            CYVADEX_cb_Organization.ViewType = _ET_BralaFenViewType.AsTextBox;
            CYVADEX_tb_CustomerFirstName.ReadOnly = true;
            CYVADEX_tb_CustomerMiddleName.ReadOnly = true;
            CYVADEX_tb_CustomerLastName.ReadOnly = true;
            SetClientPropsLayoutLimited();
            // The filtered view also clears the phone field and its tooltip, unlike the plain
            // view.
            CYVADEX_tb_PhoneNum.Text = "";
            toolTipMgr.SetToolTip(CYVADEX_tb_PhoneNum, "");
            break;
          #endregion
          #region Создание новых или копирование существующего
          case _ET_MainFormMode.TakeOrder:
          case _ET_MainFormMode.CopyOrder:
            SetTextHits(true);
            // Taking a new order and copying one share the setup. init_forNewOrder gets the mode
            // so it can tell the two apart.
            init_forNewOrder(od, _etMode);
            CYVADEX_tb_CustomerFirstName.ReadOnly = false;
            CYVADEX_tb_CustomerMiddleName.ReadOnly = false;
            CYVADEX_tb_CustomerLastName.ReadOnly = false;
            SetClientPropsLayoutExpanded();
            CYVADEX_tb_Price.ReadOnly = false;
            break;
          #endregion
          #region Редактирование существующих
          case _ET_MainFormMode.EditOrder:
            SetTextHits(true);
            CYVADEX_cb_City.TextHint = CommonStrings.CITY;
            init_forExistOrder(od, _etMode);
            // The bad-story page counts as present only while it has a parent. When it has none,
            // the order list is selected.
            if (this.tp_BadStory.Parent == null)
              LeftSelectedTab = EnumOrderInfoPageTypeLeft.OrderList;
            else
              LeftSelectedTab = EnumOrderInfoPageTypeLeft.BadStory;
            // ВНИМАНИЕ: Сначала необходимо провести смену мода специально для смены значений у компонентов
            Boolean bNotSupervised = string.IsNullOrEmpty(stOrder.OrganizationSellerId) || cyvadex.core.Storages.ListOrganization.IsSupervised(stOrder.OrganizationSellerId);
            bNotSupervised &= stOrder.Status == EnumOrderStatus.Accepted || stOrder.Status == EnumOrderStatus.EnumActive || stOrder.Status == EnumOrderStatus.AcceptedAdvance || stOrder.Status == EnumOrderStatus.AcceptedAdvance;
            // The organization combo is both editable and enabled only when the flag is still
            // true; otherwise it is locked and disabled.
            CYVADEX_cb_Organization.ReadOnly = !bNotSupervised;
            CYVADEX_cb_Organization.Enabled = bNotSupervised;
            CYVADEX_cb_Organization.ViewType = _ET_BralaFenViewType.Standart;
            CYVADEX_tb_CustomerFirstName.ReadOnly = false;
            CYVADEX_tb_CustomerMiddleName.ReadOnly = false;
            CYVADEX_tb_CustomerLastName.ReadOnly = false;
            SetClientPropsLayoutExpanded();
            CYVADEX_tb_Price.ReadOnly = false;
            // The price box starts empty in edit mode, and SetPriceTextHint fills in its hint.
            CYVADEX_tb_Price.Text = "";
            SetPriceTextHint();
            break;
          #endregion
          #region Списание или установка позывного
          case _ET_MainFormMode.SellOrder:
          case _ET_MainFormMode.SetCallsign:
            SetTextHits(false);
            RightSelectedTab = _ET_OrderInfoPageType_Right.Addition;
            CYVADEX_tb_Callsign.ReadOnly = false;
            // If the callsign field cannot take focus, an error is logged, the field is locked
            // again and setup stops here. etMode is still set to the new mode after the switch.
            if (!CYVADEX_tb_Callsign.Focus())
            {
              CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, CommonStrings.SET_DRIVER_SHIFT_ERROR_1);
              CYVADEX_tb_Callsign.ReadOnly = true;
              break;
            }
            bSetDriverWorking = true;
            // The passed object becomes the shared order. A null or non-Order object stops setup
            // after bSetDriverWorking has already been set.
            stOrder = od;
            if (stOrder == null)
              break;
            CYVADEX_tb_Callsign.ReadOnly = false;
            // Yellow marks setting a callsign and lime marks the sell mode.
            CYVADEX_tb_Callsign.BackColor = _etMode == _ET_MainFormMode.SetCallsign ? Color.Yellow : Color.Lime;
            CYVADEX_tb_Callsign.SelectAll();
            // Покажем какие позывные есть в наличии
            if (_etMode == _ET_MainFormMode.SetCallsign && listDriverParking.Count > 0)
            {
              // At most five parking entries are shown, one per label. For index 5 and beyond, the
              // default branch sets i to the count, which ends the loop.
              int i = 0;
              while (i < listDriverParking.Count)
              {
                Control c;
                switch (i)
                {
                  case 0:
                    c = label_DriverParking1;
                    break;
                  case 1:
                    c = label_DriverParking2;
                    break;
                  case 2:
                    c = label_DriverParking3;
                    break;
                  case 3:
                    c = label_DriverParking4;
                    break;
                  case 4:
                    c = label_DriverParking5;
                    break;
                  default:
                    i = listDriverParking.Count;
                    continue; // выбываем из цикла
                }
                c.Text = "";
                // The office short name is put before the callsign only when the list is not
                // limited to the own office.
                if (!_List_Orders.OwnOffice)
                  c.Text += listDriverParking[i].Office.ShortName + "-";
                c.Text += listDriverParking[i].CallsignName;
                c.Font = Global.FontToFitText(12f, c.Font, c.Text, c.Size);
                i++;
              }
              // An order with no callsign is prefilled from the first parking entry. bInitCallsign
              // is true only during the TextChanged call, and etMode is set beforehand so the
              // handler sees the new mode.
              if (stOrder.CallsignName.Length == 0)
              {
                bInitCallsign = true;
                CYVADEX_tb_Office.Text = listDriverParking[0].Office.ShortName;
                CYVADEX_tb_Office.Tag = listDriverParking[0].Office;
                CYVADEX_tb_Callsign.Text = listDriverParking[0].CallsignName;
                label_DriverParking1.BorderStyle = BorderStyle.FixedSingle;
                CYVADEX_tb_Callsign.SelectAll();
                etMode = _etMode;
                estTB_Callsign_TextChanged(CYVADEX_tb_Callsign, EventArgs.Empty);
                bInitCallsign = false;
              }
            }
            break;
          #endregion
        } //switch(_etMode)
      }
      catch (Exception e)
      {
        // Any exception while setting up the new mode is logged with its stack trace. The mode
        // becomes InternalError and false is returned without running the coloring below.
        CYVADEX.App._T_Log._MessageError("UC_TopInfo::SetMode(" + _etMode.ToString() + ")::<" + e.Message + ">\r\n" + e.StackTrace);
        etMode = _ET_MainFormMode.InternalError;
        return false;
      }
      if (tabControl_Left.SelectedTab != null)
        if (stOrder != null)
        {
          // The tab color depends on cashless payment, on whether the tariff lock date is no later
          // than the accept time, on read-only and on bad-story state.
          tabControl_Left.SelectedTab.BackColor = CYVADEX.App._T_Options.get_ColorByTariffPayType(stOrder.IsCashless,
                                                  stOrder.Tariff.LockDate <= stOrder.TimeAccept,
                                                  stOrder.ReadOnly,stOrder.IsBadStory);
          // The phone color uses the selected office's id, or an empty string when no office is
          // selected.
          set_PhoneColor(comboBox_OfficeCall.SelectedItem==null?"":((Office)comboBox_OfficeCall.SelectedItem).Id);
        }
        else
          tabControl_Left.SelectedTab.BackColor = System.Drawing.SystemColors.Control;
      // The new mode is stored only after setup succeeded. RefreshAdditionalServiceLevel then runs
      // with the order as it now stands, which may be null.
      etMode = _etMode;
      RefreshAdditionalServiceLevel(stOrder);

      return true;
    }
    #endregion Метод смены режима
  }
}
