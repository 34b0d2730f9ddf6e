/*
 * Fills the driver side of the top info panel and the driver parking list for the current order.
 * RefreshDriverInfo works out which staff member to show. It takes the given id, or for an order
 * with no driver it takes the order's operator or the driver of the order's driver shift. It then
 * resets and refills the name, lock, car, device, phone, account, rating, tab and photo controls.
 * RefreshDriverParkingList turns the cached driver queue for stOrder into _ST_DriverParking
 * objects and hands them to _json_PCGetOrderDriverParking_CallBack. That callback rebuilds
 * listDriverParkingJSON and redraws the parking labels on the UI thread. Both paths share the
 * fields stOrder, sStaffId and Mode with the rest of the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using cyvadex.core.Storages;
using cyvadex.core.Data;
using CYVADEX.Forms;
using DevComponents.DotNetBar;
using CYVADEX.App;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using Point = System.Drawing.Point;
namespace CYVADEX.UserControls
{
	public partial class UCTopInfo : UserControl
	{
		/// <summary>
		/// Redraws the driver and auto tabs for one staff id. Unless force is set, nothing is
		/// redrawn while neither of those tabs is selected. Every label is first reset to its
		/// caption and then appended to, so values from the previously shown staff member never
		/// remain.
		/// </summary>
		public void RefreshDriverInfo(string _sStaffId, bool force = false)
		{
			// Hidden first and shown again only near the end, for a driver with a shift in a
			// supervised organization, so any early return or caught exception leaves the button
			// hidden.
			bShowDriverOnMap.Visible = false;
			
            // The id is stored before the tab check, so sStaffId holds the last requested id even
            // when the redraw is skipped.
            sStaffId = _sStaffId;

            if (!force && tabControl_Right.SelectedTab != tp_DriverInfo && tabControl_Right.SelectedTab != tp_Auto)
                return;

            // A shift found through the order is kept here, so the later lookup of a shift by
            // driver id is skipped for it.
            DriverShift _st_driverShiftForOrder = null;

            // With no id and no order the method returns and every label keeps its old text. With
            // an order, the operator id is the fallback, and a shift found by DriverShiftId and
            // SCN replaces it with that shift's driver.
            if (string.IsNullOrEmpty(_sStaffId))
            {
                if (stOrder == null)
                    return;

                // если водитель не назначен - показываем последнего назначенного на него сотрудника
                sStaffId = stOrder.OperatorId;

                // с помощью DriverShiftId переприсваиваем сотрудника
                if (stOrder.DriverShiftId.Length != 0)
                {
                    _st_driverShiftForOrder = ListDriverShift.FindDriverShift(stOrder.DriverShiftId, stOrder.SCN);
                    if (_st_driverShiftForOrder != null)
                        sStaffId = _st_driverShiftForOrder.DriverId;
                }
            }

            try
            {
                Staff _st_Staff = ListStaff.Get().Find(sStaffId, true);
                // False whenever no staff is found. It decides whether the phone buttons, the
                // shift button, the map button and the account and balance labels may be shown.
                var supervisingStaffFilter = _st_Staff != null && ListOrganization.IsSupervised(_st_Staff.OrganizationId);

                #region STAFF
                // The name is blanked when no staff is found, when the staff id is empty, or when
                // the found id differs from the requested one. Staff with an OfficeId are shown as
                // "callsign - full name", and others by full name alone.
                if (_st_Staff == null || _st_Staff.Id.Length == 0 || _st_Staff.Id != sStaffId)
                    label_FIO.Text = "";
                else
                    label_FIO.Text = string.IsNullOrEmpty(_st_Staff.OfficeId) ? _st_Staff.prpFullName : string.Concat(_st_Staff.prpCallsignNameFull, " - ", _st_Staff.prpFullName);
                // информация сотрудника/ водителя
                label_StaffInfo.Text = "";
                if (_st_Staff != null)
                {
                    // Either lock flag makes the method refresh the staff's lock list before
                    // reading listDriverLock. Each lock description then goes on its own line, and
                    // the label starts empty so the first entry has no leading line break.
                    if (_st_Staff.IsDriverLocked || _st_Staff.IsPDALocked)
                    {
                        ListStaff.Get().RefreshStaffDriverLock(_st_Staff.Id, true);
                        foreach (var oDriverLock in _st_Staff.listDriverLock)
                        {
                            label_StaffInfo.Text += (label_StaffInfo.Text.Length == 0 ? "" : "\r\n") + oDriverLock.prpLockDescriptionFull;
                        }
                    }
                }
                // The red colour is tied to the same two lock flags, so the text goes black again
                // as soon as both are cleared.
                if (_st_Staff != null)
                {
                    if (_st_Staff.IsDriverLocked || _st_Staff.IsPDALocked)
                        label_StaffInfo.ForeColor = Color.Red;
                    else
                        label_StaffInfo.ForeColor = Color.Black;
                }
                else
                {
                    label_StaffInfo.ForeColor = Color.Black;
                }
                #endregion

                #region CAR
                // All car and device labels go back to their bare captions, tooltips and green
                // highlights are removed, and the default taxi photo is restored. Without this,
                // the += appends further down would stack onto the previous car's values.
                label_Auto.Text = LocalizationStrings.CommonStrings.CAR + ": ";
                label_DriverCity.Text = LocalizationStrings.CommonStrings.CITY + ": ";
                label_CarBrand.Text = LocalizationStrings.CommonStrings.BRAND + ": ";
                label_CarBrand.BackColor = Color.Transparent;
                superTooltip1.SetSuperTooltip(label_CarBrand, null);
                label_CarModel.Text = LocalizationStrings.CommonStrings.MODEL + ": ";
                label_CarModel.BackColor = Color.Transparent;
                superTooltip1.SetSuperTooltip(label_CarModel, null); 
                label_CarColor.Text = LocalizationStrings.CommonStrings.COLOR + ": ";
                label_CarRegnum.Text = LocalizationStrings.CommonStrings.CAR_REGNUM + ": ";
                label_CarYear.Text = LocalizationStrings.CommonStrings.CAR_YEAR_OF_MANUFACTURE + ": ";
                label_CarName.Text = LocalizationStrings.CommonStrings.CAR + ": ";
                pB_CarPhoto.Image = Properties.Resources.photo_taxi;
                superTooltip1.SetSuperTooltip(pB_CarPhoto, null);
                label_PDA.Text = LocalizationStrings.CommonStrings.DEVICE + ": ";
                superTooltip1.SetSuperTooltip(pB_StaffPhoto, null);
                #endregion

                // For an order without a found shift, or for a directly passed staff id, the staff
                // member's current shift is looked up by driver id.
                if (_st_driverShiftForOrder == null)
                {
                    _st_driverShiftForOrder = _st_Staff == null ? null : ListDriverShift.get_DriverShiftInfoByDriverId(_st_Staff.Id);
                }

                if (_st_Staff != null && _st_Staff.Id.Length != 0)
                {
                    // The status image is set only while the picture box has none, so an image
                    // that is already shown is not replaced here.
                    if (pB_DriverStatus.Image == null)
                    {
                        SetDriverStatusImage(_st_Staff);
                    }

                    #region CAR, PDA
                    Car st_Car = null;
                    if (_st_driverShiftForOrder != null)
                    {
                        // The version check chooses between GetCar and a Find in the cached car
                        // list. The rest of the method uses the object returned by CopyOf.
                        if (cyvadex.core.Utils.VersionControl.DBVer_1_11_2_3.IsValid())
                        {
                            st_Car = ListCar.GetCar(_st_driverShiftForOrder.CarId);
                        }
                        else
                        {
                            st_Car = ListCar.Get().Find(_st_driverShiftForOrder.CarId);
                        }
                        if (st_Car != null)
                        {
                            st_Car = (Car)st_Car.CopyOf();
                            // The short auto info label is filled only while it is empty, so an
                            // existing text is kept. Its tooltip starts with the fleet number when
                            // there is one. For example, FleetNumber "12" gives "board number: №12
                            // regnum: …", and an empty fleet number gives only the regnum part.
                            if (string.IsNullOrEmpty(label_AutoInfo.Text))
                            {
                                toolTipMgr.SetToolTip(label_AutoInfo, (st_Car.FleetNumber == null || st_Car.FleetNumber.Length == 0 ? "" : LocalizationStrings.CommonStrings.BOARD_NUMBER + ": №" + st_Car.FleetNumber + " ") + LocalizationStrings.CommonStrings.CAR_REGNUM + ": " + st_Car.RegnumFrendly);
                                label_AutoInfo.Text = (st_Car.Model == null ? "" : st_Car.Model.ShortName) + " " + st_Car.CarColorShortName + " № " + st_Car.RegnumSimple;
                            }
                        }
                        // With a device profile, the phone type and model are shown, or else the
                        // model name or the device id. Without a profile, a session status of ""
                        // or "0" appends the turned-off note, and any other status leaves the
                        // caption alone.
                        if (_st_driverShiftForOrder.PDAProfile != null)
                        {
                            if (_st_driverShiftForOrder.PDAProfile.PDAPhoneTypeId != null)
                                label_PDA.Text += _st_driverShiftForOrder.PDAProfile.PDAPhoneType + " " + _st_driverShiftForOrder.PDAProfile.Model + " ";
                            else
                                label_PDA.Text += (_st_driverShiftForOrder.PDAProfile.Model == null ? _st_driverShiftForOrder.PDAProfile.DeviceId : _st_driverShiftForOrder.PDAProfile.Model.Name) + " ";
                        }
                        else
                        {
                            switch (_st_driverShiftForOrder.PDASessionStatusId)
                            {
                                case "":
                                case "0": label_PDA.Text += " (" + LocalizationStrings.CommonStrings.TURNED_OFF + ")"; break;
                            }
                        }
                    }
                    else
                    {
                        // Without a shift, the device comes from the staff member's PDA session
                        // and its profile. The car comes only from the staff's own sCarId in the
                        // cached car list.
                        _ST_PDASession st_PDASession = _List_PDASession.Find(_st_Staff.Id);

                        if (st_PDASession != null)
                        {
                            PDAProfile st_PDAProfile = ListPDAProfile.Find(st_PDASession.DeviceProfileId, true);
                            if (st_PDAProfile != null)
                            {
                                if (st_PDAProfile.PDAPhoneTypeId != null)
                                    label_PDA.Text += st_PDAProfile.PDAPhoneType + " " + st_PDAProfile.Model + " ";
                                else
                                    label_PDA.Text += (st_PDAProfile.Model == null ? st_PDAProfile.DeviceId : st_PDAProfile.Model.Name) + " ";
                            }
                        }

                        if (!string.IsNullOrEmpty(_st_Staff.sCarId))
                            st_Car = ListCar.Get().Find(_st_Staff.sCarId);
                    }
                    #endregion

                    if (st_Car != null)
                    {
                        #region CAR
                        // The model-based texts are filled only when the car has a model, so a car
                        // without one keeps the bare captions. A car for which CanBuyOrder_ is
                        // false gets the upper-case notice appended to its name.
                        if (st_Car.Model != null)
                        {
                            label_Auto.Text += (st_Car.Model == null ? "" : st_Car.Model.ShortName) + " " + st_Car.CarColorShortName + " № " + st_Car.RegnumSimple;
                            label_CarModel.Text += st_Car.Model == null ? "" : st_Car.Model.Name;
                            label_CarName.Text += (st_Car.Model == null ? "" : st_Car.Model.ShortName) + " " + st_Car.CarColorShortName + " № " + st_Car.RegnumSimple;
                            if (!st_Car.CanBuyOrder_()) label_CarName.Text += " " + LocalizationStrings.CommonStrings.NOT_CAN_BUY_ORDER.ToUpper();
                        }
                        // The model picture becomes a tooltip on the model label, with a box 14 px
                        // larger than the resized picture in each direction. For example, a
                        // 224×168 picture gives a 238×182 box. The green background marks that a
                        // picture is available.
                        if (st_Car.Model != null && st_Car.Model.Pic != null)
                        {
                            var picture = _T_Options.ResizeImage(st_Car.Model.Pic, 224, 168);
                            var info = new SuperTooltipInfo("", "", "",
                            picture, null, eTooltipColor.System, false, false, new Size(picture.Width + 14, picture.Height + 14));
                            superTooltip1.SetSuperTooltip(label_CarModel, info);
                            label_CarModel.BackColor = Color.FromArgb(128, 255, 128);
                        }
                        else
                        {
                            superTooltip1.SetSuperTooltip(label_CarModel, null);
                            label_CarModel.BackColor = Color.Transparent;
                        }
                        // The brand label follows the same pattern with the brand's logo.
                        if (st_Car.Brand != null)
                            label_CarBrand.Text += st_Car.Brand.NameFrendly;
                        if (st_Car.Brand != null && st_Car.Brand.Logo != null)
                        {
                            var picture = _T_Options.ResizeImage(st_Car.Brand.Logo, 224, 168);
                            var info = new SuperTooltipInfo("", "", "",
                            picture, null, eTooltipColor.System, false, false, new Size(picture.Width + 14, picture.Height + 14));
                            superTooltip1.SetSuperTooltip(label_CarBrand, info);
                            label_CarBrand.BackColor = Color.FromArgb(128, 255, 128);
                        }
                        else
                        {
                            superTooltip1.SetSuperTooltip(label_CarBrand, null);
                            label_CarBrand.BackColor = Color.Transparent;
                        }
                        if (st_Car.Color != null)
                            label_CarColor.Text += st_Car.Color.FullName;
                        label_CarRegnum.Text += st_Car.RegnumFrendly;
                        label_CarYear.Text += st_Car.Year;

                        // The radio icon shows when the car or the staff has a radio. Its tooltip
                        // lists the static radio, the mobile radio, or both joined by the "and"
                        // word.
                        pB_Radio.Visible = st_Car.HasRadio_() || _st_Staff.HasRadio_();
                        if (pB_Radio.Visible)
                        {
                            toolTipMgr.SetToolTip(pB_Radio, LocalizationStrings.CommonStrings.HAS_RADIO + " (" + (st_Car.HasRadio_() ? LocalizationStrings.CommonStrings.STATIC : "") +
                                                           (_st_Staff.HasRadio_() ? ((st_Car.HasRadio_() ? " " + LocalizationStrings.CommonStrings.AND + " " : "") + LocalizationStrings.CommonStrings.MOBILE) : "") + ")");
                        }

                        // PhotoDefault is read right after the load request. When it is null, the
                        // default taxi image set during the reset stays.
                        ListCar.LoadPhotoAsync(st_Car, false);
                        CarPhoto st_CarPhoto = st_Car.PhotoDefault;
                        if (st_CarPhoto != null)
                        {
                            try
                            {
                                pB_CarPhoto.Image = _T_Options.ResizeImage(st_CarPhoto.Photo, pB_CarPhoto.Width, pB_CarPhoto.Height);

                                var picture = _T_Options.ResizeImage(st_CarPhoto.Photo, 224, 168);
                                var info = new SuperTooltipInfo("", "", "",
                                    picture, null, eTooltipColor.System, false, false, new Size(picture.Width + 14, picture.Height + 14));
                                superTooltip1.SetSuperTooltip(pB_CarPhoto, info);
                            }
                            catch (Exception e)
                            {
                                // A failed resize is reported in a message box, and the refresh
                                // goes on with the remaining sections.
                                MessageBox.Show("Error: Could not read file from blob. Original error: " + e.Message);
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        pB_Radio.Visible = false;
                    }
                }
                else
                {
                    pB_Radio.Visible = false;
                }

                #region Driver
                // Phone buttons are placed left to right starting at x = 6, with a 2 px gap. Each
                // is 135 px wide when its text is longer than 9 characters and 97 px otherwise,
                // and an empty number takes no space. For example, a 12-character mobile number
                // sits at 6 and the next button at 6 + 135 + 2 = 143. Junior operators see masked
                // numbers.
                if (_st_Staff != null && !string.IsNullOrEmpty(_st_Staff.Id))
                {
                    buttonWorkDriverShift.Visible = supervisingStaffFilter;
                    int iLeft = 6;
                    if (!string.IsNullOrEmpty(_st_Staff.PhoneMobile))
                    {
                        button_PhoneMobile.Text = ListPhoneNumberPattern.convert_DBToPattern(Global.IsJuniorOperator ? OperatorJunRulesManager.GetMaskedPhoneNumber(_st_Staff.PhoneMobile) : _st_Staff.PhoneMobile, _st_Staff.Organization == null ? "" : _st_Staff.Organization.CityId, _st_Staff.Organization);
                        button_PhoneMobile.Width = button_PhoneMobile.Text.Length > 9 ? 135 : 97;
                        button_PhoneMobile.Left = iLeft;
                        button_PhoneMobile.Visible = supervisingStaffFilter;
                        // The button's Tag holds the shown staff object, and it is reset to null
                        // when the number is empty.
                        button_PhoneMobile.Tag = _st_Staff;
                        toolTipMgr.SetToolTip(button_PhoneMobile, button_PhoneMobile.Text);
                        iLeft += button_PhoneMobile.Width + 2;
                    }
                    else
                    {
                        button_PhoneMobile.Visible = false;
                        button_PhoneMobile.Tag = null;
                    }

                    if (!string.IsNullOrEmpty(_st_Staff.PhoneMobileAlternative))
                    {
                        button_PhoneMobileAltenative.Text = ListPhoneNumberPattern.convert_DBToPattern(Global.IsJuniorOperator ? OperatorJunRulesManager.GetMaskedPhoneNumber(_st_Staff.PhoneMobileAlternative) : _st_Staff.PhoneMobileAlternative, _st_Staff.Organization == null ? "" : _st_Staff.Organization.CityId, _st_Staff.Organization);
                        button_PhoneMobileAltenative.Width = button_PhoneMobileAltenative.Text.Length > 9 ? 135 : 97;
                        button_PhoneMobileAltenative.Left = iLeft;
                        button_PhoneMobileAltenative.Visible = supervisingStaffFilter;
                        button_PhoneMobileAltenative.Tag = _st_Staff;
                        toolTipMgr.SetToolTip(button_PhoneMobileAltenative, button_PhoneMobileAltenative.Text);
                        iLeft += button_PhoneMobileAltenative.Width + 2;
                    }
                    else
                    {
                        button_PhoneMobileAltenative.Visible = false;
                        button_PhoneMobileAltenative.Tag = null;
                    }

                    if (!string.IsNullOrEmpty(_st_Staff.PhoneHome))
                    {
                        button_PhoneHome.Text = ListPhoneNumberPattern.convert_DBToPattern(Global.IsJuniorOperator ? OperatorJunRulesManager.GetMaskedPhoneNumber(_st_Staff.PhoneHome) : _st_Staff.PhoneHome, _st_Staff.Organization == null ? "" : _st_Staff.Organization.CityId, _st_Staff.Organization);
                        button_PhoneHome.Width = button_PhoneHome.Text.Length > 9 ? 135 : 97;
                        button_PhoneHome.Left = iLeft;
                        button_PhoneHome.Visible = supervisingStaffFilter;
                        button_PhoneHome.Tag = _st_Staff;
                        toolTipMgr.SetToolTip(button_PhoneHome, button_PhoneHome.Text);
                        iLeft += button_PhoneHome.Width + 2;
                    }
                    else
                    {
                        button_PhoneHome.Visible = false;
                        button_PhoneHome.Tag = null;
                    }
                }
                else
                {
                    buttonWorkDriverShift.Visible = false;
                }

                // With no staff, the tab gets the generic staff caption, the captions are reset,
                // and the auto tab is taken off the tab control by clearing its Parent.
                if (_st_Staff == null)
                {
                    tp_DriverInfo.Text = LocalizationStrings.CommonStrings.STAFF_ONE;
                    label_Balance.ForeColor = System.Drawing.SystemColors.ControlText;
                    label_Balance.Text = LocalizationStrings.CommonStrings.BALANCE + ": ";
                    label_Account.Text = LocalizationStrings.CommonStrings.ACCOUNT + ": ";
                    label_Rate.Text = LocalizationStrings.CommonStrings.RATING + ": ";
                    label_DriverCity.Text = LocalizationStrings.CommonStrings.CITY + ": ";
                    tp_Auto.Parent = null;
                    buttonWorkDriverShift.Visible = false;
                }
                else
                {
                    // A non-driver gets "???" as balance, a hidden account label and no rating,
                    // and the auto tab is removed.
                    if (!_st_Staff.IsDriver)
                    {
                        tp_DriverInfo.Text = LocalizationStrings.CommonStrings.STAFF_ONE;
                        label_Account.Visible = false;
                        label_Balance.ForeColor = System.Drawing.SystemColors.ControlText;
                        label_Balance.Text = LocalizationStrings.CommonStrings.BALANCE + ": ???";
                        label_Rate.Text = "";
                        tp_Auto.Parent = null;
                        buttonWorkDriverShift.Visible = false;
                    }
                    else
                    {
                        tp_DriverInfo.Text = LocalizationStrings.CommonStrings.DRIVER;

                        // Without the account read right, the account and balance labels are not
                        // rewritten and keep whatever text they already had. Their visibility is
                        // still set at the end of this branch.
                        if (Access.CheckAction(EnumDBAction.ACCOUNT_DRIVER_READ))
                        {
                            label_Account.Visible = true;

                            Currency st_Currency = null;

                            // The city's country currency is looked up without null checks on the
                            // city or the country.
                            if (!string.IsNullOrEmpty(_st_Staff.CityId))
                                st_Currency = ListAllowableCity.Get().Find(_st_Staff.CityId).Country.Currency;

                            List<DriverAccount> l_DriverAccounts = ListDriverAccount.Get().FindAllAccountsById(_st_Staff.Id);

                            // A single account, or any accounts when the currency is unknown, uses
                            // the first account. Otherwise the account in the city's currency is
                            // used; if none matches, the account and balance labels show only
                            // their captions.
                            if ((st_Currency == null && l_DriverAccounts.Count > 0) || l_DriverAccounts.Count == 1)
                            {
                                label_Account.Text = LocalizationStrings.CommonStrings.ACCOUNT + ": " + l_DriverAccounts[0].AccountId;
                                // A balance of zero or below is shown in red. The {0:N} format
                                // applies the culture's group separators and decimals.
                                label_Balance.ForeColor = (l_DriverAccounts[0].AccountSaldo <= 0) ? System.Drawing.Color.Red : System.Drawing.SystemColors.ControlText;
                                label_Balance.Text = string.Format(LocalizationStrings.CommonStrings.BALANCE + ": {0:N}", l_DriverAccounts[0].AccountSaldo);
                            }
                            else
                            {
                                label_Account.Text = LocalizationStrings.CommonStrings.ACCOUNT + ": ";
                                label_Balance.ForeColor = System.Drawing.SystemColors.ControlText;
                                label_Balance.Text = LocalizationStrings.CommonStrings.BALANCE + ": ";
                                // This loop runs with a null currency only when the account list
                                // is empty, so its body never dereferences a null currency. The
                                // first matching account wins, and without a match both labels
                                // show only their captions.
                                foreach (DriverAccount oDriverAccount in l_DriverAccounts)
                                {
                                    if (oDriverAccount.AccountCurrency == st_Currency.CurrencyCode)
                                    {
                                        label_Account.Text = LocalizationStrings.CommonStrings.ACCOUNT + ": " + oDriverAccount.AccountId;
                                        label_Balance.ForeColor = (oDriverAccount.AccountSaldo <= 0) ? System.Drawing.Color.Red : System.Drawing.SystemColors.ControlText;
                                        label_Balance.Text = string.Format(LocalizationStrings.CommonStrings.BALANCE + ": {0:N}", oDriverAccount.AccountSaldo);
                                        break;
                                    }
                                }
                            }
                        }
                        label_Rate.Text = LocalizationStrings.CommonStrings.RATING + ": " + _List_DriverTotalRate.GetRateValue(_st_Staff.Id);
                        // A removed auto tab is inserted again directly after the driver tab. It
                        // is inserted only when it has no parent, so it is never added twice.
                        if (tp_Auto.Parent == null) tabControl_Right.TabPages.Insert(tabControl_Right.TabPages.IndexOf(tp_DriverInfo) + 1, tp_Auto);
                        if (!string.IsNullOrEmpty(_st_Staff.CityId)) label_DriverCity.Text += ListAllowableCity.Get().Find(_st_Staff.CityId).CityName;

                        buttonWorkDriverShift.Visible = supervisingStaffFilter;
                        buttonWorkDriverShift.Enabled = Access.CheckAction(EnumDBAction.DRIVER_SHIFT_SCHEDULE_SET);

                        // The map button is shown only when a shift exists and the organization is
                        // supervised. It is enabled whenever a shift exists.
                        bShowDriverOnMap.Visible = _st_driverShiftForOrder != null & supervisingStaffFilter;
                        bShowDriverOnMap.Enabled = _st_driverShiftForOrder != null;

                        // These lines decide the final visibility, overriding the Visible = true
                        // set in the account section.
                        label_Balance.Visible = supervisingStaffFilter;
                        label_Account.Visible = supervisingStaffFilter;
                    }
                }
                #endregion

                #region STAFF PHOTO
                if (_st_Staff == null)
                {
                    pB_StaffPhoto.Image = null;
                }
                else
                {
                    // The staff photo follows the car photo pattern. The tooltip box has a fixed
                    // size of 140×182, which is the 126×168 picture plus 14 px in each direction.
                    ListStaff.Get().LoadPhotoAsync(_st_Staff);

                    if (_st_Staff.bytePhoto != null && _st_Staff.bytePhoto.Length > 0)
                    {
                        try
                        {
                            pB_StaffPhoto.Image = _T_Options.ResizeImage(_st_Staff.bytePhoto, pB_StaffPhoto.Width, pB_StaffPhoto.Height);

                            var picture = _T_Options.ResizeImage(_st_Staff.bytePhoto, 126, 168);
                            var info = new SuperTooltipInfo("", "", "",
                            picture, null, eTooltipColor.System, false, false, new Size(140, 182));
                            superTooltip1.SetSuperTooltip(pB_StaffPhoto, info);
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show("Error: Could not read file from blob. Original error: " + e.Message);
                        }
                    }
                    else
                    {
                        pB_StaffPhoto.Image = null;
                    }
                }
                #endregion
            }
            catch (InternalException e)
            {
                // Errors are only written to the last-action log, so the labels keep whatever
                // partial state they had reached. An InternalException is formatted by
                // Global.get_OracleErrorText, and other exceptions by their message.
                App._T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.REFRESH_DRIVER_INFO + ": " + Global.get_OracleErrorText(e));
            }
            catch (Exception e)
            {
                App._T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.REFRESH_DRIVER_INFO + ": " + e.Message);
            }
        }
		
		/// <summary>
		/// Rebuilds listDriverParkingJSON from a List&lt;object&gt;. Any other argument, including
		/// null, leaves the list empty. Every element that implements _I_OrderDriverParking runs
		/// ExecuteGet with a shared context. A false result returns at once, so the labels are not
		/// redrawn.
		/// </summary>
		private void _json_PCGetOrderDriverParking_CallBack(object _obj)
		{
			listDriverParkingJSON.Clear();

			if (_obj != null && _obj.GetType() == typeof(List<object>))
			{
				_Context_OrderDriverParking l_Context = new _Context_OrderDriverParking(listDriverParkingJSON, jsonPCGetGenerateDriverQueueForOrder);

				foreach (BaseObject stObj in (List<object>)_obj)
				{
					if (stObj is _I_OrderDriverParking)
					{
						if (!((_I_OrderDriverParking)stObj).ExecuteGet(l_Context))
							return;
					}
				}
			}

			// Drawing happens on the control's thread. From another thread, BeginInvoke followed
			// by EndInvoke blocks the caller until RefreshDriverParkingList_Sync has finished.
			// Thread.Sleep(0) gives up the rest of the current time slice before that wait.
			if (label_DriverParking1.InvokeRequired)
			{
				var result = label_DriverParking1.BeginInvoke(new MethodInvoker(RefreshDriverParkingList_Sync));
				Thread.Sleep(0);
				label_DriverParking1.EndInvoke(result);
			}
			else
				RefreshDriverParkingList_Sync();
		}
		
		private void RefreshDriverParkingList(bool isShowDebugForm = true)
		{
			try
			{
				// Organization config "1165" set to "1" ends the method before anything is
				// cleared, so the current list stays on screen. A failure to read the config is
				// logged and also leaves the list untouched.
				var orgParams = ListOrgConfParam.Get().GetByConfig(null, "1165", ListOffice.CurrentOffice.OrganizationId);
				if(orgParams.Count > 0 && orgParams[0] != null && orgParams[0].ConfigValue == "1")
				{
					return;
				}
			}
			catch (Exception e) {
              	string message = "UCTopInfo <RefreshDriverParkingList> Ошибка с конфигурационными параметрами " + e.Message + "\n" + e.StackTrace;
				Global.Logger.MessageError(message);
				return;
			}

			// From here on every early return leaves both the labels and listDriverParking empty.
			ClearDriverParkingList();
			listDriverParking.Clear();

			if (stOrder.ServiceParentType != EnumServiceType.Taxi)
				return;

			// In copy, edit and take modes, a pickup address without an area id gives no list.
			if (Mode == _ET_MainFormMode.CopyOrder || Mode == _ET_MainFormMode.EditOrder || Mode == _ET_MainFormMode.TakeOrder)
			{
				if (stOrder.AddressFrom.AreaId == null || stOrder.AddressFrom.AreaId.Length == 0)
					return;
			}
			if (string.IsNullOrEmpty(stOrder.Id))
			{
				return;
			}

			try
			{
				// A queue is built only when the order's status allows one of the two checked
				// actions and the order is neither executing nor at the driver-arrived stage.
				if (stOrder.Id.Length == 0 || _List_OrderAction.check_Action(stOrder.Status, EnumDBAction.ORDER_NOACCEPT) || _List_OrderAction.check_Action(stOrder.Status, EnumDBAction.Creaate_Print_check_or_packing) )
				{
					if (stOrder.Status != EnumOrderStatus.Execute && stOrder.Status != EnumOrderStatus.DriverArrive )
					{
						// An order without an organization uses the current office's organization
						// for the queue lookup.
						string organizationId = string.IsNullOrEmpty(stOrder.OrganizationId) ?
							ListOffice.CurrentOffice.OrganizationId : stOrder.OrganizationId;

						// When no queue is found the callback is not called, so
						// listDriverParkingJSON keeps its previous content and the labels stay
						// cleared. An empty queue calls the callback with null, which empties that
						// list and redraws.
						var driverQueue = ListDriverQueueForOrders.Get().FindDriverQueue(stOrder.Id, organizationId);
						if (driverQueue != null)
						{
							var queueForOrder = driverQueue.DriverQueueForOrder;
							if (queueForOrder.Any())
							{
								var result = new List<object>(queueForOrder.Count());
								foreach (var queue in queueForOrder)
								{
									// Each queue entry is copied into a new _ST_DriverParking
									// together with the queue's order id.
									_ST_DriverParking driverParking = new _ST_DriverParking();
									driverParking.CopyOf(queue, driverQueue.OrderId);
									result.Add(driverParking);
								}

								_json_PCGetOrderDriverParking_CallBack(result);
							}
							else
							{
								_json_PCGetOrderDriverParking_CallBack(null);
							}
						}
					}
				}

			}
			catch (InternalException exc)
			{
                // An InternalException goes both to the logger and to the last-action log. Any
                // other exception goes to the last-action log and is logged as an exception. Both
                // entries include the order status.
                Global.Logger.MessageError("<UC_TopInfo::RefreshDriverParkingList> " + exc.Message);
				_T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::RefreshDriverParkingList::" + stOrder.Status.ToString() + "::<" + exc.Message + ">");
			}
			catch (Exception exc)
			{
				_T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::RefreshDriverParkingList::" + stOrder.Status.ToString() + "::<" + exc.Message + ">");
                cyvadex.core.Utils.Global.Logger.MessageException(EnumLogType.Error, exc);
			}
		}
	}
}
