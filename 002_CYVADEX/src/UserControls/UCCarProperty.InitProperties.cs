/*
 * Loads a Car into the property tabs, or blanks and locks every field when the car is null. For a
 * real car, each control is filled from the car and from the reference lists it points to, the
 * drivers list control is rebuilt, and each field is coloured by its validation result. The tab
 * header markers are then reset. bSmartChange stays true while values are written, and it is
 * cleared before the colouring step. SetTabHeader records a colour per tab page in TabColors, and
 * tabControl1_DrawItem paints only the headers that were marked LightSalmon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using cyvadex.core.Storages;

using DevComponents.DotNetBar;

namespace CYVADEX.UserControls
{
	/// <summary>
	/// Объект EST Property для типа <c>Car</c>
	/// </summary>
	public partial class UCCarProperty : UserControl, CYVADEX.Core.Interfaces.IProperty
	{
		/// <summary>
		/// Инциализирует объект свойств машины <c>estObject</c>
		/// </summary>
		/// <param name="estObject">объект</param>
		/// <param name="isReadOnly">только для чтения</param>
		public void InitProperties(EST_BASE estObject, Boolean isReadOnly)
		{
			// Raised for the whole load and set back to false only once every value is written,
			// just before the field colouring.
			bSmartChange = true;

			// A direct cast, so an estObject of any other type throws InvalidCastException, while
			// null passes through as null and takes the reset branch below.
			stCar = (Car)estObject;
			// The photo button works only for a car that has a non-empty Id, and only while
			// VersionControl.REST_92.IsValid() returns true; a null car always leaves it disabled.
			button_DocPhoto.Enabled = stCar != null
				&& !string.IsNullOrEmpty(stCar.Id)
				&& VersionControl.REST_92.IsValid();


			// Reset branch: text goes empty, combo boxes select nothing (-1), date pickers get
			// DateTime.MinValue and the plate picture shows the blank resource. Controls are
			// locked and the method returns early, so the drivers list, field colours and tab
			// markers keep their earlier state.
			if (stCar == null)
			{
				EST_TB_Regnum.Text = "";
				tB_BodyNumber.Text = "";
				tB_CarCategory.Text = "";
				tB_CarType.Text = "";
				tB_CarClass.Text = "";
				tB_ChassisNumber.Text = "";
				tB_EngineNumber.Text = "";
				mTB_VIN.Text = "";
				EST_TB_Year.Text = "";
				est_cB_Brand.Text = "";
				est_cB_Color.Text = "";
				est_cB_CarKind.Text = "";
				label_CarClass.Text = "";
				cB_Engine.Text = "";
				cB_Engine.SelectedIndex = -1;
				esT_cB_Model.Text = "";
				tB_FleetNumber.Text = "";
				est_tb_RentCost.Text = "";
				comboBox_CostGroup.SelectedIndex = -1;
				est_tb_RentUnitCount.Text = "";
				comboBox_RentUnit.SelectedIndex = -1;
				esT_CheckBox_IsPublic.Checked = false;
				rTB_Info.Text = "";
				EST_TB_RegnumSer.Text = "";
				EST_TB_RegnumNumber.Text = "";
				tB_RegnumPlace.Text = "";
				EST_MDP_RegnumDate.Value = DateTime.MinValue;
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
				estMDP_CheckupNextDate.Value = DateTime.MinValue;
				tB_CheckupSerNum.Text = "";
				tB_CheckupDescription.Text = "";
				estMDP_InsuranceBegin.Value = DateTime.MinValue;
				estMDP_InsuranceEnd.Value = DateTime.MinValue;
				tB_InsuranceSerNum.Text = "";

				comboBox_1_CarSize.SelectedIndex = -1;
				esT_CheckBox_HasRadio.Checked = false;
				comboBox_2_CarLabelType.SelectedIndex = -1;
				pictureBox_RegNum.Image = Properties.Resources.numplate_void;

				comboBox_Country.SelectedIndex = -1;
                
                _InitROControls(true);

				return;
			}

			// Fields are read-only when the caller asks for it or when the user lacks the
			// CAR_UPDATE action, so an editable request can still come out locked.
			_InitROControls(isReadOnly || !Access.CheckAction(EnumDBAction.CAR_UPDATE));
			// Refresh runs before any property is read, so every control below shows the car's
			// values as they stand after it.
			stCar.Refresh();

			mTB_VIN.Text = stCar.VIN;
			EST_TB_Regnum.Text = "";
			EST_TB_Regnum.Text = stCar.RegnumFrendly;
			#region country
			// The country comes from the car's regnum mask. The combo item is matched by Id, not
			// by reference, and the loop does not break, so with duplicate Ids the last match
			// stays selected.
			CarRegnumMask carregnummask = ListCarRegnumMask.Find(stCar.CarRegnumMaskId);
			Country country = carregnummask != null ? carregnummask.Country : null;
			if (country != null)
			{
				foreach (Country c in comboBox_Country.Items)
				{
					if (c.Id == country.Id)
					{
						comboBox_Country.SelectedItem = c;
					}
				}
			}
			else
			{
				// With no mask or no country, the first entry is the default. A car with no
				// friendly regnum may then take the country chosen on the hosting FObjectProperty
				// form two parents up. A failure there, such as a missing parent, is only logged
				// and the load goes on.
				comboBox_Country.SelectedIndex = 0;
				if (stCar.RegnumFrendly == null)
				{
					try
					{
						CYVADEX.Forms.FObjectProperty of_Object_Property = this.Parent.Parent as CYVADEX.Forms.FObjectProperty;
						if (of_Object_Property != null && of_Object_Property.SelectedCountry != null)
						{
							comboBox_Country.SelectedItem = of_Object_Property.SelectedCountry;
						}
					}
					catch (Exception ex)
					{
						Global.Logger.MessageError("<ucCarProp::_InitProp::initCountry> " + ex.Message);
						Global.Logger.MessageDebug(ex.StackTrace);
					}

				}
			}
			// Drawn after the country is chosen and the regnum text is set.
			DrawNumplates();
			#endregion

			#region color,class,category...
			// Each lookup combo is cleared and then given the friendly name, or an empty string
			// when the reference is null. The Init_Filter_* calls that follow take that text as
			// their starting filter.
			est_cB_Color.Clear();
			est_cB_Color.Text = stCar.Color == null ? "" : stCar.Color.NameFrendly;

			est_cB_CarKind.Clear();
			est_cB_CarKind.Text = stCar.CarKind == null ? "" : stCar.CarKind.NameFrendly;

			// The label shows the class from the car's own CarClassId, while tB_CarClass further
			// down shows the class of the car's model, so the two can differ.
			label_CarClass.Text = ListCarClass.CarClassToString(stCar.CarClassId);
			est_cB_Brand.Clear();
			est_cB_Brand.Text = stCar.Brand == null ? "" : stCar.Brand.NameFrendly;
			esT_cB_Model.Clear();
			esT_cB_Model.Text = stCar.Model == null ? "" : stCar.Model.NameFrendly;
			Init_Filter_Brand(est_cB_Brand, est_cB_Brand.Text);
			Init_Filter_Model(esT_cB_Model, esT_cB_Model.Text);
			Init_Filter_Color(est_cB_Color, est_cB_Color.Text);
			Init_Filter_CarKind(est_cB_CarKind, est_cB_CarKind.Text);

			// Type and category are looked up from the model's TypeId and CategoryId. With no
			// model both boxes stay empty.
			CarType carType = null;
			CarCategory carCategory = null;
			if (stCar.Model != null)
			{
				carType = ListCarType.Find(stCar.Model.TypeId);
				carCategory = ListCarCategory.Find(stCar.Model.CategoryId);
			}

			tB_CarType.Text = carType == null ? "" : carType.Name;
			tB_CarClass.Text = stCar.Model == null ? "" : ListCarClass.CarClassToString(stCar.Model.CarClassId);
			tB_CarCategory.Text = carCategory == null ? "" : carCategory.Name;
			#endregion

			mTB_VIN.Text = stCar.VIN;
			// Invariant culture makes the year print as plain digits, for example 2015, whatever
			// the user's locale is.
			EST_TB_Year.Text = !stCar.Year.HasValue ? "" : stCar.Year.Value.ToString(CultureInfo.InvariantCulture);
			tB_EngineNumber.Text = stCar.EngineNumber;
			tB_ChassisNumber.Text = stCar.ChassisNumber;
			tB_BodyNumber.Text = stCar.BodyNumber;
			// Picks the owner radio button. For None and Driver it also clears OwnerId on the car
			// object itself, so the owner block below then reads the car's stored owner fields.
			// Any other value changes neither the radios nor the groups.
			switch ((EnumCarOwnerType)stCar.CarOwnerType)
			{
				case EnumCarOwnerType.None:
					rB_1.Checked = true;
					stCar.OwnerId = null;
					gB_OwnerFIO.Enabled = false;
					gB_OwnerAddress.Enabled = false;
					break;
				case EnumCarOwnerType.Organization:
					rB_2.Checked = true;
					gB_OwnerFIO.Enabled = false;
					gB_OwnerAddress.Enabled = false;
					break;
				case EnumCarOwnerType.Driver:
					rB_3.Checked = true;
					stCar.OwnerId = null;
					gB_OwnerFIO.Enabled = !_isReadOnly;
					gB_OwnerAddress.Enabled = !_isReadOnly;
					break;
			}
			tB_FleetNumber.Text = stCar.FleetNumber;

			//State
			if (stCar.CostGroup == null)
			{
				// With no cost group the first item is selected. Otherwise the item whose Id
				// equals CostGroupId is selected, and if none matches, the earlier selection is
				// kept.
				comboBox_CostGroup.SelectedIndex = 0;
			}
			else
			{
				for (int i = 0; i < comboBox_CostGroup.Items.Count; i++)
				{
					if ((comboBox_CostGroup.Items[i] as CostGroup).Id == stCar.CostGroupId)
					{
						comboBox_CostGroup.SelectedIndex = i;
						break;
					}
				}
			}

			// Public status drives all the rent controls. Cost, unit and unit count are editable
			// only for a public car with no cost group.
			panel_IsPublic.Visible = stCar.IsPublic_();

			comboBox_CostGroup.Enabled = stCar.IsPublic_();
			// Formatted with Global.Provider, so the text follows that provider's number format.
			est_tb_RentCost.Text = stCar.RentCost.HasValue ? stCar.RentCost.Value.ToString(Global.Provider) : "";
			est_tb_RentCost.Enabled = stCar.IsPublic_() && stCar.CostGroup == null;

			if (stCar.RentUnit == null)
			{
				// With no rent unit nothing is selected. With a unit, the first item with a
				// matching Id is chosen.
				comboBox_RentUnit.SelectedIndex = -1;
			}
			else
			{
				for (int i = 0; i < comboBox_RentUnit.Items.Count; i++)
				{
					if ((comboBox_RentUnit.Items[i] as RentUnit).Id == stCar.RentUnitId)
					{
						comboBox_RentUnit.SelectedIndex = i;
						break;
					}
				}
			}

			comboBox_RentUnit.Enabled = stCar.IsPublic_() && stCar.CostGroup == null;

			est_tb_RentUnitCount.Text = stCar.RentUnitCount.ToString();
			est_tb_RentUnitCount.Enabled = stCar.IsPublic_() && stCar.CostGroup == null;

			esT_CheckBox_IsPublic.Checked = stCar.IsPublic_();
			tB_FleetNumber.TabStop = stCar.IsPublic_();
			rTB_Info.Text = stCar.CarInfo;

			EST_TB_RegnumSer.Text = stCar.RegnumSer;
			EST_TB_RegnumNumber.Text = stCar.RegnumNumber;
			tB_RegnumPlace.Text = stCar.RegnumPlace;
			EST_MDP_RegnumDate.Value = stCar.RegnumDate.HasValue ? (DateTime)stCar.RegnumDate : DateTime.MinValue;

			// Overrides what the switch set for the name group. With owner type None, the name
			// group becomes editable whenever the form is not read-only, while the address group
			// stays disabled. Organization forces it off again.
			gB_OwnerFIO.Enabled = !_isReadOnly;
			if (stCar.CarOwnerType == EnumCarOwnerType.Organization)
			{
				gB_OwnerFIO.Enabled = false;
			}

			// The phone patterns come from the organization's town and city and are sorted with
			// PhonePatternComparer. House and flat inputs get regex lists for the same
			// organization.
			esT_TB_OwnerPhone.PhList = ListPhoneNumberPattern.getList(stCar.Organization.TownId, stCar.Organization.CityId);
			esT_TB_OwnerPhone.PhList.Sort(new PhonePatternComparer());

			EST_TB_Owner_House.RxList = App.LocalizedValues.HouseRegex(stCar.Organization);
			tB_OwnerFlat.RxList = App.LocalizedValues.FlatRegex(stCar.Organization);

			//Owner
			if (string.IsNullOrEmpty(stCar.OwnerId))
			{
				tB_OwnerLastName.Text = stCar.OwnerLastName;
				tB_OwnerFirstName.Text = stCar.OwnerFirstName;
				tB_OwnerMiddleName.Text = stCar.OwnerMiddleName;
				tB_OwnerRegion.Text = stCar.OwnerRegion;
				tB_OwnerDistrict.Text = stCar.OwnerDistrict;
				tB_OwnerSettlement.Text = stCar.OwnerSettlement;
				EST_CB_OwnerStreet.Text = stCar.OwnerStreet;
				EST_TB_Owner_House.Text = stCar.OwnerHouseFull;
				tB_OwnerFlat.Text = stCar.OwnerFlat;
				esT_TB_OwnerPhone.Text = stCar.OwnerPhone;
			}
			else
			{
				Staff staff = ListStaff.Get().Find(stCar.OwnerId, true);
				if (staff != null)
				{
					tB_OwnerLastName.Text = staff.LastName;
					tB_OwnerFirstName.Text = staff.FirstName;
					tB_OwnerMiddleName.Text = staff.MiddleName;
					tB_OwnerRegion.Text = "";
					tB_OwnerDistrict.Text = "";
					tB_OwnerSettlement.Text = staff.AddrRegCity;
					EST_CB_OwnerStreet.Text = staff.AddrRegStreet;
					EST_TB_Owner_House.Text = staff.AddrReg_HouseFull;
					tB_OwnerFlat.Text = staff.AddrRegFlat;
					esT_TB_OwnerPhone.Text = !string.IsNullOrEmpty(staff.PhoneHome) ? staff.PhoneHome : !string.IsNullOrEmpty(staff.PhoneMobile) ? staff.PhoneMobile : !string.IsNullOrEmpty(staff.PhoneMobileAlternative) ? staff.PhoneMobileAlternative : "";
				}
				else
				{
					// An OwnerId that matches no staff record blanks all owner fields.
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
			// The English name and owner info always come from the car, whatever the owner source.
			tB_OwnerEnglishName.Text = stCar.OwnerEnglishName;
			tB_OwnerInfo.Text = stCar.OwnerInfo;


			//Если это режим однорежимного назначения водителей (смысл назначения водителей из других видов отчетов), то мы
			//назначаем его с учетом этого
			if (etObjectPropMode == CYVADEX.Forms.EnumObjectPropertyMode.Reference ||
				etObjectPropMode == CYVADEX.Forms.EnumObjectPropertyMode.One ||
				etObjectPropMode == CYVADEX.Forms.EnumObjectPropertyMode.OneRO)
			{
				// In Reference, One and OneRO modes, oParam1 is treated as a driver id string and
				// added to the car's driver list once, with no duplicate. A non-string value would
				// throw on the cast.
				if (oParam1 != null && ((string)oParam1).Length > 0)
				{
					if (!stCar.listDriver.Contains((string)oParam1))
					{
						stCar.listDriver.Add((string)oParam1);
					}
				}
			}

			// A new staff list control is created on each call and placed over the drivers group;
			// the previous call's one is disposed, which takes it out of the group.
			if (ucStaffList != null)
				ucStaffList.Dispose();
			// Built over the full staff list for this car. Its Tag marks it as the DriverId
			// property for the shared change handler. It is parented and docked before _Init runs.
			ucStaffList = new UC_ObjectList(EnumDBObjectType.Staff, ListStaff.Get(), stCar);
			ucStaffList.Tag = EnumCarProperties.DriverId;
			ucStaffList._ObjectListChanged += new EventHandler(_onPropertyChange);
			ucStaffList._KeyDown += new KeyEventHandler(ucStaffList_KeyDown);
			ucStaffList._MouseClick += new ST_ObjectMouseClickEventHandler(ucStaffList_MouseClick);
			ucStaffList._MouseDoubleClick += new MouseEventHandler(ucStaffList_MouseDoubleClick);
			ucStaffList.Parent = gB_Drivers;
			ucStaffList.Dock = DockStyle.Fill;
			ucStaffList.BringToFront();
			ucStaffList.TabStop = true;
			ucStaffList._Init();

			//Check
			estMDP_CheckupNextDate.Value = stCar.CheckupNext.HasValue ? (DateTime)stCar.CheckupNext : DateTime.MinValue;
			tB_CheckupSerNum.Text = stCar.CheckupSerNum;
			tB_CheckupDescription.Text = stCar.CheckupDescription;

			////Insurance
			estMDP_InsuranceBegin.Value = stCar.InsuranceBeginDate.HasValue ? (DateTime)stCar.InsuranceBeginDate : DateTime.MinValue;
			estMDP_InsuranceEnd.Value = stCar.InsuranceEndDate.HasValue ? (DateTime)stCar.InsuranceEndDate : DateTime.MinValue;
			tB_InsuranceSerNum.Text = stCar.InsuranceSerNum;

			//Options
			comboBox_1_CarSize.SelectedIndex = stCar.CarSizeId.HasValue ? (int)stCar.CarSizeId - 1 : -1;
			esT_CheckBox_HasRadio.Checked = stCar.HasRadio_();
			comboBox_2_CarLabelType.SelectedIndex = stCar.CarLabelTypeId.HasValue ? (int)stCar.CarLabelTypeId : -1;

			// Called while bSmartChange is still true, so it runs inside the loading phase.
			ChangeCostGroup();

			bSmartChange = false;

			//Colors
			SetControlColors(tB_BodyNumber, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_BodyNumber.Tag), false);
			SetControlColors(est_cB_Brand, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)est_cB_Brand.Tag), false);
			SetControlColors(tB_ChassisNumber, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_ChassisNumber.Tag), false);
			SetControlColors(est_cB_Color, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)est_cB_Color.Tag), false);
			SetControlColors(est_cB_CarKind, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)est_cB_CarKind.Tag), false);
			SetControlColors(tB_EngineNumber, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_EngineNumber.Tag), false);
			SetControlColors(esT_cB_Model, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)esT_cB_Model.Tag), false);
			SetControlColors(EST_TB_Regnum, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)EST_TB_Regnum.Tag), false);
			SetControlColors(mTB_VIN, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)mTB_VIN.Tag), false);
			SetControlColors(EST_TB_Year, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)EST_TB_Year.Tag), false);
			SetControlColors(tB_FleetNumber, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_FleetNumber.Tag), false);
			//TabPage3
			SetControlColors(est_tb_RentCost, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)est_tb_RentCost.Tag), false);
			SetControlColors(comboBox_CostGroup, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)comboBox_CostGroup.Tag), false);
			SetControlColors(est_tb_RentUnitCount, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)est_tb_RentUnitCount.Tag), false);
			SetControlColors(comboBox_RentUnit, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)comboBox_RentUnit.Tag), false);

			SetControlColors(esT_CheckBox_IsPublic, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)esT_CheckBox_IsPublic.Tag), false);
			SetControlColors(rTB_Info, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)rTB_Info.Tag), false);
			//TabPage4
			SetControlColors(EST_TB_RegnumSer, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)EST_TB_RegnumSer.Tag), false);
			SetControlColors(EST_TB_RegnumNumber, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)EST_TB_RegnumNumber.Tag), false);
			SetControlColors(tB_RegnumPlace, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_RegnumPlace.Tag), false);
			SetControlColors(EST_MDP_RegnumDate, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)EST_MDP_RegnumDate.Tag), false);

			SetControlColors(tB_OwnerLastName, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_OwnerLastName.Tag), false);
			SetControlColors(tB_OwnerFirstName, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_OwnerFirstName.Tag), false);
			SetControlColors(tB_OwnerMiddleName, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_OwnerMiddleName.Tag), false);
			SetControlColors(tB_OwnerEnglishName, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_OwnerEnglishName.Tag), false);
			SetControlColors(tB_OwnerRegion, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_OwnerRegion.Tag), false);
			SetControlColors(tB_OwnerDistrict, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_OwnerDistrict.Tag), false);
			SetControlColors(tB_OwnerSettlement, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_OwnerSettlement.Tag), false);
			SetControlColors(EST_CB_OwnerStreet, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)EST_CB_OwnerStreet.Tag), false);
			SetControlColors(EST_TB_Owner_House, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)EST_TB_Owner_House.Tag), false);
			SetControlColors(tB_OwnerFlat, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_OwnerFlat.Tag), false);
			SetControlColors(esT_TB_OwnerPhone, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)esT_TB_OwnerPhone.Tag), false);
			SetControlColors(tB_OwnerInfo, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_OwnerInfo.Tag), false);
			//TabPage5
			SetControlColors(estMDP_CheckupNextDate, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)estMDP_CheckupNextDate.Tag), false);
			SetControlColors(tB_CheckupSerNum, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_CheckupSerNum.Tag), false);
			SetControlColors(tB_CheckupDescription, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_CheckupDescription.Tag), false);
			SetControlColors(estMDP_InsuranceBegin, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)estMDP_InsuranceBegin.Tag), false);
			SetControlColors(estMDP_InsuranceEnd, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)estMDP_InsuranceEnd.Tag), false);
			SetControlColors(tB_InsuranceSerNum, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)tB_InsuranceSerNum.Tag), false);
			//TabPageOptions
			SetControlColors(comboBox_1_CarSize, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)comboBox_1_CarSize.Tag), false);
			SetControlColors(esT_CheckBox_HasRadio, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)esT_CheckBox_HasRadio.Tag), false);
			SetControlColors(comboBox_2_CarLabelType, ListCar.IsCorrectProperty(((Car)estObject), (EnumCarProperties)comboBox_2_CarLabelType.Tag), false);

			// The drawing handler is detached and the stored colours and tab images are cleared,
			// so markers left by the previous car are gone before CheckUnconfirmChanges runs for
			// this one.
			tC_Main.DrawItem -= tabControl1_DrawItem;
			TabColors.Clear(); 
			foreach (TabPage page in tC_Main.TabPages)
			{
				page.ImageIndex = -1;
			}

			CheckUnconfirmChanges(estObject);

			// After the History tab's Tag is cleared, the tab control is repainted, the current
			// tab is initialised and the photo is refreshed, in that order.
			tP_History.Tag = null;
			tC_Main.Invalidate();
			InitByTabPage();
			RefreshPhoto();
		}

		/// <summary>
		/// The colour is stored per page and replaces any earlier one. Invalidate then makes the
		/// header repaint with it.
		/// </summary>
		void SetTabHeader(TabPage page, Color color) {
			TabColors[page] = color;
			tC_Main.Invalidate(); // <<-- Force repaint
		}

		private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
		{
			// <<-- Use e.Index and the associative array to get the colour of the current tab header
			try
			{
				// In Normal draw mode the system paints the tabs, so nothing is done here.
				if (tC_Main.DrawMode == TabDrawMode.Normal)
					return;
				TabPage currentTab = tC_Main.TabPages[e.Index];
				// Tabs with no stored colour, or a colour other than LightSalmon, keep the default
				// look. Only LightSalmon headers are painted, and they are painted with
				// BlanchedAlmond.
				if (!TabColors.ContainsKey(currentTab))
					return;
				Color TabColor = TabColors[currentTab];
				if (TabColor != Color.LightSalmon) // <<-- Yuk - but it works!
					return;
				TabColor = Color.BlanchedAlmond;

				Graphics g = e.Graphics;
				TabPage tabPage = tC_Main.TabPages[e.Index];
				var sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				var strTitle = tabPage.Text;
				var fnt = tC_Main.Font;
				// The text rectangle starts 3 pixels below the header bounds and is 3 pixels
				// shorter, while the fill covers the full bounds.
				var recBackGrnd = new RectangleF((float)(e.Bounds.X), (float)(e.Bounds.Y + 3), (float)(e.Bounds.Width), (float)(e.Bounds.Height - 3));
				var brushBack = new SolidBrush(TabColor);
				var blackBrush = new SolidBrush(Color.Black);
				var lGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, e.Bounds.Height + 3), new Point(0, 0), SystemColors.ButtonFace, TabColor);

				if (tC_Main.SelectedIndex == e.Index)
					brushBack.Color = TabColor;

				// The background is filled first and the centred black title is drawn on top.
				g.FillRectangle(brushBack, e.Bounds);

				g.DrawString(strTitle, fnt, blackBrush, recBackGrnd, sf);
			}
			catch (Exception ex)
			{
				// Any drawing error goes to the console and to the logger, and it is not rethrown
				// out of the paint handler.
				Console.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
				Global.Logger.MessageError("<ucCarproperty::tabControl1_DrawItem> " + ex.Message + "\n" + ex.StackTrace);
			}
		}
	}
}
