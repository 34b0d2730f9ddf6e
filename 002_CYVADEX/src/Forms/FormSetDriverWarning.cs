/*
 * Shows a modal confirmation before a driver whose shift has a status is assigned to an order, and
 * lets the operator call that driver first. The constructor builds the controls, then Init fills
 * the message and shows one button per non-empty phone number, packed left to right. Yes and No
 * close the dialog with DialogResult.Yes or No, and Escape closes it with Cancel. Clicking a phone
 * button turns its shown text back into stored form, works out a dialing prefix, dials through the
 * global phone line and closes with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CYVADEX;

using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace CYVADEX.Forms
{
	public class FormSetDriverWarning : Form
	{
		#region Variables
		private readonly Staff stStaff;
		private IContainer components;
		private Button button_PhoneMobile;
		private Button button_PhoneHome;
		private Button button_PhoneMobileAltenative;
		private Button button_Yes;
		private Button button_No;
		private ToolTip toolTip1;
		private Label label1;
		#endregion Variables

		#region Constructor
		public FormSetDriverWarning(Staff _stStaff)
		{
			InitializeComponent();
			this.stStaff = _stStaff;
			this.Init();
		}

		/// <summary>
		/// Starts with every phone button hidden and an empty message, so a null staff or one with
		/// an empty Id shows only Yes and No.
		/// </summary>
		private void Init()
		{
			label1.Text = "";

			this.button_PhoneMobile.Visible = false;
			this.button_PhoneMobileAltenative.Visible = false;
			this.button_PhoneHome.Visible = false;

			if (this.stStaff != null && this.stStaff.Id.Length > 0)
			{
				// Running x position for the next shown button. Each shown button advances it by
				// its width plus a 6 px gap. For example, a mobile text longer than 9 characters
				// gets width 135, so the next button starts at 12 + 135 + 6 = 153.
				int left = 12;
				if (!string.IsNullOrEmpty(this.stStaff.PhoneMobile))
				{
					this.button_PhoneMobile.Text = cyvadex.core.Storages.ListPhoneNumberPattern.convert_DBToPattern(this.stStaff.PhoneMobile, this.stStaff.Organization == null ? "" : this.stStaff.Organization.CityId, this.stStaff.Organization);
					this.button_PhoneMobile.Width = (this.button_PhoneMobile.Text.Length > 9) ? 135 : 97;
					this.button_PhoneMobile.Left = left;
					this.button_PhoneMobile.Visible = true;
					this.button_PhoneMobile.Tag = this.stStaff;
					this.toolTip1.SetToolTip(this.button_PhoneMobile, this.button_PhoneMobile.Text);
					left += this.button_PhoneMobile.Width + 6;
				}
				else
				{
					this.button_PhoneMobile.Visible = false;
					this.button_PhoneMobile.Tag = null;
				}

				if (!string.IsNullOrEmpty(this.stStaff.PhoneMobileAlternative))
				{
					this.button_PhoneMobileAltenative.Text = cyvadex.core.Storages.ListPhoneNumberPattern.convert_DBToPattern(this.stStaff.PhoneMobileAlternative, this.stStaff.Organization == null ? "" : this.stStaff.Organization.CityId, this.stStaff.Organization);
					this.button_PhoneMobileAltenative.Width = (this.button_PhoneMobileAltenative.Text.Length > 9) ? 135 : 97;
					this.button_PhoneMobileAltenative.Left = left;
					this.button_PhoneMobileAltenative.Visible = true;
					this.button_PhoneMobileAltenative.Tag = this.stStaff;
					this.toolTip1.SetToolTip(this.button_PhoneMobileAltenative, this.button_PhoneMobileAltenative.Text);
					left += this.button_PhoneMobileAltenative.Width + 6;
				}
				else
				{
					this.button_PhoneMobileAltenative.Visible = false;
					this.button_PhoneMobileAltenative.Tag = null;
				}

				// Home is placed last, so left is not advanced after it.
				if (!string.IsNullOrEmpty(this.stStaff.PhoneHome))
				{
					this.button_PhoneHome.Text = cyvadex.core.Storages.ListPhoneNumberPattern.convert_DBToPattern(this.stStaff.PhoneHome, this.stStaff.Organization == null ? "" : this.stStaff.Organization.CityId, this.stStaff.Organization);
					this.button_PhoneHome.Width = (this.button_PhoneHome.Text.Length > 9) ? 135 : 97;
					this.button_PhoneHome.Left = left;
					this.button_PhoneHome.Visible = true;
					this.button_PhoneHome.Tag = this.stStaff;
					this.toolTip1.SetToolTip(this.button_PhoneHome, this.button_PhoneHome.Text);
				}
				else
				{
					this.button_PhoneHome.Visible = false;
					this.button_PhoneHome.Tag = null;
				}

				// The warning text is set only when the shift has a status with a non-empty
				// description. Otherwise the label stays empty.
				cyvadex.core.Data.DriverShift dShift = this.stStaff.DriverShift;
				if (dShift != null && dShift.DriverStatus != null)
				{
					string s = dShift.DriverStatus.Description;
					if (!string.IsNullOrEmpty(s))
					{
						// Argument order differs from placeholder order: {1} is the callsign, {0}
						// the full name, {2} the status description.
						label1.Text = string.Format("У водителя {1} ({0}) установлен статус '{2}'.\r\nВы уверены, что хотите назначить его на заказ?", stStaff.prpFullName, stStaff.prpCallsignNameFull, s);
					}
				}
			}
		}
		#endregion Constructor

		#region Events
		private void FormSetDriverWarning_KeyUp(object sender, KeyEventArgs e)
		{
			// Masking with Keys.KeyCode drops modifier bits, so Escape with Shift or Ctrl held
			// also cancels. KeyPreview lets the form see the key before the focused button does.
			if ((e.KeyCode & Keys.KeyCode) == Keys.Escape)
			{
				this.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// Handles all three phone buttons and reads the number from the clicked button's Text, not
		/// from the staff record.
		/// </summary>
		private void button_Phone_Click(object sender, EventArgs e)
		{
			if (sender != null && sender.GetType() == typeof(System.Windows.Forms.Button))
			{
				string phonePref = "";
				string phoneDBFormat = "";
				string phoneOrgId = "";
				if (this.stStaff != null && this.stStaff.Organization != null)
				{
					// The staff's own organization is used for dialing only when it is supervised.
					// Otherwise the current office's organization is used instead.
					if(cyvadex.core.Storages.ListOrganization.IsSupervised(this.stStaff.OrganizationId))
					{
						phoneOrgId = this.stStaff.OrganizationId;
					}


					if (this.stStaff.Organization.City != null)
					{
						phoneDBFormat = this.stStaff.Organization.City.Id;
					}
				}
				
				if(phoneOrgId.Length == 0)
				{
					phoneOrgId = cyvadex.core.Storages.ListOffice.CurrentOffice.OrganizationId;
				}


				// phonePref is still empty here, so the prefix always comes first from the
				// allowable organization for phoneOrgId.
				if (phonePref.Length == 0)
				{
					cyvadex.core.Data.AllowableOrganization ao = cyvadex.core.Storages.ListOrganization.GetAllowableOrganization(phoneOrgId);
					if (ao != null)
					{
						phonePref = ao.DriverPhonePrefix;
					}
				}

				// Falls back to the current office's prefix when the chosen organization gave
				// none, unless that organization already was the office's.
				if (string.IsNullOrEmpty(phonePref) && phoneOrgId != cyvadex.core.Storages.ListOffice.CurrentOffice.OrganizationId)
				{
					cyvadex.core.Data.AllowableOrganization ao = cyvadex.core.Storages.ListOrganization.GetAllowableOrganization(cyvadex.core.Storages.ListOffice.CurrentOffice.OrganizationId);
					if (ao != null)
					{
						phonePref = ao.DriverPhonePrefix;
					}
				}

				cyvadex.core.Data.PhoneNumberPattern pp;
				string converted = cyvadex.core.Storages.ListPhoneNumberPattern.convert_PatternToDB((sender as System.Windows.Forms.Button).Text, phoneDBFormat, cyvadex.core.Storages.ListOrganization.Get().Find(phoneOrgId), out pp);
				// Dialing happens only when the text matches a pattern of cell type. Otherwise the
				// click does nothing and the dialog stays open.
				if (pp != null && (pp.PhoneType == cyvadex.core.Enums.EnumPhoneType.Cell || pp.PhoneType == cyvadex.core.Enums.EnumPhoneType.Cell))
				{
					// The phone line control is focused only when this form sits inside the main
					// window.
					if (this.TopLevelControl != null && this.TopLevelControl.GetType() == typeof(FMain))
					{
						CYVADEX.App._T_GLOBAL.ucPhoneLine.Focus();
					}
					CYVADEX.App._T_GLOBAL.ucPhoneLine.action_MakeCall(converted, phonePref);
					// Closing with Cancel rather than Yes means that calling the driver does not
					// confirm the assignment.
					this.DialogResult = DialogResult.Cancel;
				}
			}
		}
		#endregion Events

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Dispose

		#region Component Designer generated code
		/// <summary>
		/// The sample numbers and positions set here are placeholders that Init overwrites or
		/// hides.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.button_PhoneMobile = new System.Windows.Forms.Button();
			this.button_PhoneHome = new System.Windows.Forms.Button();
			this.button_PhoneMobileAltenative = new System.Windows.Forms.Button();
			this.button_Yes = new System.Windows.Forms.Button();
			this.button_No = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// button_PhoneMobile
			// 
			this.button_PhoneMobile.Image = CYVADEX.Properties.Resources.order_status_call_driver_arrive;
			this.button_PhoneMobile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_PhoneMobile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button_PhoneMobile.Location = new System.Drawing.Point(12, 67);
			this.button_PhoneMobile.Name = "button_PhoneMobile";
			this.button_PhoneMobile.Size = new System.Drawing.Size(135, 28);
			this.button_PhoneMobile.TabIndex = 18;
			this.button_PhoneMobile.Text = "+7 (900) 000-00-00";
			this.button_PhoneMobile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_PhoneMobile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.button_PhoneMobile.UseVisualStyleBackColor = true;
			this.button_PhoneMobile.Click += new System.EventHandler(this.button_Phone_Click);
			// 
			// button_PhoneHome
			// 
			this.button_PhoneHome.Image = CYVADEX.Properties.Resources.order_status_call_driver_arrive;
			this.button_PhoneHome.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_PhoneHome.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button_PhoneHome.Location = new System.Drawing.Point(294, 67);
			this.button_PhoneHome.Name = "button_PhoneHome";
			this.button_PhoneHome.Size = new System.Drawing.Size(135, 28);
			this.button_PhoneHome.TabIndex = 19;
			this.button_PhoneHome.Text = "000-00-00";
			this.button_PhoneHome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_PhoneHome.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.button_PhoneHome.UseVisualStyleBackColor = true;
			this.button_PhoneHome.Click += new System.EventHandler(this.button_Phone_Click);
			// 
			// button_PhoneMobileAltenative
			// 
			this.button_PhoneMobileAltenative.Image = CYVADEX.Properties.Resources.order_status_call_driver_arrive;
			this.button_PhoneMobileAltenative.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_PhoneMobileAltenative.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button_PhoneMobileAltenative.Location = new System.Drawing.Point(153, 67);
			this.button_PhoneMobileAltenative.Name = "button_PhoneMobileAltenative";
			this.button_PhoneMobileAltenative.Size = new System.Drawing.Size(135, 28);
			this.button_PhoneMobileAltenative.TabIndex = 20;
			this.button_PhoneMobileAltenative.Text = "8 (900) 000-00-00";
			this.button_PhoneMobileAltenative.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_PhoneMobileAltenative.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.button_PhoneMobileAltenative.UseVisualStyleBackColor = true;
			this.button_PhoneMobileAltenative.Click += new System.EventHandler(this.button_Phone_Click);
			// 
			// button_Yes
			// 
			this.button_Yes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.button_Yes.Location = new System.Drawing.Point(273, 101);
			this.button_Yes.Name = "button_Yes";
			this.button_Yes.Size = new System.Drawing.Size(75, 23);
			this.button_Yes.TabIndex = 21;
			this.button_Yes.Text = "Да";
			this.button_Yes.UseVisualStyleBackColor = true;
			// 
			// button_No
			// 
			this.button_No.DialogResult = System.Windows.Forms.DialogResult.No;
			this.button_No.Location = new System.Drawing.Point(354, 101);
			this.button_No.Name = "button_No";
			this.button_No.Size = new System.Drawing.Size(75, 23);
			this.button_No.TabIndex = 22;
			this.button_No.Text = "Нет";
			this.button_No.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(417, 55);
			this.label1.TabIndex = 23;
			this.label1.Text = "label1";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FormSetDriverWarning
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(441, 136);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_No);
			this.Controls.Add(this.button_Yes);
			this.Controls.Add(this.button_PhoneMobile);
			this.Controls.Add(this.button_PhoneHome);
			this.Controls.Add(this.button_PhoneMobileAltenative);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSetDriverWarning";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Назначение водителя";
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormSetDriverWarning_KeyUp);
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
	}
}
