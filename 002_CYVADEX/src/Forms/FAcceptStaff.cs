/*
 * A dialog that records the acceptance of a staff member on a chosen date and, for drivers, with
 * an office and a free callsign. The constructor sets the date to today from Clock.DBDateTime. For
 * drivers it lists the non-call offices of the staff's organization; for anyone else it hides the
 * office and callsign rows. Choosing an office rebuilds the callsign list. OK checks the driver
 * fields, calls ListStaff.Accept and sets DialogResult to OK, or shows an error and stays open.
 * Up, Down and Enter move focus between controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CYVADEX.CYVADEXControls;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.ESTControls;

namespace CYVADEX.Forms
{
	/// <summary>
	/// Summary description for FAcceptStaff.
	/// </summary>
	public class FAcceptStaff : System.Windows.Forms.Form
	{
		/// <summary>
		/// The staff being accepted; when null, the form behaves as for a non-driver and passes
		/// null to ListStaff.Accept.
		/// </summary>
		private cyvadex.core.Data.Staff stStaff;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button b_Cancel;
		private System.Windows.Forms.Button b_OK;
		private System.Windows.Forms.Label label3;
		private CYVADEX.ESTControls.EST_MaskedDatePicker cyvaDex_MDP_AcceptDate;
		private System.Windows.Forms.ComboBox cB_1Office;
		private System.Windows.Forms.Label label_Office;
		private System.Windows.Forms.ComboBox cB_2Callsign;
		private System.Windows.Forms.Label label_CallsignName;
		public DateTime AcceptDate { get { return cyvaDex_MDP_AcceptDate.Value; } }
		public FAcceptStaff(cyvadex.core.Data.Staff _stStaff)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			cyvaDex_MDP_AcceptDate.Value = Clock.DBDateTime.Date;
			stStaff = _stStaff;
			// Only direct children of the form get these handlers, and every control is added
			// directly to the form.
			foreach (Control c in Controls)
				c.Enter += new EventHandler(_onEnter);
			foreach (Control c in Controls)
				c.Leave += new EventHandler(_onLeave);
			if (stStaff != null && stStaff.IsDriver)
			{
				cB_1Office.Items.Clear();
				foreach (Office oOffice in ListOffice.Get())
				{
					if (!oOffice.IsCallOffice && oOffice.OrganizationId == stStaff.OrganizationId)
						cB_1Office.Items.Add(oOffice);
				}
				// The handler is attached after the list is filled, so the callsign list stays
				// empty until an office is chosen.
				cB_1Office.SelectedIndexChanged += new EventHandler(cB_1Office_SelectedIndexChanged);
			}
			else
			{
				cB_1Office.Visible = false;
				cB_2Callsign.Visible = false;
				label_Office.Visible = false;
				label_CallsignName.Visible = false;
				// Takes back the height of the two hidden rows.
				Height = Height - 55;
			}
		}
		#region Properties
		/// <summary>
		/// Empty when no office is chosen; b_OK_Click treats length zero as missing, and
		/// non-drivers pass this empty id to Accept.
		/// </summary>
		private String OfficeId { get { return cB_1Office.SelectedItem != null ? ((Office)cB_1Office.SelectedItem).Id : ""; } }
		private String CallsignName { get { return cB_2Callsign.Text; } }
		#endregion
		#region Events
		private void cB_1Office_SelectedIndexChanged(object sender, EventArgs e)
		{
			cB_2Callsign.Items.Clear();
			if (cB_1Office.SelectedItem != null)
			{
				Office oOffice = (Office)cB_1Office.SelectedItem;
				// Candidate callsigns are the strings "1" through "999".
				for (int ii = 1; ii < 1000; ii++)
					cB_2Callsign.Items.Add(ii.ToString());
				// The loop's stStaff is a local that hides the field. Removal matches
				// prpCallsignName by string equality, so a callsign outside 1–999 removes nothing.
				foreach (Staff stStaff in ListStaff.FindAll())
					if (!stStaff.IsDismissed && stStaff.IsDriver && stStaff.OfficeId == oOffice.Id)
						cB_2Callsign.Items.Remove(stStaff.prpCallsignName);
				// The list is empty only if all 999 are taken; clearing the text then makes
				// CallsignName empty, so OK refuses to save.
				if (cB_2Callsign.Items.Count > 0)
					cB_2Callsign.SelectedIndex = 0;
				else
				{
					cB_2Callsign.SelectedItem = null;
					cB_2Callsign.Text = "";
				}
			}
		}
		private void b_OK_Click(object sender, EventArgs e)
		{
			if (stStaff != null && stStaff.IsDriver)
			{
				// Opening the drop-down points the user at the missing field; nothing is saved.
				if (OfficeId.Length == 0)
				{
					cB_1Office.Focus();
					cB_1Office.DroppedDown = true;
					return;
				}
				if (CallsignName.Length == 0)
				{
					cB_2Callsign.Focus();
					cB_2Callsign.DroppedDown = true;
					return;
				}
			}
			try
			{
				// An InternalException shows its text through Global.get_OracleErrorText, and any
				// other exception shows its Message; DialogResult is set only on success.
				ListStaff.Accept(stStaff, AcceptDate, OfficeId, CallsignName);
				this.DialogResult = DialogResult.OK;
			}
			catch (InternalException ex)
			{
				MessageBox.Show(LocalizationStrings.CommonStrings.ACCEPT_STAFF_ERROR + "\n" + Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.ACCEPT_STAFF, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(LocalizationStrings.CommonStrings.ACCEPT_STAFF_ERROR + "\n" + ex.Message, LocalizationStrings.CommonStrings.ACCEPT_STAFF, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
		#region Раширенные клавиши
		/// <summary>
		/// Moves focus forward, or backward when Shift is held; Ctrl suppresses it. The first call
		/// does not wrap. While a call succeeds but the active control keeps the same Name, it
		/// retries with wrapping, at most 10 times.
		/// </summary>
		void SelectNextControl(object sender, KeyEventArgs e)
		{
			if (!e.Control)
			{
				Control cOld = ActiveControl;
				bool get = ((Control)sender).SelectNextControl(ActiveControl, !e.Shift, true, true, false);
				int iBrake = 0;
				while (get == true && cOld.Name == ActiveControl.Name && iBrake < 10)
				{
					get = ((Control)sender).SelectNextControl(ActiveControl, !e.Shift, true, true, true);
					iBrake++;
				}
			}
		}
		private void FAcceptStaff_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Up:
					// Up moves focus back unless an open drop-down or Alt should receive the key.
					if (!((ActiveControl.GetType() == typeof(ComboBox) && ((ComboBox)ActiveControl).DroppedDown) ||
						(ActiveControl.GetType() == typeof(BralaFen) && ((BralaFen)ActiveControl).DroppedDown) ||
						e.Alt))
					{
						e.Handled = true;
						SelectNextControl(sender, new KeyEventArgs(Keys.Shift | Keys.Enter));
					}
					break;
				case Keys.Down:
					if (!((ActiveControl.GetType() == typeof(ComboBox) && ((ComboBox)ActiveControl).DroppedDown) ||
						(ActiveControl.GetType() == typeof(BralaFen) && ((BralaFen)ActiveControl).DroppedDown) ||
						e.Alt))
					{
						e.Handled = true;
						SelectNextControl(sender, new KeyEventArgs(Keys.Enter));
					}
					break;
				case Keys.Enter:
					// On a button, Enter is left to the button itself.
					if (ActiveControl.GetType() != typeof(Button))
					{
						// Enter on a closed combo with more than one item and no selection or
						// empty text opens the list instead of moving on.
						if (ActiveControl.GetType() == typeof(ComboBox) &&
							!((ComboBox)ActiveControl).DroppedDown &&
							((ComboBox)ActiveControl).Items.Count > 1 &&
							(((ComboBox)ActiveControl).SelectedIndex == -1 ||
							ActiveControl.Text.Length == 0))
						{
							((ComboBox)ActiveControl).DroppedDown = true;
							e.Handled = true;
							break;
						}
						if (ActiveControl.GetType() == typeof(BralaFen) &&
							!((BralaFen)ActiveControl).DroppedDown &&
							((BralaFen)ActiveControl).Items.Count > 1 &&
							(((BralaFen)ActiveControl).SelectedIndex == -1 ||
							((BralaFen)ActiveControl).Text.Length == 0))
						{
							((BralaFen)ActiveControl).DroppedDown = true;
							e.Handled = true;
							break;
						}
						if (ActiveControl.GetType() != typeof(BralaFen) && ActiveControl.GetType() != typeof(EST_MaskedDatePicker))
							e.Handled = true;
						// Otherwise Enter acts like Tab; passing the original e lets Shift+Enter
						// move backward.
						SelectNextControl(sender, e);
						e.Handled = true;
					}
					break;
			}
		}
		private void _onEnter(object sender, EventArgs e)
		{
			// Highlights the entered control; _onLeave clears the highlight with null.
			App._T_BorderPanel.setBorderPanel(sender);
			App._T_Options.UniversalSelect(this, sender, 0, 0);
		}
		private void _onLeave(object sender, EventArgs e)
		{
			App._T_BorderPanel.setBorderPanel(null);
		}
		#endregion
		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FAcceptStaff));
			this.b_Cancel = new System.Windows.Forms.Button();
			this.b_OK = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.cB_1Office = new System.Windows.Forms.ComboBox();
			this.label_Office = new System.Windows.Forms.Label();
			this.cB_2Callsign = new System.Windows.Forms.ComboBox();
			this.label_CallsignName = new System.Windows.Forms.Label();
			this.cyvaDex_MDP_AcceptDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
			this.SuspendLayout();
            // 
            // b_Cancel
            // 
            resources.ApplyResources(this.b_Cancel, "b_Cancel");
            this.b_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_Cancel.Name = "b_Cancel";
            this.b_Cancel.UseVisualStyleBackColor = true;
            // 
            // b_OK
            // 
            resources.ApplyResources(this.b_OK, "b_OK");
            this.b_OK.Name = "b_OK";
            this.b_OK.UseVisualStyleBackColor = true;
            this.b_OK.Click += new System.EventHandler(this.b_OK_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cB_1Office
            // 
            resources.ApplyResources(this.cB_1Office, "cB_1Office");
            this.cB_1Office.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cB_1Office.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_1Office.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_1Office.FormattingEnabled = true;
            this.cB_1Office.Name = "cB_1Office";
            // 
            // label_Office
            // 
            resources.ApplyResources(this.label_Office, "label_Office");
            this.label_Office.Name = "label_Office";
            // 
            // cB_2Callsign
            // 
            resources.ApplyResources(this.cB_2Callsign, "cB_2Callsign");
            this.cB_2Callsign.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cB_2Callsign.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_2Callsign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_2Callsign.FormattingEnabled = true;
            this.cB_2Callsign.Name = "cB_2Callsign";
            // 
            // label_CallsignName
            // 
            resources.ApplyResources(this.label_CallsignName, "label_CallsignName");
            this.label_CallsignName.Name = "label_CallsignName";
            // 
            // cyvaDex_MDP_AcceptDate
            // 
            resources.ApplyResources(this.cyvaDex_MDP_AcceptDate, "cyvaDex_MDP_AcceptDate");
            this.cyvaDex_MDP_AcceptDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.cyvaDex_MDP_AcceptDate.MaxTextCount = 32767;
            this.cyvaDex_MDP_AcceptDate.Name = "cyvaDex_MDP_AcceptDate";
            this.cyvaDex_MDP_AcceptDate.SelectionStart = 0;
            this.cyvaDex_MDP_AcceptDate.Value = new System.DateTime(((long)(0)));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_Cancel;
            this.Controls.Add(this.cB_2Callsign);
            this.Controls.Add(this.label_CallsignName);
            this.Controls.Add(this.cB_1Office);
            this.Controls.Add(this.cyvaDex_MDP_AcceptDate);
            this.Controls.Add(this.label_Office);
            this.Controls.Add(this.b_OK);
            this.Controls.Add(this.b_Cancel);
            this.Controls.Add(this.label3);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FAcceptStaff";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FAcceptStaff_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
