/*
 * Copies edits from the controls of a staff property panel into a Staff record. Each control
 * carries an EnumStaffProperties value in its Tag. _onPropertyChange switches on that value,
 * writes the control's value into estObject (empty text becomes null, the picker's minimum date
 * becomes no date), revalidates dependent fields and the sender, then asks the staff storage
 * whether the card is correct and modified and reports both through OnChanged. The checkbox
 * handlers keep linked fields in step: the login follows the last name, the actual address copies
 * the registered one, and the login tab is shown or removed. While the shared bSmartChange flag is
 * set, _onPropertyChange and the name and address sync handlers write nothing into the record, so
 * values filled in by code do not count as edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using CYVADEX.Core.Interfaces;
using cyvadex.core.Data;
using CYVADEX;
using CYVADEX.Core;
using cyvadex.core.Helpers;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace CYVADEX.UserControls
{
    public partial class UCStaffProperty : UserControl, IProperty
    {
        #region - Support Function -
        /// <summary>
        /// One change handler serves every tagged control. It does nothing while bSmartChange is
        /// set, when no record is loaded, or when the sender has no Tag. Every cast below assumes
        /// estObject is a Staff and that the sender's control type matches its tag; otherwise the
        /// cast throws.
        /// </summary>
        void _onPropertyChange(object sender, EventArgs e)
        {
            if (bSmartChange) return;
            if (estObject == null) return;
            if (((Control)sender).Tag == null) return;

            // The Tag must hold a boxed EnumStaffProperties (or its underlying integer type); a
            // Tag of an unrelated type makes this unboxing throw InvalidCastException.
            cyvadex.core.Enums.EnumStaffProperties enumTag = (cyvadex.core.Enums.EnumStaffProperties)((Control)sender).Tag;
            // Most text cases store null for empty text, so an emptied field and one never filled
            // look the same: "" gives null and "abc" gives "abc", with no trimming.
            switch (enumTag)
            {
                // Личная информация
                case cyvadex.core.Enums.EnumStaffProperties.common_FirstName:
                    ((Staff)estObject).FirstName = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    // Name changes re-run the login sync, so while both the name-correlation and
                    // allow-login boxes are checked, the login text follows the new last name.
                    cB_CorrFIO_CheckedChanged(sender, EventArgs.Empty);
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_LastName:
                    ((Staff)estObject).LastName = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    cB_CorrFIO_CheckedChanged(sender, EventArgs.Empty);
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_MiddleName:
                    ((Staff)estObject).MiddleName = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    cB_CorrFIO_CheckedChanged(sender, EventArgs.Empty);
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_Email:
                    ((Staff)estObject).Email = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    break;


                // Адрес проживания

                case cyvadex.core.Enums.EnumStaffProperties.common_AddrReg_City:
                    ((Staff)estObject).AddrRegCity = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    // Registered-address edits call the address sync. While the same-address box
                    // is checked, it copies them to the actual address and then feeds the actual
                    // street and house back through this handler. The actual-address cases
                    // therefore must not call that sync themselves, or the two calls would
                    // recurse.
                    cB_CorrRes_CheckedChanged(sender, EventArgs.Empty);
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_AddrReg_Street:
                    ((Staff)estObject).AddrRegStreet = ((CYVADEX.ESTControls.BralaFen)sender).Text.Length == 0 ? null : ((CYVADEX.ESTControls.BralaFen)sender).Text;
                    // The street list is narrowed to the chosen city's id only when the city box
                    // is visible and its text names a known city; otherwise it is filtered with no
                    // city.
                    City crityReg = cyvadex.core.Storages.ListAllowableCity.FindByName(est_cbPlaceResCity.Text);
                    if (est_cbPlaceResCity.Visible && crityReg != null)
                        Init_Filter_Address((CYVADEX.ESTControls.BralaFen)sender, ((CYVADEX.ESTControls.BralaFen)sender).Filter, crityReg.Id);
                    else
                        Init_Filter_Address((CYVADEX.ESTControls.BralaFen)sender, ((CYVADEX.ESTControls.BralaFen)sender).Filter, null);
                    cB_CorrRes_CheckedChanged(sender, EventArgs.Empty);
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_AddrReg_House:
                    ((Staff)estObject).ParseAddrReg_House = ((CYVADEX.ESTControls.EST_TextBox)sender).Text.Length == 0 ? null : ((CYVADEX.ESTControls.EST_TextBox)sender).Text;
                    cB_CorrRes_CheckedChanged(sender, EventArgs.Empty);
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_AddrReg_Flat:
                    ((Staff)estObject).AddrRegFlat = ((CYVADEX.ESTControls.EST_TextBox)sender).Text.Length == 0 ? null : ((CYVADEX.ESTControls.EST_TextBox)sender).Text;
                    cB_CorrRes_CheckedChanged(sender, EventArgs.Empty);
                    break;


                // Адрес фактического проживания
                case cyvadex.core.Enums.EnumStaffProperties.common_AddrFact_City:
                    ((Staff)estObject).AddrFactCity = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_AddrFact_Street:
                    ((Staff)estObject).AddrFactStreet = ((CYVADEX.ESTControls.BralaFen)sender).Text.Length == 0 ? null : ((CYVADEX.ESTControls.BralaFen)sender).Text;
                    // Uses the same street filtering as the registered address, driven by the
                    // actual-address city box instead.
                    City crityFact = cyvadex.core.Storages.ListAllowableCity.FindByName(est_cbPlaceFactCity.Text);
                    if (est_cbPlaceFactCity.Visible && crityFact != null)
                        Init_Filter_Address((CYVADEX.ESTControls.BralaFen)sender, ((CYVADEX.ESTControls.BralaFen)sender).Filter, crityFact.Id);
                    else
                        Init_Filter_Address((CYVADEX.ESTControls.BralaFen)sender, ((CYVADEX.ESTControls.BralaFen)sender).Filter, null);
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_AddrFact_House:
                    ((Staff)estObject).ParseAddrFact_House = ((CYVADEX.ESTControls.EST_TextBox)sender).Text.Length == 0 ? null : ((CYVADEX.ESTControls.EST_TextBox)sender).Text;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_AddrFact_Flat:
                    ((Staff)estObject).AddrFactFlat = ((CYVADEX.ESTControls.EST_TextBox)sender).Text.Length == 0 ? null : ((CYVADEX.ESTControls.EST_TextBox)sender).Text;
                    break;


                // Панель «Логин»
                case cyvadex.core.Enums.EnumStaffProperties.user_Login:
                    ((Staff)estObject).UserName = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    // Re-runs _Validating on both password boxes so their state is recomputed
                    // after the login changes, not only when they are edited themselves.
                    _Validating(tB_Password, new CancelEventArgs());
                    _Validating(tB_PasswordReply, new CancelEventArgs());
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.user_Password:
                    ((Staff)estObject).sPassword = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    // Each password box re-runs validation on the other, so the pair is rechecked
                    // together whenever either one changes.
                    _Validating(tB_PasswordReply, new CancelEventArgs());
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.user_PasswordReply:
                    ((Staff)estObject).sPasswordReply = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    _Validating(tB_Password, new CancelEventArgs());
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.user_Lock:
                    ((Staff)estObject).UserLocked = ((CheckBox)sender).Checked;
                    break;

                // The phone number is stored from the combobox text even when it is empty, so it
                // becomes "" rather than null, unlike most text fields.
                case cyvadex.core.Enums.EnumStaffProperties.user_PhoneNumber:
                    ((Staff)estObject).UserPhoneNumber = ((ComboBox)sender).Text;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.user_Role:
                    ((Staff)estObject).Roles.Clear();
                    foreach (var role in ((ListBox)sender).SelectedItems)
                    {
                        ((Staff)estObject).Roles.Add(((UserRole)role).Id);
                    }
                    break;

                // Общая информация
                case cyvadex.core.Enums.EnumStaffProperties.common_BirthDate:
                    // The picker reports DateTime.MinValue for an empty date, which is stored as
                    // null; any other value is stored as is. Every date case below uses the same
                    // rule.
                    if (((CYVADEX.ESTControls.EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
                        ((Staff)estObject).BirthDate = null;
                    else
                        ((Staff)estObject).BirthDate = ((CYVADEX.ESTControls.EST_MaskedDatePicker)sender).Value;
                    // The passport, licence and acceptance date pickers are revalidated here so
                    // that their state reflects the new birth date.
                    _Validating(EST_MDP_Passport_DateIssued, new CancelEventArgs());
                    _Validating(EST_MDP_DriverLic_DateIssued, new CancelEventArgs());
                    _Validating(EST_MDP_DriverLic_ReallyBefore, new CancelEventArgs());
                    _Validating(EST_MDP_2_AcceptDate, new CancelEventArgs());
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_BirthPlace:
                    ((Staff)estObject).BirthPlace = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_PensionInsurance:
                    ((Staff)estObject).PensionInsurance = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_TaxNum:
                    ((Staff)estObject).TaxNum = ((CYVADEX.ESTControls.EST_TextBox)sender).Text.Length == 0 ? null : ((CYVADEX.ESTControls.EST_TextBox)sender).Text;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_PhoneHome:
                    string sPhoneHome = null;
                    // Blank or whitespace-only text stores null. Otherwise the typed number is
                    // converted to its stored form by ListPhoneNumberPattern using the record's
                    // Organization and its CityId, so Organization must be set before a phone
                    // field is edited.
                    if (!string.IsNullOrWhiteSpace(((CYVADEX.ESTControls.EST_TextBox)sender).Text))
                        sPhoneHome = ListPhoneNumberPattern.convert_PatternToDB(((CYVADEX.ESTControls.EST_TextBox)sender).Text, ((Staff)estObject).Organization.CityId, ((Staff)estObject).Organization);
                    ((Staff)estObject).PhoneHome = sPhoneHome;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_PhoneMobile:
                    string sPhoneMobile = null;
                    // Uses the same conversion as the home phone; the record's Organization is
                    // required here too.
                    if (!string.IsNullOrWhiteSpace(((CYVADEX.ESTControls.EST_TextBox)sender).Text))
                        sPhoneMobile = ListPhoneNumberPattern.convert_PatternToDB(((CYVADEX.ESTControls.EST_TextBox)sender).Text, ((Staff)estObject).Organization.CityId, ((Staff)estObject).Organization);
                    ((Staff)estObject).PhoneMobile = sPhoneMobile;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_PhoneMobileAlternative:
                    string sPhoneMobileAlternative = null;
                    if (!string.IsNullOrWhiteSpace(((CYVADEX.ESTControls.EST_TextBox)sender).Text))
                        sPhoneMobileAlternative = ListPhoneNumberPattern.convert_PatternToDB(((CYVADEX.ESTControls.EST_TextBox)sender).Text, ((Staff)estObject).Organization.CityId, ((Staff)estObject).Organization);
                    ((Staff)estObject).PhoneMobileAlternative = sPhoneMobileAlternative;
                    break;

                // Документ
                case cyvadex.core.Enums.EnumStaffProperties.common_PassportSer:
                    ((Staff)estObject).PassportSer = ((CYVADEX.ESTControls.EST_TextBox)sender).Text.Length == 0 ? null : ((CYVADEX.ESTControls.EST_TextBox)sender).Text;
                    // Series, number, division code, issuing office and issue date are revalidated
                    // as a group, so changing one of them updates the state of the others.
                    _Validating(mTB_Passport_DivCode, new CancelEventArgs());
                    _Validating(EST_TB_PassportNum, new CancelEventArgs());
                    _Validating(tB_Passport_Issued, new CancelEventArgs());
                    _Validating(EST_MDP_Passport_DateIssued, new CancelEventArgs());
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_PassportNum:
                    ((Staff)estObject).PassportNum = ((CYVADEX.ESTControls.EST_TextBox)sender).Text.Length == 0 ? null : ((CYVADEX.ESTControls.EST_TextBox)sender).Text;
                    _Validating(mTB_Passport_DivCode, new CancelEventArgs());
                    _Validating(EST_TB_PassportSer, new CancelEventArgs());
                    _Validating(tB_Passport_Issued, new CancelEventArgs());
                    _Validating(EST_MDP_Passport_DateIssued, new CancelEventArgs());
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_Passport_DivCode:
                    ((Staff)estObject).DocPlaceCode = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    cyvadex.core.Data.DocPlace curDocPlace = null;
                    // The division code is looked up only when it has exactly 7 characters; a
                    // partial entry of, say, 6 characters finds nothing.
                    if ((((Staff)estObject).DocPlaceCode != null)
                        && (((Staff)estObject).DocPlaceCode.Length == 7))
                    {
                        curDocPlace = ListDocPlace.Find(((Staff)estObject).DocPlaceCode);
                    }
                    // The issuing-office box is overwritten with the found name, or emptied when
                    // nothing matched, so editing the code replaces any office text typed by hand.
                    tB_Passport_Issued.Text = (curDocPlace == null ? "" : curDocPlace.DocPlaceName);
                    _Validating(EST_TB_PassportNum, new CancelEventArgs());
                    _Validating(EST_TB_PassportSer, new CancelEventArgs());
                    _Validating(tB_Passport_Issued, new CancelEventArgs());
                    _Validating(EST_MDP_Passport_DateIssued, new CancelEventArgs());
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_Passport_Issued:
                    ((Staff)estObject).DocPlace = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    _Validating(mTB_Passport_DivCode, new CancelEventArgs());
                    _Validating(EST_TB_PassportNum, new CancelEventArgs());
                    _Validating(tB_Passport_Issued, new CancelEventArgs());
                    _Validating(EST_MDP_Passport_DateIssued, new CancelEventArgs());
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_Passport_DateIssued:
                    if (((CYVADEX.ESTControls.EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
                        ((Staff)estObject).DocDate = null;
                    else
                        ((Staff)estObject).DocDate = ((CYVADEX.ESTControls.EST_MaskedDatePicker)sender).Value;
                    // This group includes the date's own picker; the sender is validated once more
                    // after the switch.
                    _Validating(mTB_Passport_DivCode, new CancelEventArgs());
                    _Validating(EST_TB_PassportNum, new CancelEventArgs());
                    _Validating(EST_TB_PassportSer, new CancelEventArgs());
                    _Validating(EST_MDP_Passport_DateIssued, new CancelEventArgs());
                    break;


                // Дополнительно
                case cyvadex.core.Enums.EnumStaffProperties.common_Info:
                    ((Staff)estObject).StaffInfo = ((RichTextBox)sender).Text;
                    // Unlike the text boxes, the info text is stored as is, so an empty box stores
                    // "" rather than null.
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_AcceptDate:
                    if (((CYVADEX.ESTControls.EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
                        ((Staff)estObject).AcceptDate = null;
                    else
                        ((Staff)estObject).AcceptDate = ((CYVADEX.ESTControls.EST_MaskedDatePicker)sender).Value;
                    break;


                // Права
                case cyvadex.core.Enums.EnumStaffProperties.common_DriverLicenseCategory:
                    ((Staff)estObject).LicenseCategory = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_DriverLicenseSeries:
                    ((CYVADEX.ESTControls.EST_TextBox)sender).Text = ((CYVADEX.ESTControls.EST_TextBox)sender).Text.ToUpper();
                    ((Staff)estObject).LicenseSer = ((CYVADEX.ESTControls.EST_TextBox)sender).Text.Length == 0 ? null : ((CYVADEX.ESTControls.EST_TextBox)sender).Text;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_DriverLicenseNumber:
                    ((Staff)estObject).LicenseNum = ((CYVADEX.ESTControls.EST_TextBox)sender).Text.Length == 0 ? null : ((CYVADEX.ESTControls.EST_TextBox)sender).Text;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_DriverLicenseDateBegin:
                    if (((CYVADEX.ESTControls.EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
                        ((Staff)estObject).LicenseBegin = null;
                    else
                        ((Staff)estObject).LicenseBegin = ((CYVADEX.ESTControls.EST_MaskedDatePicker)sender).Value;
                    // A new begin date revalidates the expiry picker, and a new end date
                    // revalidates the issue picker, so the two licence dates are always rechecked
                    // as a pair.
                    _Validating(EST_MDP_DriverLic_ReallyBefore, new CancelEventArgs());
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_DriverLicenseDateEnd:
                    if (((CYVADEX.ESTControls.EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
                        ((Staff)estObject).LicenseEnd = null;
                    else
                        ((Staff)estObject).LicenseEnd = ((CYVADEX.ESTControls.EST_MaskedDatePicker)sender).Value;
                    _Validating(EST_MDP_DriverLic_DateIssued, new CancelEventArgs());
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_DriverLicensePlace:
                    ((Staff)estObject).LicensePlace = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    break;


                // Позывной
                case cyvadex.core.Enums.EnumStaffProperties.driver_Callsign:
                    // A plain ComboBox stores the text as it is; an BralaFen has its callsign
                    // list filtered by the typed text first.
                    if (sender is ComboBox)
                        ((Staff)estObject).CallsignName = (sender as ComboBox).Text.Length == 0 ? null : (sender as ComboBox).Text;
                    else
                    {
                        Init_Filter_Callsign((CYVADEX.ESTControls.BralaFen)sender, ((CYVADEX.ESTControls.BralaFen)sender).Filter);
                        ((Staff)estObject).CallsignName = ((CYVADEX.ESTControls.BralaFen)sender).Text.Length == 0 ? null : ((CYVADEX.ESTControls.BralaFen)sender).Text;
                    }
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.driver_IsWithoutCar:
                    // An unchecked box stores null rather than false, so the record only ever
                    // holds true or null for this flag.
                    if (((CYVADEX.ESTControls.EST_CheckBox)sender).Checked)
                        ((Staff)estObject).IsWithoutCar = true;
                    else
                        ((Staff)estObject).IsWithoutCar = null;
                    break;


                // Организация
                case cyvadex.core.Enums.EnumStaffProperties.driver_Office:
                    // The office id is read from the list in otOffice.Tag2 at the combobox's
                    // selected index, so that list must stay in the same order as the combobox
                    // items. With nothing selected (index -1) the id becomes "" rather than null.
                    string strOfficeID = (cB_1Office.SelectedIndex < 0 ? "" : ((List<string>)otOffice.Tag2)[cB_1Office.SelectedIndex]);
                    ((Staff)estObject).OfficeId = strOfficeID;
                    // The next steps run only when an office is selected. The callsign box is
                    // enabled, its list is refilled with no filter and its first entry is
                    // selected, and that entry's tag, if any, becomes the record's callsign.
                    // Otherwise the previous callsign is kept.
                    if (cB_1Office.SelectedItem == null) break;
                    estCB_2Callsign.Enabled = true;
                    Init_Filter_Callsign(estCB_2Callsign, null);
                    estCB_2Callsign.SelectedIndex = 0;
                    if (estCB_2Callsign.SelectedItemTag != null)
                        ((Staff)estObject).CallsignName = estCB_2Callsign.SelectedItemTag.ToString();
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.driver_City:
                    ((Staff)estObject).CityId = ((City)cB_City.SelectedItem).Id;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.medical_certificate_dt:
                    if (((CYVADEX.ESTControls.EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
                        ((Staff)estObject).MedicalCertificateDate = null;
                    else
                        ((Staff)estObject).MedicalCertificateDate = ((CYVADEX.ESTControls.EST_MaskedDatePicker)sender).Value;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.medical_certificate_ser_num:
                    ((Staff)estObject).MedicalCertificateSerNum = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.medical_certificate_year:
                    {
                        int tmpYear;
                        // Text that does not parse as an integer stores null, including an empty
                        // box; for example "abc" gives null.
                        if (int.TryParse(((ComboBox)sender).Text, out tmpYear))
                            ((Staff)estObject).MedicalCertificateYear = tmpYear;
                        else
                            ((Staff)estObject).MedicalCertificateYear = null;
                        break;
                    }

                case cyvadex.core.Enums.EnumStaffProperties.common_OGRNDate:
                    if (((CYVADEX.ESTControls.EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
                        ((Staff)estObject).OGRNDate = null;
                    else
                        ((Staff)estObject).OGRNDate = ((CYVADEX.ESTControls.EST_MaskedDatePicker)sender).Value;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_OGRN:
                    ((Staff)estObject).OGRN = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.driver_HasRadio:
                    ((Staff)estObject).HasRadio = ((CYVADEX.ESTControls.EST_CheckBox)sender).Checked;
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.gender:
                    ((Staff)estObject).Gender = (cyvadex.core.Enums.EnumStaffGender)(((ComboBox)sender).SelectedIndex);
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.pin:
                    ((Staff)estObject).PIN = ((TextBoxBase)sender).Text.Trim().Length == 0
                        ? (String)null
                        : ((TextBoxBase)sender).Text.Trim();
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.HideYandexOrder:
                    ((Staff)estObject).HideYandexOrder = ((CYVADEX.ESTControls.EST_CheckBox)sender).Checked;
                    break;

                // Photo and video tags write nothing here but still go through the validation and
                // OnChanged step after the switch.
                case cyvadex.core.Enums.EnumStaffProperties.common_Photo:
                case cyvadex.core.Enums.EnumStaffProperties.common_Video:
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_AddrReg_City_select:
                    // Empty text stores null and other text is trimmed; the city list is then
                    // refiltered by that text.
                    string sCity_Res = String.IsNullOrEmpty((sender as CYVADEX.ESTControls.BralaFen).Text) ? null : (sender as CYVADEX.ESTControls.BralaFen).Text.Trim();
                    ((Staff)estObject).AddrRegCity = sCity_Res;
                    Init_Filter_City(est_cbPlaceResCity, sCity_Res, false);

                    City crityRegRes = cyvadex.core.Storages.ListAllowableCity.FindByName(sCity_Res);
                    // When the text names a known city, the registered street, house and flat
                    // boxes are emptied and the record's street is set to "" rather than null. The
                    // stored city is also replaced by the list's own CityName spelling.
                    if (crityRegRes != null)
                    {
                        ((Staff)estObject).AddrRegStreet = "";
                        EST_CB_PlaceRes_Street.Text = "";
                        EST_TB_PlaceRes_House.Text = "";
                        tB_PlaceRes_Apart.Text = "";
                        ((Staff)estObject).AddrRegCity = crityRegRes.CityName;
                    }
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.common_AddrFact_City_select:
                    // Handles the actual-address city the same way: the actual street, house and
                    // flat are cleared when the city is known.
                    string sCity_Fact = String.IsNullOrEmpty((sender as CYVADEX.ESTControls.BralaFen).Text) ? null : (sender as CYVADEX.ESTControls.BralaFen).Text.Trim();
                    ((Staff)estObject).AddrFactCity = sCity_Fact;
                    Init_Filter_City(est_cbPlaceFactCity, sCity_Fact, false);

                    City crityRegFact = cyvadex.core.Storages.ListAllowableCity.FindByName(sCity_Fact);
                    if (crityRegFact != null)
                    {
                        ((Staff)estObject).AddrFactStreet = "";
                        EST_CB_PlaceFact_Street.Text = "";
                        EST_TB_PlaceFact_House.Text = "";
                        tB_PlaceFact_Apart.Text = "";
                        ((Staff)estObject).AddrFactCity = crityRegFact.CityName;
                    }
                    break;

                case cyvadex.core.Enums.EnumStaffProperties.None:
                case cyvadex.core.Enums.EnumStaffProperties.Guid:
                case cyvadex.core.Enums.EnumStaffProperties.PlacementEnd:
                // None, Guid, PlacementEnd and any unlisted value are only logged as unknown tags;
                // the validation and change report below still run for them.
                default:
                    cyvadex.core.Utils.Global.Logger.MessageError(String.Concat("<staffProperty::_onPropertyChange> Неизвестный тэг контрола", enumTag));
                    break;
            }
            // After the lock checkbox toggles, _onEnter is run again for it, as if it had just
            // received focus.
            if (enumTag == cyvadex.core.Enums.EnumStaffProperties.user_Lock)
            {
                _onEnter(sender, EventArgs.Empty);
            }
            // The sender is validated last, after the dependent fields handled inside the switch.
            _Validating(sender, new CancelEventArgs());

            //  Корректа ли карточка в целом?
            bool bCorrectCard = cyvadex.core.Storages.ListStaff.Get()
                .IsCorrectProperty((Staff)estObject);
            //  Корректно ли введено данное поле
            //  + есть ли какие-то изменения на карточке?
            bool bCorrectProperty = cyvadex.core.Storages.ListStaff.Get()
                .IsModifyProperty((Staff)estObject, enumTag);
            // OnChanged is raised only when it has subscribers. Its first argument is true when
            // this property or any other part of the card is modified; its second reports whether
            // the whole card is correct.
            if (OnChanged != null)
                OnChanged(bCorrectProperty
                    || (cyvadex.core.Storages.ListStaff.Get().IsModifyProperty((Staff)estObject)),
                    bCorrectCard);
        }
        #endregion

        #region - ControlEvent -

        /// <summary>
        /// A left click runs the photo menu handler as though its first item had been clicked;
        /// other buttons do nothing here.
        /// </summary>
        void pB_StaffPhoto_MouseClick(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    cMS_Photo_ItemClicked(sender, new ToolStripItemClickedEventArgs(cMS_Photo.Items[0]));
                    break;
            }
        }

        // Панель «Логин»
        void cB_AllowLogin_CheckedChanged(object sender, EventArgs e)
        {

            // Checking allow-login inserts the login tab right after the general tab, but only
            // when the tab is not already shown (its Parent is null); it also turns on name
            // correlation and seeds the login with the trimmed last name. Unchecking detaches the
            // tab by clearing its Parent.
            if (EST_cB_AllowLogin.Checked)
            {
                if (tP_Login.Parent == null)
                {
                    tabC.TabPages.Insert(tabC.TabPages.IndexOf(tP_General) + 1, tP_Login);
                    ((CYVADEX.ESTControls.EST_CheckBox)EST_cB_CorrFIO).Checked = true;
                    tB_Login.Text = ((Staff)estObject).LastName == null ? "" : ((Staff)estObject).LastName.Trim();
                }
            }
            else
            {
                tP_Login.Parent = null;
            }
        }

        /// <summary>
        /// While both the name-correlation and allow-login boxes are checked, the login mirrors the
        /// trimmed last name, with null becoming "".
        /// </summary>
        void cB_CorrFIO_CheckedChanged(object sender, EventArgs e)
        {
            if (bSmartChange) return;
            if (((CYVADEX.ESTControls.EST_CheckBox)EST_cB_CorrFIO).Checked && ((CYVADEX.ESTControls.EST_CheckBox)EST_cB_AllowLogin).Checked)
            {
                tB_Login.Text = ((Staff)estObject).LastName == null ? "" : ((Staff)estObject).LastName.Trim();
            }
            else if (sender == EST_cB_CorrFIO)
            {
                tB_Login.Text = ((Staff)estObject).UserName;
                tB_Password.Text = "";
                tB_PasswordReply.Text = "";
            }
            // The login box can be edited only while name correlation is off.
            tB_Login.Enabled = !((CYVADEX.ESTControls.EST_CheckBox)EST_cB_CorrFIO).Checked;
        }

        // Прописка
        void cB_CorrRes_CheckedChanged(object sender, EventArgs e)
        {
            // With the same-address box checked, the registered street, house, flat and city texts
            // are copied into the actual-address boxes. Unchecking it from its own checkbox
            // empties them, while calls from address fields with it unchecked copy nothing.
            // Nothing is copied while bSmartChange is set.
            if (!bSmartChange)
            {
                if (EST_cB_CorrReg.Checked)
                {
                    EST_CB_PlaceFact_Street.Text = EST_CB_PlaceRes_Street.Text;
                    EST_TB_PlaceFact_House.Text = EST_TB_PlaceRes_House.Text;
                    tB_PlaceFact_Apart.Text = tB_PlaceRes_Apart.Text;

                    est_cbPlaceFactCity.Items.Clear();
                    est_cbPlaceFactCity.Text = est_cbPlaceResCity.Text;
                }
                else if (sender == EST_cB_CorrReg)
                {
                    est_cbPlaceFactCity.Items.Clear();
                    est_cbPlaceFactCity.Text = null;
                    EST_CB_PlaceFact_Street.Text = "";
                    EST_TB_PlaceFact_House.Text = "";
                    tB_PlaceFact_Apart.Text = "";
                }
            }
            // The enabled states are refreshed on every call, even under bSmartChange. The actual
            // street box also stays disabled in read-only mode, which the house, flat and city
            // boxes do not check.
            est_cbPlaceFactCity.Enabled = !EST_cB_CorrReg.Checked;
            EST_CB_PlaceFact_Street.Enabled = !_isReadOnly && !EST_cB_CorrReg.Checked;
            EST_TB_PlaceFact_House.Enabled = !EST_cB_CorrReg.Checked;
            tB_PlaceFact_Apart.Enabled = !EST_cB_CorrReg.Checked;

            // Only the actual street and house are pushed into the record here; the actual city
            // and flat are not. Under bSmartChange both calls return at once.
            _onPropertyChange(EST_CB_PlaceFact_Street, EventArgs.Empty);
            _onPropertyChange(EST_TB_PlaceFact_House, EventArgs.Empty);
        }

        /// <summary>
        /// Runs when a field gets focus. An BralaFen selects the item whose text matches the
        /// current text and opens its list; with no match the selection is unchanged.
        /// </summary>
        void _onEnter(object sender, EventArgs e)
        {
            CYVADEX.ESTControls.BralaFen comboBox = sender as CYVADEX.ESTControls.BralaFen;
            if (comboBox != null)
            {
                // Selects the first item whose text equals the box text exactly, using
                // case-sensitive string equality.
                for (int i = 0; i < comboBox.Items.Count; ++i)
                {
                    if (comboBox.Items[i].Text == comboBox.Text)
                    {
                        comboBox.SelectedIndex = i;
                        break;
                    }
                }
                // The list is opened even when no item matched.
                comboBox.DroppedDown = true;
            }
            // sPrevValue keeps the control's string form as it was on entry. Controls that are not
            // BralaFen, such as the lock checkbox, reach this point directly.
            sPrevValue = sender.ToString();
            App._T_BorderPanel.setBorderPanel(sender);
            App._T_Options.UniversalSelect(this, sender, 0, 0);
        }

        #endregion
    }
}
