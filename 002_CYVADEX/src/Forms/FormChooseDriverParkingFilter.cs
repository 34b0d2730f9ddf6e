/*
 * Lets the user switch two driver parking filter flags on or off and hands the combined flags back
 * to the caller. The constructor stores the starting flags. InitControls then builds one CheckBoxX
 * per flag at run time, puts that flag in the box's Tag, takes its caption from a resource label,
 * and sizes the form to fit. DriverParkingFilter rebuilds the flags from the tagged boxes that are
 * checked. Each box change compares that result with the starting value, so OK is enabled only
 * while something differs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Controls;
using CYVADEX.UserControls;

namespace CYVADEX.Forms
{
    public class FormChooseDriverParkingFilter : Office2007Form
    {
        /// <summary>
        /// Starting flags from the caller, kept unchanged so the current selection can be compared
        /// against them.
        /// </summary>
        private EnumDriverParkingFilter etDriverParkingFilter;
        /// <summary>
        /// Set while checkBoxX_CheckedChanged runs so that a nested CheckedChanged returns at once.
        /// </summary>
        private bool bChange;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        public FormChooseDriverParkingFilter( EnumDriverParkingFilter _etDriverParkingFilter )
        {
            // ### Preset colors
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, eOffice2007ColorScheme.Blue);

            InitializeComponent();
            etDriverParkingFilter = _etDriverParkingFilter;

            InitControls();
        }

        public EnumDriverParkingFilter DriverParkingFilter
        {
            get
            {
                // Starts from None and ORs in the Tag of each checked CheckBoxX whose Tag is an
                // EnumDriverParkingFilter; labels and buttons fail the type tests. With only the
                // second box checked the result is None | NotWorking.
                EnumDriverParkingFilter etFilter = EnumDriverParkingFilter.None;
                foreach (Control pControl in Controls)
                    if (pControl.GetType() == typeof(CheckBoxX))
                        if (pControl.Tag != null)
                            if (pControl.Tag.GetType() == typeof(EnumDriverParkingFilter))
                                if (((CheckBoxX)pControl).Checked)
                                    etFilter |= (EnumDriverParkingFilter)pControl.Tag;

                return etFilter;
            }
        }

        private void InitControls()
        {
            int i = 0;
            CheckBoxX pCheckBoxX = new CheckBoxX();
            pCheckBoxX.BackgroundStyle.Class = "";
            // Boxes are stacked 29 pixels apart from y = 12, so the first sits at 12 and the
            // second at 41.
            pCheckBoxX.Location = new System.Drawing.Point(12, 12 + i * 29);
            pCheckBoxX.Name = "checkBoxX_1";
            pCheckBoxX.Size = new System.Drawing.Size(459, 23);
            pCheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pCheckBoxX.TabIndex = 1 + i;
            pCheckBoxX.Text = label1.Text;
            pCheckBoxX.Tag = EnumDriverParkingFilter.NotOffline;
            // Checked is set before the handler is attached, so building the boxes raises no
            // checkBoxX_CheckedChanged.
            if ((etDriverParkingFilter & EnumDriverParkingFilter.NotOffline) == EnumDriverParkingFilter.NotOffline)
                pCheckBoxX.Checked = true;
            else
                pCheckBoxX.Checked = false;
            pCheckBoxX.Enabled = true;
            pCheckBoxX.AutoSize = true;
            pCheckBoxX.CheckedChanged += checkBoxX_CheckedChanged;
            Controls.Add(pCheckBoxX);
            i++;

            pCheckBoxX = new CheckBoxX();
            pCheckBoxX.BackgroundStyle.Class = "";
            pCheckBoxX.Location = new System.Drawing.Point(12, 12 + i * 29);
            pCheckBoxX.Name = "checkBoxX_2";
            pCheckBoxX.Size = new System.Drawing.Size(459, 23);
            pCheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pCheckBoxX.TabIndex = 1 + i;
            pCheckBoxX.Text = label2.Text;
            pCheckBoxX.Tag = EnumDriverParkingFilter.NotWorking;
            if ((etDriverParkingFilter & EnumDriverParkingFilter.NotWorking) == EnumDriverParkingFilter.NotWorking)
                pCheckBoxX.Checked = true;
            else
                pCheckBoxX.Checked = false;
            pCheckBoxX.Enabled = true;
            pCheckBoxX.AutoSize = true;
            pCheckBoxX.CheckedChanged += checkBoxX_CheckedChanged;
            Controls.Add(pCheckBoxX);
            i++;

            // With two boxes the height is 12 + 2 * 29 + 46 = 116, which leaves 46 pixels below
            // them for the buttons placed from resources.
            this.ClientSize = new Size(this.ClientSize.Width, 12 + i * 29 + 46);
            // Runs once after both boxes exist. DriverParkingFilter cannot rebuild starting bits
            // that neither box holds, so such bits make the values differ and OK starts enabled.
            Check_buttonX_OK();
        }

        private void checkBoxX_CheckedChanged(object sender, EventArgs e)
        {
            if (bChange)
                return;
            bChange = true;

            Check_buttonX_OK();

            bChange = false;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void Check_buttonX_OK()
        {
            // Returning to the exact starting combination disables OK again, so OK can only
            // confirm an actual change.
            buttonX_OK.Enabled = (DriverParkingFilter != etDriverParkingFilter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel closes the dialog through its DialogResult property alone. label1 and label2
        /// supply the localized captions copied into the run-time check boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChooseDriverParkingFilter));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 2000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // buttonX_OK
            // 
            resources.ApplyResources(this.buttonX_OK, "buttonX_OK");
            this.buttonX_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_OK.Name = "buttonX_OK";
            this.toolTip1.SetToolTip(this.buttonX_OK, resources.GetString("buttonX_OK.ToolTip"));
            this.buttonX_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // buttonX_Cancel
            // 
            resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.toolTip1.SetToolTip(this.buttonX_Cancel, resources.GetString("buttonX_Cancel.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // FormChooseDriverParkingFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.buttonX_Cancel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChooseDriverParkingFilter";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
