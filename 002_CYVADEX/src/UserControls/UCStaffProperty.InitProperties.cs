/*
 * Loads one staff record into the staff property editor, or clears every field when given null.
 * InitProperties sets bSmartChange and _initialization while it writes to the controls, so other
 * handlers in the class can tell loading apart from user edits. For a record, it shows or hides
 * the driver and login tabs, fills each field, and colours it through SetControlColors, using
 * ListStaff's check for the property named in the control's Tag. It builds the free extension and
 * callsign lists by removing numbers other people already hold. For drivers it also rebuilds the
 * car list control and the additional services grid. Read-only state comes from the caller, the
 * property mode or dismissal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

using cyvadex.core.Data;
using util = cyvadex.core.Utils;
using cyvadex.core.Utils;
using cyvadex.core.Storages;
using cyvadex.core.Enums;

using CYVADEX.Core;
using CYVADEX.UserControls;
using CYVADEX.Forms;
using CYVADEX.ESTControls;
using CYVADEX.Core.Interfaces;
using Newtonsoft.Json;

namespace CYVADEX.UserControls
{
    public partial class UCStaffProperty : UserControl, IProperty
    {
        /// <summary>
        /// When estObject is not null it is cast to Staff, so any other EST_BASE type throws
        /// InvalidCastException. A Staff whose Type is neither Staff nor Driver throws at the type
        /// switch. That happens before the try block, so _initialization stays true.
        /// </summary>
        public void InitProperties(EST_BASE estObject , bool isReadOnly)
        {
            // bSmartChange is cleared only near the end of the non-null branch, after
            // InitDefaultColors. On the null branch it is left true when the method returns.
            bSmartChange = true;
            Debug(CYVADEX.Core.DebugLogLevel.NORMAL, "exec InitProperties begin");

            // _initialization is reset only in the finally block of the non-null branch, so
            // clearing the form leaves it set.
            _initialization = true;
            _isReadOnly = isReadOnly;

            // && binds tighter than ||, so the null test only guards the cast. For example, mode
            // One with a null object gives read-only, and an active staff member in any other mode
            // keeps the caller's flag.
            if (etObjectPropMode == EnumObjectPropertyMode.One
                || estObject != null && ((Staff)estObject).IsDismissed)
            {
                _isReadOnly = true;
            }

            // The services grid is cleared before either branch runs. If the driver branch later
            // returns early because no services are found, no rows from the previously shown staff
            // remain.
            dGV_AdditionalServicesDriver.Rows.Clear();
            this.estObject = estObject;
            // The document photo button needs a saved object (non-empty Id) and a passing REST_92
            // version check. A new, unsaved record therefore keeps it disabled.
            button_DocPhoto.Enabled = this.estObject != null && !string.IsNullOrEmpty(this.estObject.Id) && util.VersionControl.REST_92.IsValid();
            if (this.estObject == null)
            {
                // Empty object: every input is reset to an empty string, and every date picker to
                // DateTime.MinValue. The filled branch uses the same MinValue convention for null
                // dates.
                tB_FirstName.Text = "";
                tB_LastName.Text = "";
                tB_MiddleName.Text = "";
                tb_Email.Text = "";

                mTB_PensionInsurance.Text = "";
                EST_TB_TaxNum.Text = "";
                EST_MDP_1_BirthDate.Value = DateTime.MinValue;
                tB_BirthPlace.Text = "";

                EST_TB_PhoneHome.Text = "";
                EST_TB_PhoneMobile.Text = "";
                EST_TB_PhoneMobileAlternative.Text = "";

                label_AcceptDate.Text = "";
                EST_MDP_2_AcceptDate.Value = DateTime.MinValue;
                rTB_StaffInfo.Text = "";

                est_cbPlaceResCity.Text = "";
                est_cbPlaceFactCity.Text = "";
                EST_CB_PlaceRes_Street.Text = "";
                EST_TB_PlaceRes_House.Text = "";
                tB_PlaceRes_Apart.Text = "";
                EST_CB_PlaceFact_Street.Text = "";
                EST_TB_PlaceFact_House.Text = "";
                tB_PlaceFact_Apart.Text = "";

                EST_TB_PassportSer.Text = "";
                EST_TB_PassportNum.Text = "";
                mTB_Passport_DivCode.Text = "";
                tB_Passport_Issued.Text = "";
                EST_MDP_Passport_DateIssued.Value = DateTime.MinValue;

                tB_Login.Text = "";
                tB_Password.Text = "";
                tB_PasswordReply.Text = "";
                cB_UserPhoneNumber.Text = "";
                // Reuses the photo menu's click handler by passing it the menu item at index 2, so
                // the photo is reset the same way a user click on that item would reset it.
                cMS_Photo_ItemClicked(null, new ToolStripItemClickedEventArgs(cMS_Photo.Items[2]));
                label_Balance.Text = "";
                mTB_DriverLic_Category.Text = "";
                EST_TB_DriverLic_Series.Text = "";
                EST_TB_DriverLic_Number.Text = "";
                EST_MDP_DriverLic_DateIssued.Value = DateTime.MinValue;
                EST_MDP_DriverLic_ReallyBefore.Value = DateTime.MinValue;
                tB_DriverLic_Issued.Text = "";

                tB_MedicalCertificateSerNum.Text = "";
                cB_MedicalCertificateYear.Text = "";
                estMDP_MedicalCertificateDate.Value = DateTime.MinValue;

                mTB_OGRN.Text = "";
                estMDP_OGRNDate.Value = DateTime.MinValue;

                esT_CheckBox_HasRadio.Checked = false;
                EST_cB_AllowLogin.Checked = false;

                // Office, city and callsign lists are emptied here, because the driver branch
                // refills them from scratch for each record.
                cB_1Office.Items.Clear();
                cB_City.Items.Clear();
                cB_2Callsign.Items.Clear();
                estCB_2Callsign.Items.Clear();

                // Each child list control is detached from its container before Dispose, and the
                // field is nulled, so the next load builds a fresh one.
                if (ucCarList != null) {
                    ucCarList.Parent = null;
                    ucCarList.Dispose();
                    ucCarList = null;
                }

                if (ucPeriodPaymentInstanceList != null) {
                    ucPeriodPaymentInstanceList.Parent = null;
                    ucPeriodPaymentInstanceList.Dispose();
                    ucPeriodPaymentInstanceList = null;
                }

                button_SendInvite.Visible = false;
                button_CopyLink.Visible = false;
                textBoxPIN.Text = "";

                esT_CheckBox_HideYandexOrder.Checked = false;
                textBox_Id.Text = "";

                // With no object, every control is set read-only whatever the caller passed.
                _InitROControls(true);
            }
            else
            {
                // Read-only state is applied before Refresh reloads the object's data, and every
                // field below reads from the refreshed Staff.
                _InitROControls(_isReadOnly);
                ((EST_BASE)estObject).Refresh();
                Staff staff = (Staff)estObject;
                // For dismissed staff, the phone boxes follow the caller's isReadOnly argument
                // rather than _isReadOnly, which was forced to true above for dismissed records.
                if (staff.IsDismissed)
                {
                    EST_TB_PhoneHome.ReadOnly = isReadOnly;
                    EST_TB_PhoneMobile.ReadOnly = isReadOnly;
                    EST_TB_PhoneMobileAlternative.ReadOnly = isReadOnly;

                }

                // For type Staff, the driver tab is inserted right after the documents tab only
                // when it is not already in the tab control, and is removed for non-drivers. Type
                // Driver leaves the tabs as they are.
                switch (staff.Type)
                {
                    case EnumDBObjectType.Staff:
                        if (staff.IsDriver)
                        {
                            if (tP_Driver.Parent == null)
                            {
                                tabC.TabPages.Insert(tabC.TabPages.IndexOf(tP_Documents) + 1, tP_Driver);
                            }
                        }
                        else
                        {
                            tP_Driver.Parent = null;
                        }
                        break;

                    case EnumDBObjectType.Driver:
                        break;

                    default:
                        throw new Exception("Invalid type UC_StaffProperty::InitProperties");
                }


                // Tab highlighting is reset. The saved colours are cleared, the owner-draw handler
                // is detached, and each page's icon is removed by setting ImageIndex to -1.
                // Detaching with a new delegate works because delegates compare equal by target
                // and method.
                TabColors.Clear();

                //Очищаем от разукрашенных вкладок
                tabC.DrawItem -= new DrawItemEventHandler(tabControl1_DrawItem);
                foreach (var page in this.tabC.TabPages)
                {
                    (page as TabPage).ImageIndex = -1;
                }

                // The login tab appears, right after the general tab, only for staff who have a
                // user name and are not dismissed. Otherwise it is detached.
                if (!String.IsNullOrEmpty(staff.UserName) && !staff.IsDismissed)
                {
                    if (tP_Login.Parent == null)
                    {
                        tabC.TabPages.Insert(this.tabC.TabPages.IndexOf(this.tP_General) + 1, tP_Login);
                    }
                }
                else
                {
                    tP_Login.Parent = null;
                }

                // From here on each field is assigned and then coloured. Every control passed to
                // SetControlColors must carry an EnumStaffProperties value in its Tag, because
                // unboxing a null or different Tag throws.
                tB_FirstName.Text = staff.FirstName;
                SetControlColors(this.tB_FirstName, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.tB_FirstName.Tag), false);
                tB_LastName.Text = staff.LastName;
                SetControlColors(this.tB_LastName, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.tB_LastName.Tag), false);
                tB_MiddleName.Text = staff.MiddleName;
                SetControlColors(this.tB_MiddleName, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.tB_MiddleName.Tag), false);
                tb_Email.Text = staff.Email;
                SetControlColors(this.tb_Email, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.tb_Email.Tag), false);
                mTB_PensionInsurance.Text = staff.PensionInsurance;
                SetControlColors(this.mTB_PensionInsurance, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.mTB_PensionInsurance.Tag), false);
                EST_TB_TaxNum.Text = staff.TaxNum;
                SetControlColors(this.EST_TB_TaxNum, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_TB_TaxNum.Tag), false);

                EST_MaskedDatePicker mdp = EST_MDP_1_BirthDate;
                mdp.Value = util.Clock.DBDateTime.Date;

                // A null birth date is shown as DateTime.MinValue, the same empty value the
                // clearing branch uses.
                EST_MDP_1_BirthDate.Value = staff.BirthDate ?? DateTime.MinValue;
                SetControlColors(this.EST_MDP_1_BirthDate, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_MDP_1_BirthDate.Tag), false);
                tB_BirthPlace.Text = staff.BirthPlace;
                SetControlColors(this.tB_BirthPlace, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.tB_BirthPlace.Tag), false);

                // The home phone accepts both Local and City patterns of the organization's town
                // and city, sorted together. The two mobile boxes below accept City patterns only.
                EST_TB_PhoneHome.PhList = ListPhoneNumberPattern.getList(EnumPhoneType.Local, staff.Organization.TownId, staff.Organization.CityId);
                EST_TB_PhoneHome.PhList.AddRange(ListPhoneNumberPattern.getList(EnumPhoneType.City, staff.Organization.TownId, staff.Organization.CityId));
                EST_TB_PhoneHome.PhList.Sort(new PhonePatternComparer());
                // Stored numbers are converted from their database form into the display pattern
                // of the organization's city before they are shown.
                EST_TB_PhoneHome.Text = ListPhoneNumberPattern.convert_DBToPattern(staff.PhoneHome, staff.Organization.CityId, staff.Organization);
                SetControlColors(this.EST_TB_PhoneHome, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_TB_PhoneHome.Tag), false);

                EST_TB_PhoneMobile.PhList = ListPhoneNumberPattern.getList(EnumPhoneType.City, staff.Organization.TownId, staff.Organization.CityId);
                EST_TB_PhoneMobile.PhList.Sort(new PhonePatternComparer());
                EST_TB_PhoneMobile.Text = ListPhoneNumberPattern.convert_DBToPattern(staff.PhoneMobile, staff.Organization.CityId, staff.Organization);
                SetControlColors(this.EST_TB_PhoneMobile, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_TB_PhoneMobile.Tag), false);

                EST_TB_PhoneMobileAlternative.PhList = ListPhoneNumberPattern.getList(EnumPhoneType.City, staff.Organization.TownId, staff.Organization.CityId);
                EST_TB_PhoneMobileAlternative.PhList.Sort(new PhonePatternComparer());
                EST_TB_PhoneMobileAlternative.Text = ListPhoneNumberPattern.convert_DBToPattern(staff.PhoneMobileAlternative, staff.Organization.CityId, staff.Organization);
                SetControlColors(this.EST_TB_PhoneMobileAlternative, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_TB_PhoneMobileAlternative.Tag), false);

                rTB_StaffInfo.Text = staff.StaffInfo;
                SetControlColors(this.rTB_StaffInfo, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.rTB_StaffInfo.Tag), false);


                est_cbPlaceResCity.Text = staff.AddrRegCity;
                SetControlColors(this.est_cbPlaceResCity, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.est_cbPlaceResCity.Tag), false);

                // The city filter is rebuilt with a null filter after the stored city text is
                // placed in the combo.
                Init_Filter_City(this.est_cbPlaceResCity, null);

                // Both house boxes and both apartment boxes validate against the same
                // organization-specific regex list.
                EST_TB_PlaceRes_House.RxList = CYVADEX.App.LocalizedValues.HouseRegex(staff.Organization);
                tB_PlaceRes_Apart.RxList = CYVADEX.App.LocalizedValues.HouseRegex(staff.Organization);

                EST_TB_PlaceFact_House.RxList = CYVADEX.App.LocalizedValues.HouseRegex(staff.Organization);
                tB_PlaceFact_Apart.RxList = CYVADEX.App.LocalizedValues.HouseRegex(staff.Organization);

                EST_CB_PlaceRes_Street.Text = staff.AddrRegStreet;
                // DataSource is set to null after Text, so the street combo shows only the stored
                // street text and has no bound list.
                EST_CB_PlaceRes_Street.DataSource = null;
                SetControlColors(this.EST_CB_PlaceRes_Street, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_CB_PlaceRes_Street.Tag), false);

                EST_TB_PlaceRes_House.Text = staff.AddrReg_HouseFull;
                SetControlColors(this.EST_TB_PlaceRes_House, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_TB_PlaceRes_House.Tag), false);
                tB_PlaceRes_Apart.Text = staff.AddrRegFlat;
                SetControlColors(this.tB_PlaceRes_Apart, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.tB_PlaceRes_Apart.Tag), false);
                est_cbPlaceFactCity.Text = staff.AddrFactCity;
                SetControlColors(this.est_cbPlaceFactCity, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.est_cbPlaceFactCity.Tag), false);

                Init_Filter_City(this.est_cbPlaceFactCity, null);

                EST_CB_PlaceFact_Street.Text = staff.AddrFactStreet;
                EST_CB_PlaceFact_Street.DataSource = null;
                SetControlColors(this.EST_CB_PlaceFact_Street, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_CB_PlaceFact_Street.Tag), false);

                EST_TB_PlaceFact_House.Text = staff.AddrFact_HouseFull;
                SetControlColors(this.EST_TB_PlaceFact_House, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_TB_PlaceFact_House.Tag), false);
                tB_PlaceFact_Apart.Text = staff.AddrFactFlat;
                SetControlColors(this.tB_PlaceFact_Apart, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.tB_PlaceFact_Apart.Tag), false);

                // Checked only when all four parts of the actual address equal the registered ones
                // and at least one registered part is non-empty. Both addresses fully empty gives
                // unchecked. City "A" in both with the rest empty gives checked.
                EST_cB_CorrReg.Checked = (((est_cbPlaceFactCity.Text == est_cbPlaceResCity.Text) && (EST_CB_PlaceRes_Street.Text == EST_CB_PlaceFact_Street.Text)
                                                    && (EST_TB_PlaceRes_House.Text == EST_TB_PlaceFact_House.Text) && (tB_PlaceRes_Apart.Text == tB_PlaceFact_Apart.Text))
                                                    && ((est_cbPlaceResCity.Text.Length > 0) || (EST_CB_PlaceRes_Street.Text.Length > 0) || (EST_TB_PlaceRes_House.Text.Length > 0) || tB_PlaceRes_Apart.Text.Length > 0)
                                                    );

                EST_TB_PassportSer.Text = staff.PassportSer;
                SetControlColors(this.EST_TB_PassportSer, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_TB_PassportSer.Tag), false);
                EST_TB_PassportNum.Text = staff.PassportNum;
                SetControlColors(this.EST_TB_PassportNum, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_TB_PassportNum.Tag), false);
                mTB_Passport_DivCode.Text = staff.DocPlaceCode;
                SetControlColors(this.mTB_Passport_DivCode, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.mTB_Passport_DivCode.Tag), false);
                tB_Passport_Issued.Text = staff.DocPlace;
                SetControlColors(this.tB_Passport_Issued, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.tB_Passport_Issued.Tag), false);
                EST_MDP_Passport_DateIssued.Value = staff.DocDate ?? DateTime.MinValue;
                SetControlColors(this.EST_MDP_Passport_DateIssued, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_MDP_Passport_DateIssued.Tag), false);

                // For dismissed staff, the date label and picker show the dismissal date. The
                // photo tooltip shows the dismiss type name and the dismiss info, or only the info
                // when the type is not found in _List_StaffDismissType.
                if (staff.IsDismissed)
                {
                    label_AcceptDate.Text = LocalizationStrings.CommonStrings.DISMISS_DATE;
                    EST_MDP_2_AcceptDate.Value = staff.DismissDate.Value;
                    var dismissType = _List_StaffDismissType.Find(staff.DismissType);
                    SetControlColors(this.EST_MDP_2_AcceptDate, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_MDP_2_AcceptDate.Tag), false);
                    tooltip.SetToolTip(this.pB_StaffPhoto, (dismissType == null ? "" : LocalizationStrings.ColumnName.CN_STAFF_HISTORY_DISMISS_TYPE + " " + dismissType.Name + " - ") + staff.DismissInfo);
                }
                else
                {
                    label_AcceptDate.Text = LocalizationStrings.CommonStrings.ACCEPT_DATE;
                    EST_MDP_2_AcceptDate.Value = staff.AcceptDate ?? DateTime.MinValue;
                    SetControlColors(this.EST_MDP_2_AcceptDate, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_MDP_2_AcceptDate.Tag), false);
                    tooltip.SetToolTip(this.pB_StaffPhoto, "");
                }

                // A user name checks the login box and then disables it, so an existing login
                // can't be switched off here. The box is visible only for saved, active
                // non-drivers without roles.
                EST_cB_AllowLogin.Checked = !String.IsNullOrEmpty(staff.UserName);
                EST_cB_AllowLogin.Enabled = !EST_cB_AllowLogin.Checked;
                EST_cB_AllowLogin.Visible = !staff.IsDriver && staff.Roles.Count == 0 && estObject.Id.Length > 0 && staff.IsDismissed == false;
                EST_cB_Lock.Checked = staff.UserLocked;
                tB_Login.Text = staff.UserName;
                SetControlColors(this.tB_Login, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.tB_Login.Tag), false);
                tB_Password.Text = staff.sPassword;
                SetControlColors(this.tB_Password, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.tB_Password.Tag), false);
                tB_PasswordReply.Text = staff.sPasswordReply;
                SetControlColors(this.tB_PasswordReply, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.tB_PasswordReply.Tag), false);
                // The last-name-as-login box is checked when the last name equals the user name
                // and the record is saved.
                EST_cB_CorrFIO.Checked = (staff.LastName == staff.UserName) && (estObject.Id.Length > 0);
                tB_Login.Enabled = true;

                // Builds the free internal numbers. The range 101..599 is always added, because
                // the loop bound is exclusive. The range 1..99 is added for one specific
                // organization only. Numbers already in use are then removed.
                cB_UserPhoneNumber.Items.Clear();

                if("79024834" == ListOffice.CurrentOffice.OrganizationId)
                {
                    for (int i = 1; i < 100; i++)
                    {
                        cB_UserPhoneNumber.Items.Add(i.ToString());
                    }
                }
                for (int i = 101; i < 600; i++)
                {
                    cB_UserPhoneNumber.Items.Add(i.ToString());
                }

                // Numbers used as LocalPhone by non-call offices are removed. With
                // NewExtensionEnable, only offices of the staff's own organization count, so
                // numbers are reused across organizations. Without it, every such office counts.
                foreach (Office office in ListOffice.Get())
                {
                    if (office.IsCallOffice == false)
                    {
                        if (!Core.Commander.Instance.ServerInfo.NewExtensionEnable || office.OrganizationId == staff.OrganizationId)
                        {
                            cB_UserPhoneNumber.Items.Remove(office.LocalPhone);
                        }
                    }
                }

                // Numbers held by other active users are removed under the same organization rule.
                // The staff's own number is kept, so it can stay selected.
                foreach (Staff s in ListStaff.FindAll())
                {
                    //исключим из списка диспетчеров, т.к. они тоже занимают свои места
                    if (!s.IsDismissed && s.prpIsUser)
                    {
                        if (!Core.Commander.Instance.ServerInfo.NewExtensionEnable || s.OrganizationId == staff.OrganizationId)
                        {
                            if (s.Id != staff.Id)
                            {
                                cB_UserPhoneNumber.Items.Remove(s.UserPhoneNumber);
                            }
                        }
                    }
                }
                // A new non-driver gets login enabled, and is given the first free number, which
                // is written straight back into the Staff object.
                if (!staff.IsDriver && staff.Id.Length == 0)
                {
                    EST_cB_AllowLogin.Checked = true;
                    if (cB_UserPhoneNumber.Items.Count > 0)
                    {
                        cB_UserPhoneNumber.SelectedIndex = 0;
                        staff.UserPhoneNumber = cB_UserPhoneNumber.Text;
                    }
                }
                else
                {
                    // For an existing record the stored number is selected. If it is not in the
                    // built list (for example "42" when 1..99 was not added), it is appended and
                    // selected so it still shows.
                    cB_UserPhoneNumber.SelectedItem = staff.UserPhoneNumber;
                    if (cB_UserPhoneNumber.SelectedItem == null && staff.UserPhoneNumber != null)
                    {
                        cB_UserPhoneNumber.Items.Add(staff.UserPhoneNumber);
                        cB_UserPhoneNumber.SelectedItem = staff.UserPhoneNumber;
                    }
                    cB_UserPhoneNumber.Text = staff.UserPhoneNumber;
                }
                SetControlColors(this.cB_UserPhoneNumber, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.cB_UserPhoneNumber.Tag), false);

                // Hidden roles are left out. The role with Id "16" is listed only when this staff
                // member already holds it, so it can't be newly granted here.
                listBox_Role.Items.Clear();
                foreach (UserRole r in ListRole.FindAll())
                {
                    if (r.IsHidden == false)
                    {
                        UserRole uRole = (UserRole)r;
                        if (r.Id == "16" && (staff == null || !staff.Roles.Contains(r.Id)))
                        {
                            continue;
                        }
                        listBox_Role.Items.Add(uRole);
                    }
                }

                // Every role the staff holds is selected. In a multi-select list box, setting
                // SelectedIndex adds to the selection. In single-select mode the last match wins.
                listBox_Role.ClearSelected();
                for (int i = 0; i < listBox_Role.Items.Count; i++)
                {
                    if (staff.Roles.Contains(((UserRole)listBox_Role.Items[i]).Id))
                        listBox_Role.SelectedIndex = i;
                }

                // On the user's own record, visibility needs the read-own-roles permission. On
                // anyone else's record it needs the list permission. Editing always needs
                // ACCESS_EDIT.
                listBox_Role.Visible = (staff.Id == util.Global.UserId) ? cyvadex.core.Data.Access.CheckAction(EnumDBAction.USER_ROLE_READ_OWN) : cyvadex.core.Data.Access.CheckAction(EnumDBAction.USER_ROLE_GET_LIST);

                listBox_Role.Enabled = cyvadex.core.Data.Access.CheckAction(EnumDBAction.ACCESS_EDIT);
                SetControlColors(this.listBox_Role, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.listBox_Role.Tag), false);

                mTB_DriverLic_Category.Text = staff.LicenseCategory;
                SetControlColors(this.mTB_DriverLic_Category, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.mTB_DriverLic_Category.Tag), false);
                EST_TB_DriverLic_Series.Text = staff.LicenseSer;
                SetControlColors(this.EST_TB_DriverLic_Series, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_TB_DriverLic_Series.Tag), false);
                EST_TB_DriverLic_Number.Text = staff.LicenseNum;
                SetControlColors(this.EST_TB_DriverLic_Number, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_TB_DriverLic_Number.Tag), false);
                tB_DriverLic_Issued.Text = staff.LicensePlace;
                SetControlColors(this.tB_DriverLic_Issued, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.tB_DriverLic_Issued.Tag), false);
                EST_MDP_DriverLic_DateIssued.Value = staff.LicenseBegin ?? DateTime.MinValue;
                SetControlColors(this.EST_MDP_DriverLic_DateIssued, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_MDP_DriverLic_DateIssued.Tag), false);
                EST_MDP_DriverLic_ReallyBefore.Value = staff.LicenseEnd ?? DateTime.MinValue;
                SetControlColors(this.EST_MDP_DriverLic_ReallyBefore, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_MDP_DriverLic_ReallyBefore.Tag), false);

                tB_MedicalCertificateSerNum.Text = staff.MedicalCertificateSerNum;
                SetControlColors(this.tB_MedicalCertificateSerNum, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.tB_MedicalCertificateSerNum.Tag), false);

                // The year list has an empty entry plus 2008..2039. A stored year outside that
                // range, or one stored as a non-string, matches no item and leaves nothing
                // selected.
                cB_MedicalCertificateYear.Items.Clear();
                cB_MedicalCertificateYear.Items.Add("");
                for (int i = 2008; i < 2040; i++)
                    cB_MedicalCertificateYear.Items.Add(i.ToString());

                cB_MedicalCertificateYear.SelectedItem = staff.MedicalCertificateYear;
                SetControlColors(this.cB_MedicalCertificateYear, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.cB_MedicalCertificateYear.Tag), false);

                estMDP_MedicalCertificateDate.Value = staff.MedicalCertificateDate ?? DateTime.MinValue;
                SetControlColors(this.estMDP_MedicalCertificateDate, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.estMDP_MedicalCertificateDate.Tag), false);

                mTB_OGRN.Text = staff.OGRN;
                SetControlColors(this.mTB_OGRN, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.mTB_OGRN.Tag), false);

                estMDP_OGRNDate.Value = staff.OGRNDate ?? DateTime.MinValue;
                SetControlColors(this.estMDP_OGRNDate, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.estMDP_OGRNDate.Tag), false);


                //Пол
                comboBox_Gender.SelectedIndex = (int)staff.Gender;
                // The gender combo index above comes straight from the enum's integer value. A
                // value of -1 clears the selection, and the city logic below also tests for that
                // value.
                SetControlColors(this.comboBox_Gender, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.comboBox_Gender.Tag), false);

                // Everything up to the end of this block applies only to drivers.
                if (staff.IsDriver)
                {
                    // The office combo and the id list in otOffice.Tag2 are filled in step, so
                    // combo index i maps to office id i. Only non-call offices of the driver's
                    // organization are included.
                    otOffice = new EST_ObjectTag(EnumStaffProperties.driver_Office, new List<string>());
                    cB_1Office.Items.Clear();

                    foreach (Office ost in ListOffice.Get())
                    {
                        if (!ost.IsCallOffice && ost.OrganizationId == staff.OrganizationId)
                        {
                            cB_1Office.Items.Add(ost.Name);
                            ((List<String>)otOffice.Tag2).Add(ost.Id);
                        }
                    }
                    // A new driver whose organization has exactly one office is assigned that
                    // office automatically.
                    if (staff.Id.Length == 0 && ((List<string>)otOffice.Tag2).Count == 1)
                    {
                        staff.OfficeId = ((List<string>)otOffice.Tag2)[0];

                    }
                    // The office id is turned into a combo index by position. If it is not found,
                    // the index stays -1 and the combo shows no selection.
                    string curOfficeID = staff.OfficeId;
                    int curOfficeIdx = -1;
                    for (int i = 0; i < ((List<String>)otOffice.Tag2).Count; i++)
                    {
                        if (((List<String>)otOffice.Tag2)[i] == curOfficeID)
                        {
                            curOfficeIdx = i;
                            break;
                        }
                    }
                    cB_1Office.SelectedIndex = curOfficeIdx;
                    SetControlColors(this.cB_1Office, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.cB_1Office.Tag), false);

                    // Callsigns 1..999 are offered, minus those of other active drivers in the
                    // same office. A callsign equal to this driver's own is never removed, even
                    // when someone else shares it.
                    cB_2Callsign.Items.Clear();
                    for (int i = 1; i < 1000; i++)
                        cB_2Callsign.Items.Add(i.ToString());
                    foreach (Staff stf in ListStaff.FindAll())
                    {
                        if (!stf.IsDismissed && stf.IsDriver && stf.OfficeId == staff.OfficeId && stf.Id != staff.Id && stf.prpCallsignName != staff.prpCallsignName)
                        {
                            cB_2Callsign.Items.Remove(stf.prpCallsignName);
                        }
                    }

                    // A new driver who has an office gets the first free callsign, which is
                    // written back to the Staff object. Otherwise the stored callsign is selected
                    // and its text is shown either way.
                    if (staff.Id.Length == 0 && cB_2Callsign.Items.Count > 0 && staff.OfficeId != null && staff.OfficeId.Length != 0)
                    {
                        cB_2Callsign.SelectedIndex = 0;
                        staff.CallsignName = cB_2Callsign.Items[0].ToString();
                    }
                    else
                    {
                        cB_2Callsign.SelectedItem = staff.prpCallsignName;
                    }
                    cB_2Callsign.Text = staff.CallsignName;
                    SetControlColors(this.cB_2Callsign, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.cB_2Callsign.Tag), false);

                    EST_cB_IsWithoutCar.Checked = staff.IsWithoutCar_();
                    SetControlColors(this.EST_cB_IsWithoutCar, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.EST_cB_IsWithoutCar.Tag), false);

                    // The car list control is rebuilt on every load. The old one is detached and
                    // disposed first, so its handlers do not stay attached to this form.
                    if (ucCarList != null)
                    {
                        ucCarList.Parent = null;
                        ucCarList.Dispose();
                        ucCarList = null;
                    }

                    // The new car list reports changes through _onPropertyChange, as the other
                    // fields do. It is parented, docked and brought to front before _Init runs.
                    ucCarList = new UC_ObjectList(EnumDBObjectType.Car, ListCar.Get(), staff);
                    ucCarList.Tag = EnumStaffProperties.driver_ListCar;
                    ucCarList._ObjectListChanged += new EventHandler(this._onPropertyChange);
                    ucCarList._MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(ucCarList_MouseDoubleClick);
                    ucCarList._KeyDown += new System.Windows.Forms.KeyEventHandler(ucCarList_KeyDown);
                    ucCarList._MouseClick += new ST_ObjectMouseClickEventHandler(this.ucCarList_MouseClick);
                    ucCarList.Parent = gB_CarList;
                    ucCarList.Dock = DockStyle.Fill;
                    ucCarList.BringToFront();
                    ucCarList.TabStop = true;
                    ucCarList._Init();

                    groupBox_StaffRent.Visible = staff.IsDriver;

                    gB_CarList.BackColor = Color.Transparent;
                    toolStrip1.BackColor = Color.White;

                    cB_City.Items.Clear();

                    // When the gender index is -1 and no city is set, the city is taken from the
                    // hosting FObjectProperty two parents up, and the combo is locked. Any
                    // exception, for example a missing parent, is logged and the list is cleared.
                    if ((int)staff.Gender == -1 && String.IsNullOrWhiteSpace(staff.CityId))
                    {
                        try
                        {
                            FObjectProperty f = this.Parent.Parent as FObjectProperty;
                            if (f != null && f.SelectedCity != null)
                            {
                                cB_City.Items.Add(f.SelectedCity);
                                cB_City.SelectedIndex = 0;
                                staff.CityId = f.SelectedCity.Id;
                                cB_City.Enabled = false;
                            }
                        }
                        catch (Exception e)
                        {
                            Global.Logger.MessageError("<ucStaffProp::_InitProp::initCity> " + e.Message);
                            Global.Logger.MessageDebug(e.StackTrace);

                            cB_City.Items.Clear();
                        }
                    }

                    // Fallback when no city was taken from the host form: the organization's
                    // cities are listed by name, skipping nulls and duplicates, and the one
                    // matching CityId is selected.
                    if (cB_City.Items.Count == 0)
                    {
                        foreach (var city in ListOrganizationCity.GetCityOrg(staff.OrganizationId, null).OrderBy(city => city.CityName))
                        {
                            if (city != null && !cB_City.Items.Contains(city))
                            {
                                cB_City.Items.Add(city);
                                if (!string.IsNullOrEmpty(staff.CityId) && staff.CityId.Equals(city.Id))
                                {
                                    cB_City.SelectedItem = city;
                                }
                            }
                        }
                    }
                }

                label_Balance.Text = "";

                // The account label gets its caption only when the CYVADEX_3870 version check
                // passes.
                if (util.VersionControl.CYVADEX_3870.IsNotValid())
                {
                    label_Account.Text = "";
                }
                else
                {
                    label_Account.Text = LocalizationStrings.CommonStrings.ACCOUNT + ": ";
                }

                // The payment instance list from the previous load is disposed here and is not
                // rebuilt in this method.
                if (ucPeriodPaymentInstanceList != null)
                {
                    ucPeriodPaymentInstanceList.Parent = null;
                    ucPeriodPaymentInstanceList.Dispose();
                    ucPeriodPaymentInstanceList = null;
                }


                // The history tab's Tag is reset before InitStaffHistory, and the tab control is
                // repainted after the colour reset above.
                tP_History.Tag = null;
                this.InitStaffHistory();
                this.tabC.Invalidate();

                InitByTabPage();

                esT_CheckBox_HasRadio.Checked = staff.HasRadio_();
                SetControlColors(this.esT_CheckBox_HasRadio, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.esT_CheckBox_HasRadio.Tag), false);
                textBoxPIN.Text = staff.PIN;
                SetControlColors(textBoxPIN, ListStaff.Get().IsCorrectProperty(staff, (EnumStaffProperties)this.textBoxPIN.Tag), false);

                // Default colours are applied before bSmartChange is cleared, so only changes
                // after this point count as edits.
                InitDefaultColors();
                bSmartChange = false;

                // The invite button is shown for drivers and enabled with the SMS invite
                // permission on a saved record. bSendMessage copies that state before the
                // restricted-organization check, so the restriction disables only the invite
                // button.
                button_SendInvite.Visible = staff.IsDriver;
                button_SendInvite.Enabled = (cyvadex.core.Data.Access.CheckAction(EnumDBAction.SMS_SEND_INVITE)) && (staff.Id.Length > 0);

                bSendMessage.Visible = staff.IsDriver;
                bSendMessage.Enabled = button_SendInvite.Enabled;

                button_CopyLink.Enabled = staff.Id.Length > 0;

                if (ListRestrictedOrganizations.IsRestrictedOrganization(staff.Organization.Id))
                {
                    button_SendInvite.Enabled = false;
                }

                button_CopyLink.Visible = staff.IsDriver;

                // The car list group is always disabled in Reference mode. Otherwise it follows
                // the resolved read-only state.
                if (etObjectPropMode == EnumObjectPropertyMode.Reference)
                {
                    gB_CarList.Enabled = false;
                }
                else
                {
                    gB_CarList.Enabled = (!_isReadOnly);
                }

                textBox_Id.Text = staff.Id;

                // When the full name equals this literal, both city combos are emptied, refiltered
                // with the extra flag, and completed through the choice handler as if a city had
                // been picked.
                if (staff.prpFullName == "Новый сотрудник")
                {
                    est_cbPlaceFactCity.Items.Clear();
                    est_cbPlaceResCity.Items.Clear();
                    est_cbPlaceFactCity.Text = null;
                    est_cbPlaceResCity.Text = null;
                    Init_Filter_City(est_cbPlaceFactCity, null, true);
                    Init_Filter_City(est_cbPlaceResCity, null, true);

                    EST_CB_City__ChoiceComplete(est_cbPlaceFactCity, true);
                    EST_CB_City__ChoiceComplete(est_cbPlaceResCity, true);
                }

                // The editable callsign combo is filled from the stored callsign and enabled only
                // when an office is selected, because its filter lists callsigns by office.
                if (staff.IsDriver)
                {
                    this.estCB_2Callsign.Text = staff.CallsignName;
                    this.estCB_2Callsign.Filter = staff.CallsignName;

                    if (this.cB_1Office.SelectedItem != null)
                    {
                        this.estCB_2Callsign.Enabled = true;
                        Init_Filter_Callsign(this.estCB_2Callsign, this.estCB_2Callsign.Filter);
                    }
                    else
                    {
                        this.estCB_2Callsign.Enabled = false;
                    }
                }
                CheckUnconfirmChanges(this.estObject);

                // The finally block resets _initialization and logs the end on every exit from
                // this try, including the early return and caught exceptions.
                try
                {
                    if (staff != null && staff.IsDriver)
                    {
                        // lastStaff remembers the previously shown driver. Moving to a different
                        // driver drops the saved grid sort column, so a sort carries over only
                        // when the same driver is reloaded.
                        if (lastStaff == null)
                        {
                            lastStaff = staff;
                        }

                        if (lastStaff.Id != staff.Id)
                        {
                            lastStaff = staff;
                            sortCol = null;
                        }

                        // Services are looked up by staff id. When none are found, the method logs
                        // and returns, and the grid stays empty because it was cleared at the
                        // start.
                        DriverAddService dds = ListDriverAddServices.Get().Find(staff.Id);
                        if (dds == null)
                        {
                            util.Global.Logger.MessageDebug("В справочнике driver-add-service остутсвуют допуслуги для водителя: " + staff.Id);
                            return;
                        }

                        // The staff object receives the result of CopyOf called on a fresh
                        // DriverAddService, rather than the directory entry returned by Find.
                        staff.DriverAddService = new DriverAddService().CopyOf(dds);

                        dGV_AdditionalServicesDriver.Rows.Clear();

                        // A separate list is sorted by name with String.Compare, which puts null
                        // names first. Entries with an empty name are skipped below. A failure on
                        // one row is logged and the remaining rows are still added.
                        List<AdditionalServiceWithNumber> listCopy = new List<AdditionalServiceWithNumber>(staff.DriverAddService.AdditionalServices);
                        listCopy.Sort(delegate (AdditionalServiceWithNumber left, AdditionalServiceWithNumber right) { return String.Compare(left.Name, right.Name); });

                        foreach (AdditionalServiceWithNumber ads in listCopy)
                        {
                            try
                            {
                                if (String.IsNullOrEmpty(ads.Name)) continue;
                                int rowId = dGV_AdditionalServicesDriver.Rows.Add();
                                dGV_AdditionalServicesDriver.Rows[rowId].Cells[0].Value = ads.Name;
                                dGV_AdditionalServicesDriver.Rows[rowId].Cells[1].Value = ads.IsEnable;
                            }
                            catch (Exception e)
                            {
                                Global.Logger.MessageExceptionToRemoteServer(e, " Заполение dGV_AdditionalServicesDriver ");
                                Global.Logger.MessageError(" Заполение dGV_AdditionalServicesDriver " + e.Message + "\n" + e.StackTrace);
                            }
                        }

                        // Re-applies the column and direction the user last sorted by for this
                        // same driver.
                        if (sortCol != null) dGV_AdditionalServicesDriver.Sort(sortCol, direction);
                    }
                }
                catch (Exception e)
                {
                    // Errors anywhere in the services block are reported to the remote server and
                    // to the local log, and the editor stays loaded.
                    Global.Logger.MessageExceptionToRemoteServer(e, "<uc.StaffProperty::InitProperties> ");
                    Global.Logger.MessageError("<uc.StaffProperty::InitProperties> " + e.Message + "\n" + e.StackTrace);
                }
                finally
                {
                    _initialization = false;
                    Debug(CYVADEX.Core.DebugLogLevel.NORMAL, "exec InitProperties end");
                }
            }
        }
    }
}
