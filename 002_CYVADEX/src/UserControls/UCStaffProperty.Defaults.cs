/*
 * Sets up the staff-editing control's input fields: each editable field gets an
 * EnumStaffProperties value in its Tag and is hooked to one shared set of handlers for change,
 * focus entry and exit, and validation. Text fields report edits through TextChanged, combo and
 * list boxes through SelectedIndexChanged, and check boxes through CheckedChanged, so every edit
 * ends in _onPropertyChange. Document-number fields also get lists of accepted-value patterns, and
 * the address, callsign and licence-date pickers get choice-completion handlers.
 * _InitDefaultSettings must run once, after the controls it touches exist, because it dereferences
 * every one of them. It finishes by calling _InitROControls(true). The file also holds a phone key
 * handler that reports a cleared field, and the IProperty colour reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Win32;

using CYVADEX.Core.Interfaces;


using cyvadex.core;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace CYVADEX.UserControls
{
    public partial class UCStaffProperty : System.Windows.Forms.UserControl, IProperty
    {

        /// <summary>
        /// Attaches handlers with +=, so a second call on the same instance would subscribe every
        /// handler again and each event would then run its handler twice. Call it once per control
        /// instance. Calling it before the child controls are created fails with a
        /// NullReferenceException on the first field.
        /// </summary>
        private void _InitDefaultSettings()
        {
            // The same handlers serve every field, so the enum value stored in Tag is what ties a
            // control to the staff property it edits. The sender passed to a shared handler is the
            // only other clue to which field fired.
            this.tB_FirstName.Tag = EnumStaffProperties.common_FirstName;
            this.tB_FirstName.TextChanged += new System.EventHandler(this._onPropertyChange);
            // Of the four name and contact boxes, only these get the general _KeyPress handler.
            // Other fields either have no KeyPress handler or use one of the capitalising variants
            // further down.
            this.tB_FirstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._KeyPress);
            // Enter and Leave are wired on every field, including the check boxes that get no Tag,
            // so focus tracking covers controls whose values are never reported through
            // _onPropertyChange.
            this.tB_FirstName.Enter += new System.EventHandler(this._onEnter);
            this.tB_FirstName.Leave += new System.EventHandler(this._onLeave);
            // Validating takes a CancelEventHandler. If _Validating sets Cancel to true, WinForms
            // keeps focus in the field, so Leave does not run until the value passes.
            this.tB_FirstName.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.tB_LastName.Tag = EnumStaffProperties.common_LastName;
            this.tB_LastName.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.tB_LastName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._KeyPress);
            this.tB_LastName.Enter += new System.EventHandler(this._onEnter);
            this.tB_LastName.Leave += new System.EventHandler(this._onLeave);
            this.tB_LastName.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.tB_MiddleName.Tag = EnumStaffProperties.common_MiddleName;
            this.tB_MiddleName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._KeyPress);
            this.tB_MiddleName.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.tB_MiddleName.Enter += new System.EventHandler(this._onEnter);
            this.tB_MiddleName.Leave += new System.EventHandler(this._onLeave);
            this.tB_MiddleName.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.tb_Email.Tag = EnumStaffProperties.common_Email;
            this.tb_Email.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._KeyPress);
            this.tb_Email.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.tb_Email.Enter += new System.EventHandler(this._onEnter);
            this.tb_Email.Leave += new System.EventHandler(this._onLeave);
            this.tb_Email.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            // This is the registration-address city picker. Unlike the actual-address city below,
            // it gets no KeyPress handler, so typed characters here are not passed through
            // _KeyPress_SmartDotCapital.
            this.est_cbPlaceResCity.Tag = EnumStaffProperties.common_AddrReg_City_select;
            this.est_cbPlaceResCity.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.est_cbPlaceResCity.Enter += new System.EventHandler(this._onEnter);
            this.est_cbPlaceResCity.Leave += new System.EventHandler(this._onLeave);
            this.est_cbPlaceResCity.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            // Both city pickers share EST_CB_City__ChoiceComplete, and both street pickers share
            // EST_CB_Street__ChoiceComplete. The handler must therefore work out from the sender
            // whether it is dealing with the registration or the actual address.
            this.est_cbPlaceResCity.evChoiceComplete += new CYVADEX.ESTControls._EH_ControlChoiceComplete(this.EST_CB_City__ChoiceComplete);

            this.EST_CB_PlaceRes_Street.Tag = EnumStaffProperties.common_AddrReg_Street;
            this.EST_CB_PlaceRes_Street.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_CB_PlaceRes_Street.Enter += new System.EventHandler(this._onEnter);
            this.EST_CB_PlaceRes_Street.Leave += new System.EventHandler(this._onLeave);
            this.EST_CB_PlaceRes_Street.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            this.EST_CB_PlaceRes_Street.evChoiceComplete += new CYVADEX.ESTControls._EH_ControlChoiceComplete(this.EST_CB_Street__ChoiceComplete);

            this.EST_TB_PlaceRes_House.Tag = EnumStaffProperties.common_AddrReg_House;
            this.EST_TB_PlaceRes_House.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_TB_PlaceRes_House.Enter += new System.EventHandler(this._onEnter);
            this.EST_TB_PlaceRes_House.Leave += new System.EventHandler(this._onLeave);
            this.EST_TB_PlaceRes_House.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.tB_PlaceRes_Apart.Tag = EnumStaffProperties.common_AddrReg_Flat;
            this.tB_PlaceRes_Apart.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.tB_PlaceRes_Apart.Enter += new System.EventHandler(this._onEnter);
            this.tB_PlaceRes_Apart.Leave += new System.EventHandler(this._onLeave);
            this.tB_PlaceRes_Apart.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.est_cbPlaceFactCity.Tag = EnumStaffProperties.common_AddrFact_City_select;
            this.est_cbPlaceFactCity.TextChanged += new System.EventHandler(this._onPropertyChange);
            // This is the only field in the method wired to _KeyPress_SmartDotCapital.
            this.est_cbPlaceFactCity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._KeyPress_SmartDotCapital);
            this.est_cbPlaceFactCity.Enter += new System.EventHandler(this._onEnter);
            this.est_cbPlaceFactCity.Leave += new System.EventHandler(this._onLeave);
            this.est_cbPlaceFactCity.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            this.est_cbPlaceFactCity.evChoiceComplete += new CYVADEX.ESTControls._EH_ControlChoiceComplete(this.EST_CB_City__ChoiceComplete);

            this.EST_CB_PlaceFact_Street.Tag = EnumStaffProperties.common_AddrFact_Street;
            this.EST_CB_PlaceFact_Street.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_CB_PlaceFact_Street.Enter += new System.EventHandler(this._onEnter);
            this.EST_CB_PlaceFact_Street.Leave += new System.EventHandler(this._onLeave);
            this.EST_CB_PlaceFact_Street.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            this.EST_CB_PlaceFact_Street.evChoiceComplete += new CYVADEX.ESTControls._EH_ControlChoiceComplete(this.EST_CB_Street__ChoiceComplete);

            this.EST_TB_PlaceFact_House.Tag = EnumStaffProperties.common_AddrFact_House;
            this.EST_TB_PlaceFact_House.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_TB_PlaceFact_House.Enter += new System.EventHandler(this._onEnter);
            this.EST_TB_PlaceFact_House.Leave += new System.EventHandler(this._onLeave);
            this.EST_TB_PlaceFact_House.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.tB_PlaceFact_Apart.Tag = EnumStaffProperties.common_AddrFact_Flat;
            this.tB_PlaceFact_Apart.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.tB_PlaceFact_Apart.Enter += new System.EventHandler(this._onEnter);
            this.tB_PlaceFact_Apart.Leave += new System.EventHandler(this._onLeave);
            this.tB_PlaceFact_Apart.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            // This check box and EST_cB_AllowLogin and EST_cB_CorrFIO below get only Enter and
            // Leave. With no Tag and no CheckedChanged subscription, toggling them does not reach
            // _onPropertyChange through this wiring.
            this.EST_cB_CorrReg.Enter += new System.EventHandler(this._onEnter);
            this.EST_cB_CorrReg.Leave += new System.EventHandler(this._onLeave);


            this.EST_TB_PassportSer.Tag = EnumStaffProperties.common_PassportSer;
            this.EST_TB_PassportSer.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_TB_PassportSer.Enter += new System.EventHandler(this._onEnter);
            this.EST_TB_PassportSer.Leave += new System.EventHandler(this._onLeave);
            this.EST_TB_PassportSer.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            // Each PhoneNumberPattern pairs a pattern that matches only a complete value with one
            // that also matches a shorter prefix. For example, "45" passes ^\w{0,4}$ but not
            // ^\w{4}$, while "4512" passes both. The two entries have identical patterns and
            // differ only in the number and the mask string. The empty text also passes the prefix
            // pattern, because {0,4} allows zero characters.
            this.EST_TB_PassportSer.PhList = new List<PhoneNumberPattern> {
                                                                      new PhoneNumberPattern("",0,"","^\\w{4}$","^\\w{0,4}$","00 00"," ",EnumPhoneType.Unknown,""),
                                                                      new PhoneNumberPattern("",10,"","^\\w{4}$","^\\w{0,4}$","CC CC"," ",EnumPhoneType.Unknown,"")
                                                                  };

            this.EST_TB_PassportNum.Tag = EnumStaffProperties.common_PassportNum;
            this.EST_TB_PassportNum.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_TB_PassportNum.Enter += new System.EventHandler(this._onEnter);
            this.EST_TB_PassportNum.Leave += new System.EventHandler(this._onLeave);
            this.EST_TB_PassportNum.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            // The first entry accepts exactly six digits. The "KGS" entry takes two uppercase
            // Latin letters followed by seven digits: "AN" and "AN123" pass the prefix
            // alternative, "AN1234567" passes the full one, and "A1" passes neither. The "MNG"
            // entry uses .NET character-class subtraction, [\w-[a-z0-9]], which means word
            // characters other than ASCII lowercase letters and digits, followed by eight digits.
            // The last four entries share the same patterns and differ only in their masks. Their
            // prefix pattern allows up to nine word characters, but the full pattern needs exactly
            // six, so a nine-character value such as "AB1234567" passes the first and fails the
            // second.
            this.EST_TB_PassportNum.PhList = new List<PhoneNumberPattern> {
                                                                      new PhoneNumberPattern("",0,"","^\\d{6}$","^\\d{0,6}$","000000"," ",EnumPhoneType.Unknown,""),
                                                                      new PhoneNumberPattern("",5,"KGS","^[A-Z]{2}\\d{7}$","^[A-Z]{0,2}$|^[A-Z]{2}\\d{1,7}$","LL0000000"," ",EnumPhoneType.Unknown,""),
                                                                      new PhoneNumberPattern("",10,"MNG","^[\\w-[a-z0-9]]{2}\\d{8}$","^[\\w-[a-z0-9]]{0,2}$|^[\\w-[a-z0-9]]{2}\\d{1,8}$","LL00000000"," ",EnumPhoneType.Unknown,""),
                                                                      new PhoneNumberPattern("",11,"","^\\w{6}$","^\\w{0,9}$","&&&&&&"," ",EnumPhoneType.Unknown,""),
                                                                      new PhoneNumberPattern("",12,"","^\\w{6}$","^\\w{0,9}$","&&&&&&C"," ",EnumPhoneType.Unknown,""),
                                                                      new PhoneNumberPattern("",13,"","^\\w{6}$","^\\w{0,9}$","&&&&&&CC"," ",EnumPhoneType.Unknown,""),
                                                                      new PhoneNumberPattern("",14,"","^\\w{6}$","^\\w{0,9}$","&&&&&&CCC"," ",EnumPhoneType.Unknown,"")
                                                                  };


            this.EST_MDP_Passport_DateIssued.Tag = EnumStaffProperties.common_Passport_DateIssued;
            this.EST_MDP_Passport_DateIssued.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_MDP_Passport_DateIssued.Enter += new System.EventHandler(this._onEnter);
            this.EST_MDP_Passport_DateIssued.Leave += new System.EventHandler(this._onLeave);
            this.EST_MDP_Passport_DateIssued.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.mTB_Passport_DivCode.Tag = EnumStaffProperties.common_Passport_DivCode;
            this.mTB_Passport_DivCode.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.mTB_Passport_DivCode.Enter += new System.EventHandler(this._onEnter);
            this.mTB_Passport_DivCode.Leave += new System.EventHandler(this._onLeave);
            this.mTB_Passport_DivCode.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.tB_Passport_Issued.Tag = EnumStaffProperties.common_Passport_Issued;
            this.tB_Passport_Issued.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.tB_Passport_Issued.Enter += new System.EventHandler(this._onEnter);
            this.tB_Passport_Issued.Leave += new System.EventHandler(this._onLeave);
            this.tB_Passport_Issued.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);


            // The date pickers here and below use TextChanged rather than a value-changed event,
            // so every edit to the displayed text, including partial dates, reaches
            // _onPropertyChange.
            this.EST_MDP_1_BirthDate.Tag = EnumStaffProperties.common_BirthDate;
            this.EST_MDP_1_BirthDate.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_MDP_1_BirthDate.Enter += new System.EventHandler(this._onEnter);
            this.EST_MDP_1_BirthDate.Leave += new System.EventHandler(this._onLeave);
            this.EST_MDP_1_BirthDate.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.tB_BirthPlace.Tag = EnumStaffProperties.common_BirthPlace;
            this.tB_BirthPlace.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.tB_BirthPlace.Enter += new System.EventHandler(this._onEnter);
            this.tB_BirthPlace.Leave += new System.EventHandler(this._onLeave);
            this.tB_BirthPlace.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.EST_cB_AllowLogin.Enter += new System.EventHandler(this._onEnter);
            this.EST_cB_AllowLogin.Leave += new System.EventHandler(this._onLeave);

            this.mTB_PensionInsurance.Tag = EnumStaffProperties.common_PensionInsurance;
            this.mTB_PensionInsurance.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.mTB_PensionInsurance.Enter += new System.EventHandler(this._onEnter);
            this.mTB_PensionInsurance.Leave += new System.EventHandler(this._onLeave);
            this.mTB_PensionInsurance.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.EST_TB_TaxNum.Tag = EnumStaffProperties.common_TaxNum;
            this.EST_TB_TaxNum.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_TB_TaxNum.Enter += new System.EventHandler(this._onEnter);
            this.EST_TB_TaxNum.Leave += new System.EventHandler(this._onLeave);
            this.EST_TB_TaxNum.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            // Accepts only digits, in three lengths. The first entry allows ten digits, the second
            // twelve, and the "KSG" entry fourteen. A twelve-digit value fails the first entry's
            // full pattern (^\d{10}$) but passes the second's. Each prefix pattern allows any
            // shorter run of digits, including none.
            this.EST_TB_TaxNum.PhList = new List<PhoneNumberPattern> {
                                                                     new PhoneNumberPattern("",         0,"",   @"^\d{10}$",  @"^\d{0,10}$", "0000000000"," ",EnumPhoneType.Unknown,""),
                                                                     new PhoneNumberPattern("",         2,"",   @"^\d{12}$",  @"^\d{0,12}$", "000000000000"," ",EnumPhoneType.Unknown,""),
                                                                     new PhoneNumberPattern("",         5,"KSG",@"^\d{14}$",  @"^\d{0,14}$", "00000000000000"," ",EnumPhoneType.Unknown,"")
                                                                 };

            this.EST_TB_PhoneHome.Tag = EnumStaffProperties.common_PhoneHome;
            this.EST_TB_PhoneHome.TextChanged += new System.EventHandler(this._onPropertyChange);
            // The three phone fields share EST_TB_Phone_KeyUp in addition to TextChanged. A field
            // cleared by a key press therefore gets one more _onPropertyChange call from the KeyUp
            // path, see EST_TB_Phone_KeyUp below.
            this.EST_TB_PhoneHome.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EST_TB_Phone_KeyUp);
            this.EST_TB_PhoneHome.Enter += new System.EventHandler(this._onEnter);
            this.EST_TB_PhoneHome.Leave += new System.EventHandler(this._onLeave);
            this.EST_TB_PhoneHome.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);


            this.EST_TB_PhoneMobile.Tag = EnumStaffProperties.common_PhoneMobile;
            this.EST_TB_PhoneMobile.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_TB_PhoneMobile.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EST_TB_Phone_KeyUp);
            this.EST_TB_PhoneMobile.Enter += new System.EventHandler(this._onEnter);
            this.EST_TB_PhoneMobile.Leave += new System.EventHandler(this._onLeave);
            this.EST_TB_PhoneMobile.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.EST_TB_PhoneMobileAlternative.Tag = EnumStaffProperties.common_PhoneMobileAlternative;
            this.EST_TB_PhoneMobileAlternative.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_TB_PhoneMobileAlternative.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EST_TB_Phone_KeyUp);
            this.EST_TB_PhoneMobileAlternative.Enter += new System.EventHandler(this._onEnter);
            this.EST_TB_PhoneMobileAlternative.Leave += new System.EventHandler(this._onLeave);
            this.EST_TB_PhoneMobileAlternative.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            // The photo box gets a Tag but no event subscriptions, so changes to the picture are
            // not reported by anything wired in this method.
            this.pB_StaffPhoto.Tag = EnumStaffProperties.common_Photo;
            
            this.EST_MDP_2_AcceptDate.Tag = EnumStaffProperties.common_AcceptDate;
            this.EST_MDP_2_AcceptDate.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_MDP_2_AcceptDate.Enter += new System.EventHandler(this._onEnter);
            this.EST_MDP_2_AcceptDate.Leave += new System.EventHandler(this._onLeave);
            this.EST_MDP_2_AcceptDate.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.rTB_StaffInfo.Tag = EnumStaffProperties.common_Info;
            this.rTB_StaffInfo.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.rTB_StaffInfo.Enter += new System.EventHandler(this._onEnter);
            this.rTB_StaffInfo.Leave += new System.EventHandler(this._onLeave);
            this.rTB_StaffInfo.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.EST_cB_CorrFIO.Enter += new System.EventHandler(this._onEnter);
            this.EST_cB_CorrFIO.Leave += new System.EventHandler(this._onLeave);

            // The login section starts here and uses the user_ prefix of the enum. The common_
            // prefix is used for personal data, and driver_ for the dispatch fields further down.
            this.tB_Login.Tag = EnumStaffProperties.user_Login;
            this.tB_Login.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.tB_Login.Enter += new System.EventHandler(this._onEnter);
            this.tB_Login.Leave += new System.EventHandler(this._onLeave);
            this.tB_Login.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.tB_Password.Tag = EnumStaffProperties.user_Password;
            this.tB_Password.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.tB_Password.Enter += new System.EventHandler(this._onEnter);
            this.tB_Password.Leave += new System.EventHandler(this._onLeave);
            this.tB_Password.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.tB_PasswordReply.Tag = EnumStaffProperties.user_PasswordReply;
            this.tB_PasswordReply.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.tB_PasswordReply.Enter += new System.EventHandler(this._onEnter);
            this.tB_PasswordReply.Leave += new System.EventHandler(this._onLeave);
            this.tB_PasswordReply.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            // A combo box reports edits on SelectedIndexChanged, so typing text that does not
            // change the selected index does not call _onPropertyChange through this wiring.
            this.cB_UserPhoneNumber.Tag = EnumStaffProperties.user_PhoneNumber;
            this.cB_UserPhoneNumber.SelectedIndexChanged += new System.EventHandler(this._onPropertyChange);
            this.cB_UserPhoneNumber.Enter += new System.EventHandler(this._onEnter);
            this.cB_UserPhoneNumber.Leave += new System.EventHandler(this._onLeave);
            this.cB_UserPhoneNumber.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.listBox_Role.Tag = EnumStaffProperties.user_Role;
            this.listBox_Role.SelectedIndexChanged += new System.EventHandler(this._onPropertyChange);
            this.listBox_Role.Enter += new System.EventHandler(this._onEnter);
            this.listBox_Role.Leave += new System.EventHandler(this._onLeave);
            this.listBox_Role.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            // Check boxes report through CheckedChanged. A programmatic change to Checked raises
            // it too, so setting the value from code also reaches _onPropertyChange.
            this.EST_cB_Lock.Tag = EnumStaffProperties.user_Lock;
            this.EST_cB_Lock.CheckedChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_cB_Lock.Enter += new System.EventHandler(this._onEnter);
            this.EST_cB_Lock.Leave += new System.EventHandler(this._onLeave);
            this.EST_cB_Lock.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.cB_1Office.Tag = EnumStaffProperties.driver_Office;
            this.cB_1Office.SelectedIndexChanged += new System.EventHandler(this._onPropertyChange);
            this.cB_1Office.Enter += new System.EventHandler(this._onEnter);
            this.cB_1Office.Leave += new System.EventHandler(this._onLeave);
            this.cB_1Office.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.cB_City.Tag = EnumStaffProperties.driver_City;
            this.cB_City.SelectedIndexChanged += new System.EventHandler(this._onPropertyChange);
            this.cB_City.Enter += new System.EventHandler(this._onEnter);
            this.cB_City.Leave += new System.EventHandler(this._onLeave);
            this.cB_City.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            // cB_2Callsign and estCB_2Callsign below carry the same driver_Callsign tag. Edits
            // from either control are therefore reported as the same property: one through
            // SelectedIndexChanged, the other through TextChanged.
            this.cB_2Callsign.Tag = EnumStaffProperties.driver_Callsign;
            this.cB_2Callsign.SelectedIndexChanged += new System.EventHandler(this._onPropertyChange);
            this.cB_2Callsign.Enter += new System.EventHandler(this._onEnter);
            this.cB_2Callsign.Leave += new System.EventHandler(this._onLeave);
            this.cB_2Callsign.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);


            this.estCB_2Callsign.Tag = EnumStaffProperties.driver_Callsign;
            this.estCB_2Callsign.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.estCB_2Callsign.Enter += new System.EventHandler(this._onEnter);
            this.estCB_2Callsign.Leave += new System.EventHandler(this._onLeave);
            this.estCB_2Callsign.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            // EST_CB_Callsign__ChoiceComplete is attached only to estCB_2Callsign. A selection
            // made in cB_2Callsign does not trigger it.
            this.estCB_2Callsign.evChoiceComplete += new CYVADEX.ESTControls._EH_ControlChoiceComplete(this.EST_CB_Callsign__ChoiceComplete);

            this.comboBox_Gender.Tag = EnumStaffProperties.gender;
            this.comboBox_Gender.SelectedIndexChanged += new System.EventHandler(this._onPropertyChange);
            this.comboBox_Gender.Enter += new System.EventHandler(this._onEnter);
            this.comboBox_Gender.Leave += new System.EventHandler(this._onLeave);
            this.comboBox_Gender.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            // This check box is wired fully, with CheckedChanged, focus and validation.
            // EST_cB_CorrReg, EST_cB_AllowLogin and EST_cB_CorrFIO above get only focus events.
            this.EST_cB_IsWithoutCar.Tag = EnumStaffProperties.driver_IsWithoutCar;
            this.EST_cB_IsWithoutCar.CheckedChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_cB_IsWithoutCar.Enter += new System.EventHandler(this._onEnter);
            this.EST_cB_IsWithoutCar.Leave += new System.EventHandler(this._onLeave);
            this.EST_cB_IsWithoutCar.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);


            this.mTB_DriverLic_Category.Tag = EnumStaffProperties.common_DriverLicenseCategory;
            this.mTB_DriverLic_Category.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.mTB_DriverLic_Category.Enter += new System.EventHandler(this._onEnter);
            this.mTB_DriverLic_Category.Leave += new System.EventHandler(this._onLeave);
            this.mTB_DriverLic_Category.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            // _KeyPress_ToCapital is shared with tB_DriverLic_Issued and
            // tB_MedicalCertificateSerNum. Only this category field also gets _KeyDownEnglish on
            // KeyDown, which fires before KeyPress for the same keystroke.
            this.mTB_DriverLic_Category.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._KeyPress_ToCapital);
            this.mTB_DriverLic_Category.KeyDown += new System.Windows.Forms.KeyEventHandler(this._KeyDownEnglish);

            this.EST_TB_DriverLic_Series.Tag = EnumStaffProperties.common_DriverLicenseSeries;
            this.EST_TB_DriverLic_Series.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_TB_DriverLic_Series.Enter += new System.EventHandler(this._onEnter);
            this.EST_TB_DriverLic_Series.Leave += new System.EventHandler(this._onLeave);
            this.EST_TB_DriverLic_Series.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            // The first entry requires two digits followed by two Cyrillic capitals. Its prefix
            // alternative accepts "7", "77" and "77А", but "7А" fails both patterns. [А-Я] is a
            // code-point range, so Ё, which lies outside it, does not match. The second entry
            // accepts four digits. The third prefix pattern uses {1,2} rather than {0,2}, so for
            // that entry an empty field does not pass even the prefix pattern, unlike the other
            // entries in these lists.
            this.EST_TB_DriverLic_Series.PhList = new List<PhoneNumberPattern> {
                                                                          new PhoneNumberPattern("",      0,"",   @"^\d{2}[А-Я]{2}$",  @"^(\d{0,2}|\d{2}[А-Я]{1,2})$", "00 LL"," ",EnumPhoneType.Unknown,""),
                                                                          new PhoneNumberPattern("",      3,"",   @"^\d{4}$",  @"^\d{0,4}$", "0000"," ",EnumPhoneType.Unknown,""),
                                                                          new PhoneNumberPattern("",      5,"",   @"^[A-ZА-Я]{2}$",  @"^[A-ZА-Я]{1,2}$", "LL"," ",EnumPhoneType.Unknown,"")
                                                                      };

            this.EST_TB_DriverLic_Number.Tag = EnumStaffProperties.common_DriverLicenseNumber;
            this.EST_TB_DriverLic_Number.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_TB_DriverLic_Number.Enter += new System.EventHandler(this._onEnter);
            this.EST_TB_DriverLic_Number.Leave += new System.EventHandler(this._onLeave);
            this.EST_TB_DriverLic_Number.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            // Accepts either exactly six digits (first entry) or exactly nine (second). A
            // seven-digit value passes the prefix pattern ^\d{0,9}$ of the second entry but
            // neither full pattern.
            this.EST_TB_DriverLic_Number.PhList = new List<PhoneNumberPattern> {
                                                                          new PhoneNumberPattern("",         0,"",   @"^\d{6}$",  @"^\d{0,6}$", "000000"," ",     EnumPhoneType.Unknown,""),
                                                                          new PhoneNumberPattern("",         5,"",   @"^\d{9}$",  @"^\d{0,9}$", "000000000"," ",  EnumPhoneType.Unknown,"")
                                                                      };

            this.EST_MDP_DriverLic_DateIssued.Tag = EnumStaffProperties.common_DriverLicenseDateBegin;
            this.EST_MDP_DriverLic_DateIssued.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_MDP_DriverLic_DateIssued.Enter += new System.EventHandler(this._onEnter);
            this.EST_MDP_DriverLic_DateIssued.Leave += new System.EventHandler(this._onLeave);
            this.EST_MDP_DriverLic_DateIssued.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            // Of the two licence dates, only the issue date gets _evChoiceComplete. Completing a
            // choice in the expiry picker below runs no handler from this wiring.
            this.EST_MDP_DriverLic_DateIssued.evChoiceComplete += new CYVADEX.ESTControls._EH_ControlChoiceComplete(this._evChoiceComplete);

            this.EST_MDP_DriverLic_ReallyBefore.Tag = EnumStaffProperties.common_DriverLicenseDateEnd;
            this.EST_MDP_DriverLic_ReallyBefore.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.EST_MDP_DriverLic_ReallyBefore.Enter += new System.EventHandler(this._onEnter);
            this.EST_MDP_DriverLic_ReallyBefore.Leave += new System.EventHandler(this._onLeave);
            this.EST_MDP_DriverLic_ReallyBefore.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.tB_DriverLic_Issued.Tag = EnumStaffProperties.common_DriverLicensePlace;
            this.tB_DriverLic_Issued.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.tB_DriverLic_Issued.Enter += new System.EventHandler(this._onEnter);
            this.tB_DriverLic_Issued.Leave += new System.EventHandler(this._onLeave);
            this.tB_DriverLic_Issued.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            this.tB_DriverLic_Issued.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._KeyPress_ToCapital);


            // The medical-certificate fields use EnumStaffProperties names without the common_ or
            // driver_ prefix.
            this.tB_MedicalCertificateSerNum.Tag = EnumStaffProperties.medical_certificate_ser_num;
            this.tB_MedicalCertificateSerNum.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.tB_MedicalCertificateSerNum.Enter += new System.EventHandler(this._onEnter);
            this.tB_MedicalCertificateSerNum.Leave += new System.EventHandler(this._onLeave);
            this.tB_MedicalCertificateSerNum.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            this.tB_MedicalCertificateSerNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._KeyPress_ToCapital);

            // The year is chosen from a combo box, so it reports through SelectedIndexChanged. The
            // certificate date next to it reports through TextChanged.
            this.cB_MedicalCertificateYear.Tag = EnumStaffProperties.medical_certificate_year;
            this.cB_MedicalCertificateYear.SelectedIndexChanged += new System.EventHandler(this._onPropertyChange);
            this.cB_MedicalCertificateYear.Enter += new System.EventHandler(this._onEnter);
            this.cB_MedicalCertificateYear.Leave += new System.EventHandler(this._onLeave);
            this.cB_MedicalCertificateYear.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.estMDP_MedicalCertificateDate.Tag = EnumStaffProperties.medical_certificate_dt;
            this.estMDP_MedicalCertificateDate.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.estMDP_MedicalCertificateDate.Enter += new System.EventHandler(this._onEnter);
            this.estMDP_MedicalCertificateDate.Leave += new System.EventHandler(this._onLeave);
            this.estMDP_MedicalCertificateDate.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            // mTB_OGRN gets no KeyPress handler, unlike the other capitalised document fields.
            this.mTB_OGRN.Tag = EnumStaffProperties.common_OGRN;
            this.mTB_OGRN.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.mTB_OGRN.Enter += new System.EventHandler(this._onEnter);
            this.mTB_OGRN.Leave += new System.EventHandler(this._onLeave);
            this.mTB_OGRN.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            this.estMDP_OGRNDate.Tag = EnumStaffProperties.common_OGRNDate;
            this.estMDP_OGRNDate.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.estMDP_OGRNDate.Enter += new System.EventHandler(this._onEnter);
            this.estMDP_OGRNDate.Leave += new System.EventHandler(this._onLeave);
            this.estMDP_OGRNDate.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            
            this.esT_CheckBox_HasRadio.Tag = EnumStaffProperties.driver_HasRadio;
            this.esT_CheckBox_HasRadio.CheckedChanged += new System.EventHandler(this._onPropertyChange);
            this.esT_CheckBox_HasRadio.Enter += new System.EventHandler(this._onEnter);
            this.esT_CheckBox_HasRadio.Leave += new System.EventHandler(this._onLeave);
            this.esT_CheckBox_HasRadio.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            // The PIN box gets the same plain text wiring as the name fields, with no KeyPress
            // handler and no pattern list.
            this.textBoxPIN.Tag = EnumStaffProperties.pin;
            this.textBoxPIN.TextChanged += new System.EventHandler(this._onPropertyChange);
            this.textBoxPIN.Enter += new System.EventHandler(this._onEnter);
            this.textBoxPIN.Leave += new System.EventHandler(this._onLeave);
            this.textBoxPIN.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);
            
            // The additional-services grid gets a Tag but no events, so edits in its cells are not
            // reported through this wiring.
            this.dGV_AdditionalServicesDriver.Tag = EnumStaffProperties.driver_AddServices;

            // This check box is hidden unconditionally and receives no Tag or handlers here.
            this.esT_CheckBox_HideYandexOrder.Visible = false;
            
            // Runs only after every handler above is attached. Any TextChanged,
            // SelectedIndexChanged or CheckedChanged that _InitROControls raises on these controls
            // will therefore already reach _onPropertyChange and the other handlers.
            this._InitROControls(true);
            
        }

        #region Управление кнопками

        /// <summary>
        /// Subscribed to KeyUp of the three phone fields. On each key release it checks the field's
        /// text, and if the text is empty it calls _onPropertyChange directly with EventArgs.Empty.
        /// For example, after Backspace removes the last digit, the field reports a change even if
        /// TextChanged did not. Non-empty text is left to the TextChanged subscription.
        /// </summary>
        private void EST_TB_Phone_KeyUp(object sender, KeyEventArgs e)
        {
            // The cast requires sender to derive from TextBoxBase. A sender of any other type
            // throws InvalidCastException here instead of being ignored. The comparison is with
            // the literal empty string, so text made of spaces is not treated as cleared.
            if (((TextBoxBase)sender).Text == "")
                _onPropertyChange(sender, EventArgs.Empty);
        }
        #endregion
        
        #region IProperty Members Implementation

        /// <summary>
        /// This is the IProperty colour-reset entry point. In this control its whole effect is to
        /// clear the general tab page's Tag. It does not touch the colours or tags of any field
        /// wired in _InitDefaultSettings.
        /// </summary>
        public void InitDefaultColors()
        {
            // Anything that later reads this page's Tag gets null. The enum tags on the fields
            // inside the page are unaffected.
            this.tP_General.Tag = null;
        }

        #endregion
    }
}
