namespace CYVADEX.UserControls
{
    partial class UC_OrderCall
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_OrderCall));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button_No = new System.Windows.Forms.Button();
            this.button_Yes = new System.Windows.Forms.Button();
            this.button_ReDial = new System.Windows.Forms.Button();
            this.label_Text = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label_Callsign = new System.Windows.Forms.Label();
            this.lAutoInfo = new System.Windows.Forms.Label();
            this.lFrom = new System.Windows.Forms.Label();
            this.esT_TextBox_Description = new CYVADEX.ESTControls.EST_TextBox();
            this.pB_DriverStatus = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pB_DriverStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.button_No);
            this.panel2.Controls.Add(this.button_Yes);
            this.panel2.Controls.Add(this.button_ReDial);
            this.panel2.Name = "panel2";
            this.toolTip1.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            // 
            // button_No
            // 
            resources.ApplyResources(this.button_No, "button_No");
            this.button_No.Name = "button_No";
            this.toolTip1.SetToolTip(this.button_No, resources.GetString("button_No.ToolTip"));
            this.button_No.UseVisualStyleBackColor = true;
            this.button_No.Click += new System.EventHandler(this.button_No_Click);
            this.button_No.Enter += new System.EventHandler(this.button_Enter);
            this.button_No.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.button_No_PreviewKeyDown);
            // 
            // button_Yes
            // 
            resources.ApplyResources(this.button_Yes, "button_Yes");
            this.button_Yes.Name = "button_Yes";
            this.toolTip1.SetToolTip(this.button_Yes, resources.GetString("button_Yes.ToolTip"));
            this.button_Yes.UseVisualStyleBackColor = true;
            this.button_Yes.Click += new System.EventHandler(this.button_Yes_Click);
            this.button_Yes.Enter += new System.EventHandler(this.button_Enter);
            this.button_Yes.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.button_Yes_PreviewKeyDown);
            // 
            // button_ReDial
            // 
            resources.ApplyResources(this.button_ReDial, "button_ReDial");
            this.button_ReDial.Name = "button_ReDial";
            this.button_ReDial.TabStop = false;
            this.toolTip1.SetToolTip(this.button_ReDial, resources.GetString("button_ReDial.ToolTip"));
            this.button_ReDial.UseVisualStyleBackColor = true;
            this.button_ReDial.Click += new System.EventHandler(this.button_ReDial_Click);
            this.button_ReDial.Enter += new System.EventHandler(this.button_Enter);
            // 
            // label_Text
            // 
            resources.ApplyResources(this.label_Text, "label_Text");
            this.label_Text.Name = "label_Text";
            this.toolTip1.SetToolTip(this.label_Text, resources.GetString("label_Text.ToolTip"));
            // 
            // label_Callsign
            // 
            resources.ApplyResources(this.label_Callsign, "label_Callsign");
            this.label_Callsign.BackColor = System.Drawing.Color.Transparent;
            this.label_Callsign.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::CYVADEX.Properties.Settings.Default, "fcolor_WindowText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.label_Callsign.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_WindowText;
            this.label_Callsign.Name = "label_Callsign";
            this.toolTip1.SetToolTip(this.label_Callsign, resources.GetString("label_Callsign.ToolTip"));
            // 
            // lAutoInfo
            // 
            resources.ApplyResources(this.lAutoInfo, "lAutoInfo");
            this.lAutoInfo.BackColor = System.Drawing.Color.Transparent;
            this.lAutoInfo.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::CYVADEX.Properties.Settings.Default, "fcolor_WindowText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lAutoInfo.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_WindowText;
            this.lAutoInfo.Name = "lAutoInfo";
            this.toolTip1.SetToolTip(this.lAutoInfo, resources.GetString("lAutoInfo.ToolTip"));
            // 
            // lFrom
            // 
            resources.ApplyResources(this.lFrom, "lFrom");
            this.lFrom.Name = "lFrom";
            this.toolTip1.SetToolTip(this.lFrom, resources.GetString("lFrom.ToolTip"));
            // 
            // esT_TextBox_Description
            // 
            resources.ApplyResources(this.esT_TextBox_Description, "esT_TextBox_Description");
            this.esT_TextBox_Description.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.esT_TextBox_Description.Name = "esT_TextBox_Description";
            this.esT_TextBox_Description.PhList = null;
            this.esT_TextBox_Description.PhListCurrent = null;
            this.esT_TextBox_Description.RxList = null;
            this.esT_TextBox_Description.TextOrigin = "";
            this.toolTip1.SetToolTip(this.esT_TextBox_Description, resources.GetString("esT_TextBox_Description.ToolTip"));
            this.esT_TextBox_Description.KeyDown += new System.Windows.Forms.KeyEventHandler(this.esT_TextBox_Description_KeyDown);
            // 
            // pB_DriverStatus
            // 
            resources.ApplyResources(this.pB_DriverStatus, "pB_DriverStatus");
            this.pB_DriverStatus.BackColor = System.Drawing.Color.Transparent;
            this.pB_DriverStatus.Name = "pB_DriverStatus";
            this.pB_DriverStatus.TabStop = false;
            this.toolTip1.SetToolTip(this.pB_DriverStatus, resources.GetString("pB_DriverStatus.ToolTip"));
            // 
            // UC_OrderCall
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pB_DriverStatus);
            this.Controls.Add(this.label_Callsign);
            this.Controls.Add(this.lAutoInfo);
            this.Controls.Add(this.lFrom);
            this.Controls.Add(this.esT_TextBox_Description);
            this.Controls.Add(this.label_Text);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(271, 128);
            this.Name = "UC_OrderCall";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pB_DriverStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button_Yes;
        private System.Windows.Forms.Button button_No;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label_Text;
        private System.Windows.Forms.Button button_ReDial;
        private System.Windows.Forms.ToolTip toolTip1;
        private CYVADEX.ESTControls.EST_TextBox esT_TextBox_Description;
        private System.Windows.Forms.PictureBox pB_DriverStatus;
        public System.Windows.Forms.Label label_Callsign;
        public System.Windows.Forms.Label lAutoInfo;
        private System.Windows.Forms.Label lFrom;
    }
}
