/*
 * Sets up the car-property form's editors and their read-only state. Each editor gets a Tag
 * holding the EnumCarProperties value it edits and is hooked to the shared handlers
 * _onPropertyChange, _onEnter, _onLeave and _Validating, so those handlers can tell from the
 * sender's Tag which property is involved. Some fields also get input rules: regex lists, pattern
 * lists or key handlers. Several combo boxes are filled from storage lists. Picking a country
 * rebuilds the registration-number patterns from stored masks, and a validated registration number
 * triggers CheckHistory. _InitDefaultSettings ends with _InitROControls(true), so the fields start
 * locked until a call with false unlocks them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using CYVADEX.App;
using CYVADEX.Core.Interfaces;
using CYVADEX.ESTControls;
using LocalizationStrings;

namespace CYVADEX.UserControls
{
    public partial class UCCarProperty : UserControl, IProperty
    {
        #region Methods


        /// <summary>
        /// Attaches handlers with +=, so running this method a second time would attach every
        /// handler again and each event would fire its handler twice. The combo boxes are cleared
        /// before they are refilled, so their items would not pile up. The rent cost regex reads
        /// stCar, so its value at call time decides which organization the sum pattern is built
        /// for.
        /// </summary>
        private void _InitDefaultSettings()
        {
            // The Tag is the only link between a control and its property; the shared handlers
            // attached below get no other hint of which field raised the event.
            EST_TB_Regnum.Tag = EnumCarProperties.Regnum;
            EST_TB_Regnum.TextChanged += _onPropertyChange;
            EST_TB_Regnum.Enter += _onEnter;
            EST_TB_Regnum.Leave += _onLeave;
            EST_TB_Regnum.Validating += _Validating;
            // Besides the shared handlers, the registration number alone gets a custom key-press
            // handler and a Validated hook that runs the history check.
            EST_TB_Regnum.evKeyPress += EST_TB_Regnum_evKeyPress;
            EST_TB_Regnum.Validated += EST_TB_Regnum_Validated;

            est_cB_Brand.Tag = EnumCarProperties.BrandId;
            est_cB_Brand.TextChanged += _onPropertyChange;
            est_cB_Brand.Enter += _onEnter;
            est_cB_Brand.Leave += _onLeave;
            est_cB_Brand.Validating += _Validating;
            // Brand, model, color, car kind and owner street all send their choice-complete event
            // to the same EST_CB_ChoiceComplete handler, which tells them apart by sender or Tag.
            est_cB_Brand.evChoiceComplete += EST_CB_ChoiceComplete;

            esT_cB_Model.Tag = EnumCarProperties.ModelId;
            esT_cB_Model.TextChanged += _onPropertyChange;
            esT_cB_Model.Enter += _onEnter;
            esT_cB_Model.Leave += _onLeave;
            esT_cB_Model.Validating += _Validating;
            esT_cB_Model.evChoiceComplete += EST_CB_ChoiceComplete;

            est_cB_Color.Tag = EnumCarProperties.ColorId;
            est_cB_Color.TextChanged += _onPropertyChange;
            est_cB_Color.Enter += _onEnter;
            est_cB_Color.Leave += _onLeave;
            est_cB_Color.Validating += _Validating;
            est_cB_Color.evChoiceComplete += EST_CB_ChoiceComplete;

            est_cB_CarKind.Tag = EnumCarProperties.CarKind;
            est_cB_CarKind.TextChanged += _onPropertyChange;
            est_cB_CarKind.Enter += _onEnter;
            est_cB_CarKind.Leave += _onLeave;
            est_cB_CarKind.Validating += _Validating;
            est_cB_CarKind.evChoiceComplete += EST_CB_ChoiceComplete;

            // The car-class button gets only focus and validation handlers; no change event is
            // hooked for it here, so _onPropertyChange is not raised by this control.
            button_CarClass.Tag = EnumCarProperties.CarClass;
            button_CarClass.Enter += _onEnter;
            button_CarClass.Leave += _onLeave;
            button_CarClass.Validating += _Validating;

            mTB_VIN.Tag = EnumCarProperties.Vin;
            mTB_VIN.TextChanged += _onPropertyChange;
            mTB_VIN.Enter += _onEnter;
            mTB_VIN.Leave += _onLeave;
            mTB_VIN.Validating += _Validating;
            // _KeyDownEnglish is shared by VIN, engine, chassis and body numbers and the owner's
            // English name.
            mTB_VIN.KeyDown += _KeyDownEnglish;

            EST_TB_Year.Tag = EnumCarProperties.Year;
            EST_TB_Year.TextChanged += _onPropertyChange;
            EST_TB_Year.Enter += _onEnter;
            EST_TB_Year.Leave += _onLeave;
            EST_TB_Year.Validating += _Validating;
            // Three year patterns: 1 to 4 digits flagged true, exactly 2 and exactly 4 digits
            // flagged false. For example "198" matches only the first, "98" matches the first and
            // second, and "1998" matches the first and third.
            EST_TB_Year.RxList = new List<_ST_Regex> { new _ST_Regex(@"^\d{1,4}$", true), new _ST_Regex(@"^\d{2}$", false), new _ST_Regex(@"^\d{4}$", false) };

            tB_EngineNumber.Tag= EnumCarProperties.EngineNumber;
            tB_EngineNumber.TextChanged += _onPropertyChange;
            tB_EngineNumber.Enter += _onEnter;
            tB_EngineNumber.Leave += _onLeave;
            tB_EngineNumber.Validating += _Validating;
            tB_EngineNumber.KeyDown += _KeyDownEnglish;

            tB_ChassisNumber.Tag = EnumCarProperties.ChassisNumber;
            tB_ChassisNumber.TextChanged += _onPropertyChange;
            tB_ChassisNumber.Enter += _onEnter;
            tB_ChassisNumber.Leave += _onLeave;
            tB_ChassisNumber.Validating += _Validating;
            tB_ChassisNumber.KeyDown += _KeyDownEnglish;

            tB_BodyNumber.Tag = EnumCarProperties.BodyNumber;
            tB_BodyNumber.TextChanged += _onPropertyChange;
            tB_BodyNumber.Enter += _onEnter;
            tB_BodyNumber.Leave += _onLeave;
            tB_BodyNumber.Validating += _Validating;
            tB_BodyNumber.KeyDown += _KeyDownEnglish;

            rTB_Info.Tag = EnumCarProperties.Info;
            rTB_Info.TextChanged += _onPropertyChange;
            rTB_Info.Enter += _onEnter;
            rTB_Info.Leave += _onLeave;
            rTB_Info.Validating += _Validating;
            rTB_Info.KeyDown += RichTextBox_KeyDown;

            tB_FleetNumber.Tag = EnumCarProperties.FleetNumber;
            tB_FleetNumber.TextChanged += _onPropertyChange;
            tB_FleetNumber.Enter += _onEnter;
            tB_FleetNumber.Leave += _onLeave;
            tB_FleetNumber.Validating += _Validating;
            // Fleet number accepts 1 to 4 digits: "12" matches, "12345" and "A1" do not.
            tB_FleetNumber.RxList = new List<_ST_Regex> { new _ST_Regex(@"^\d{1,4}$", false) };

            // rent

            est_tb_RentCost.Tag = EnumCarProperties.RentCost;
            est_tb_RentCost.TextChanged += _onPropertyChange;
            est_tb_RentCost.Enter += _onEnter;
            est_tb_RentCost.Leave += _onLeave;
            est_tb_RentCost.Validating += _Validating;
            // If stCar is still null when this runs, SumRegex receives null instead of an
            // organization, so the cost pattern is not tied to any car's organization.
            est_tb_RentCost.RxList = LocalizedValues.SumRegex(stCar != null ? stCar.Organization : null);

            est_tb_RentUnitCount.Tag = EnumCarProperties.RentUnitCount;
            est_tb_RentUnitCount.TextChanged += _onPropertyChange;
            est_tb_RentUnitCount.Enter += _onEnter;
            est_tb_RentUnitCount.Leave += _onLeave;
            est_tb_RentUnitCount.Validating += _Validating;
            // Rent unit count accepts 1 to 5 digits, so 99999 is the largest value this pattern
            // lets through.
            est_tb_RentUnitCount.RxList = new List<_ST_Regex> { new _ST_Regex(@"^\d{1,5}$", false) };
            
            comboBox_CostGroup.Tag = EnumCarProperties.CostGroup;
            comboBox_CostGroup.SelectedIndexChanged += _onPropertyChange;
            comboBox_CostGroup.Enter += _onEnter;
            comboBox_CostGroup.Leave += _onLeave;
            comboBox_CostGroup.Validating += _Validating;
            // Cleared first so that a repeated call does not add the cost groups twice.
            comboBox_CostGroup.Items.Clear();
            // A default-constructed CostGroup goes in at index 0 as the "no group" choice, ahead
            // of every stored group.
            CostGroup none = new CostGroup();
            comboBox_CostGroup.Items.Add(none);
            foreach (CostGroup c in ListCostGroup.FindAll())
            {
                comboBox_CostGroup.Items.Add(c);
            }

            comboBox_RentUnit.Tag = EnumCarProperties.RentUnit;
            comboBox_RentUnit.SelectedIndexChanged += _onPropertyChange;
            comboBox_RentUnit.Enter += _onEnter;
            comboBox_RentUnit.Leave += _onLeave;
            comboBox_RentUnit.Validating += _Validating;
            // Unlike the cost groups, rent units get no blank first entry, so only stored units
            // can be chosen.
            comboBox_RentUnit.Items.Clear();
            foreach (var rentUnit in ListRentUnit.FindAll())
            {
                comboBox_RentUnit.Items.Add(rentUnit);
            }


            esT_CheckBox_IsPublic.Tag = EnumCarProperties.IsPublic;
            esT_CheckBox_IsPublic.CheckedChanged += _onPropertyChange;
            esT_CheckBox_IsPublic.Enter += _onEnter;
            esT_CheckBox_IsPublic.Leave += _onLeave;
            esT_CheckBox_IsPublic.Validating += _Validating;

            EST_TB_RegnumSer.Tag = EnumCarProperties.RegnumSer;
            EST_TB_RegnumSer.TextChanged += _onPropertyChange;
            EST_TB_RegnumSer.Enter += _onEnter;
            EST_TB_RegnumSer.Leave += _onLeave;
            EST_TB_RegnumSer.Validating += _Validating;
            // Fixed series patterns. The class [\w-[a-z0-9]] uses .NET character-class
            // subtraction: word characters other than lowercase Latin letters and digits. "AB"
            // fits the first entry and "77AB" fits the second. The second regex of each entry
            // matches partial input; for example "7" matches ^\d{0,2}$ of the RU1 entry.
            EST_TB_RegnumSer.PhList= new List<PhoneNumberPattern> 
            { 
                new PhoneNumberPattern("", 2,"MNG", @"^[\w-[a-z0-9]]{2}$"			                            , @"^[\w-[a-z0-9]]{0,2}$"			, "LL"      ," ", EnumPhoneType.Local,"")
                ,new PhoneNumberPattern("", 4,"RU1", @"^\d{2}[\w-[a-z0-9]]{2}$"	                                , @"^\d{0,2}$|^\d{2}[\w-[a-z0-9]]{1,2}$"	, "00 LL"   ," ", EnumPhoneType.Local,"")
                ,new PhoneNumberPattern("", 6,"KZ", @"^\d{4}$"	                                                , @"^\d{0,4}$"				        , "00 00"   ," ", EnumPhoneType.Local,"")
            };
            
            EST_TB_RegnumNumber.Tag = EnumCarProperties.RegnumNumber;
            EST_TB_RegnumNumber.TextChanged += _onPropertyChange;
            EST_TB_RegnumNumber.Enter += _onEnter;
            EST_TB_RegnumNumber.Leave += _onLeave;
            EST_TB_RegnumNumber.Validating += _Validating;
            // Number patterns for 6, 7 and 8 digits. The partial regexes accept shorter prefixes,
            // so "123" matches all three partial filters but none of the full patterns.
            EST_TB_RegnumNumber.PhList = new List<PhoneNumberPattern> 
            { 
                 new PhoneNumberPattern("", 0,"RU1", @"^\d{6}$"	            , @"^\d{0,6}$"	                    , "000000"      ," ", EnumPhoneType.Local,"")
                ,new PhoneNumberPattern("", 1,"NMG", @"^\d{7}$"	            , @"^\d{0,7}$"		                , "0000000"     ," ", EnumPhoneType.Local,"")
                ,new PhoneNumberPattern("", 2,"KZ", @"^\d{8}$"			     , @"^\d{0,8}$"		                , "00000000"   ," ", EnumPhoneType.Local,"")
            };
            
            tB_RegnumPlace.Tag = EnumCarProperties.RegnumPlace;
            tB_RegnumPlace.TextChanged += _onPropertyChange;
            tB_RegnumPlace.Enter += _onEnter;
            tB_RegnumPlace.Leave += _onLeave;
            tB_RegnumPlace.Validating += _Validating;
            // The registration place gets the capitalizing key handler instead of the English-only
            // one.
            tB_RegnumPlace.KeyPress += _KeyPress_ToCapital;

            EST_MDP_RegnumDate.Tag = EnumCarProperties.RegnumDate;
            EST_MDP_RegnumDate.TextChanged += _onPropertyChange;
            EST_MDP_RegnumDate.Enter += _onEnter;
            EST_MDP_RegnumDate.Leave += _onLeave;
            EST_MDP_RegnumDate.Validating += _Validating;

            // owner
            tB_OwnerLastName.Tag = EnumCarProperties.OwnerLastName;
            tB_OwnerLastName.TextChanged += _onPropertyChange;
            tB_OwnerLastName.Enter += _onEnter;
            tB_OwnerLastName.Leave += _onLeave;
            tB_OwnerLastName.Validating += _Validating;
            // The three name parts share _KeyPress. The English name further down uses
            // _KeyDownEnglish instead.
            tB_OwnerLastName.KeyPress += _KeyPress;

            tB_OwnerFirstName.Tag = EnumCarProperties.OwnerFirstName;
            tB_OwnerFirstName.TextChanged += _onPropertyChange;
            tB_OwnerFirstName.Enter += _onEnter;
            tB_OwnerFirstName.Leave += _onLeave;
            tB_OwnerFirstName.Validating += _Validating;
            tB_OwnerFirstName.KeyPress += _KeyPress;

            tB_OwnerMiddleName.Tag = EnumCarProperties.OwnerMiddleName;
            tB_OwnerMiddleName.TextChanged += _onPropertyChange;
            tB_OwnerMiddleName.Enter += _onEnter;
            tB_OwnerMiddleName.Leave += _onLeave;
            tB_OwnerMiddleName.Validating += _Validating;
            tB_OwnerMiddleName.KeyPress += _KeyPress;

            tB_OwnerEnglishName.Tag = EnumCarProperties.OwnerEnglishName;
            tB_OwnerEnglishName.TextChanged += _onPropertyChange;
            tB_OwnerEnglishName.Enter += _onEnter;
            tB_OwnerEnglishName.Leave += _onLeave;
            tB_OwnerEnglishName.Validating += _Validating;
            tB_OwnerEnglishName.KeyDown += _KeyDownEnglish;

            tB_OwnerRegion.Tag = EnumCarProperties.OwnerRegion;
            tB_OwnerRegion.TextChanged += _onPropertyChange;
            tB_OwnerRegion.Enter += _onEnter;
            tB_OwnerRegion.Leave += _onLeave;
            tB_OwnerRegion.Validating += _Validating;

            tB_OwnerDistrict.Tag = EnumCarProperties.OwnerDistrict;
            tB_OwnerDistrict.TextChanged += _onPropertyChange;
            tB_OwnerDistrict.Enter += _onEnter;
            tB_OwnerDistrict.Leave += _onLeave;
            tB_OwnerDistrict.Validating += _Validating;

            tB_OwnerSettlement.Tag = EnumCarProperties.OwnerSettlement;
            // The settlement uses _KeyPress_SmartDotCapital; it is the only field in this method
            // that uses it.
            tB_OwnerSettlement.KeyPress += _KeyPress_SmartDotCapital;
            tB_OwnerSettlement.TextChanged += _onPropertyChange;
            tB_OwnerSettlement.Enter += _onEnter;
            tB_OwnerSettlement.Leave += _onLeave;
            tB_OwnerSettlement.Validating += _Validating;

            EST_CB_OwnerStreet.Tag = EnumCarProperties.OwnerStreet;
            EST_CB_OwnerStreet.TextChanged += _onPropertyChange; 
            EST_CB_OwnerStreet.Enter += _onEnter;
            EST_CB_OwnerStreet.Leave += _onLeave;
            EST_CB_OwnerStreet.Validating += _Validating;
            EST_CB_OwnerStreet.evChoiceComplete += EST_CB_ChoiceComplete;

            EST_TB_Owner_House.Tag = EnumCarProperties.OwnerHouse;
            EST_TB_Owner_House.TextChanged += _onPropertyChange;
            EST_TB_Owner_House.Enter += _onEnter;
            EST_TB_Owner_House.Leave += _onLeave;
            EST_TB_Owner_House.Validating += _Validating;

            tB_OwnerFlat.Tag = EnumCarProperties.OwnerFlat;
            tB_OwnerFlat.TextChanged += _onPropertyChange;
            tB_OwnerFlat.Enter += _onEnter;
            tB_OwnerFlat.Leave += _onLeave;
            tB_OwnerFlat.Validating += _Validating;

            esT_TB_OwnerPhone.Tag = EnumCarProperties.OwnerPhone;
            esT_TB_OwnerPhone.TextChanged += _onPropertyChange;
            esT_TB_OwnerPhone.Enter += _onEnter;
            esT_TB_OwnerPhone.Leave += _onLeave;
            esT_TB_OwnerPhone.Validating += _Validating;

            tB_OwnerInfo.Tag = EnumCarProperties.OwnerInfo;
            tB_OwnerInfo.TextChanged += _onPropertyChange;
            tB_OwnerInfo.Enter += _onEnter;
            tB_OwnerInfo.Leave += _onLeave;
            tB_OwnerInfo.Validating += _Validating;
            tB_OwnerInfo.KeyDown += RichTextBox_KeyDown;

            // The group box handles only focus, while the three radio buttons inside share the
            // OwnerType tag and report changes. Switching between two auto-checked radio buttons
            // raises CheckedChanged on both the one cleared and the one set, so _onPropertyChange
            // runs twice per switch.
            gB_OwnerType.Tag = EnumCarProperties.OwnerType;
            gB_OwnerType.Enter += _onEnter;
            gB_OwnerType.Leave += _onLeave;

            rB_1.Tag = EnumCarProperties.OwnerType;
            rB_1.CheckedChanged += _onPropertyChange;

            rB_2.Tag = EnumCarProperties.OwnerType;
            rB_2.CheckedChanged += _onPropertyChange;

            rB_3.Tag = EnumCarProperties.OwnerType;
            rB_3.CheckedChanged += _onPropertyChange;



            //tamgochi
            estMDP_CheckupNextDate.Tag = EnumCarProperties.CheckupNextDate;
            estMDP_CheckupNextDate.TextChanged += _onPropertyChange;
            estMDP_CheckupNextDate.Enter += _onEnter;
            estMDP_CheckupNextDate.Leave += _onLeave;
            estMDP_CheckupNextDate.Validating += _Validating;

            
            tB_CheckupSerNum.Tag = EnumCarProperties.CheckupSerNum;
            tB_CheckupSerNum.TextChanged += _onPropertyChange;
            tB_CheckupSerNum.Enter += _onEnter;
            tB_CheckupSerNum.Leave += _onLeave;
            tB_CheckupSerNum.Validating += _Validating;
            
            tB_CheckupDescription.Tag = EnumCarProperties.CheckupDescription;
            tB_CheckupDescription.TextChanged += _onPropertyChange;
            tB_CheckupDescription.Enter += _onEnter;
            tB_CheckupDescription.Leave += _onLeave;
            tB_CheckupDescription.Validating += _Validating;
            
            // страховка

            estMDP_InsuranceBegin.Tag = EnumCarProperties.InsuranceBeginDate;
            estMDP_InsuranceBegin.TextChanged += _onPropertyChange;
            estMDP_InsuranceBegin.Enter += _onEnter;
            estMDP_InsuranceBegin.Leave += _onLeave;
            estMDP_InsuranceBegin.Validating += _Validating;
            
            estMDP_InsuranceEnd.Tag = EnumCarProperties.InsuranceEndDate;
            estMDP_InsuranceEnd.TextChanged += _onPropertyChange;
            estMDP_InsuranceEnd.Enter += _onEnter;
            estMDP_InsuranceEnd.Leave += _onLeave;
            estMDP_InsuranceEnd.Validating += _Validating;
            
            tB_InsuranceSerNum.Tag = EnumCarProperties.InsuranceSerNum;
            tB_InsuranceSerNum.TextChanged += _onPropertyChange;
            tB_InsuranceSerNum.Enter += _onEnter;
            tB_InsuranceSerNum.Leave += _onLeave;
            tB_InsuranceSerNum.Validating += _Validating;

            comboBox_1_CarSize.Tag = EnumCarProperties.CarSize;
            comboBox_1_CarSize.SelectedIndexChanged += _onPropertyChange;
            comboBox_1_CarSize.Enter += _onEnter;
            comboBox_1_CarSize.Leave += _onLeave;
            comboBox_1_CarSize.Validating += _Validating;
            // The three sizes are added in the fixed order small, medium, big, so index 0, 1 and 2
            // follow that order.
            comboBox_1_CarSize.Items.Clear();
            comboBox_1_CarSize.Items.Add(CommonStrings.SMALL);
            comboBox_1_CarSize.Items.Add(CommonStrings.MEDIUM);
            comboBox_1_CarSize.Items.Add(CommonStrings.BIG);

            esT_CheckBox_HasRadio.Tag = EnumCarProperties.HasRadio;
            esT_CheckBox_HasRadio.CheckedChanged += _onPropertyChange;
            esT_CheckBox_HasRadio.Enter += _onEnter;
            esT_CheckBox_HasRadio.Leave += _onLeave;
            esT_CheckBox_HasRadio.Validating += _Validating;

            comboBox_2_CarLabelType.Tag = EnumCarProperties.CarLabelType;
            comboBox_2_CarLabelType.SelectedIndexChanged += _onPropertyChange;
            comboBox_2_CarLabelType.Enter += _onEnter;
            comboBox_2_CarLabelType.Leave += _onLeave;
            comboBox_2_CarLabelType.Validating += _Validating;
            // Two label choices: index 0 is no sticker and index 1 is sticker.
            comboBox_2_CarLabelType.Items.Clear();
            comboBox_2_CarLabelType.Items.Add(CommonStrings.NO_STICKER);
            comboBox_2_CarLabelType.Items.Add(CommonStrings.STICKER);

            // The add button only receives a Tag here; no handlers are attached to it in this
            // method.
            button_Add.Tag = EnumCarProperties.DriverId;

            comboBox_Country.Items.Clear();
            // The first entry is a Country whose Id is null, so the user can pick "no country".
            // Selecting it passes a null Id to the mask lookup.
            comboBox_Country.Items.Add(new Country { Id = null });
            // ToList gives a separate list, so the Sort below does not reorder whatever
            // ListCountry.Get returned.
            List<Country> activeCountries = ListCountry.Get().ToList();
            // The ordinal comparison sorts by raw character codes, not by culture rules, so "Zeta"
            // sorts before "alpha" because uppercase codes are lower.
            activeCountries.Sort((x,y) => String.Compare(x.CountryName, y.CountryName, StringComparison.Ordinal));
            foreach (cyvadex.core.Data.Country country in activeCountries)
            {
                comboBox_Country.Items.Add(country);
            }

            // Attached only after the items are in place. Adding items does not change the
            // selection, so the registration patterns are first built when the user makes a
            // selection.
            comboBox_Country.SelectedIndexChanged += comboBox_Country_SelectedIndexChanged;

            // инициализация readonly
            _InitROControls(true);
        }

        /// <summary>
        /// Replaces the registration number's pattern list with masks stored for the selected
        /// country and converts each CarRegnumMask into a PhoneNumberPattern. It runs on every
        /// selection change, including a change back to the blank entry.
        /// </summary>
        private void comboBox_Country_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clear empties the old list object itself, so any other reference to that list also
            // sees it empty before the field is set to null.
            if (EST_TB_Regnum.PhList != null)
            {
                EST_TB_Regnum.PhList.Clear();
                EST_TB_Regnum.PhList = null;
            }
            // Stays empty only when the selected item is not a Country, for example when nothing
            // is selected. The blank first entry is a Country, so it yields its null Id instead.
            string selectedCaountryId = "";
            if (comboBox_Country.SelectedItem is Country)
            {
                selectedCaountryId = ((Country)comboBox_Country.SelectedItem).Id;
            }
            var list = new List<PhoneNumberPattern>();
            foreach (CarRegnumMask cr in ListCarRegnumMask.FindAll(selectedCaountryId))
            {
                // A null Regex or Filter becomes an empty string instead of an exception. " [-]"
                // is passed where the fixed patterns above pass " ", and the constructor used here
                // takes fewer arguments than those calls.
                list.Add(new PhoneNumberPattern(cr.Id, cr.Priority, cr.Name,
                    cr.Regex  == null ? "" : cr.Regex.ToString(),
                    cr.Filter == null ? "" : cr.Filter.ToString(),
                    cr.Mask, " [-]"));
            }
            
            // Assigned even when no mask matched, so the box then holds an empty pattern list
            // rather than null.
            EST_TB_Regnum.PhList = list;
        }

        /// <summary>
        /// Validated follows Validating only when validation was not cancelled, so the history
        /// check runs only for a registration number that passed _Validating.
        /// </summary>
        private void EST_TB_Regnum_Validated(object sender, EventArgs e)
        {
            CheckHistory();
        }

        public void InitDefaultColors()
        {
        }

        #endregion

        #region Init ReadOnly Controls

        /// <summary>
        /// Stores the flag in _isReadOnly and applies it to each editor. Text-like editors switch
        /// their ReadOnly property, while combo boxes, check boxes and group boxes switch Enabled
        /// to the opposite value. Calling it with true locks the form and with false unlocks it.
        /// </summary>
        private void _InitROControls(bool _bReadOnly)
        {
            _isReadOnly = _bReadOnly;

            // Поля транспортного средства
            EST_TB_Regnum.ReadOnly = _isReadOnly;
            est_cB_Brand.Enabled = !_isReadOnly;
            esT_cB_Model.Enabled = !_isReadOnly;
            est_cB_Color.Enabled = !_isReadOnly;
            est_cB_CarKind.Enabled = !_isReadOnly;
            // The car-class button stays enabled in both modes, unlike every other editor set
            // here.
            button_CarClass.Enabled = true;

            mTB_VIN.ReadOnly = _isReadOnly;
            EST_TB_Year.ReadOnly = _isReadOnly;
            tB_EngineNumber.ReadOnly = _isReadOnly;
            tB_ChassisNumber.ReadOnly = _isReadOnly;
            tB_BodyNumber.ReadOnly = _isReadOnly;
            tB_FleetNumber.ReadOnly = _isReadOnly;

            //rent
            est_tb_RentCost.ReadOnly = _isReadOnly;
            comboBox_CostGroup.Enabled = !_isReadOnly;
            est_tb_RentUnitCount.ReadOnly = _isReadOnly;
            comboBox_RentUnit.Enabled = !_isReadOnly;

            esT_CheckBox_IsPublic.Enabled = !_isReadOnly;

            rTB_Info.ReadOnly = _isReadOnly;

            // Поля регномерного документа
            EST_TB_RegnumSer.ReadOnly = _isReadOnly;
            EST_TB_RegnumNumber.ReadOnly = _isReadOnly;
            tB_RegnumPlace.ReadOnly = _isReadOnly;
            EST_MDP_RegnumDate.ReadOnly = _isReadOnly;

            // Поля владельца авто
            tB_OwnerLastName.ReadOnly = _isReadOnly;
            tB_OwnerFirstName.ReadOnly = _isReadOnly;
            tB_OwnerMiddleName.ReadOnly = _isReadOnly;
            tB_OwnerEnglishName.ReadOnly = _isReadOnly;

            tB_OwnerRegion.ReadOnly = _isReadOnly;
            tB_OwnerDistrict.ReadOnly = _isReadOnly;
            tB_OwnerSettlement.ReadOnly = _isReadOnly;
            EST_CB_OwnerStreet.Enabled = !_isReadOnly;
            EST_TB_Owner_House.ReadOnly = _isReadOnly;
            tB_OwnerFlat.ReadOnly = _isReadOnly;

            esT_TB_OwnerPhone.ReadOnly = _isReadOnly;
            tB_OwnerInfo.ReadOnly = _isReadOnly;

            // группы поля
            gB_Drivers.Enabled = !_isReadOnly;
            gB_OwnerAddress.Enabled = !_isReadOnly;
            gB_OwnerFIO.Enabled = !_isReadOnly;
            gB_OwnerType.Enabled = !_isReadOnly;
            gB_Regnum.Enabled = !_isReadOnly;

            //тамагочи
            estMDP_CheckupNextDate.ReadOnly = _isReadOnly;
            tB_CheckupSerNum.ReadOnly = _isReadOnly;
            tB_CheckupDescription.ReadOnly = _isReadOnly;
            estMDP_InsuranceBegin.ReadOnly = _isReadOnly;
            estMDP_InsuranceEnd.ReadOnly = _isReadOnly;
            tB_InsuranceSerNum.ReadOnly = _isReadOnly;

            // другие
            comboBox_1_CarSize.Enabled = !_isReadOnly;
            esT_CheckBox_HasRadio.Enabled = !_isReadOnly;
            comboBox_2_CarLabelType.Enabled = !_isReadOnly;

            // The country list is locked together with the registration fields, so the pattern
            // list cannot change while the form is read-only.
            comboBox_Country.Enabled = !_isReadOnly;

            //rent
            tP_Rent.Enabled = !_isReadOnly;
        }

        #endregion
    }
}
