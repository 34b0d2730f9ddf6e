/*
 * Copies edits from the car form's controls into the car record held in stCar. It keeps dependent
 * controls enabled, cleared or filled to match, and reports through OnChanged whether the record
 * is modified and valid. One change handler serves all the controls, and the EnumCarProperties
 * value in each control's Tag picks what it does. The handler does nothing while bSmartChange is
 * set; ChangeCostGroup sets that flag while it writes rent fields from a tariff fetched through
 * Global.Commander, whose callback keeps the first RentCost returned. The enter and leave handlers
 * move the highlight border and switch the keyboard layout for the model and registration number
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using cyvadex.core.Data;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Enums;
using cyvadex.core.Utils;

using CYVADEX.Core.Interfaces;
using CYVADEX.ESTControls;

namespace CYVADEX.UserControls
{
  public partial class UCCarProperty : UserControl, IProperty
  {

    #region Initialize
 
    #region Edit

    /// <summary>
    /// Изменение свойства
    /// </summary>
    /// <param name="sender">Объект</param>
    /// <param name="e">Аргументы</param>
    void _onPropertyChange(object sender, EventArgs e)
    {
      // While bSmartChange is set, control values are being changed by code, as in
      // ChangeCostGroup, and those changes must not be copied back into stCar here.
      if (bSmartChange)
      {
        return;
      }

      // With no car loaded there is nothing to write to, and every case below dereferences stCar.
      if (stCar == null)
      {
        return;
      }

      // Every control wired to this handler must carry an EnumCarProperties value in Tag, and its
      // type must match the cast used by its case; otherwise the cast throws InvalidCastException.
      EnumCarProperties enumProp = (EnumCarProperties)(((Control)sender).Tag);

      switch (enumProp)
      {
        case EnumCarProperties.Regnum: //регистрационный номер
          // The mask id is kept only when the text fills the mask and a mask entry is current.
          // Otherwise it becomes an empty string, which the country lookup below treats as no
          // mask.
          if (((EST_TextBox)sender).MaskCompleted && ((EST_TextBox)sender).PhListCurrent != null)
          {
            stCar.CarRegnumMaskId = ((EST_TextBox)sender).PhListCurrent.Id;
          }
          else
          {
            stCar.CarRegnumMaskId = "";
          }

          // Empty text is stored as null, the rule used by every text field in this switch, so a
          // cleared field leaves the property unset rather than holding an empty string.
          stCar.Regnum = ((EST_TextBox)sender).Text.Length == 0 ? null : ((EST_TextBox)sender).Text;
          DrawNumplates();
          // установить страну
          if (!string.IsNullOrEmpty(stCar.CarRegnumMaskId))
          {
            // The country follows the mask: a complete number whose mask has a Country moves the
            // country combo to it, and any other number leaves the user's choice alone.
            CarRegnumMask mask = ListCarRegnumMask.Find(stCar.CarRegnumMaskId);
            if (mask != null && mask.Country != null)
            {
              comboBox_Country.SelectedItem = mask.Country;
            }
          }
          break;

        case EnumCarProperties.BrandId:
          {
            // The brand, model, colour and kind controls don't write stCar here; the control and
            // its current Filter are passed to the matching Init_Filter_ method.
            Init_Filter_Brand((BralaFen)sender, ((BralaFen)sender).Filter);
            break;
          }
        case EnumCarProperties.ModelId:
          {
            Init_Filter_Model((BralaFen)sender, ((BralaFen)sender).Filter);
            break;
          }
        case EnumCarProperties.ColorId:
          {
            Init_Filter_Color((BralaFen)sender, ((BralaFen)sender).Filter);
            break;
          }
        case EnumCarProperties.CarKind:
          {
            Init_Filter_CarKind((BralaFen)sender, ((BralaFen)sender).Filter);
            break;
          }
        case EnumCarProperties.Vin: //вин номер
          stCar.VIN = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
          break;

        case EnumCarProperties.Year: //год выпуска
          int iVal;
          // Parsed with the current culture. Text that isn't an integer, including empty text,
          // stores null rather than keeping the old year; for example "20a1" gives null.
          if (int.TryParse(((EST_TextBox)sender).Text, out iVal))
          {
            stCar.Year = iVal;
          }
          else
          {
            stCar.Year = null;
          }
          break;

        case EnumCarProperties.EngineNumber: //номер двигателя
          stCar.EngineNumber = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
          break;

        case EnumCarProperties.ChassisNumber: //номер шасси
          stCar.ChassisNumber = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
          break;

        case EnumCarProperties.BodyNumber: //номер кузова
          stCar.BodyNumber = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
          break;

        case EnumCarProperties.FleetNumber:
          stCar.FleetNumber = ((EST_TextBox)sender).Text.Length == 0 ? null : ((EST_TextBox)sender).Text;
          // Whether the fleet number is filled affects the IsPublic checkbox's validation, so that
          // control is validated again too.
          _Validating(esT_CheckBox_IsPublic, new System.ComponentModel.CancelEventArgs());
          break;

        case EnumCarProperties.CostGroup:
          // No selection, or a CostGroup entry with an empty Id, stores null, so a blank list
          // entry means no group.
          stCar.CostGroupId = ((ComboBox)sender).SelectedItem == null || ((CostGroup)((ComboBox)sender).SelectedItem).Id.Length == 0 ? null : ((CostGroup)((ComboBox)sender).SelectedItem).Id;
          // The manual rent cost, unit count and unit can be edited only for a public car without
          // a cost group. A field that gets disabled is also cleared, so stale values don't stay
          // visible.
          est_tb_RentCost.Enabled = stCar.IsPublic_() && stCar.CostGroup == null;
          if (!est_tb_RentCost.Enabled) { est_tb_RentCost.Text = ""; }
          est_tb_RentUnitCount.Enabled = stCar.IsPublic_() && stCar.CostGroup == null;
          if (!est_tb_RentUnitCount.Enabled) { est_tb_RentUnitCount.Text = ""; }
          comboBox_RentUnit.Enabled = stCar.IsPublic_() && stCar.CostGroup == null;
          if (!comboBox_RentUnit.Enabled) { comboBox_RentUnit.SelectedIndex = -1; }
          // When a group is set, ChangeCostGroup fills the rent fields from that group's tariff.
          ChangeCostGroup();
          // The cost group, rent cost, unit, unit count and IsPublic checkbox are validated as a
          // set, so a change to one refreshes the validation of the others.
          _Validating(est_tb_RentCost, new System.ComponentModel.CancelEventArgs());
          _Validating(est_tb_RentUnitCount, new System.ComponentModel.CancelEventArgs());
          _Validating(comboBox_RentUnit, new System.ComponentModel.CancelEventArgs());
          _Validating(esT_CheckBox_IsPublic, new System.ComponentModel.CancelEventArgs());
          break;

        case EnumCarProperties.RentCost:
          {
            double d;
            // Parsed with the current culture and default styles; empty or unparsable text stores
            // null.
            if (double.TryParse(((EST_TextBox)sender).Text, out d))
            {
              stCar.RentCost = d;
            }
            else
            {
              stCar.RentCost = null;
            }
            _Validating(comboBox_CostGroup, new System.ComponentModel.CancelEventArgs());
            _Validating(est_tb_RentUnitCount, new System.ComponentModel.CancelEventArgs());
            _Validating(comboBox_RentUnit, new System.ComponentModel.CancelEventArgs());
            _Validating(esT_CheckBox_IsPublic, new System.ComponentModel.CancelEventArgs());
            break;
          }
        case EnumCarProperties.RentUnit:
          // No selection stores null; otherwise the Id of the selected RentUnit.
          stCar.RentUnitId = ((ComboBox)sender).SelectedItem == null ? null : ((RentUnit)((ComboBox)sender).SelectedItem).Id;
          _Validating(comboBox_CostGroup, new System.ComponentModel.CancelEventArgs());
          _Validating(est_tb_RentCost, new System.ComponentModel.CancelEventArgs());
          _Validating(est_tb_RentUnitCount, new System.ComponentModel.CancelEventArgs());
          _Validating(esT_CheckBox_IsPublic, new System.ComponentModel.CancelEventArgs());
          break;

        case EnumCarProperties.RentUnitCount:
          {
            int x;
            // Empty or non-integer text stores null.
            stCar.RentUnitCount = int.TryParse(((EST_TextBox)sender).Text, out x) ? x : (int?)null;
            _Validating(comboBox_CostGroup, new System.ComponentModel.CancelEventArgs());
            _Validating(est_tb_RentCost, new System.ComponentModel.CancelEventArgs());
            _Validating(comboBox_RentUnit, new System.ComponentModel.CancelEventArgs());
            _Validating(esT_CheckBox_IsPublic, new System.ComponentModel.CancelEventArgs());
            break;
          }
        case EnumCarProperties.IsPublic:
          // Unchecked stores null rather than false, so this control only ever sets true or null.
          stCar.IsPublic = ((EST_CheckBox)sender).Checked ? true : (bool?)null;
          // A car that isn't public has no fleet number: the field leaves the tab order, is
          // cleared, and the rent panel is hidden.
          tB_FleetNumber.TabStop = stCar.IsPublic_();
          if (!stCar.IsPublic_()) {tB_FleetNumber.Text = "";}
          panel_IsPublic.Visible = stCar.IsPublic_();
          comboBox_CostGroup.Enabled = stCar.IsPublic_();
          // SelectedIndex -1 clears the group choice, so a car that isn't public keeps no cost
          // group on screen.
          if (!comboBox_CostGroup.Enabled) {comboBox_CostGroup.SelectedIndex = -1;}
          // Same rule as in the cost group case. Public without a group: the rent fields are
          // enabled. Public with a group, or not public: they are disabled and cleared.
          est_tb_RentCost.Enabled = stCar.IsPublic_() && stCar.CostGroup == null;
          if (!est_tb_RentCost.Enabled) { est_tb_RentCost.Text = ""; }
          est_tb_RentUnitCount.Enabled = stCar.IsPublic_() && stCar.CostGroup == null;
          if (!est_tb_RentUnitCount.Enabled) { est_tb_RentUnitCount.Text = ""; }
          comboBox_RentUnit.Enabled = stCar.IsPublic_() && stCar.CostGroup == null;
          if (!comboBox_RentUnit.Enabled) {comboBox_RentUnit.SelectedIndex = -1;}
          // Every field whose rules depend on IsPublic is validated again.
          _Validating(tB_FleetNumber, new System.ComponentModel.CancelEventArgs());
          _Validating(comboBox_CostGroup, new System.ComponentModel.CancelEventArgs());
          _Validating(est_tb_RentCost, new System.ComponentModel.CancelEventArgs());
          _Validating(est_tb_RentUnitCount, new System.ComponentModel.CancelEventArgs());
          _Validating(comboBox_RentUnit, new System.ComponentModel.CancelEventArgs());
          break;

        case EnumCarProperties.Info: //дополнительная информация
          stCar.CarInfo = ((RichTextBox)sender).Text.Length == 0 ? null : ((RichTextBox)sender).Text;
          break;

        case EnumCarProperties.RegnumSer:
          stCar.RegnumSer = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
          break;

        case EnumCarProperties.RegnumNumber:
          stCar.RegnumNumber = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
          break;

        case EnumCarProperties.RegnumPlace:
          stCar.RegnumPlace = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
          break;

        case EnumCarProperties.RegnumDate:
          // DateTime.MinValue is the picker's empty value and is stored as null; the checkup and
          // insurance dates below follow the same rule.
          stCar.RegnumDate = ((EST_MaskedDatePicker)sender).Value == DateTime.MinValue ? (DateTime?)null : ((EST_MaskedDatePicker)sender).Value;
          break;

        case EnumCarProperties.OwnerId:
          // The owner-type case also reaches here, with ucStaffList as sender. For a driver owner
          // the name group stays locked; for other owner types it follows the read-only flag.
          if (stCar.CarOwnerType == EnumCarOwnerType.Driver)
          {
            gB_OwnerFIO.Enabled = false;
          }
          else
          {
            gB_OwnerFIO.Enabled = !_isReadOnly;
          }

          // With an owner id, the staff record fills the owner fields. With no id, the fields are
          // left unchanged here.
          if (stCar.OwnerId != null && stCar.OwnerId.Length != 0)
          {
            Staff objStaff = ListStaff.Get().Find(stCar.OwnerId, true);

            if (objStaff != null)
            {
              tB_OwnerLastName.Text = objStaff.LastName;
              tB_OwnerFirstName.Text = objStaff.FirstName;
              tB_OwnerMiddleName.Text = objStaff.MiddleName;
              tB_OwnerRegion.Text = "";
              tB_OwnerDistrict.Text = "";
              tB_OwnerSettlement.Text = objStaff.AddrRegCity;
              EST_CB_OwnerStreet.Text = objStaff.AddrRegStreet;
              EST_TB_Owner_House.Text = objStaff.AddrReg_HouseFull;
              tB_OwnerFlat.Text = objStaff.AddrRegFlat;
              // Uses the first non-empty phone in this order: home, mobile, alternative mobile.
              // For example, an empty home phone and a set mobile show the mobile; if all are
              // empty the field is blank.
              esT_TB_OwnerPhone.Text = (objStaff.PhoneHome != null && objStaff.PhoneHome.Length != 0) ? objStaff.PhoneHome : (objStaff.PhoneMobile != null && objStaff.PhoneMobile.Length != 0) ? objStaff.PhoneMobile : (objStaff.PhoneMobileAlternative != null && objStaff.PhoneMobileAlternative.Length != 0) ? objStaff.PhoneMobileAlternative : "";
            }
            else
            {
              // An id with no matching staff record clears every owner field, so details of a
              // previous owner don't remain.
              tB_OwnerLastName.Text = "";
              tB_OwnerFirstName.Text = "";
              tB_OwnerMiddleName.Text = "";
              tB_OwnerRegion.Text = "";
              tB_OwnerDistrict.Text = "";
              tB_OwnerSettlement.Text = "";
              EST_CB_OwnerStreet.Text = "";
              EST_TB_Owner_House.Text = "";
              tB_OwnerFlat.Text = "";
              esT_TB_OwnerPhone.Text = "";
            }
          }
          break;

        case EnumCarProperties.OwnerLastName:
          stCar.OwnerLastName = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
          break;

        case EnumCarProperties.OwnerFirstName:
          stCar.OwnerFirstName = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
          break;

        case EnumCarProperties.OwnerMiddleName:
          stCar.OwnerMiddleName = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
          break;

        case EnumCarProperties.OwnerEnglishName:
          stCar.OwnerEnglishName = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
          break;

        case EnumCarProperties.OwnerRegion:
          stCar.OwnerRegion = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
          break;

        case EnumCarProperties.OwnerDistrict:
          stCar.OwnerDistrict = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
          break;

        case EnumCarProperties.OwnerSettlement:
          stCar.OwnerSettlement = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
          break;

        case EnumCarProperties.OwnerStreet:
          stCar.OwnerStreet = ((BralaFen)sender).Text.Length == 0 ? null : ((BralaFen)sender).Text;
          Init_Filter_Address((BralaFen)sender, ((BralaFen)sender).Filter);
          break;

        case EnumCarProperties.OwnerHouse:
          // The house text goes to ParseHouse rather than a plain house field.
          stCar.ParseHouse = ((EST_TextBox)sender).Text.Length == 0 ? null : ((EST_TextBox)sender).Text;
          break;

        case EnumCarProperties.OwnerFlat:
          stCar.OwnerFlat = ((EST_TextBox)sender).Text.Length == 0 ? null : ((EST_TextBox)sender).Text;
          break;

        case EnumCarProperties.OwnerPhone:
          stCar.OwnerPhone = ((EST_TextBox)sender).Text.Length == 0 ? null : ((EST_TextBox)sender).Text;
          break;

        case EnumCarProperties.OwnerInfo:
          stCar.OwnerInfo = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
          break;

        case EnumCarProperties.OwnerType:
          {
            RadioButton rb = (RadioButton)sender;
            // Switching radio buttons raises a change on both the unchecked and the checked
            // button; only the checked one acts, so each switch is handled once.
            if (rb.Checked)
            {
              if (sender == rB_1)
              {
                // No owner: the owner id is cleared, then this handler runs again with ucStaffList
                // as sender so the case picked by its Tag runs for the cleared owner.
                stCar.OwnerId = null;
                _onPropertyChange(ucStaffList, EventArgs.Empty);

                ucStaffList._Refresh(ET_ActionType.Refresh, null, true);

                // Both owner groups are locked, and all owner and registration-document fields are
                // cleared. This happens after the re-entrant call, so these settings win over
                // whatever that call set.
                gB_OwnerFIO.Enabled = false;
                gB_OwnerAddress.Enabled = false;

                stCar.CarOwnerType = EnumCarOwnerType.None;

                tB_OwnerLastName.Text = "";
                tB_OwnerFirstName.Text = "";
                tB_OwnerMiddleName.Text = "";
                tB_OwnerEnglishName.Text = "";
                tB_OwnerRegion.Text = "";
                tB_OwnerDistrict.Text = "";
                tB_OwnerSettlement.Text = "";
                EST_CB_OwnerStreet.Text = "";
                EST_TB_Owner_House.Text = "";
                tB_OwnerFlat.Text = "";
                esT_TB_OwnerPhone.Text = "";
                tB_OwnerInfo.Text = "";
                EST_TB_RegnumSer.Text = "";
                EST_TB_RegnumNumber.Text = "";
                tB_RegnumPlace.Text = "";
                // MinValue empties the date picker, matching how the date cases map MinValue to
                // null.
                EST_MDP_RegnumDate.Value = DateTime.MinValue;

              }
              else if (sender == rB_2)
              {
                // Driver owner: the current owner id is kept. If there is none and the staff list
                // holds exactly one entry, tSB_SetOwner_Click is called to assign that entry as
                // owner.
                _onPropertyChange(ucStaffList, EventArgs.Empty);
                gB_OwnerFIO.Enabled = false;
                stCar.CarOwnerType = EnumCarOwnerType.Driver;
                if (stCar.OwnerId == null || stCar.OwnerId.Length == 0)
                {
                  if (ucStaffList._getAllObjects().Count == 1)
                  {
                    tSB_SetOwner_Click(sender, System.EventArgs.Empty);
                  }
                }
                gB_OwnerAddress.Enabled = false;
              }
              else if (sender == rB_3)
              {
                // Organization owner: the owner id is cleared and the name and address groups
                // become editable unless the form is read-only. The fields are emptied so an
                // organisation can be entered fresh.
                stCar.OwnerId = null;
                _onPropertyChange(ucStaffList, EventArgs.Empty);
                ucStaffList._Refresh(ET_ActionType.Refresh, null, true);
                gB_OwnerFIO.Enabled = !_isReadOnly;
                stCar.CarOwnerType = EnumCarOwnerType.Organization;
                gB_OwnerAddress.Enabled = !_isReadOnly;
                tB_OwnerLastName.Text = "";
                tB_OwnerFirstName.Text = "";
                tB_OwnerMiddleName.Text = "";
                tB_OwnerEnglishName.Text = "";
                tB_OwnerRegion.Text = "";
                tB_OwnerDistrict.Text = "";
                tB_OwnerSettlement.Text = "";
                EST_CB_OwnerStreet.Text = "";
                EST_TB_Owner_House.Text = "";
                tB_OwnerFlat.Text = "";
                esT_TB_OwnerPhone.Text = "";
                tB_OwnerInfo.Text = "";
                EST_TB_RegnumSer.Text = "";
                EST_TB_RegnumNumber.Text = "";
                tB_RegnumPlace.Text = "";
                EST_MDP_RegnumDate.Value = DateTime.MinValue;
              }
            }
          }
          break;

        case EnumCarProperties.CheckupNextDate: //дата следующего техосмотра
          if (((EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
          {
            stCar.CheckupNext = null;
          }
          else
          {
            stCar.CheckupNext = ((EST_MaskedDatePicker)sender).Value;
          }
          break;

        case EnumCarProperties.CheckupSerNum: //серия/номер техосмотра
          stCar.CheckupSerNum = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
          break;

        case EnumCarProperties.CheckupDescription: //комментарий по техосмотру
          stCar.CheckupDescription = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
          break;

        case EnumCarProperties.InsuranceBeginDate: //дата начала страховки
          if (((EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
          {
            stCar.InsuranceBeginDate = null;
          }
          else
          {
            stCar.InsuranceBeginDate = ((EST_MaskedDatePicker)sender).Value;
          }
          break;

        case EnumCarProperties.InsuranceEndDate: //дата окончания страховки
          if (((EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
          {
            stCar.InsuranceEndDate = null;
          }
          else
          {
            stCar.InsuranceEndDate = ((EST_MaskedDatePicker)sender).Value;
          }
          break;

        case EnumCarProperties.InsuranceSerNum:
          stCar.InsuranceSerNum = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
          break;

        case EnumCarProperties.CarSize:
          if (((ComboBox)sender).SelectedIndex == -1)
          {
            stCar.CarSizeId = null;
          }
          else
          {
            // The size id is the combo index plus one, so index 0 gives id 1 and no selection
            // gives null. The item order must match the ids.
            stCar.CarSizeId = (byte)(((ComboBox)sender).SelectedIndex + 1);
          }
          break;

        case EnumCarProperties.HasRadio:
          {
            // Unlike IsPublic, unchecked stores false here.
            stCar.HasRadio = ((EST_CheckBox)sender).Checked; break;
          }
        case EnumCarProperties.CarLabelType:
          {
            if (((ComboBox)sender).SelectedIndex == -1)
            {
              stCar.CarLabelTypeId = null;
            }
            else
            {
              // The label type id is the combo index itself, starting at 0, unlike the size id
              // above.
              stCar.CarLabelTypeId = (byte)(((ComboBox)sender).SelectedIndex);
            }
            break;
          }
	    }

      // The sender is validated last, after any dependent controls were validated in its case.
      _Validating(sender, new System.ComponentModel.CancelEventArgs());
      // The per-property check runs first, and because of || the whole-record check runs only when
      // it is false. OnChanged gets that result plus whether the record is correct, and fires only
      // if something is subscribed.
      bool modifyCar = ListCar.IsModifyProperty(stCar, enumProp);
      if (OnChanged != null)
      {
        OnChanged(modifyCar || ListCar.IsModifyProperty(stCar), ListCar.IsCorrectProperty(stCar));
      }
    }

    #region Cost

      /// <summary>
      /// Keeps the first item that is exactly a RentCost; subclasses and other items are skipped.
      /// If none is found, stRentCost keeps the null set by ChangeCostGroup.
      /// </summary>
      void _json_PCGetRentCost_CallBack(object _obj)
      {
        if (_obj == null || _obj.GetType() != typeof(List<object>)) { return; }
        foreach (object x in (List<object>)_obj)
        {
          if (x == null || x.GetType() != typeof(RentCost)) continue;
          stRentCost = (RentCost)x;
          break;
        }
      }

      private void ChangeCostGroup()
      {
        // The previous flag is saved and restored at the end, so a nested call leaves the caller's
        // state as it found it. It stays set while the fields are written so the change handler
        // doesn't fire for them.
        bool _bSmartChange = bSmartChange;
        bSmartChange = true;
        // The date labels are cleared first, so with no group, no tariff or a failed request they
        // show nothing.
        label_DateBegin.Text = "";
        label_DateEnd.Text = "";
        // With no cost group nothing is fetched; the callers have already disabled and cleared the
        // rent fields.
        if (stCar.CostGroup != null)
        {
          // Reset so that a tariff from an earlier group isn't reused when the callback finds
          // none.
          stRentCost = null;
          try
          {

            // Asks for the group's tariff at Clock.DBDateTimeLast, with no car and no specific
            // tariff id.
            PCGetRentCost cmd = new PCGetRentCost
            {
              CostGroupId = stCar.CostGroup.Id,
              CarId = null,
              Date = Clock.DBDateTimeLast,
              RentCostId = null
            };
            JsonCommandResult res;
            // A non-zero result is an error code. It is thrown as an InternalException with the
            // negated code, caught below and logged, and the fields keep their current values.
            int iErId = Global.Commander.action(cmd, true, _json_PCGetRentCost_CallBack, out res);
            if (iErId != 0)
            {
              throw new InternalException(-iErId, res);
            }
            if (stRentCost != null)
            {
              // A zero value or count shows as an empty field. Formatting with Global.Provider
              // lets the parse below read the text back with the same provider; for example 1500.5
              // becomes text and parses back to 1500.5.
              est_tb_RentCost.Text = stRentCost.Value != 0 ? stRentCost.Value.ToString(Global.Provider) : "";
              est_tb_RentUnitCount.Text = stRentCost.UnitCount != 0 ? stRentCost.UnitCount.ToString(Global.Provider) : "";
              if (!string.IsNullOrEmpty(stRentCost.UnitId))
              {
                // The unit is selected by matching Id. If no item matches, the current selection
                // stays.
                for (int i = 0; i < comboBox_RentUnit.Items.Count; i++)
                {
                  if (((RentUnit)comboBox_RentUnit.Items[i]).Id == stRentCost.UnitId)
                  {
                    comboBox_RentUnit.SelectedIndex = i;
                    break;
                  }
                }
              }
              else
              {
                comboBox_RentUnit.SelectedIndex = -1;
              }

              if (stRentCost.BeginDate.HasValue)
              {
                // The time is added only when it isn't midnight: a start at 00:00 shows just the
                // date, while 10:30 shows the date and the time.
                label_DateBegin.Text = LocalizationStrings.CommonStrings.DATE_FROM + " " +
                  stRentCost.BeginDate.Value.ToShortDateString() +
                  (stRentCost.BeginDate.Value.TimeOfDay.TotalMilliseconds == 0 ? "" : (" " + stRentCost.BeginDate.Value.ToShortTimeString()));
              }
              else
              {
                label_DateBegin.Text = "";
              }

              if (stRentCost.EndDate.HasValue)
              {
                label_DateEnd.Text = LocalizationStrings.CommonStrings.DATE_TO + " " +
                  stRentCost.EndDate.Value.ToShortDateString() +
                  (stRentCost.EndDate.Value.TimeOfDay.TotalMilliseconds == 0 ? "" : (" " + stRentCost.EndDate.Value.ToShortTimeString()));
              }
              else
              {
                label_DateEnd.Text = "";
              }

              double d;
              // stCar is written directly because the change handler is suppressed. A zero tariff
              // value left the text empty, so TryParse fails and RentCost becomes null.
              if (double.TryParse(est_tb_RentCost.Text, NumberStyles.Number, Global.Provider, out d))
              {
                stCar.RentCost = d;
              }
              else
              {
                stCar.RentCost = null;
              }
              stCar.RentUnitId = comboBox_RentUnit.SelectedItem == null ? null : ((RentUnit)comboBox_RentUnit.SelectedItem).Id;
              // The count comes from the tariff itself rather than from the text box; 0 becomes
              // null.
              stCar.RentUnitCount = (stRentCost.UnitCount != 0 ? (int?)stRentCost.UnitCount : (int?)null);
            }
          }
          catch (InternalException ex)
          {
            // Errors are logged at debug level and swallowed, so the form keeps working with the
            // rent fields as they were.
            App._T_Log._SetLastAction(EnumLogType.Debug, "RefreshList <" + Global.get_OracleErrorText(ex) + ">");
          }
          catch (Exception ex)
          {
            App._T_Log._SetLastAction(EnumLogType.Debug, "RefreshList <" + ex.Message + ">");
          }
        }
        bSmartChange = _bSmartChange;
      }
   
    #endregion Cost

    #region Highlight

    /// <summary>
    /// сделать объект активным
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void _onEnter(object sender, EventArgs e)
    {
      // Moves the highlight border to the focused control before the field-specific steps.
      App._T_BorderPanel.setBorderPanel(sender);
      App._T_Options.UniversalSelect(this, sender, 0, 0);
      if (sender == est_cB_Brand)
      {
      }
      else if (sender == esT_cB_Model)
      {
        // set keyboard to EN or (not RU)
        try
        {
          // The layout is saved on every entry to the model field so _onLeave can restore it, even
          // when no switch happens below.
          currentInputLanguage = InputLanguage.CurrentInputLanguage;
          // Switches to the first installed layout whose two-letter ISO name is EN, and only when
          // the brand has an English name; any exception is ignored.
          if (stCar.Brand != null && stCar.Brand.EnglishName.Length != 0 && InputLanguage.InstalledInputLanguages != null)
          {
            // try => en
            foreach (InputLanguage il in InputLanguage.InstalledInputLanguages)
            {
              if (il.Culture.TwoLetterISOLanguageName.ToUpper() == "EN")
              {
                InputLanguage.CurrentInputLanguage = il;
                break;
              }
            }
          }
        }
        catch { } // на случай если не распознает язык
      }
      else if (sender == est_cB_Color)
      {
      }
      else if (sender == est_cB_CarKind)
      {
      }
      else if (sender == EST_TB_Regnum)
      {
        // set keyboard to RU
        if (InputLanguage.InstalledInputLanguages != null && comboBox_Country.SelectedItem is Country && ((Country)comboBox_Country.SelectedItem).Id == Country.RU)
        {
          // Switches to a Russian layout only when the selected country is Country.RU. The
          // previous layout isn't saved here, so leaving this field doesn't restore it.
          try
          {
            foreach (InputLanguage il in InputLanguage.InstalledInputLanguages)
            {
              if (il.Culture.TwoLetterISOLanguageName.ToUpper() != "RU") continue;
              InputLanguage.CurrentInputLanguage = il;
              break;
            }
          }
          catch { } // на случай если не распознает язык
        }
      }
    }

    /// <summary>
    /// отменить выбор объекта
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void _onLeave(object sender, EventArgs e)
    {
      // Clears the highlight border set in _onEnter.
      App._T_BorderPanel.setBorderPanel(null);
      if (sender == EST_TB_Year)
      {
        // The text is rewritten from stCar, so input that didn't parse shows as empty; for example
        // "20a1" was stored as null and shows as "".
        EST_TB_Year.Text = !stCar.Year.HasValue ? "" : stCar.Year.Value.ToString();
      }
      else if (sender == esT_cB_Model)
      {
        // set keyboard to current
        if (currentInputLanguage != null)
        {
          // Restores the layout saved on the latest entry to the model field.
          InputLanguage.CurrentInputLanguage = currentInputLanguage;
        }
      }
    }

    #endregion Highlight
    #endregion Edit

    #endregion Initialize
  }
}
