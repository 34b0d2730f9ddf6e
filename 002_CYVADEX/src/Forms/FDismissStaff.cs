/*
 * Shows a dialog that collects a dismissal date, a dismissal type, free-text info and a with-car
 * flag for one staff member, then calls ListStaff.Dismiss and closes with OK. The constructor
 * fills the type combo with names and keeps their ids in a parallel list, so the selected index
 * maps to an id. It also suggests a date based on the staff member's acceptance date. The key
 * handlers let Enter, Up and Down move focus between controls, opening an empty drop-down list
 * first. Entering and leaving each control moves a shared border highlight.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using CYVADEX.Core;

using cyvadex.core;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

using CYVADEX.ESTControls;

namespace CYVADEX.Forms
{
	/// <summary>
	/// Summary description for FDismissStaff.
	/// </summary>
	public class FDismissStaff : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag1 holds a List&lt;string&gt; of type ids kept index-aligned with
		/// cB_StaffDismissType.Items, so item i's id is at position i.
		/// </summary>
		private EST_ObjectTag	otStaffDismissType;
		/// <summary>
		/// Staff member given to the constructor; the OK handler reads its acceptance date and
		/// passes it to Dismiss.
		/// </summary>
		private Staff			stStaff;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tB_DismissInfo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cB_StaffDismissType;
		private System.Windows.Forms.Button b_Cancel;
		private System.Windows.Forms.Button b_OK;
        private System.Windows.Forms.Label label3;
        private CheckBox cB_WithCar;
        private EST_MaskedDatePicker esT_MDP_DismissDate;

        public DateTime	DismissDate
		{
			get { return (esT_MDP_DismissDate.Value); }
		}

		public string	StaffDismissType
		{
			get
			{
				// Uses the combo's selected index to look up the id, so a selection must exist;
				// the constructor selects index 0 whenever at least one type was loaded.
				return ( ((System.Collections.Generic.List<string>)otStaffDismissType.Tag1)[cB_StaffDismissType.SelectedIndex] );
			}
		}

		public string	DismissInfo
		{
			get
			{
				return ( tB_DismissInfo.Text );
			}
		}

        public bool DismissWithCar
        {
            get 
            { 
               return (cB_WithCar.Checked); 
            }
        }

		public FDismissStaff (
			Staff _stStaff
		)
		{
			//			
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			// Get the list of tag1's from the list of possible staff dismiss types
			//
			otStaffDismissType = new EST_ObjectTag (new System.Collections.Generic.List<string>());
			//
			// Add the list of possible staff dismiss types to the combo box
			//
			foreach (_ST_StaffDismissType stStaffDismissType in _List_StaffDismissType.FindAll())
			{
				// The name and the id are added in the same iteration, which keeps both lists at
				// the same index.
				cB_StaffDismissType.Items.Add (stStaffDismissType.Name);
				((System.Collections.Generic.List<string>)otStaffDismissType.Tag1).Add (stStaffDismissType.Id);
			}
			//
			// Now select the first possible one, if we have any
			//
			if (cB_StaffDismissType.Items.Count > 0 &&
				 cB_StaffDismissType.SelectedIndex == -1)
			{
				cB_StaffDismissType.SelectedIndex = 0;
			}
			//
			// Now select the date to suggest
			//
            if (_stStaff != null)
            {
                // When there is no staff member or no acceptance date, the suggestion falls back
                // to the database clock's current date.
                if (_stStaff.AcceptDate != null)
                {
                    // If hiring is today or a later day, the suggestion is the day after hiring so
                    // the OK check can pass. For example, hiring on today's date suggests
                    // tomorrow.
                    if (_stStaff.AcceptDate.Value.Date >= Clock.DBDateTime.Date)
                    {
                        esT_MDP_DismissDate.Value = _stStaff.AcceptDate.Value.Date.AddDays(1);
                    }
                    else
                    {
                        this.esT_MDP_DismissDate.Value = Clock.DBDateTime.Date;
                    }
                }
                else
                {
                    this.esT_MDP_DismissDate.Value = Clock.DBDateTime.Date;
                }
            }
            else
            {
                this.esT_MDP_DismissDate.Value = Clock.DBDateTime.Date;
            }

		   stStaff = _stStaff; //save staff
		   // The with-car box is usable, and pre-checked, only when the staff member has at least
		   // one car.
		   this.cB_WithCar.Enabled = stStaff.listCar.Count > 0;
         this.cB_WithCar.Checked = this.cB_WithCar.Enabled;
         
         //Set handler onEnter and onLeave
         foreach (Control _cl in this.Controls)
         {
            // Only direct children in this.Controls get the Enter and Leave hooks; controls nested
            // inside them do not.
            _cl.Enter += new EventHandler(_onEnter);
         }
         foreach (Control _cl in this.Controls)
         {
            _cl.Leave += new EventHandler(_onLeave);
         }
		}

		private void b_OK_Click(object sender, System.EventArgs e)
		{
            if (this.stStaff != null)
            {
                if (this.stStaff.AcceptDate != null)
                {
                    // Rejects a dismissal date on or before the hiring date, so dismissing on the
                    // hiring day itself is also refused. The date picker then regains focus.
                    if (this.stStaff.AcceptDate.Value.Date >= this.esT_MDP_DismissDate.Value.Date)
                    {
                        MessageBox.Show("Запрещено увольнять сотрудника датой, меньшей даты его найма");
                        this.esT_MDP_DismissDate.Focus();
                        return;
                    }
                }
            }

		    // Info text is required only for type ids "2" and "3"; otherwise it may stay empty.
		    // When it is missing, focus moves to the text box without a message.
		    if (this.DismissInfo.Length == 0)
		       if ("2" == this.StaffDismissType || "3" == this.StaffDismissType)
		       {
                  this.tB_DismissInfo.Focus ();
                  return;
		       }

			// DialogResult is set only after Dismiss returns, so the form closes with OK only once
			// the dismissal has been recorded.
			ListStaff.Dismiss (this.stStaff, this.DismissDate, this.StaffDismissType, this.DismissInfo, this.DismissWithCar);

			this.DialogResult = DialogResult.OK;
		}

        /// <summary>
        /// Ctrl combinations are ignored, and Shift reverses the direction. The first attempt does
        /// not wrap. Then, while the active control's name is unchanged, up to 10 more attempts are
        /// made with wrapping.
        /// </summary>
        private void SelectNextControl(object sender, KeyEventArgs e)
        {
            if (e.Control)
                return;

            Control _cl = this.ActiveControl;
            bool isLook = ((Control)sender).SelectNextControl(this.ActiveControl, !e.Shift, true, true, false);
            for (int i = 0; ((isLook) && (_cl.Name == this.ActiveControl.Name) && i < 10); i++)
            {
                isLook = ((System.Windows.Forms.Control)sender).SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
        }

        private void FDismissStaff_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && this.ActiveControl.GetType() != typeof(Button))
            {
                // A closed combo with more than one item and no selection or empty text opens its
                // list instead of moving focus.
                if (this.ActiveControl.GetType() == typeof(ComboBox) && !((ComboBox)this.ActiveControl).DroppedDown && ((ComboBox)this.ActiveControl).Items.Count > 1 && (((ComboBox)this.ActiveControl).SelectedIndex == -1 || this.ActiveControl.Text.Length == 0))
                {
                    ((ComboBox)this.ActiveControl).DroppedDown = true;
                    e.Handled = true;
                    return;
                }
                if (this.ActiveControl.GetType() == typeof(BralaFen) && !((BralaFen)this.ActiveControl).DroppedDown && ((BralaFen)this.ActiveControl).Items.Count > 1  &&(((BralaFen)this.ActiveControl).SelectedIndex == -1 || ((BralaFen)this.ActiveControl).Text.Length == 0))
                {
                    ((BralaFen)this.ActiveControl).DroppedDown = true;
                    e.Handled = true;
                    return; 
                }
                // Handled stays false for BralaFen and the date picker so they still receive the
                // Enter key themselves.
                if ((this.ActiveControl.GetType() != typeof(BralaFen)) && (this.ActiveControl.GetType() != typeof(EST_MaskedDatePicker)))
                    e.Handled = true;
                SelectNextControl(sender, e);
            }
        }

        private void FDismissStaff_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    // Up and Down are left to an open drop-down list or to Alt combinations.
                    // Otherwise they move focus by passing a built Return (or Shift+Return for Up)
                    // to SelectNextControl.
                    if (((this.ActiveControl.GetType() == typeof(ComboBox) && ((ComboBox)this.ActiveControl).DroppedDown)
                     || (this.ActiveControl.GetType() == typeof(BralaFen) && ((BralaFen)this.ActiveControl).DroppedDown)
                     || e.Alt))
                        break;
                    e.Handled = true;
                    SelectNextControl(sender, new KeyEventArgs(Keys.Return));
                    break;
                case Keys.Up:
                    if (((this.ActiveControl.GetType() == typeof(ComboBox) && ((ComboBox)this.ActiveControl).DroppedDown)
                     || (this.ActiveControl.GetType() == typeof(BralaFen) && ((BralaFen)this.ActiveControl).DroppedDown)
                     || e.Alt))
                        break;
                    e.Handled = true;
                    SelectNextControl(sender, new KeyEventArgs(Keys.Return | Keys.Shift));
                    break;
                case Keys.Escape:
                    break;
                case Keys.Return:
                    // Return is swallowed on KeyDown; the focus move for Enter happens in the
                    // KeyUp handler.
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }

       private void _onEnter (object sender, EventArgs e)
       {
          // Puts the shared border highlight on the control that received focus, then runs the
          // shared selection helper on it.
          CYVADEX.App._T_BorderPanel.setBorderPanel (sender);
          CYVADEX.App._T_Options.UniversalSelect (this, sender, 0, 0);
       }

       private void _onLeave (object sender, EventArgs e)
       {
          // Clears the shared border highlight when a control loses focus.
          CYVADEX.App._T_BorderPanel.setBorderPanel (null);
       }

        private void FDismissStaff_Shown(object sender, EventArgs e)
        {
            // Starts the user on the dismissal type by focusing the combo and opening its list.
            cB_StaffDismissType.Focus();
            cB_StaffDismissType.DroppedDown = true;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDismissStaff));
            this.label1 = new System.Windows.Forms.Label();
            this.tB_DismissInfo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cB_StaffDismissType = new System.Windows.Forms.ComboBox();
            this.b_Cancel = new System.Windows.Forms.Button();
            this.b_OK = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cB_WithCar = new System.Windows.Forms.CheckBox();
            this.esT_MDP_DismissDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tB_DismissInfo
            // 
            resources.ApplyResources(this.tB_DismissInfo, "tB_DismissInfo");
            this.tB_DismissInfo.Name = "tB_DismissInfo";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cB_StaffDismissType
            // 
            resources.ApplyResources(this.cB_StaffDismissType, "cB_StaffDismissType");
            this.cB_StaffDismissType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_StaffDismissType.FormattingEnabled = true;
            this.cB_StaffDismissType.Name = "cB_StaffDismissType";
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
            // cB_WithCar
            // 
            resources.ApplyResources(this.cB_WithCar, "cB_WithCar");
            this.cB_WithCar.Name = "cB_WithCar";
            this.cB_WithCar.UseVisualStyleBackColor = true;
            // 
            // esT_MDP_DismissDate
            // 
            this.esT_MDP_DismissDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.esT_MDP_DismissDate, "esT_MDP_DismissDate");
            this.esT_MDP_DismissDate.MaxTextCount = 32767;
            this.esT_MDP_DismissDate.Name = "esT_MDP_DismissDate";
            this.esT_MDP_DismissDate.SelectionStart = 0;
            this.esT_MDP_DismissDate.Value = new System.DateTime(0L);
            // 
            // FDismissStaff
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.esT_MDP_DismissDate);
            this.Controls.Add(this.cB_WithCar);
            this.Controls.Add(this.b_OK);
            this.Controls.Add(this.b_Cancel);
            this.Controls.Add(this.cB_StaffDismissType);
            this.Controls.Add(this.tB_DismissInfo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FDismissStaff";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.FDismissStaff_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FDismissStaff_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FDismissStaff_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
