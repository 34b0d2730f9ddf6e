/*
 * Shows one organization in a tabbed panel and writes the user's edits back into it.
 * InitProperties fills the controls with bSmartChange set, so the change events fired by loading
 * are not taken as edits. It also chooses which tabs and controls are usable from the read-only
 * flag, the access right, the organization level and the auto and supervised state. Each editable
 * control carries an EnumOrganizationProperties Tag, and _onPropertyChange uses it to pick the
 * property to write into stOrganization before raising OnChanged. Call SetParam before
 * InitProperties, because the owner id it sets filters the trade parameters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYVADEX.App;
using CYVADEX.ESTControls;
using CYVADEX.Forms;
using System.Collections.Generic;

using cyvadex.core.Storages;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using cyvadex.core.Enums;
using CYVADEX.Core.Interfaces;


using System.Linq;
using System.Text;

namespace CYVADEX.UserControls {
	public class UC_OrganizationProperty : UserControl, IProperty {
		/// <summary>
		/// Organization being edited, null before the first load and after InitProperties(null).
		/// Every change handler writes straight into this object, and IsChanged asks
		/// ListOrganization about it.
		/// </summary>
		private Organization stOrganization = null;

		/// <summary>
		/// Starts true so nothing is editable before a load; only _InitROControls assigns it, and
		/// IsReadOnly exposes it.
		/// </summary>
		private bool _isReadOnly = true;

		/// <summary>
		/// When false, _Validating returns without touching colors or borders; the IsValidate
		/// property reads and sets it.
		/// </summary>
		private bool _isValidate = true;

		/// <summary>
		/// True while InitProperties is filling controls; _onPropertyChange returns at once while
		/// it is set, so loaded values are not written back as edits or reported through OnChanged.
		/// </summary>
		private bool bSmartChange = false;

		/// <summary>
		/// Phone list of the loaded organization; InitProperties disposes the old one and builds a
		/// new one on every non-null load.
		/// </summary>
		private UC_ObjectList ucPhoneList = null;
		/// <summary>
		/// Period payment list, created lazily by InitByTabPage when its tab is selected and
		/// disposed on each load, so the next organization gets a fresh list.
		/// </summary>
		private UC_ObjectList ucPeriodPaymentInstanceList = null;

		private System.ComponentModel.IContainer components;

		private TabPage tabPage_Common;
		private Label label1;
		private TextBox tB_Name;

		/// <summary>
		/// InitializeComponent has to run first because _InitDefaultSettings attaches handlers to
		/// the controls it creates; Init then adjusts toolbar and label visibility.
		/// </summary>
		public UC_OrganizationProperty () {
			InitializeComponent();

			InitDefaultColors(); // Только после InitializeComponent() !
			_InitDefaultSettings();
			Init();
		}
        /// <summary>
        /// Owner organization id from SetParam. Trade parameters are read and written only for rows
        /// whose OrganizationId (or OrganizationInteractId) equals it, and the trade controls stay
        /// locked when the edited organization has this same id.
        /// </summary>
        string sOrganizationOwnerId = "";
        /// <summary>
        /// Only a string is accepted; null or any other type leaves the earlier owner id in place.
        /// </summary>
        public void SetParam(object _oParam3) {
            if (_oParam3 != null)
                if (_oParam3.GetType() == typeof(string))
                    sOrganizationOwnerId = (string)_oParam3;
        }
		public void Init () {
            // The id label stays hidden even though InitProperties writes the organization id into
            // it.
            labelId.Visible = false;
            toolStrip2.Visible = true;
        }
		Label label2;
		private TabControl tabControl1;
		private Label label3;
		private ComboBox cB_City;
		private Label label4;
		private TextBox tB_Account;

		
		private GroupBox gB_PhoneList;
		private ToolStrip toolStrip1;
		private ToolStripButton tSB_Add;
		private ToolStripButton tSB_Change;
		private ToolStripButton tSB_Delete;
		private Label label_Param;
		private ToolStripButton tSB_ParamSet;
		private ToolStripButton tSB_ParamDelete;
		private Button button_Param_2_Buy;
		private ToolTip toolTip1;
		private Label label_ParamInteract;
		private Label label_ParamInteract_2_Buy;
		private Label label5;
		private ComboBox cB_Callsign;
		private Label label6;
		private ComboBox comboBox_Param1_Delay;
		private Label label_ParamInteract_1_Delay;
		private EST_CheckBox esT_CheckBoxIsPay;
		private EST_CheckBox esT_CheckBoxOrganizationLevel;
		private TabPage tabPageRekvizity;
		private Label label12;
		private Label label13;
		private Label label9;
		private Label label8;
		private Label label7;
		private TextBox textBox_IPDetails;
		private TextBox textBox_Bookkeeper;
		private TextBox textBox_Director;
		private TextBox textBox_AddressDeJure;
		private TextBox textBox_OrganizationFullName;
		private ComboBox comboBox_NDSUseType;
		private EST_CheckBox esT_CheckBox_IsIP;
		private Label label10;
		private Label label11;
		private TextBox textBox_NDSRate;
		private Label label14;
		private TextBox textBox_DefaultJobName;
		private Button button_Param_5_AutoCloseSelledOrder;
		private Label label_Param_5;
		private TabPage tabPagePeriodPayment;
		private GroupBox gB_PeriodPayment;
		private cSplitContainer splitContainer_PeriodPayment;
		private DateTimePicker dateTimePicker;
		private ToolStrip toolStrip2;
		private ToolStripButton toolStripButton_Add;
		private ToolStripButton toolStripButton_Change;
		private ToolStripButton toolStripButton_Close;
		private Button button_Param_4_Sell;
		private Label label_ParamInteract_4_Sell;
		private Label label_p1_off;
		private Label label_p1_on;
		private Label label_p2_off;
		private Label label_p2_on;
		private Label label_p4_off;
		private Label label_p4_on;
		private Label label_p5_yes;
		private Label label_p5_no;
		private Label label_OrganizationCurrency;
		private ComboBox comboBox_SMSSignature;
		private Label label_SMSSignature;
		private TabPage tabPageSendInvite;
		private Button buttonX_CopyLink;
		private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Link;
		private GroupBox groupBox1;
		private Label label15;
		private Label label17;
		private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_InviteTemplate;
		private Label label16;
		private Label labelId;

		/// <summary>
		/// Wires each control to the shared handlers. The Tag holds the EnumOrganizationProperties
		/// value that _onPropertyChange and _Validating cast back to find the property, so a
		/// control given these handlers needs a Tag. Text or check changes feed edits; Enter and
		/// Leave move the focus border.
		/// </summary>
		private void _InitDefaultSettings () {
			tB_Name.Tag = EnumOrganizationProperties.Name;
			tB_Name.TextChanged += new EventHandler(_onPropertyChange);
			tB_Name.Enter += new System.EventHandler(_onEnter);
			tB_Name.Leave += new System.EventHandler(_onLeave);
			tB_Name.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			cB_Callsign.Tag = EnumOrganizationProperties.Callsign;
			cB_Callsign.TextChanged += new EventHandler(_onPropertyChange);
			cB_Callsign.Enter += new System.EventHandler(_onEnter);
			cB_Callsign.Leave += new System.EventHandler(_onLeave);
			cB_Callsign.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			esT_CheckBoxOrganizationLevel.Tag = EnumOrganizationProperties.Level;
			esT_CheckBoxOrganizationLevel.CheckedChanged += new EventHandler(_onPropertyChange);
			esT_CheckBoxOrganizationLevel.Enter += new System.EventHandler(_onEnter);
			esT_CheckBoxOrganizationLevel.Leave += new System.EventHandler(_onLeave);
			esT_CheckBoxOrganizationLevel.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			// The IsPay checkbox is tagged InterParam rather than IsPay, so its changes go through
			// the trade parameter branch of _onPropertyChange as parameter "6".
			esT_CheckBoxIsPay.Tag = EnumOrganizationProperties.InterParam;
			esT_CheckBoxIsPay.CheckedChanged += new EventHandler(_onPropertyChange);
			esT_CheckBoxIsPay.Enter += new System.EventHandler(_onEnter);
			esT_CheckBoxIsPay.Leave += new System.EventHandler(_onLeave);
			esT_CheckBoxIsPay.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			cB_City.Tag = EnumOrganizationProperties.City;
			cB_City.TextChanged += new EventHandler(_onPropertyChange);
			cB_City.Enter += new System.EventHandler(_onEnter);
			cB_City.Leave += new System.EventHandler(_onLeave);
			cB_City.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			// The delay combo and the three buttons all share the InterParam tag, and
			// _onPropertyChange tells them apart by comparing the sender. The buttons react to
			// Click because each click flips a stored value, and none of these four gets a
			// Validating handler.
			comboBox_Param1_Delay.Tag = EnumOrganizationProperties.InterParam;
			comboBox_Param1_Delay.TextChanged += new EventHandler(_onPropertyChange);
			comboBox_Param1_Delay.Enter += new System.EventHandler(_onEnter);
			comboBox_Param1_Delay.Leave += new System.EventHandler(_onLeave);

			button_Param_2_Buy.Tag = EnumOrganizationProperties.InterParam;
			button_Param_2_Buy.Click += new EventHandler(_onPropertyChange);
			button_Param_2_Buy.Enter += new EventHandler(_onEnter);
			button_Param_2_Buy.Leave += new EventHandler(_onLeave);

            button_Param_4_Sell.Tag = EnumOrganizationProperties.InterParam;
            button_Param_4_Sell.Click += new EventHandler(_onPropertyChange);
            button_Param_4_Sell.Enter += new EventHandler(_onEnter);
            button_Param_4_Sell.Leave += new EventHandler(_onLeave);

            button_Param_5_AutoCloseSelledOrder.Tag = EnumOrganizationProperties.InterParam;
            button_Param_5_AutoCloseSelledOrder.Click += new EventHandler(_onPropertyChange);
            button_Param_5_AutoCloseSelledOrder.Enter += new EventHandler(_onEnter);
            button_Param_5_AutoCloseSelledOrder.Leave += new EventHandler(_onLeave);

			// Account is always read-only, so it gets no change handler, only focus handling and
			// validation coloring.
			tB_Account.Tag = EnumOrganizationProperties.Account;
			tB_Account.Enter += new System.EventHandler(_onEnter);
			tB_Account.Leave += new System.EventHandler(_onLeave);
			tB_Account.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			textBox_OrganizationFullName.Tag = EnumOrganizationProperties.OrganizationFullName;
			textBox_OrganizationFullName.TextChanged += new EventHandler(_onPropertyChange);
			textBox_OrganizationFullName.Enter += new System.EventHandler(_onEnter);
			textBox_OrganizationFullName.Leave += new System.EventHandler(_onLeave);
			textBox_OrganizationFullName.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			textBox_AddressDeJure.Tag = EnumOrganizationProperties.AddressDeJure;
			textBox_AddressDeJure.TextChanged += new EventHandler(_onPropertyChange);
			textBox_AddressDeJure.Enter += new System.EventHandler(_onEnter);
			textBox_AddressDeJure.Leave += new System.EventHandler(_onLeave);
			textBox_AddressDeJure.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			textBox_Director.Tag = EnumOrganizationProperties.Director;
			textBox_Director.TextChanged += new EventHandler(_onPropertyChange);
			textBox_Director.Enter += new System.EventHandler(_onEnter);
			textBox_Director.Leave += new System.EventHandler(_onLeave);
			textBox_Director.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			textBox_Bookkeeper.Tag = EnumOrganizationProperties.Bookkeeper;
			textBox_Bookkeeper.TextChanged += new EventHandler(_onPropertyChange);
			textBox_Bookkeeper.Enter += new System.EventHandler(_onEnter);
			textBox_Bookkeeper.Leave += new System.EventHandler(_onLeave);
			textBox_Bookkeeper.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			esT_CheckBox_IsIP.Tag = EnumOrganizationProperties.IsIP;
			esT_CheckBox_IsIP.CheckedChanged += new EventHandler(_onPropertyChange);
			esT_CheckBox_IsIP.Enter += new System.EventHandler(_onEnter);
			esT_CheckBox_IsIP.Leave += new System.EventHandler(_onLeave);
			esT_CheckBox_IsIP.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			comboBox_NDSUseType.Tag = EnumOrganizationProperties.NDSUseType;
			comboBox_NDSUseType.TextChanged += new EventHandler(_onPropertyChange);
			comboBox_NDSUseType.Enter += new System.EventHandler(_onEnter);
			comboBox_NDSUseType.Leave += new System.EventHandler(_onLeave);
			comboBox_NDSUseType.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			textBox_NDSRate.Tag = EnumOrganizationProperties.NDSRate;
			textBox_NDSRate.TextChanged += new EventHandler(_onPropertyChange);
			textBox_NDSRate.Enter += new System.EventHandler(_onEnter);
			textBox_NDSRate.Leave += new System.EventHandler(_onLeave);
			textBox_NDSRate.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			textBox_IPDetails.Tag = EnumOrganizationProperties.IPDetails;
			textBox_IPDetails.TextChanged += new EventHandler(_onPropertyChange);
			textBox_IPDetails.Enter += new System.EventHandler(_onEnter);
			textBox_IPDetails.Leave += new System.EventHandler(_onLeave);
			textBox_IPDetails.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			textBox_DefaultJobName.Tag = EnumOrganizationProperties.DefaultJobName;
			textBox_DefaultJobName.TextChanged += new EventHandler(_onPropertyChange);
			textBox_DefaultJobName.Enter += new System.EventHandler(_onEnter);
			textBox_DefaultJobName.Leave += new System.EventHandler(_onLeave);
			textBox_DefaultJobName.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

			comboBox_SMSSignature.Tag = EnumOrganizationProperties.SMSSignature;
			comboBox_SMSSignature.TextChanged += new EventHandler(_onPropertyChange);
			comboBox_SMSSignature.Enter += new System.EventHandler(_onEnter);
			comboBox_SMSSignature.Leave += new System.EventHandler(_onLeave);
			comboBox_SMSSignature.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);

            textBoxX_InviteTemplate.Tag = EnumOrganizationProperties.InviteText;
            textBoxX_InviteTemplate.TextChanged += new EventHandler(_onPropertyChange);
            textBoxX_InviteTemplate.Enter += new System.EventHandler(_onEnter);
            textBoxX_InviteTemplate.Leave += new System.EventHandler(_onLeave);
            textBoxX_InviteTemplate.Validating += new System.ComponentModel.CancelEventHandler(this._Validating);


			// Locks everything at construction; with stOrganization still null every control that
			// depends on it comes out disabled.
			_InitROControls(true);
		}

		public void InitDefaultColors () {
		}

		private void Debug (int iDebugLevel, string sText) {
			// Prefixes the class name so log lines from this control can be told apart.
			_T_Log._MessageDebug(iDebugLevel, "class UC_OrganizationProperty:" + sText);
		}

		/// <summary>
		/// Recomputes the enabled and read-only state of the controls from the flag and the current
		/// stOrganization, so it must run after stOrganization is assigned. Name, callsign and city
		/// stay locked for MZ-level organizations; account and the level checkbox are never
		/// editable here.
		/// </summary>
		private void _InitROControls (bool _bReadOnly) {
			_isReadOnly = _bReadOnly;

			tB_Name.ReadOnly = _isReadOnly || stOrganization == null || stOrganization.OrganizationLevel == EnumOrganizationLevel.MZ;
			tB_Account.ReadOnly = true;
			esT_CheckBoxOrganizationLevel.Enabled = false;
			// IsPay is editable only for a non-auto organization; for auto ones
			// Refresh_TradeSettings forces it checked.
			esT_CheckBoxIsPay.Enabled = !_isReadOnly && stOrganization != null && !stOrganization.IsAuto;
			cB_Callsign.Enabled = !_isReadOnly && (stOrganization == null || stOrganization.OrganizationLevel != EnumOrganizationLevel.MZ);
			cB_City.Enabled = !_isReadOnly && (stOrganization == null || stOrganization.OrganizationLevel != EnumOrganizationLevel.MZ);

            // Delay, buy, sell and their interaction labels need an editable auto organization
            // other than the owner; for example, with owner id "A", editing organization "A"
            // leaves all six disabled.
            comboBox_Param1_Delay.Enabled = !_isReadOnly && stOrganization != null && stOrganization.IsAuto && stOrganization.Id != this.sOrganizationOwnerId;
            button_Param_2_Buy.Enabled = !_isReadOnly && stOrganization != null && stOrganization.IsAuto && stOrganization.Id != this.sOrganizationOwnerId;
            label_ParamInteract_1_Delay.Enabled = !_isReadOnly && stOrganization != null && stOrganization.IsAuto && stOrganization.Id != this.sOrganizationOwnerId;
            label_ParamInteract_2_Buy.Enabled = !_isReadOnly && stOrganization != null && stOrganization.IsAuto && stOrganization.Id != this.sOrganizationOwnerId;

            button_Param_4_Sell.Enabled = !_isReadOnly && stOrganization != null && stOrganization.IsAuto && stOrganization.Id != this.sOrganizationOwnerId;
            label_ParamInteract_4_Sell.Enabled = !_isReadOnly && stOrganization != null && stOrganization.IsAuto && stOrganization.Id != this.sOrganizationOwnerId;

			// The auto-close button needs the opposite kind: an editable non-auto organization at
			// MZ level.
			button_Param_5_AutoCloseSelledOrder.Enabled = !_isReadOnly && stOrganization != null && !stOrganization.IsAuto && stOrganization.OrganizationLevel == EnumOrganizationLevel.MZ;

			textBox_OrganizationFullName.ReadOnly = _isReadOnly;
			textBox_AddressDeJure.ReadOnly = _isReadOnly;
			textBox_Director.ReadOnly = _isReadOnly;
			textBox_Bookkeeper.ReadOnly = _isReadOnly;
			esT_CheckBox_IsIP.Enabled = !_isReadOnly;
			comboBox_NDSUseType.Enabled = !_isReadOnly;
			textBox_NDSRate.ReadOnly = _isReadOnly;
			textBox_IPDetails.ReadOnly = _isReadOnly;
			textBox_DefaultJobName.ReadOnly = _isReadOnly;

			// The phone toolbar appears for an editable organization that is either not MZ level
			// or supervised; BringToFront keeps it above the phone list docked into the same group
			// box.
			toolStrip1.Visible = !_isReadOnly && stOrganization != null && (stOrganization.OrganizationLevel != EnumOrganizationLevel.MZ || ListOrganization.IsSupervised(stOrganization.Id));
            toolStrip1.BringToFront();

			comboBox_SMSSignature.Enabled = !_isReadOnly;

			// Disabling the invite page disables every control on it, the template box and the
			// copy button included.
			tabPageSendInvite.Enabled = !_isReadOnly;
            toolStrip2.Enabled = !_isReadOnly;
		}

		/// <summary>
		/// Loads an organization into the controls. A null object resets every field to defaults,
		/// detaches the two optional tabs, locks the control and returns; otherwise the lock state
		/// is decided first and each field is filled and colored in turn.
		/// </summary>
		public void InitProperties (EST_BASE estObject, bool isReadOnly) {
			bSmartChange = true;

			stOrganization = (Organization)estObject;

            if (stOrganization == null) {
				tB_Name.Text = "";
				tB_Account.Text = "";
                cB_Callsign.Text = "";
                cB_City.Text = "";
                esT_CheckBoxOrganizationLevel.Checked = false;
				esT_CheckBoxIsPay.Checked = false;

                // Default trade texts for an empty form; they come from hidden label_p* controls
                // so the wording lives in the resources.
                comboBox_Param1_Delay.SelectedIndex = 0;
                button_Param_2_Buy.Text = label_p2_off.Text;
                label_ParamInteract_1_Delay.Text = label_p1_off.Text;
                label_ParamInteract_2_Buy.Text = label_p2_on.Text;

                button_Param_5_AutoCloseSelledOrder.Text = label_p5_yes.Text;

                button_Param_4_Sell.Text = label_p4_on.Text;
                label_ParamInteract_4_Sell.Text = label_p4_on.Text;

				label_OrganizationCurrency.Text = "";

				tabPageRekvizity.Parent = null;
				tabPagePeriodPayment.Parent = null;

				comboBox_SMSSignature.Text = "";
				comboBox_SMSSignature.SelectedIndex = -1;

				_InitROControls(true );

				return;
			}

            // Read-only when the caller asks for it or when the current user lacks
            // ORGANIZATION_UPDATE, whatever isReadOnly says.
            _InitROControls(isReadOnly || !Access.CheckAction(EnumDBAction.ORGANIZATION_UPDATE));

			stOrganization.Refresh();

			// Tabs are shown and hidden by setting Parent; the requisites tab appears only for an
			// auto organization that is supervised.
			if (stOrganization.IsAuto && ListOrganization.IsSupervised(stOrganization.Id))
				tabPageRekvizity.Parent = tabControl1;
			else
				tabPageRekvizity.Parent = null;


            labelId.Text = stOrganization.Id;

			tB_Name.Text = stOrganization.Name;
			// Each field is colored from IsCorrectProperty with isModify false, so freshly loaded
			// values are never shown bold.
			SetControlColors(tB_Name, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)tB_Name.Tag), false);

			esT_CheckBoxOrganizationLevel.Checked = (stOrganization.OrganizationLevel == EnumOrganizationLevel.MZ);
			SetControlColors(esT_CheckBoxOrganizationLevel, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)esT_CheckBoxOrganizationLevel.Tag), false);
			
			// Local-level organizations choose callsigns 1000 to 1999, every other level 1 to 999.
			cB_Callsign.Items.Clear();
			if (stOrganization.OrganizationLevel == EnumOrganizationLevel.Local) {
				for (int i = 1000; i < 2000; i ++) {
					cB_Callsign.Items.Add(i.ToString());
				}
			} else {
				for (int i = 1; i < 1000; i ++) {
					cB_Callsign.Items.Add(i.ToString());
				}
			}
			// Drops callsigns used by other organizations of the same owner, but never the edited
			// organization's own callsign; for example, own "12" and a sibling's "15" leave "15"
			// out of the list.
			foreach(Organization o in ListOrganization.FindAll("")) {
				if (o.OrganizationOwnerId != stOrganization.OrganizationOwnerId) continue;
				if (o.Id != stOrganization.Id && o.Callsign != stOrganization.Callsign) {
					cB_Callsign.Items.Remove(o.Callsign);
				}
			}

			cB_Callsign.SelectedItem = stOrganization.Callsign;
			// A stored callsign missing from the list, because it lies outside the range or was
			// removed, is appended so it can still be selected; an empty callsign selects nothing.
			if (cB_Callsign.SelectedItem == null && stOrganization.Callsign.Length != 0) {
				//Можно использовать конкретный а не любой - иначе определяется по индексу
				cB_Callsign.Items.Add(stOrganization.Callsign);
				cB_Callsign.SelectedItem = stOrganization.Callsign;
			}
			cB_Callsign.Text = stOrganization.Callsign;
			SetControlColors(cB_Callsign, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)cB_Callsign.Tag), false);

			cB_City.Items.Clear();
			// The city whose Id matches CityId is selected while the list is filled; if none
			// matches the combo has no selection, and a later edit would store an empty city id.
			foreach (City o in ListAllowableCity.FindAll(true, true)) {
				cB_City.Items.Add(o);
				if (o.Id == stOrganization.CityId) {
					cB_City.SelectedItem = o;
				}
			}
			SetControlColors(cB_City, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)cB_City.Tag), false);

			tB_Account.Text = stOrganization.AccountId;

			// Runs after _InitROControls because it narrows button_Param_4_Sell.Enabled, which has
			// to be set first.
			Refresh_TradeSettings();


			textBox_OrganizationFullName.Text = stOrganization.OrganizationFullName;
			SetControlColors(textBox_OrganizationFullName, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)textBox_OrganizationFullName.Tag), false);

			textBox_AddressDeJure.Text = stOrganization.AddressDeJure;
			SetControlColors(textBox_AddressDeJure, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)textBox_AddressDeJure.Tag), false);

			textBox_Director.Text = stOrganization.Director;
			SetControlColors(textBox_Director, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)textBox_Director.Tag), false);

			textBox_Bookkeeper.Text = stOrganization.Bookkeeper;
			SetControlColors(textBox_Bookkeeper, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)textBox_Bookkeeper.Tag), false);

			esT_CheckBox_IsIP.Checked = stOrganization.IsIP;
			SetControlColors(esT_CheckBox_IsIP, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)esT_CheckBox_IsIP.Tag), false);

			// IP details are editable only when the IP checkbox is set; the IsIP branch of
			// _onPropertyChange keeps this in step later.
			textBox_IPDetails.Enabled = !_isReadOnly && stOrganization.IsIP;
			textBox_IPDetails.Text = stOrganization.IPDetails;
			SetControlColors(textBox_IPDetails, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)textBox_IPDetails.Tag), false);

			// Index 0 stands for no value, and a stored value v shows at index v + 1; NDSUseType 1
			// selects index 2, and _onPropertyChange maps back with index minus one.
			comboBox_NDSUseType.SelectedIndex = stOrganization.NDSUseType.HasValue ? stOrganization.NDSUseType.Value + 1 : 0;
			SetControlColors(comboBox_NDSUseType, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)comboBox_NDSUseType.Tag), false);

			textBox_NDSRate.Text = stOrganization.NDSRate.ToString();
			SetControlColors(textBox_NDSRate, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)textBox_NDSRate.Tag), false);

			textBox_DefaultJobName.Text = stOrganization.DefaultJobName;
			SetControlColors(textBox_DefaultJobName, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)textBox_DefaultJobName.Tag), false);

			label_OrganizationCurrency.Text = "";
			// The currency line is filled only for a saved organization that has a currency
			// record; otherwise it stays empty.
			if (!string.IsNullOrEmpty(stOrganization.Id)) {
				OrganizationCurrency stCurrency = ListOrganizationCurrency.Find(stOrganization.Id);
				if (stCurrency != null) {
					label_OrganizationCurrency.Text = string.Format("Валюта: {0} ({1}), точность {2:N}", stCurrency.Currency, stCurrency.Name, stCurrency.Precision);
				}
			}

			InitSMSSignature();

			// The period payment list still holds the previous organization; disposing and
			// clearing it makes InitByTabPage build a new one.
			if (ucPeriodPaymentInstanceList != null) {
				ucPeriodPaymentInstanceList.Parent = null;
				ucPeriodPaymentInstanceList.Dispose();
				ucPeriodPaymentInstanceList = null;
			}

			tabControl1.Invalidate();

			// Shows or hides the period payment tab for this organization and builds its list if
			// that tab is already selected.
			InitByTabPage();


			bSmartChange = false;

			// The phone list of the organization shown before is disposed, which takes it out of the group.
			if (ucPhoneList != null)
				ucPhoneList.Dispose();
			// Binds a new phone list to this organization; its selection event sets the phone
			// toolbar buttons, and double click and keys open the edit dialog.
			ucPhoneList = new UC_ObjectList(EnumDBObjectType.OrganizationPhone, new ListOrganizationPhone(), stOrganization);
			ucPhoneList._SelectionChanged += new ST_ObjectEventHandler(event_SelectionChanged);
			ucPhoneList._MouseDoubleClick += new MouseEventHandler(ucPhoneList_MouseDoubleClick);
			ucPhoneList._KeyDown += new KeyEventHandler(ucPhoneList_KeyDown);
			ucPhoneList.Parent = gB_PhoneList;
			ucPhoneList.Dock = DockStyle.Fill;
			ucPhoneList.BringToFront();
			ucPhoneList.TabStop = true;
			ucPhoneList._Init();

            // The template box stays empty when the text equals the default, and the default is
            // shown as a watermark instead. Filling it is no edit, so _onPropertyChange ignores it.
            bSmartChange = true;
            textBoxX_InviteTemplate.Text = stOrganization.InviteText == stOrganization.DefaultInviteText ? null : stOrganization.InviteText;
            bSmartChange = false;
            SetControlColors(textBoxX_InviteTemplate, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)textBoxX_InviteTemplate.Tag), false);

            // The default text shows as a grey watermark whenever the box is empty.
            textBoxX_InviteTemplate.WatermarkText = stOrganization.DefaultInviteText;

			// The invite tab is removed when the version check fails, when there is no RefCode, or
			// when the organization is neither an auto supervised one nor the current
			// organization. Each removal returns early, so the link box keeps whatever an earlier
			// load put there.
			if (!VersionControl.CYVADEX_3870.IsValid(null))
			{
				tabControl1.TabPages.Remove(this.tabPageSendInvite);
				return;
			}

			if (string.IsNullOrEmpty(stOrganization.RefCode))
			{
				tabControl1.TabPages.Remove(this.tabPageSendInvite);
				return;
			}

			if (!((stOrganization.IsAuto && ListOrganization.IsSupervised(stOrganization.Id, false)) ||
				Global.CurrentOrganizationId == stOrganization.Id))
			{
				tabControl1.TabPages.Remove(this.tabPageSendInvite);
				return;
			}

            // Added back when an earlier load removed it; TabPages.Add puts it after the other
            // tabs.
            if (!tabControl1.TabPages.Contains(this.tabPageSendInvite))
            {
                tabControl1.TabPages.Add(this.tabPageSendInvite);
            }

			// The link is the configured domain followed by RefCode, so domain "D" and RefCode "R"
			// give "DR"; without that parameter the link box is cleared.
			var oParamDomain = ListGlobalParams.Get().GetByConfig("1164");
			string sDomain = "Домен не найден ";
			if (oParamDomain != null)
			{
				sDomain = oParamDomain.ConfigValue;
				textBoxX_Link.Text = sDomain + stOrganization.RefCode;
			}
			else
			{
				textBoxX_Link.Text = "";
			}
		}

		/// <summary>
		/// Rebuilds the SMS signature choices: an empty first entry, then one signature for each
		/// phone of this organization with a number, converted by convert_PatternToDB, each added
		/// once. Needs a non-null stOrganization, and for an unsaved organization (empty Id) only
		/// the empty entry is listed.
		/// </summary>
		private void InitSMSSignature () {
			comboBox_SMSSignature.Items.Clear();
			comboBox_SMSSignature.Items.Add(""); // default ("")

			if (!string.IsNullOrEmpty(stOrganization.Id)) {
				foreach (_ST_OrganizationPhone phone in ListOrganizationPhone.FindAll()) {
					if (phone.OrganizationId != stOrganization.Id || string.IsNullOrEmpty(phone.Number)) continue;

					PhoneNumberPattern phoneNumberPattern;
					string smsSignature = ListPhoneNumberPattern.convert_PatternToDB(phone.NumberFrendly, stOrganization.CityId, stOrganization, out phoneNumberPattern);
					if (!comboBox_SMSSignature.Items.Contains(smsSignature)) {
						comboBox_SMSSignature.Items.Add(smsSignature);
					}
				}

				// A stored signature not derived from any current phone is appended so the saved
				// value can still be shown and selected.
				if (!string.IsNullOrEmpty(stOrganization.SMSSignature)) {
					comboBox_SMSSignature.SelectedItem = stOrganization.SMSSignature;
					if (comboBox_SMSSignature.SelectedItem == null) {
						if (!comboBox_SMSSignature.Items.Contains(stOrganization.SMSSignature)) {
							comboBox_SMSSignature.Items.Add(stOrganization.SMSSignature);
						}
						comboBox_SMSSignature.SelectedItem = stOrganization.SMSSignature;
					}
				} else {
					// An empty stored signature leaves nothing selected, not even the empty entry;
					// the SMSSignature case of _onPropertyChange then stores null for index -1.
					comboBox_SMSSignature.SelectedItem = null;
				}
			}

			SetControlColors(comboBox_SMSSignature, ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)comboBox_SMSSignature.Tag), false);
		}

		/// <summary>
		/// Resets the trade controls to their default texts and then overrides them from the
		/// owner's rows in InterParam. The texts are copied from the hidden label_p* controls, and
		/// button texts are later compared with these same labels to know the state.
		/// </summary>
		private void Refresh_TradeSettings () {
            button_Param_2_Buy.Text = label_p2_on.Text;
            label_ParamInteract_1_Delay.Text = label_p1_off.Text;
            label_ParamInteract_2_Buy.Text = label_p2_on.Text;
            button_Param_5_AutoCloseSelledOrder.Text = label_p5_yes.Text;
            button_Param_4_Sell.Text = label_p4_on.Text;
            label_ParamInteract_4_Sell.Text = label_p4_on.Text;

			// Record whether rows "1" and "6" were found, so missing ones fall back to defaults
			// after the loop.
			bool b_1 = false;
			bool b_6 = false;
			if (stOrganization.InterParam != null) {
				int i;
				foreach (OrgTradeParameter stParam in stOrganization.InterParam) {
					if (stParam.OrganizationId != this.sOrganizationOwnerId) continue;
					switch (stParam.ParamId) {
						case "1":
							b_1 = true;
							// Seconds are mapped to a combo index: 1 to 60 gives 1, 61 to 120
							// gives 2, more than 120 gives 3, and zero, negative or unparseable
							// values give 0; "90" selects index 2.
							if (int.TryParse(stParam.ParamValue, out i) && i > 0) {
								if (i <= 1*60) {
									comboBox_Param1_Delay.SelectedIndex = 1;
								} else if (i <= 2*60) {
									comboBox_Param1_Delay.SelectedIndex = 2;
								} else {
									comboBox_Param1_Delay.SelectedIndex = 3;
								}
							} else {
								comboBox_Param1_Delay.SelectedIndex = 0;
							}
							break;

						case "2":
                            // Only "false", in any letter case, switches the text to off; every
                            // other value keeps the on text.
                            if (stParam.ParamValue.ToLower() == "false")
								button_Param_2_Buy.Text = label_p2_off.Text;
							break;

                        case "4":
                            if (stParam.ParamValue.ToLower() == "false")
                                button_Param_4_Sell.Text = label_p4_off.Text;
                            break;

                        case "5":
                            if (stParam.ParamValue.ToLower() == "false")
                                button_Param_5_AutoCloseSelledOrder.Text = label_p5_no.Text;
                            break;

						case "6":
							b_6 = true;
							// Any value other than "false" leaves the box checked.
							esT_CheckBoxIsPay.Checked = stParam.ParamValue.ToLower() != "false";
							break;
					}
				}
			}

            // When selling shows as on and the button is still enabled, EnabledSaleIsLocked
            // decides whether it stays enabled for this city and owner.
            if (this.button_Param_4_Sell.Text == label_p4_on.Text &&
                this.button_Param_4_Sell.Enabled)
            {
                this.button_Param_4_Sell.Enabled = ListOrganization.EnabledSaleIsLocked(stOrganization.CityId, this.sOrganizationOwnerId);
            }

			if (!b_1) comboBox_Param1_Delay.SelectedIndex = 0;

			// Auto organizations always show IsPay checked, whatever row "6" says; non-auto ones
			// without row "6" show it unchecked.
			if (stOrganization.IsAuto) {
				esT_CheckBoxIsPay.Checked = true;
			} else if (!b_6) {
				esT_CheckBoxIsPay.Checked = false;
			}

			// Rows whose OrganizationInteractId equals the owner id only change the interaction
			// labels and are never edited here.
			if (stOrganization.InterParamInteract != null) {
				int i;
				foreach (OrgTradeParameter stParam in stOrganization.InterParamInteract) {
					if (stParam.OrganizationInteractId != this.sOrganizationOwnerId) continue;
					switch (stParam.ParamId) {
						case "1":
							if (int.TryParse(stParam.ParamValue, out i)) {
								if (i > 0) {
									// 60, 120 and 180 seconds read as 1, 2 and 3 minutes; any
									// other positive value stays in seconds, so 90 shows "90 "
									// plus SECOND. Zero, negative or unparseable values keep the
									// default text.
									switch (i) {
										case 1*60:
											label_ParamInteract_1_Delay.Text = "1 " + LocalizationStrings.CommonStrings.MINUTE;
											break;
										case 2*60:
											label_ParamInteract_1_Delay.Text = "2 " + LocalizationStrings.CommonStrings.MINUTE;
											break;
										case 3*60:
											label_ParamInteract_1_Delay.Text = "3 " + LocalizationStrings.CommonStrings.MINUTE;
											break;
										default:
											label_ParamInteract_1_Delay.Text = i + " " + LocalizationStrings.CommonStrings.SECOND;
											break;
									}
								}
							}
							break;

						case "2":
							if (stParam.ParamValue.ToLower() == "false")
								label_ParamInteract_2_Buy.Text = label_p2_off.Text;
							break;

                        case "4":
                            if (stParam.ParamValue.ToLower() == "false")
                                this.label_ParamInteract_4_Sell.Text = label_p4_off.Text;
                            break;
					}
				}
			}

		}

		//--------------------------------------------------------
        public void SetFocus(bool firstTab, bool isSecondTab, bool isSelectFirstControl)
        {
            // firstTab selects the first tab and optionally focuses the name box; otherwise
            // isSecondTab advances one tab and wraps, so with three tabs index 2 goes back to 0.
            if (firstTab) {
                tabControl1.SelectedIndex = 0;
                if (isSelectFirstControl) tB_Name.Focus();
            }
            else if (isSecondTab)
                if (tabControl1.TabCount > 1)
                    tabControl1.SelectedIndex = tabControl1.SelectedIndex + 1 == tabControl1.TabCount ? 0 : tabControl1.SelectedIndex + 1;

            // Unless the first field was focused, focus goes to the tab control so its key
            // handlers receive the keys.
            if (!isSelectFirstControl) tabControl1.Focus();
        }
        public void InitProperties(EST_BASE estObject)
        {
            // Same as the two-argument form with isReadOnly false; a missing update right still
            // locks the controls.
            InitProperties(estObject, false);
        }

        /// <summary>
        /// Background shows correctness and font weight shows modification. Types are compared with
        /// GetType() ==, so a subclass of a listed type is treated like any other control. Buttons
        /// are left as they are; checkboxes become transparent when correct, and every other
        /// control gets the incorrect color when the value is wrong.
        /// </summary>
        public void SetControlColors(object sender, Boolean isCorrect, Boolean isModify)
        {
            if (sender.GetType() == typeof(Button))
                return;

            if (isCorrect) {
                if (sender.GetType() != typeof(CheckBox) && sender.GetType() != typeof(EST_CheckBox) &&
					sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX))
                    ((Control)sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
                else
                    ((Control)sender).BackColor = Color.Transparent;
            }
            else
                ((Control)sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;

            // Only text-like controls switch between bold and regular; combo boxes, list boxes,
            // grids, BralaFen and checkboxes keep their font. Each call builds a new Font from the
            // current one.
            if (sender.GetType() != typeof(ComboBox) &&
                sender.GetType() != typeof(ListBox) &&
                sender.GetType() != typeof(DataGridView) &&
                sender.GetType() != typeof(BralaFen) &&
                sender.GetType() != typeof(CheckBox) &&
				sender.GetType() != typeof(EST_CheckBox) &&
				sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX))
            {
                if (isModify)
                {
                    // Битый Control не всегда вызывает Exception.
                    if (((Control)sender).Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
                        ((Control)sender).Font = new Font(((Control)sender).Font, FontStyle.Bold);
                }
                else
                    ((Control)sender).Font = new Font(((Control)sender).Font, FontStyle.Regular);
            }
        }

        public Boolean IsChanged
        {
            // Delegates to ListOrganization.IsNeedUpdate for the loaded organization.
            get { return ListOrganization.IsNeedUpdate(stOrganization); }
        } // Boolean IsChanged {

        public Boolean IsReadOnly
        {
            get { return _isReadOnly; }
        } // public Boolean IsReadOnly {

        public String Caption
        {
            get { return _T_Options.PR_CN_ORGANIZATION_CAPTION; }
        } // public String Caption {

        public Boolean IsValidate
        {
            get { return _isValidate; }
            set { _isValidate = value; }
        } // public Boolean IsValidate {

		/// <summary>
		/// Raised after each user edit with whether this or any property is modified and whether
		/// the whole organization is correct.
		/// </summary>
		public event EH_ObjectProperty_OnChange OnChanged;
        public event EH_Complete OnComplete;

        /// <summary>
        /// KeyDownEventHandler receives the keys _OnPropertyKeyDown leaves unhandled, and the Right
        /// key's wrap from the last tab; KeyUpEventHandler is never raised here.
        /// </summary>
        public event KeyEventHandler KeyUpEventHandler;
        public event KeyEventHandler KeyDownEventHandler;

        /// <summary>
        /// Writes one control's value into stOrganization, chosen by its Tag, then recolors the
        /// sender and raises OnChanged. Changes made while bSmartChange is set are skipped
        /// entirely.
        /// </summary>
        private void _onPropertyChange(object sender, System.EventArgs e)
        {
            if (bSmartChange) return;

            EnumOrganizationProperties enumOrganizationProperties = (EnumOrganizationProperties)((Control)sender).Tag;
            switch (enumOrganizationProperties)
            {
				case EnumOrganizationProperties.InviteText:
                    stOrganization.InviteText = ((TextBoxBase)sender).Text;
                    break;

				case EnumOrganizationProperties.DefaultInviteText:
                    stOrganization.DefaultInviteText = ((TextBoxBase)sender).Text;
                    break;

                case EnumOrganizationProperties.Name:
                    stOrganization.Name = ((TextBoxBase)sender).Text;
                    break;

                case EnumOrganizationProperties.Callsign:
                    stOrganization.Callsign = ((ComboBox)sender).Text;
                    break;

                case EnumOrganizationProperties.IsPay:
                    stOrganization.IsPay = ((EST_CheckBox)sender).Checked;
                    break;

                case EnumOrganizationProperties.City:
                    // With no selected city the id is stored as an empty string.
                    stOrganization.CityId = ((ComboBox)sender).SelectedItem == null ? "" : ((City)((ComboBox)sender).SelectedItem).Id;
                    break;

                case EnumOrganizationProperties.InterParam:
                    // Maps the sender to a trade parameter id. IsPay on an auto organization, or
                    // any other sender, runs the else break, which leaves the whole switch: no row
                    // is touched and Refresh_TradeSettings is skipped, but validation and
                    // OnChanged still run.
                    string sParamId = "";
                    if (sender == this.comboBox_Param1_Delay)
                        sParamId = "1";
                    else if (sender == this.button_Param_2_Buy)
                        sParamId = "2";
                    else if (sender == this.button_Param_4_Sell)
                        sParamId = "4";
                    else if (sender == this.button_Param_5_AutoCloseSelledOrder)
                        sParamId = "5";
                    else if (sender == this.esT_CheckBoxIsPay && !stOrganization.IsAuto)
                        sParamId = "6";
                    else break;

                    // Finds the owner's row for this parameter; if there is none, a row is created
                    // with default "180" for "1", "false" for "6" and "true" for the others, and
                    // appended to InterParam.
                    OrgTradeParameter oParam = null;
                    foreach (OrgTradeParameter p in stOrganization.InterParam)
                    {
                        if (p.ParamId == sParamId && p.OrganizationId == this.sOrganizationOwnerId)
                        {
                            oParam = p;
                            break;
                        }

                    }

                    if (oParam == null)
                    {
                        oParam = new OrgTradeParameter {
                            ParamId = sParamId,
							ParamValue = sParamId == "1" ? "180" : sParamId == "6" ? "false" : "true",
							OrganizationId = this.sOrganizationOwnerId,
                            OrganizationInteractId = stOrganization.Id
                        };
                        stOrganization.InterParam.Add(oParam);
                    }

                    // The delay is stored as index times 60 seconds, so index 2 gives "120" and -1
                    // gives "0". Toggles flip the stored value: a new "2" row is created "true"
                    // and the first click turns it "false", while a new "6" row ends up "true".
                    switch (sParamId)
                    {
                        case "1":
                            oParam.ParamValue = comboBox_Param1_Delay.SelectedIndex == -1 ? "0" : (comboBox_Param1_Delay.SelectedIndex * 60).ToString();
                            break;
                        case "2":
						case "4":
						case "5":
						case "6":
							oParam.ParamValue = oParam.ParamValue.ToLower() == "false" ? "true" : "false";
                            break;
                    }

                    // Redraws the trade controls from the updated rows, so button texts follow the
                    // stored values rather than the click.
                    Refresh_TradeSettings();
                    break;
				
			case EnumOrganizationProperties.OrganizationFullName:
                    stOrganization.OrganizationFullName = ((TextBoxBase)sender).Text;
                    break;

                case EnumOrganizationProperties.AddressDeJure:
                    stOrganization.AddressDeJure = ((TextBoxBase)sender).Text;
                    break;

                case EnumOrganizationProperties.Director:
                    stOrganization.Director = ((TextBoxBase)sender).Text;
                    break;

                case EnumOrganizationProperties.Bookkeeper:
                    stOrganization.Bookkeeper = ((TextBoxBase)sender).Text;
                    break;

                case EnumOrganizationProperties.IsIP:
                    stOrganization.IsIP = ((EST_CheckBox)sender).Checked;
                    // Unchecking IP clears the details box, and that change runs the IPDetails
                    // case and stores an empty string.
                    textBox_IPDetails.Enabled = !_isReadOnly && stOrganization.IsIP;
                    if (!stOrganization.IsIP) textBox_IPDetails.Text = "";
                    break;

                case EnumOrganizationProperties.NDSUseType:
                    if (((ComboBox)sender).SelectedIndex > 0)
                        stOrganization.NDSUseType = ((ComboBox)sender).SelectedIndex - 1;
                    else
                        stOrganization.NDSUseType = null;
                    break;

                case EnumOrganizationProperties.NDSRate:
                    decimal d;
                    // Parses with the current culture; text that does not parse, such as "abc",
                    // stores 0.
                    if (decimal.TryParse(((TextBoxBase)sender).Text, out d))
                        stOrganization.NDSRate = d;
                    else
                        stOrganization.NDSRate = 0m;
                    break;

                case EnumOrganizationProperties.IPDetails:
                    stOrganization.IPDetails = ((TextBoxBase)sender).Text;
                    break;

                case EnumOrganizationProperties.DefaultJobName:
                    stOrganization.DefaultJobName = ((TextBoxBase)sender).Text;
                    break;

                case EnumOrganizationProperties.SMSSignature:
                    // No selection stores null, while picking the empty first entry stores an
                    // empty string.
                    stOrganization.SMSSignature = ((ComboBox)sender).SelectedIndex == -1 ? null : ((ComboBox)sender).Text;
                    break;

            }

            // Recolors the sender right away instead of waiting for focus to leave the control.
            _Validating(sender, new System.ComponentModel.CancelEventArgs());

            Boolean isModify = ListOrganization.IsModifyProperty(stOrganization, enumOrganizationProperties);
            if (OnChanged != null)
                OnChanged(isModify || ListOrganization.IsModifyProperty(stOrganization), ListOrganization.IsCorrectProperty(stOrganization));
        }	// void _onPropertyChange (object sender, System.EventArgs e) {

        private void _onEnter(object sender, System.EventArgs e)
        {
            // Draws the focus border around the entered control; _onLeave clears it again.
            _T_BorderPanel.setBorderPanel(sender);

			_T_Options.UniversalSelect(this, sender, 0, 0);
        }

        private void _onLeave(object sender, System.EventArgs e)
        {
            _T_BorderPanel.setBorderPanel(null);
        }

        /// <summary>
        /// Direction of the last keyboard move, forward unless Shift was held.
        /// </summary>
        private Boolean bForward = true;
        /// <summary>
        /// Moves focus forward, or backward with Shift, inside the sender; keys with Ctrl are
        /// ignored. If ActiveControl still has the same Name afterwards, the move is retried up to
        /// ten more times.
        /// </summary>
        private void SelectNextControl(object sender, System.Windows.Forms.KeyEventArgs e)
        {
			if (! e.Control) {
				bForward = !e.Shift;

                Control control = this.ActiveControl;
                Boolean b_2 = ((Control)sender).SelectNextControl(this.ActiveControl, !e.Shift, true, true, false);
                for (int i = 0; b_2 && control.Name == this.ActiveControl.Name && i < 10; b_2 = ((Control)sender).SelectNextControl(this.ActiveControl, !e.Shift, true, true, false), i++)
                {
                }

                // When no next control exists on the tab control: from the last tab going forward,
                // or the first going backward, the form is asked to finish; on any other tab the
                // next or previous tab is selected, wrapping around, and its first control
                // focused.
                if (!b_2 && sender.GetType() == typeof(TabControl))
                {
                    int iIndex = ((TabControl)sender).SelectedIndex;
                    if ((iIndex == ((TabControl)sender).TabCount - 1 && !e.Shift) ||
                        (iIndex == 0 && e.Shift))
                    {
                        // OnComplete is called twice: first to learn whether the data is correct,
                        // then with save, auto-close and first-tab flags set. When it is
                        // incorrect, focus goes to the wrong control instead.
                        if (OnComplete != null)
                        {
                            StCompleted st = new StCompleted();
                            OnComplete(st);
                            if (st.IsCorrect)
                            {
                                e.Handled = true;
                                st.IsSave = true;
                                st.IsAutoClose = true;
                                st.IsFirstTab = true;
                                OnComplete(st);
                            }
                            else
                                _T_Options.SelectIncorrectControl(this, EnumDBObjectType.Organization, stOrganization);
                            return;
                        }
                    }

                    if (e.Shift)
                        ((TabControl)sender).SelectTab(iIndex == 0 ? ((TabControl)sender).TabCount - 1 : iIndex - 1);
                    else
                        ((TabControl)sender).SelectTab(iIndex == ((TabControl)sender).TabCount - 1 ? 0 : iIndex + 1);

                    ((Control)sender).SelectNextControl((Control)sender, !e.Shift, true, true, false);
                }
			}
        }	// private void SelectNextControl (object sender, System.KeyEventArgs e) {

		/// <summary>
		/// On Enter release: a date picker with an invalid value opens its drop-down, and a closed
		/// combo with more than one item opens its list when empty, unselected or invalid.
		/// Otherwise focus moves to the next control.
		/// </summary>
		private void _OnPropertyKeyUp (object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Return)
            {
                if(ActiveControl.GetType() == typeof(EST_MaskedDatePicker) &&
                    !ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)ActiveControl.Tag))
                {
                    e.Handled = true;
                    ((EST_MaskedDatePicker)ActiveControl)._DropDown();
                    return;
                }

                if (ActiveControl.GetType() == typeof(ComboBox) &&
                    !((ComboBox)ActiveControl).DroppedDown && ((ComboBox)ActiveControl).Items.Count > 1)
                    if (((ComboBox)ActiveControl).SelectedIndex == -1 || ActiveControl.Text.Length == 0 ||
                        !ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)ActiveControl.Tag))
                    {
                        ((ComboBox)ActiveControl).DroppedDown = true;
                        e.Handled = true;
                        return;
                    }

                if (ActiveControl.GetType() == typeof(BralaFen) &&
                    !((BralaFen)ActiveControl).DroppedDown && ((BralaFen)ActiveControl).Items.Count > 1)
                    if (((BralaFen)ActiveControl).SelectedIndex == -1 || ((BralaFen)ActiveControl).Text.Length == 0 ||
                        !ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)ActiveControl.Tag))
                    {
                        ((BralaFen)ActiveControl).DroppedDown = true;
                        e.Handled = true;
                        return;
                    }

                // The key is marked handled for every control except BralaFen and the date picker,
                // which may still use it.
                if(ActiveControl.GetType() != typeof(BralaFen) &&
                    ActiveControl.GetType() != typeof(EST_MaskedDatePicker))
                    e.Handled = true;

                if (ActiveControl.GetType() == typeof(EST_MaskedDatePicker) &&
                    !ListOrganization.IsCorrectProperty(stOrganization, (EnumOrganizationProperties)ActiveControl.Tag))
                {
                    e.Handled = true;
                    return;
                }

                SelectNextControl(sender, e);
            }
		}	// private void _OnPropertyKeyUp (object sender, System.Windows.Forms.KeyEventArgs e) {

		/// <summary>
		/// Key navigation for the tab control. Up and Down become Shift+Enter and Enter moves,
		/// except while a drop-down is open, inside an object list, or with Alt. Enter itself is
		/// swallowed, and F9 finishes the form.
		/// </summary>
		private void _OnPropertyKeyDown (object sender, System.Windows.Forms.KeyEventArgs e) {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    if (ActiveControl.GetType() != typeof(ComboBox) || !((ComboBox)ActiveControl).DroppedDown)
                        if (ActiveControl.GetType() != typeof(BralaFen) || !((BralaFen)ActiveControl).DroppedDown)
                            if (ActiveControl.GetType() != typeof(UC_ObjectList) && !e.Alt)
                            {
                                e.Handled = true;
                                SelectNextControl(sender, new KeyEventArgs(Keys.Shift | Keys.Enter));
                            }
                    break;

                case Keys.Down:
                    if (ActiveControl.GetType() != typeof(ComboBox) || !((ComboBox)ActiveControl).DroppedDown)
                        if (ActiveControl.GetType() != typeof(BralaFen) || !((BralaFen)ActiveControl).DroppedDown)
                            if (ActiveControl.GetType() != typeof(UC_ObjectList) && !e.Alt)
                            {
                                e.Handled = true;
                                SelectNextControl(sender, new KeyEventArgs(Keys.Enter));
                            }
                    break;

                // Return необходимо гасить в _OnPropertyKeyDown а не в KeyUp, т.к.
                // в обработчике нажатие Return инициируется открытие диалогового окна.
                // После закрытия диалогового окна тоже генерится событие KeyDown.
                // А в KeyUp уже можно не гасить !!!
                case Keys.Enter:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Left:
                    // Left on the tab control while it has focus and a listener exists selects the
                    // first tab when on tab 0 or 1, and the key still goes to the listener because
                    // it is not marked handled. In every other case the method returns without
                    // forwarding.
                    if (sender.GetType() == typeof(TabControl))
                        if (((TabControl)sender).SelectedIndex <= 1 &&
                            KeyDownEventHandler != null && this.ActiveControl == sender)
                        {
                            ((TabControl)sender).SelectedIndex = 0;
                        }
                        else
                            return;
                    break;

                case Keys.Right:
                    // Right on the last tab while the tab control has focus wraps to the first tab
                    // and sends Left to the listener; otherwise the method returns without
                    // forwarding.
                    if (sender.GetType() == typeof(TabControl))
                        if (((TabControl)sender).SelectedIndex + 1 == ((TabControl)sender).TabCount &&
                            KeyDownEventHandler != null && this.ActiveControl == sender)
                        {
                            e.Handled = true;
                            ((TabControl)sender).SelectedIndex = 0;
                            KeyDownEventHandler(sender, new KeyEventArgs(Keys.Left));
                        }
                        else
                            return;
                    break;

                default:
                    // F9 checks correctness and then saves through OnComplete, without the
                    // auto-close and first-tab flags that SelectNextControl sets.
                    if (e.KeyCode == Keys.F9)
                    {
                        if (OnComplete != null)
                        {
                            StCompleted st = new StCompleted();
                            OnComplete(st);
                            if (st.IsCorrect)
                            {
                                st.IsSave = true;
                                OnComplete(st);
                            }
                            else
                                _T_Options.SelectIncorrectControl(this, EnumDBObjectType.Organization, stOrganization);
                        }
                    }
                    break;
			}

            // Keys not consumed above are passed on to the listener.
            if (!e.Handled && KeyDownEventHandler != null)
                KeyDownEventHandler(sender, e);
		}	// private void _OnPropertyKeyDown (object sender, System.Windows.Forms.KeyEventArgs e) {

		/// <summary>
		/// Colors the sender from the correctness and modification of its property, and draws the
		/// border around it when it is both modified and wrong. Skipped when validation is off, no
		/// organization is loaded, or the sender has no Tag.
		/// </summary>
		private void _Validating (object sender, System.ComponentModel.CancelEventArgs e) {
			if(_isValidate && stOrganization != null && sender != null && ((Control)sender).Tag != null) {
				EnumOrganizationProperties enumOrganizationProperties = (EnumOrganizationProperties)((Control)sender).Tag;

				Boolean isCorrect = ListOrganization.IsCorrectProperty(stOrganization, enumOrganizationProperties);
				Boolean isModify = ListOrganization.IsModifyProperty(stOrganization, enumOrganizationProperties);

				SetControlColors(sender, isCorrect, isModify);
				if(isModify && !isCorrect) _T_BorderPanel.setBorderPanel(sender);
			}
		}

		/// <summary>
		/// Shows the period payment tab only for an auto organization that IsSupervised (second
		/// argument false) accepts. The list is built only when that tab is selected and no list
		/// exists, after loading this organization's rows for the date in the picker.
		/// </summary>
		private void InitByTabPage () {
			if (stOrganization == null) return;

			if (stOrganization.IsAuto && ListOrganization.IsSupervised(stOrganization.Id, false))
				tabPagePeriodPayment.Parent = tabControl1;
			else
				tabPagePeriodPayment.Parent = null;


			if(tabControl1.SelectedTab == tabPagePeriodPayment && ucPeriodPaymentInstanceList == null) {
				ListPeriodPaymentInstance.Get().Refresh(null, null, stOrganization.Id, null, dateTimePicker.Value.Date, 2 /*EnumPeriodPaymentInstanceStat*/);

				ucPeriodPaymentInstanceList = new UC_ObjectList(EnumDBObjectType.PeriodPaymentInstance, ListPeriodPaymentInstance.Get(), null, stOrganization);
				ucPeriodPaymentInstanceList._SelectionChanged += new ST_ObjectEventHandler(ucPeriodPaymentInstanceList_SelectionChanged);
				ucPeriodPaymentInstanceList.Parent = splitContainer_PeriodPayment.Panel2;
				ucPeriodPaymentInstanceList.Dock = DockStyle.Fill;
				ucPeriodPaymentInstanceList.BringToFront();
				ucPeriodPaymentInstanceList.TabStop = true;
				ucPeriodPaymentInstanceList._Init();
			}
		}

		/// <summary>
		/// The group is enabled only for a saved organization. Change requires that the plan is not
		/// deleted. Close becomes Delete while the instance has no begin date or begins after the
		/// database clock, and otherwise Complete, enabled until the end date passes; for example,
		/// a start tomorrow gives Delete, and a start yesterday with no end gives an enabled
		/// Complete.
		/// </summary>
		void ucPeriodPaymentInstanceList_SelectionChanged (EST_BASE _stBase) {
			gB_PeriodPayment.Enabled = stOrganization != null && stOrganization.Id.Length != 0;

			if (_stBase == null) {
				toolStripButton_Change.Enabled = false;
				toolStripButton_Close.Enabled = false;
				return;
			}

			PeriodPaymentInstance stPeriodPaymentInstanceOld = (PeriodPaymentInstance)_stBase;
			toolStripButton_Change.Enabled = !stPeriodPaymentInstanceOld.PeriodPayment.IsDeleted_();
			if (!stPeriodPaymentInstanceOld.BeginDate.HasValue || stPeriodPaymentInstanceOld.BeginDate.Value > Clock.DBDateTime) {
				toolStripButton_Close.Text = LocalizationStrings.CommonStrings.DELETE;
				toolStripButton_Close.ToolTipText = LocalizationStrings.CommonStrings.PERIOD_PAYMENT_DELETE;
				toolStripButton_Close.Enabled = true;
			} else {
				toolStripButton_Close.Text = LocalizationStrings.CommonStrings.COMPLETE;
				toolStripButton_Close.ToolTipText = LocalizationStrings.CommonStrings.PERIOD_PAYMENT_COMPLETE_TOOLTIP;
				toolStripButton_Close.Enabled = !stPeriodPaymentInstanceOld.EndDate.HasValue || stPeriodPaymentInstanceOld.EndDate.Value > Clock.DBDateTime;
			}
		}

		/// <summary>
		/// Needs the update right and a saved organization. A clone of the new phone is registered
		/// with the list before the dialog; cancelling rolls it back, and OK refreshes the list
		/// with the edited phone. SMS signatures are rebuilt only when their combo is enabled.
		/// </summary>
		private void tSB_Add_Click (object sender, EventArgs e) {
			if(!Access.CheckAction(EnumDBAction.ORGANIZATION_UPDATE)) return;
			if(stOrganization.Id.Length == 0) return;

			_ST_OrganizationPhone stOrganizationPhone = new _ST_OrganizationPhone();
			stOrganizationPhone.OrganizationId = stOrganization.Id;

			ucPhoneList._NewObject(stOrganizationPhone.Clone()); // Установить оригинал
			FObjectProperty fObjectProperty = new FObjectProperty(stOrganizationPhone, EnumObjectPropertyMode.One);
			if(fObjectProperty.ShowDialog(this) != DialogResult.OK) {
				ucPhoneList._Rollback();
				return;
			}
			ucPhoneList._Refresh(ET_ActionType.Update, stOrganizationPhone);
			ucPhoneList._SetFocus();


			if(!comboBox_SMSSignature.Enabled) return;
			InitSMSSignature();
		}	// private void tSB_Add_Click (object sender, EventArgs e) {

		/// <summary>
		/// Only the first selected phone is edited, because every path in the loop ends with break.
		/// The dialog works on a copy, so cancelling leaves the stored phone unchanged.
		/// </summary>
		private void tSB_Change_Click (object sender, EventArgs e) {
			if(!Access.CheckAction(EnumDBAction.ORGANIZATION_UPDATE)) return;

			foreach(string sObjectId in ucPhoneList._getSelectedObjects()) {
				EST_BASE stBase = ListOrganizationPhone.Find(sObjectId);
				if(stBase == null) break;

				stBase = (EST_BASE)stBase.CopyOf();

				FObjectProperty fObjectProperty = new FObjectProperty(stBase, EnumObjectPropertyMode.One);
				if(fObjectProperty.ShowDialog(this) != DialogResult.OK) break;

				ucPhoneList._Refresh(ET_ActionType.Update, stBase);

				if(!comboBox_SMSSignature.Enabled) break;
				InitSMSSignature();
				break;
			}
		}	// private void tSB_Change_Click (object sender, EventArgs e) {

		private void tSB_Delete_Click (object sender, EventArgs e) {
			if(!Access.CheckAction(EnumDBAction.ORGANIZATION_UPDATE)) return;
			if(ucPhoneList._getSelectedObjects().Count == 0) return;

			// The confirmation defaults to No.
			if(DialogResult.Yes != MessageBox.Show(
				LocalizationStrings.CommonStrings.PHONE_DELETE_CONFIRMATION,
				LocalizationStrings.CommonStrings.PHONE_DELETE,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) return;

			// Each phone is deleted on its own; a failure shows the phone number and the error
			// text, then the loop goes on with the rest.
			foreach(string sId in ucPhoneList._getSelectedObjects()) {
				_ST_OrganizationPhone stPhone = null;

				try {
					stPhone = ListOrganizationPhone.Find(sId);
					if(stPhone != null) {
						ListOrganizationPhone.Delete(stPhone);
					}
				} catch(InternalException ex) {
					MessageBox.Show(
						LocalizationStrings.CommonStrings.ORGANIZATION_PHONE+" "+LocalizationStrings.CommonStrings.NOT_DELETED_HE+" ("+(stPhone == null ? "" : stPhone.NumberFrendly)+") <" + Global.get_OracleErrorText(ex) + ">",
						LocalizationStrings.CommonStrings.ERROR,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				} catch(Exception ex) {
					MessageBox.Show(
						LocalizationStrings.CommonStrings.ORGANIZATION_PHONE+" "+LocalizationStrings.CommonStrings.NOT_DELETED_HE+" ("+(stPhone == null ? "" : stPhone.NumberFrendly)+") <" + ex.Message + ">",
						LocalizationStrings.CommonStrings.ERROR,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			ucPhoneList._Refresh();
			ucPhoneList._SetFocus();


			if(!comboBox_SMSSignature.Enabled) return;
			InitSMSSignature();
		}	// private void tSB_Delete_Click (object sender, EventArgs e) {

		private void ucPhoneList_MouseDoubleClick (object sender, MouseEventArgs e) {
			// Double click opens the edit dialog only for the left button, with a selection, and
			// while Change is enabled.
			if(e.Button == MouseButtons.Left && ucPhoneList._getSelectedObjects().Count > 0 && tSB_Change.Enabled == true) {
				tSB_Change_Click(sender, EventArgs.Empty);
			}
		}

		private void toolStrip1_Enter (object sender, EventArgs e) {
		}

		private void ucPhoneList_KeyDown (object sender, KeyEventArgs e) {
			// Hotkeys work only while the list itself has focus; each needs its access right and
			// an enabled toolbar button, and the first matching key wins.
			if(!((Control)sender).Focused) return;

			if(e.KeyCode == _T_Options.DB_ACTION_ORGANIZATION_ADD_PHONE.kHotkey || e.KeyCode == _T_Options.DB_ACTION_ORGANIZATION_ADD_PHONE.kAltHotkey) {
				if(Access.CheckAction(_T_Options.DB_ACTION_ORGANIZATION_ADD_PHONE.enumDBAction) && tSB_Add.Enabled) {
					tSB_Add_Click(sender, EventArgs.Empty);
					return;
				}
			}

			if(e.KeyCode == _T_Options.DB_ACTION_ORGANIZATION_DELETE_PHONE.kHotkey || e.KeyCode == _T_Options.DB_ACTION_ORGANIZATION_DELETE_PHONE.kAltHotkey) {
				if(Access.CheckAction(_T_Options.DB_ACTION_ORGANIZATION_DELETE_PHONE.enumDBAction) && tSB_Delete.Enabled) {
					tSB_Delete_Click(sender, EventArgs.Empty);
					return;
				}
			}

			if(e.KeyCode == _T_Options.DB_ACTION_ORGANIZATION_EDIT_PHONE.kHotkey || e.KeyCode == _T_Options.DB_ACTION_ORGANIZATION_EDIT_PHONE.kAltHotkey) {
				if(Access.CheckAction(_T_Options.DB_ACTION_ORGANIZATION_EDIT_PHONE.enumDBAction) && tSB_Change.Enabled) {
					e.Handled = true;
					tSB_Change_Click(sender, EventArgs.Empty);
					return;
				}
			}
		}	// private void ucPhoneList_KeyDown (object sender, KeyEventArgs e) {

		private void event_SelectionChanged (EST_BASE estObject) {
			// Adding needs a saved organization that is Local level or supervised; changing and
			// deleting also need a selected phone.
			Boolean isBaseExist = stOrganization.Id.Length != 0 && (stOrganization.OrganizationLevel == EnumOrganizationLevel.Local || ListOrganization.IsSupervised(stOrganization.Id));
			tSB_Add.Enabled = isBaseExist;
			tSB_Change.Enabled = isBaseExist && estObject != null;
			tSB_Delete.Enabled = isBaseExist && estObject != null;
		}

		private void dateTimePicker_ValueChanged (object sender, EventArgs e) {
			// Reloads the instances for the newly picked date and redraws the list.
			ListPeriodPaymentInstance.Get().Refresh(null, null, stOrganization.Id, null, dateTimePicker.Value.Date, 2 /*EnumPeriodPaymentInstanceStat*/);
			ucPeriodPaymentInstanceList._Refresh();
		}

		private void toolStripButton_Add_Click (object sender, EventArgs e) {
			PeriodPaymentInstance stPeriodPaymentInstance = new PeriodPaymentInstance();
			stPeriodPaymentInstance.OrganizationId = stOrganization.Id;
			// A new payment starts at the beginning of the next day by the database clock.
			stPeriodPaymentInstance.BeginDate = Clock.DBDateTime.Date.AddDays(1);

			FObjectProperty fObjectProperty = new FObjectProperty(stPeriodPaymentInstance, EnumObjectPropertyMode.One);
			if (DialogResult.OK == fObjectProperty.ShowDialog(this)) {
				ucPeriodPaymentInstanceList._Refresh();
			}
		}

		private void toolStripButton_Change_Click (object sender, EventArgs e) {
			if (ucPeriodPaymentInstanceList._prpCurrentObject == null) return;

			// The dialog edits a copy, and the list is refreshed only after OK.
			FObjectProperty fObjectProperty = new FObjectProperty((EST_BASE)ucPeriodPaymentInstanceList._prpCurrentObject.CopyOf(), EnumObjectPropertyMode.One);
			if (DialogResult.OK == fObjectProperty.ShowDialog(this)) {
				ucPeriodPaymentInstanceList._Refresh();
			}
		}

		private void toolStripButton_Close_Click (object sender, EventArgs e) {
			if (ucPeriodPaymentInstanceList._prpCurrentObject == null) return;


			// Uses the same begin-date rule as the selection handler. An instance that has not
			// begun is deleted by id after confirmation; otherwise its copy gets EndDate set to
			// the database time and is saved. On an error a message is shown and the list is not
			// refreshed.
			PeriodPaymentInstance stPeriodPaymentInstance = (PeriodPaymentInstance)ucPeriodPaymentInstanceList._prpCurrentObject.CopyOf();

			if (!stPeriodPaymentInstance.BeginDate.HasValue || stPeriodPaymentInstance.BeginDate.Value > Clock.DBDateTime) {
				if (DialogResult.Yes == MessageBox.Show(
					toolStripButton_Close.ToolTipText + "\r\n" + LocalizationStrings.CommonStrings.PERIOD_PAYMENT_DELETE_CONFIRMATION,
					LocalizationStrings.CommonStrings.PERIOD_PAYMENT_DELETE,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
				{
					try {
						ListPeriodPaymentInstance.Get().Delete(ucPeriodPaymentInstanceList._prpCurrentObject.Id);
						ucPeriodPaymentInstanceList._Refresh();
					} catch (InternalException ex) {
						MessageBox.Show(LocalizationStrings.CommonStrings.PERIOD_PAYMENT_INSTANCE+" "+LocalizationStrings.CommonStrings.NOT_DELETED_HE+" ("+ucPeriodPaymentInstanceList._prpCurrentObject+") <" + Global.get_OracleErrorText(ex) + ">",
							LocalizationStrings.CommonStrings.ERROR,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					} catch (Exception ex) {
						MessageBox.Show(LocalizationStrings.CommonStrings.PERIOD_PAYMENT_INSTANCE+" "+LocalizationStrings.CommonStrings.NOT_DELETED_HE+" ("+ucPeriodPaymentInstanceList._prpCurrentObject+") <" + ex.Message + ">",
							LocalizationStrings.CommonStrings.ERROR,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			} else {
				if (DialogResult.Yes == MessageBox.Show(
					toolStripButton_Close.ToolTipText + "\r\n" + LocalizationStrings.CommonStrings.PERIOD_PAYMENT_COMPLETE_CONFIRMATION,
					LocalizationStrings.CommonStrings.PERIOD_PAYMENT_COMPLETE,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
				{
					try {
						stPeriodPaymentInstance.EndDate = Clock.DBDateTime;
						ListPeriodPaymentInstance.Get().Update(stPeriodPaymentInstance);
						ucPeriodPaymentInstanceList._Refresh();
					} catch (InternalException ex) {
						MessageBox.Show(LocalizationStrings.CommonStrings.PERIOD_PAYMENT_COMPLETE_ERROR+" ("+stPeriodPaymentInstance+") <" + Global.get_OracleErrorText(ex) + ">",
							LocalizationStrings.CommonStrings.ERROR,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					} catch (Exception ex) {
						MessageBox.Show(LocalizationStrings.CommonStrings.PERIOD_PAYMENT_COMPLETE_ERROR+" ("+stPeriodPaymentInstance+") <" + ex.Message + ">",
							LocalizationStrings.CommonStrings.ERROR,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		private void tabControl1_SelectedIndexChanged (object sender, EventArgs e) {
			InitByTabPage();
		}

        private void buttonX_CopyLink_Click(object sender, EventArgs e)
        {
            // Clipboard access can throw, for example when another process holds the clipboard, so
            // the error is shown instead of escaping the click handler.
            try
            {
                Clipboard.SetText(textBoxX_Link.Text);
            }
            catch(Exception ex)
            {
                MessageBox.Show(LocalizationStrings.CommonStrings.COPY_LINK_ERROR + "\r\n" + ex.Message, LocalizationStrings.CommonStrings.COPY_LINK, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		protected override void Dispose (bool disposing) { 
			if(disposing && components != null) {
				components.Dispose();
			}

			// The split container is disposed here as well as through components.
			if (disposing && splitContainer_PeriodPayment != null) {
				splitContainer_PeriodPayment.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_OrganizationProperty));
            this.tabPage_Common = new System.Windows.Forms.TabPage();
            this.button_Param_5_AutoCloseSelledOrder = new System.Windows.Forms.Button();
            this.button_Param_4_Sell = new System.Windows.Forms.Button();
            this.button_Param_2_Buy = new System.Windows.Forms.Button();
            this.cB_City = new System.Windows.Forms.ComboBox();
            this.comboBox_Param1_Delay = new System.Windows.Forms.ComboBox();
            this.cB_Callsign = new System.Windows.Forms.ComboBox();
            this.esT_CheckBoxIsPay = new CYVADEX.ESTControls.EST_CheckBox();
            this.label_ParamInteract_4_Sell = new System.Windows.Forms.Label();
            this.esT_CheckBoxOrganizationLevel = new CYVADEX.ESTControls.EST_CheckBox();
            this.label_ParamInteract_2_Buy = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label_ParamInteract_1_Delay = new System.Windows.Forms.Label();
            this.label_Param_5 = new System.Windows.Forms.Label();
            this.label_ParamInteract = new System.Windows.Forms.Label();
            this.label_Param = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.gB_PhoneList = new System.Windows.Forms.GroupBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tSB_Add = new System.Windows.Forms.ToolStripButton();
            this.tSB_Change = new System.Windows.Forms.ToolStripButton();
            this.tSB_Delete = new System.Windows.Forms.ToolStripButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tB_Account = new System.Windows.Forms.TextBox();
            this.tB_Name = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageRekvizity = new System.Windows.Forms.TabPage();
            this.comboBox_SMSSignature = new System.Windows.Forms.ComboBox();
            this.label_SMSSignature = new System.Windows.Forms.Label();
            this.comboBox_NDSUseType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label_OrganizationCurrency = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_IPDetails = new System.Windows.Forms.TextBox();
            this.textBox_NDSRate = new System.Windows.Forms.TextBox();
            this.textBox_DefaultJobName = new System.Windows.Forms.TextBox();
            this.textBox_Bookkeeper = new System.Windows.Forms.TextBox();
            this.textBox_Director = new System.Windows.Forms.TextBox();
            this.textBox_AddressDeJure = new System.Windows.Forms.TextBox();
            this.textBox_OrganizationFullName = new System.Windows.Forms.TextBox();
            this.esT_CheckBox_IsIP = new CYVADEX.ESTControls.EST_CheckBox();
            this.tabPagePeriodPayment = new System.Windows.Forms.TabPage();
            this.gB_PeriodPayment = new System.Windows.Forms.GroupBox();
            this.splitContainer_PeriodPayment = new CYVADEX.ESTControls.cSplitContainer();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Add = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Change = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Close = new System.Windows.Forms.ToolStripButton();
            this.tabPageSendInvite = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxX_InviteTemplate = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxX_Link = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label15 = new System.Windows.Forms.Label();
            this.buttonX_CopyLink = new System.Windows.Forms.Button();
            this.tSB_ParamSet = new System.Windows.Forms.ToolStripButton();
            this.tSB_ParamDelete = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label_p1_off = new System.Windows.Forms.Label();
            this.label_p1_on = new System.Windows.Forms.Label();
            this.label_p2_off = new System.Windows.Forms.Label();
            this.label_p2_on = new System.Windows.Forms.Label();
            this.label_p4_off = new System.Windows.Forms.Label();
            this.label_p4_on = new System.Windows.Forms.Label();
            this.label_p5_yes = new System.Windows.Forms.Label();
            this.label_p5_no = new System.Windows.Forms.Label();
            this.labelId = new System.Windows.Forms.Label();
            this.tabPage_Common.SuspendLayout();
            this.gB_PhoneList.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageRekvizity.SuspendLayout();
            this.tabPagePeriodPayment.SuspendLayout();
            this.gB_PeriodPayment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_PeriodPayment)).BeginInit();
            this.splitContainer_PeriodPayment.Panel1.SuspendLayout();
            this.splitContainer_PeriodPayment.Panel2.SuspendLayout();
            this.splitContainer_PeriodPayment.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tabPageSendInvite.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage_Common
            // 
            this.tabPage_Common.Controls.Add(this.labelId);
            this.tabPage_Common.Controls.Add(this.button_Param_5_AutoCloseSelledOrder);
            this.tabPage_Common.Controls.Add(this.button_Param_4_Sell);
            this.tabPage_Common.Controls.Add(this.button_Param_2_Buy);
            this.tabPage_Common.Controls.Add(this.cB_City);
            this.tabPage_Common.Controls.Add(this.comboBox_Param1_Delay);
            this.tabPage_Common.Controls.Add(this.cB_Callsign);
            this.tabPage_Common.Controls.Add(this.esT_CheckBoxIsPay);
            this.tabPage_Common.Controls.Add(this.label_ParamInteract_4_Sell);
            this.tabPage_Common.Controls.Add(this.esT_CheckBoxOrganizationLevel);
            this.tabPage_Common.Controls.Add(this.label_ParamInteract_2_Buy);
            this.tabPage_Common.Controls.Add(this.label6);
            this.tabPage_Common.Controls.Add(this.label5);
            this.tabPage_Common.Controls.Add(this.label_ParamInteract_1_Delay);
            this.tabPage_Common.Controls.Add(this.label_Param_5);
            this.tabPage_Common.Controls.Add(this.label_ParamInteract);
            this.tabPage_Common.Controls.Add(this.label_Param);
            this.tabPage_Common.Controls.Add(this.label3);
            this.tabPage_Common.Controls.Add(this.gB_PhoneList);
            this.tabPage_Common.Controls.Add(this.label2);
            this.tabPage_Common.Controls.Add(this.label4);
            this.tabPage_Common.Controls.Add(this.label1);
            this.tabPage_Common.Controls.Add(this.tB_Account);
            this.tabPage_Common.Controls.Add(this.tB_Name);
            resources.ApplyResources(this.tabPage_Common, "tabPage_Common");
            this.tabPage_Common.Name = "tabPage_Common";
            this.tabPage_Common.UseVisualStyleBackColor = true;
            // 
            // button_Param_5_AutoCloseSelledOrder
            // 
            resources.ApplyResources(this.button_Param_5_AutoCloseSelledOrder, "button_Param_5_AutoCloseSelledOrder");
            this.button_Param_5_AutoCloseSelledOrder.Name = "button_Param_5_AutoCloseSelledOrder";
            this.button_Param_5_AutoCloseSelledOrder.UseVisualStyleBackColor = true;
            // 
            // button_Param_4_Sell
            // 
            resources.ApplyResources(this.button_Param_4_Sell, "button_Param_4_Sell");
            this.button_Param_4_Sell.Name = "button_Param_4_Sell";
            this.button_Param_4_Sell.UseVisualStyleBackColor = true;
            // 
            // button_Param_2_Buy
            // 
            resources.ApplyResources(this.button_Param_2_Buy, "button_Param_2_Buy");
            this.button_Param_2_Buy.Name = "button_Param_2_Buy";
            this.toolTip1.SetToolTip(this.button_Param_2_Buy, resources.GetString("button_Param_2_Buy.ToolTip"));
            this.button_Param_2_Buy.UseVisualStyleBackColor = true;
            // 
            // cB_City
            // 
            this.cB_City.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cB_City.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_City.FormattingEnabled = true;
            resources.ApplyResources(this.cB_City, "cB_City");
            this.cB_City.Name = "cB_City";
            // 
            // comboBox_Param1_Delay
            // 
            this.comboBox_Param1_Delay.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_Param1_Delay.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_Param1_Delay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_Param1_Delay, "comboBox_Param1_Delay");
            this.comboBox_Param1_Delay.FormattingEnabled = true;
            this.comboBox_Param1_Delay.Items.AddRange(new object[] {
            resources.GetString("comboBox_Param1_Delay.Items"),
            resources.GetString("comboBox_Param1_Delay.Items1"),
            resources.GetString("comboBox_Param1_Delay.Items2"),
            resources.GetString("comboBox_Param1_Delay.Items3")});
            this.comboBox_Param1_Delay.Name = "comboBox_Param1_Delay";
            // 
            // cB_Callsign
            // 
            this.cB_Callsign.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cB_Callsign.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_Callsign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_Callsign.FormattingEnabled = true;
            resources.ApplyResources(this.cB_Callsign, "cB_Callsign");
            this.cB_Callsign.Name = "cB_Callsign";
            // 
            // esT_CheckBoxIsPay
            // 
            resources.ApplyResources(this.esT_CheckBoxIsPay, "esT_CheckBoxIsPay");
            this.esT_CheckBoxIsPay.BackColor = System.Drawing.Color.Transparent;
            this.esT_CheckBoxIsPay.Name = "esT_CheckBoxIsPay";
            this.toolTip1.SetToolTip(this.esT_CheckBoxIsPay, resources.GetString("esT_CheckBoxIsPay.ToolTip"));
            this.esT_CheckBoxIsPay.UseVisualStyleBackColor = true;
            // 
            // label_ParamInteract_4_Sell
            // 
            resources.ApplyResources(this.label_ParamInteract_4_Sell, "label_ParamInteract_4_Sell");
            this.label_ParamInteract_4_Sell.Name = "label_ParamInteract_4_Sell";
            // 
            // esT_CheckBoxOrganizationLevel
            // 
            resources.ApplyResources(this.esT_CheckBoxOrganizationLevel, "esT_CheckBoxOrganizationLevel");
            this.esT_CheckBoxOrganizationLevel.BackColor = System.Drawing.Color.Transparent;
            this.esT_CheckBoxOrganizationLevel.Name = "esT_CheckBoxOrganizationLevel";
            this.toolTip1.SetToolTip(this.esT_CheckBoxOrganizationLevel, resources.GetString("esT_CheckBoxOrganizationLevel.ToolTip"));
            this.esT_CheckBoxOrganizationLevel.UseVisualStyleBackColor = true;
            // 
            // label_ParamInteract_2_Buy
            // 
            resources.ApplyResources(this.label_ParamInteract_2_Buy, "label_ParamInteract_2_Buy");
            this.label_ParamInteract_2_Buy.Name = "label_ParamInteract_2_Buy";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label_ParamInteract_1_Delay
            // 
            resources.ApplyResources(this.label_ParamInteract_1_Delay, "label_ParamInteract_1_Delay");
            this.label_ParamInteract_1_Delay.Name = "label_ParamInteract_1_Delay";
            // 
            // label_Param_5
            // 
            resources.ApplyResources(this.label_Param_5, "label_Param_5");
            this.label_Param_5.Name = "label_Param_5";
            // 
            // label_ParamInteract
            // 
            resources.ApplyResources(this.label_ParamInteract, "label_ParamInteract");
            this.label_ParamInteract.Name = "label_ParamInteract";
            // 
            // label_Param
            // 
            resources.ApplyResources(this.label_Param, "label_Param");
            this.label_Param.Name = "label_Param";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // gB_PhoneList
            // 
            resources.ApplyResources(this.gB_PhoneList, "gB_PhoneList");
            this.gB_PhoneList.Controls.Add(this.toolStrip1);
            this.gB_PhoneList.Name = "gB_PhoneList";
            this.gB_PhoneList.TabStop = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSB_Add,
            this.tSB_Change,
            this.tSB_Delete});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabStop = true;
            // 
            // tSB_Add
            // 
            this.tSB_Add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_Add, "tSB_Add");
            this.tSB_Add.Name = "tSB_Add";
            this.tSB_Add.Click += new System.EventHandler(this.tSB_Add_Click);
            // 
            // tSB_Change
            // 
            this.tSB_Change.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_Change, "tSB_Change");
            this.tSB_Change.Name = "tSB_Change";
            this.tSB_Change.Click += new System.EventHandler(this.tSB_Change_Click);
            // 
            // tSB_Delete
            // 
            this.tSB_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_Delete, "tSB_Delete");
            this.tSB_Delete.Name = "tSB_Delete";
            this.tSB_Delete.Click += new System.EventHandler(this.tSB_Delete_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tB_Account
            // 
            resources.ApplyResources(this.tB_Account, "tB_Account");
            this.tB_Account.Name = "tB_Account";
            // 
            // tB_Name
            // 
            resources.ApplyResources(this.tB_Name, "tB_Name");
            this.tB_Name.Name = "tB_Name";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Common);
            this.tabControl1.Controls.Add(this.tabPageRekvizity);
            this.tabControl1.Controls.Add(this.tabPagePeriodPayment);
            this.tabControl1.Controls.Add(this.tabPageSendInvite);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this._OnPropertyKeyDown);
            this.tabControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this._OnPropertyKeyUp);
            // 
            // tabPageRekvizity
            // 
            this.tabPageRekvizity.Controls.Add(this.comboBox_SMSSignature);
            this.tabPageRekvizity.Controls.Add(this.label_SMSSignature);
            this.tabPageRekvizity.Controls.Add(this.comboBox_NDSUseType);
            this.tabPageRekvizity.Controls.Add(this.label10);
            this.tabPageRekvizity.Controls.Add(this.label12);
            this.tabPageRekvizity.Controls.Add(this.label11);
            this.tabPageRekvizity.Controls.Add(this.label14);
            this.tabPageRekvizity.Controls.Add(this.label13);
            this.tabPageRekvizity.Controls.Add(this.label9);
            this.tabPageRekvizity.Controls.Add(this.label_OrganizationCurrency);
            this.tabPageRekvizity.Controls.Add(this.label8);
            this.tabPageRekvizity.Controls.Add(this.label7);
            this.tabPageRekvizity.Controls.Add(this.textBox_IPDetails);
            this.tabPageRekvizity.Controls.Add(this.textBox_NDSRate);
            this.tabPageRekvizity.Controls.Add(this.textBox_DefaultJobName);
            this.tabPageRekvizity.Controls.Add(this.textBox_Bookkeeper);
            this.tabPageRekvizity.Controls.Add(this.textBox_Director);
            this.tabPageRekvizity.Controls.Add(this.textBox_AddressDeJure);
            this.tabPageRekvizity.Controls.Add(this.textBox_OrganizationFullName);
            this.tabPageRekvizity.Controls.Add(this.esT_CheckBox_IsIP);
            resources.ApplyResources(this.tabPageRekvizity, "tabPageRekvizity");
            this.tabPageRekvizity.Name = "tabPageRekvizity";
            this.tabPageRekvizity.UseVisualStyleBackColor = true;
            // 
            // comboBox_SMSSignature
            // 
            this.comboBox_SMSSignature.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_SMSSignature.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_SMSSignature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SMSSignature.FormattingEnabled = true;
            this.comboBox_SMSSignature.Items.AddRange(new object[] {
            resources.GetString("comboBox_SMSSignature.Items"),
            resources.GetString("comboBox_SMSSignature.Items1"),
            resources.GetString("comboBox_SMSSignature.Items2")});
            resources.ApplyResources(this.comboBox_SMSSignature, "comboBox_SMSSignature");
            this.comboBox_SMSSignature.Name = "comboBox_SMSSignature";
            // 
            // label_SMSSignature
            // 
            resources.ApplyResources(this.label_SMSSignature, "label_SMSSignature");
            this.label_SMSSignature.Name = "label_SMSSignature";
            // 
            // comboBox_NDSUseType
            // 
            this.comboBox_NDSUseType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_NDSUseType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_NDSUseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_NDSUseType.FormattingEnabled = true;
            this.comboBox_NDSUseType.Items.AddRange(new object[] {
            resources.GetString("comboBox_NDSUseType.Items"),
            resources.GetString("comboBox_NDSUseType.Items1"),
            resources.GetString("comboBox_NDSUseType.Items2")});
            resources.ApplyResources(this.comboBox_NDSUseType, "comboBox_NDSUseType");
            this.comboBox_NDSUseType.Name = "comboBox_NDSUseType";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label_OrganizationCurrency
            // 
            resources.ApplyResources(this.label_OrganizationCurrency, "label_OrganizationCurrency");
            this.label_OrganizationCurrency.Name = "label_OrganizationCurrency";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // textBox_IPDetails
            // 
            resources.ApplyResources(this.textBox_IPDetails, "textBox_IPDetails");
            this.textBox_IPDetails.Name = "textBox_IPDetails";
            // 
            // textBox_NDSRate
            // 
            resources.ApplyResources(this.textBox_NDSRate, "textBox_NDSRate");
            this.textBox_NDSRate.Name = "textBox_NDSRate";
            // 
            // textBox_DefaultJobName
            // 
            resources.ApplyResources(this.textBox_DefaultJobName, "textBox_DefaultJobName");
            this.textBox_DefaultJobName.Name = "textBox_DefaultJobName";
            // 
            // textBox_Bookkeeper
            // 
            resources.ApplyResources(this.textBox_Bookkeeper, "textBox_Bookkeeper");
            this.textBox_Bookkeeper.Name = "textBox_Bookkeeper";
            // 
            // textBox_Director
            // 
            resources.ApplyResources(this.textBox_Director, "textBox_Director");
            this.textBox_Director.Name = "textBox_Director";
            // 
            // textBox_AddressDeJure
            // 
            resources.ApplyResources(this.textBox_AddressDeJure, "textBox_AddressDeJure");
            this.textBox_AddressDeJure.Name = "textBox_AddressDeJure";
            // 
            // textBox_OrganizationFullName
            // 
            resources.ApplyResources(this.textBox_OrganizationFullName, "textBox_OrganizationFullName");
            this.textBox_OrganizationFullName.Name = "textBox_OrganizationFullName";
            // 
            // esT_CheckBox_IsIP
            // 
            resources.ApplyResources(this.esT_CheckBox_IsIP, "esT_CheckBox_IsIP");
            this.esT_CheckBox_IsIP.BackColor = System.Drawing.Color.Transparent;
            this.esT_CheckBox_IsIP.Name = "esT_CheckBox_IsIP";
            this.esT_CheckBox_IsIP.UseVisualStyleBackColor = true;
            // 
            // tabPagePeriodPayment
            // 
            this.tabPagePeriodPayment.Controls.Add(this.gB_PeriodPayment);
            resources.ApplyResources(this.tabPagePeriodPayment, "tabPagePeriodPayment");
            this.tabPagePeriodPayment.Name = "tabPagePeriodPayment";
            this.tabPagePeriodPayment.UseVisualStyleBackColor = true;
            // 
            // gB_PeriodPayment
            // 
            this.gB_PeriodPayment.Controls.Add(this.splitContainer_PeriodPayment);
            resources.ApplyResources(this.gB_PeriodPayment, "gB_PeriodPayment");
            this.gB_PeriodPayment.Name = "gB_PeriodPayment";
            this.gB_PeriodPayment.TabStop = false;
            // 
            // splitContainer_PeriodPayment
            // 
            resources.ApplyResources(this.splitContainer_PeriodPayment, "splitContainer_PeriodPayment");
            this.splitContainer_PeriodPayment.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer_PeriodPayment.Name = "splitContainer_PeriodPayment";
            // 
            // splitContainer_PeriodPayment.Panel1
            // 
            this.splitContainer_PeriodPayment.Panel1.Controls.Add(this.dateTimePicker);
            // 
            // splitContainer_PeriodPayment.Panel2
            // 
            this.splitContainer_PeriodPayment.Panel2.Controls.Add(this.toolStrip2);
            // 
            // dateTimePicker
            // 
            resources.ApplyResources(this.dateTimePicker, "dateTimePicker");
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Add,
            this.toolStripButton_Change,
            this.toolStripButton_Close});
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.Name = "toolStrip2";
            // 
            // toolStripButton_Add
            // 
            this.toolStripButton_Add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_Add, "toolStripButton_Add");
            this.toolStripButton_Add.Name = "toolStripButton_Add";
            this.toolStripButton_Add.Click += new System.EventHandler(this.toolStripButton_Add_Click);
            // 
            // toolStripButton_Change
            // 
            this.toolStripButton_Change.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_Change, "toolStripButton_Change");
            this.toolStripButton_Change.Name = "toolStripButton_Change";
            this.toolStripButton_Change.Click += new System.EventHandler(this.toolStripButton_Change_Click);
            // 
            // toolStripButton_Close
            // 
            this.toolStripButton_Close.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_Close, "toolStripButton_Close");
            this.toolStripButton_Close.Name = "toolStripButton_Close";
            this.toolStripButton_Close.Click += new System.EventHandler(this.toolStripButton_Close_Click);
            // 
            // tabPageSendInvite
            // 
            this.tabPageSendInvite.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPageSendInvite, "tabPageSendInvite");
            this.tabPageSendInvite.Name = "tabPageSendInvite";
            this.tabPageSendInvite.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.textBoxX_InviteTemplate);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.textBoxX_Link);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.buttonX_CopyLink);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // textBoxX_InviteTemplate
            // 
            this.textBoxX_InviteTemplate.AcceptsReturn = true;
            this.textBoxX_InviteTemplate.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.textBoxX_InviteTemplate, "textBoxX_InviteTemplate");
            this.textBoxX_InviteTemplate.Name = "textBoxX_InviteTemplate";
            this.textBoxX_InviteTemplate.WatermarkColor = System.Drawing.Color.Gray;
            this.textBoxX_InviteTemplate.WatermarkFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // textBoxX_Link
            // 
            this.textBoxX_Link.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.textBoxX_Link, "textBoxX_Link");
            this.textBoxX_Link.Name = "textBoxX_Link";
            this.textBoxX_Link.ReadOnly = true;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // buttonX_CopyLink
            // 
            resources.ApplyResources(this.buttonX_CopyLink, "buttonX_CopyLink");
            this.buttonX_CopyLink.Name = "buttonX_CopyLink";
            this.buttonX_CopyLink.UseVisualStyleBackColor = true;
            this.buttonX_CopyLink.Click += new System.EventHandler(this.buttonX_CopyLink_Click);
            // 
            // tSB_ParamSet
            // 
            this.tSB_ParamSet.Name = "tSB_ParamSet";
            resources.ApplyResources(this.tSB_ParamSet, "tSB_ParamSet");
            // 
            // tSB_ParamDelete
            // 
            this.tSB_ParamDelete.Name = "tSB_ParamDelete";
            resources.ApplyResources(this.tSB_ParamDelete, "tSB_ParamDelete");
            // 
            // label_p1_off
            // 
            resources.ApplyResources(this.label_p1_off, "label_p1_off");
            this.label_p1_off.Name = "label_p1_off";
            // 
            // label_p1_on
            // 
            resources.ApplyResources(this.label_p1_on, "label_p1_on");
            this.label_p1_on.Name = "label_p1_on";
            // 
            // label_p2_off
            // 
            resources.ApplyResources(this.label_p2_off, "label_p2_off");
            this.label_p2_off.Name = "label_p2_off";
            // 
            // label_p2_on
            // 
            resources.ApplyResources(this.label_p2_on, "label_p2_on");
            this.label_p2_on.Name = "label_p2_on";
            // 
            // label_p4_off
            // 
            resources.ApplyResources(this.label_p4_off, "label_p4_off");
            this.label_p4_off.Name = "label_p4_off";
            // 
            // label_p4_on
            // 
            resources.ApplyResources(this.label_p4_on, "label_p4_on");
            this.label_p4_on.Name = "label_p4_on";
            // 
            // label_p5_yes
            // 
            resources.ApplyResources(this.label_p5_yes, "label_p5_yes");
            this.label_p5_yes.Name = "label_p5_yes";
            // 
            // label_p5_no
            // 
            resources.ApplyResources(this.label_p5_no, "label_p5_no");
            this.label_p5_no.Name = "label_p5_no";
            // 
            // labelId
            // 
            resources.ApplyResources(this.labelId, "labelId");
            this.labelId.Name = "labelId";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_p2_on);
            this.Controls.Add(this.label_p1_on);
            this.Controls.Add(this.label_p5_no);
            this.Controls.Add(this.label_p5_yes);
            this.Controls.Add(this.label_p4_on);
            this.Controls.Add(this.label_p4_off);
            this.Controls.Add(this.label_p2_off);
            this.Controls.Add(this.label_p1_off);
            this.Controls.Add(this.tabControl1);
            this.Name = "UC_OrganizationProperty";
            this.tabPage_Common.ResumeLayout(false);
            this.tabPage_Common.PerformLayout();
            this.gB_PhoneList.ResumeLayout(false);
            this.gB_PhoneList.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageRekvizity.ResumeLayout(false);
            this.tabPageRekvizity.PerformLayout();
            this.tabPagePeriodPayment.ResumeLayout(false);
            this.gB_PeriodPayment.ResumeLayout(false);
            this.splitContainer_PeriodPayment.Panel1.ResumeLayout(false);
            this.splitContainer_PeriodPayment.Panel2.ResumeLayout(false);
            this.splitContainer_PeriodPayment.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_PeriodPayment)).EndInit();
            this.splitContainer_PeriodPayment.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tabPageSendInvite.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
