/*
 * Shows a dialog that asks for a reason type and a description when a driver is removed from an
 * order. The one-callsign constructor hides type id "5". The two-callsign constructor lists all
 * types, retitles the form and shows the second label. On a valid OK, the chosen id and the text
 * are copied into public fields for the caller to read. When the form is shown, the first type
 * with id "3" is preselected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using cyvadex.core.Data;
using cyvadex.core.Storages;

using LocalizationStrings;

namespace CYVADEX.Forms
{
	/// <summary>
	/// Summary description for FOrderUnsetDriver.
	/// </summary>
	public class FOrderUnsetDriver : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tB_UnsetDriverDescription;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cB_UnsetDriverType;
		private System.Windows.Forms.Button b_Cancel;
		private System.Windows.Forms.Button b_OK;
        private Label l_Text1;
        private Label l_Text2;

        /// <summary>
        /// Both fields stay empty unless OK passes validation, so callers should read them only
        /// after DialogResult.OK.
        /// </summary>
        public string sDescription = "";
        public string sUnsetDriverType = "";

        public FOrderUnsetDriver (string _sCallsignName)
		{
			//			
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The label's resource text acts as a format string, and the callsign fills its {0}
            // placeholder.
            l_Text1.Text = String.Format(l_Text1.Text, _sCallsignName);
            
            foreach (var objUnsetDriverType in _List_UnsetDriverType.FindAll ())
            {
               var stUnsetDriverType = (_ST_UnsetDriverType) objUnsetDriverType;

               // Type id "5" is left out only in this constructor; the two-callsign variant lists
               // every type.
               if (stUnsetDriverType.Id != "5")
               {
                  this.cB_UnsetDriverType.Items.Add (stUnsetDriverType);
               }
            }
		}

        public FOrderUnsetDriver(string _sCallsignNameUnset, string _sCallsignNameSet)
        {
            //			
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Text = DBActionAndStatus.DB_ACTION_ORDER_RESET_DRIVER;
            // The second label is shown only in this variant and names the callsign being set.
            l_Text2.Visible = true;
            l_Text1.Text = String.Format(l_Text1.Text, _sCallsignNameUnset);
            l_Text2.Text = String.Format(l_Text2.Text, _sCallsignNameSet);

            foreach (var objUnsetDriverType in _List_UnsetDriverType.FindAll())
            {
                var stUnsetDriverType = (_ST_UnsetDriverType)objUnsetDriverType;
                this.cB_UnsetDriverType.Items.Add(stUnsetDriverType);
            }
        }

        private void b_OK_Click(object sender, EventArgs e)
        {
            if (this.cB_UnsetDriverType.SelectedItem == null)
            {
                this.cB_UnsetDriverType.Focus();
                this.cB_UnsetDriverType.DroppedDown = true;
                return;
            }
            // Type "3" needs at least 3 characters after trimming. For example, "ab " trims to 2
            // characters and is rejected with a message.
            if (this.tB_UnsetDriverDescription.Text.Trim().Length < 3 && ((_ST_UnsetDriverType)this.cB_UnsetDriverType.SelectedItem).Id == "3")
            {
                MessageBox.Show(CommonStrings.UNSET_DRIVER_DESCRIPTION_REQUIRED);
                this.tB_UnsetDriverDescription.Focus();
                return;
            }
            // The description is stored as typed, without the trim used in the check.
            this.sUnsetDriverType = ((_ST_UnsetDriverType)this.cB_UnsetDriverType.SelectedItem).Id;
            this.sDescription = this.tB_UnsetDriverDescription.Text;

            this.DialogResult = DialogResult.OK;
        }

        private void FOrderUnsetDriver_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && this.ActiveControl.GetType() != typeof(Button))
            {
                // Enter in the description submits through the OK handler. Elsewhere it moves
                // focus forward, or backward with Shift, wrapping around. Handled stops the key
                // from reaching the control.
                if (this.ActiveControl == this.tB_UnsetDriverDescription)
                {
                    this.b_OK_Click(sender, e);
                }
                else
                {
                    this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
                }
                e.Handled = true;
            }
        }
        private void FOrderUnsetDriver_Shown(object sender, EventArgs e)
        {
            // If no item has id "3", nothing is selected, and OK will then open the list instead
            // of closing.
            for (int index = 0; index < this.cB_UnsetDriverType.Items.Count; index++)
            {
                if (((_ST_UnsetDriverType)this.cB_UnsetDriverType.Items[index]).Id == "3")
                {
                    this.cB_UnsetDriverType.SelectedIndex = index;
                    break;
                }
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOrderUnsetDriver));
            this.label1 = new System.Windows.Forms.Label();
            this.tB_UnsetDriverDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cB_UnsetDriverType = new System.Windows.Forms.ComboBox();
            this.b_Cancel = new System.Windows.Forms.Button();
            this.b_OK = new System.Windows.Forms.Button();
            this.l_Text1 = new System.Windows.Forms.Label();
            this.l_Text2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tB_UnsetDriverDescription
            // 
            resources.ApplyResources(this.tB_UnsetDriverDescription, "tB_UnsetDriverDescription");
            this.tB_UnsetDriverDescription.Name = "tB_UnsetDriverDescription";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cB_UnsetDriverType
            // 
            resources.ApplyResources(this.cB_UnsetDriverType, "cB_UnsetDriverType");
            this.cB_UnsetDriverType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_UnsetDriverType.FormattingEnabled = true;
            this.cB_UnsetDriverType.Name = "cB_UnsetDriverType";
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
            // l_Text1
            // 
            resources.ApplyResources(this.l_Text1, "l_Text1");
            this.l_Text1.Name = "l_Text1";
            // 
            // l_Text2
            // 
            resources.ApplyResources(this.l_Text2, "l_Text2");
            this.l_Text2.Name = "l_Text2";
            // 
            // FOrderUnsetDriver
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_Cancel;
            this.Controls.Add(this.b_OK);
            this.Controls.Add(this.b_Cancel);
            this.Controls.Add(this.cB_UnsetDriverType);
            this.Controls.Add(this.tB_UnsetDriverDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.l_Text2);
            this.Controls.Add(this.l_Text1);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FOrderUnsetDriver";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.FOrderUnsetDriver_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FOrderUnsetDriver_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
