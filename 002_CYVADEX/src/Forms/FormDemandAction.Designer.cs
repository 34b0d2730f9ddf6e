namespace CYVADEX.Forms
{
    partial class FormDemandAction
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.cPanel_OrderInfo.Dispose();
                this.cPanel_Confirm.Dispose();
                this.cPanel1.Dispose();
                this.cToolStrip1.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDemandAction));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cPanel1 = new CYVADEX.ESTControls.cPanel();
            this.cPanel_Confirm = new CYVADEX.ESTControls.cPanel();
            this.textBox_StaffFineSum = new System.Windows.Forms.TextBox();
            this.textBox_DriverFineSum = new System.Windows.Forms.TextBox();
            this.comboBox_Staff = new System.Windows.Forms.ComboBox();
            this.comboBox_Driver = new System.Windows.Forms.ComboBox();
            this.cLabel5 = new CYVADEX.ESTControls.cLabel();
            this.cLabel4 = new CYVADEX.ESTControls.cLabel();
            this.cLabel3 = new CYVADEX.ESTControls.cLabel();
            this.cLabel2 = new CYVADEX.ESTControls.cLabel();
            this.cPanel_Close = new CYVADEX.ESTControls.cPanel();
            this.CYVADEX_TB_PhoneMobile = new CYVADEX.ESTControls.EST_TextBox();
            this.textBox_ClientBonusSum = new System.Windows.Forms.TextBox();
            this.cLabel8 = new CYVADEX.ESTControls.cLabel();
            this.cLabel9 = new CYVADEX.ESTControls.cLabel();
            this.cPanel2 = new CYVADEX.ESTControls.cPanel();
            this.cLabel1 = new CYVADEX.ESTControls.cLabel();
            this.textBox_Comments = new System.Windows.Forms.TextBox();
            this.cPanel_OrderInfo = new CYVADEX.ESTControls.cPanel();
            this.cLabel_OrderInfo = new CYVADEX.ESTControls.cLabel();
            this.button_OK = new CYVADEX.ESTControls.cButton();
            this.cToolStrip1 = new CYVADEX.ESTControls.cToolStrip();
            this.cPanel1.SuspendLayout();
            this.cPanel_Confirm.SuspendLayout();
            this.cPanel_Close.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel_OrderInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 50;
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 50;
            this.toolTip1.ReshowDelay = 10;
            this.toolTip1.ShowAlways = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // cPanel1
            // 
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.cPanel1.Controls.Add(this.cPanel_Confirm);
            this.cPanel1.Controls.Add(this.cPanel_Close);
            this.cPanel1.Controls.Add(this.cPanel2);
            this.cPanel1.Controls.Add(this.cPanel_OrderInfo);
            this.cPanel1.Controls.Add(this.button_OK);
            this.cPanel1.Controls.Add(this.cToolStrip1);
            this.cPanel1.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrameWithToolStrip;
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.toolTip1.SetToolTip(this.cPanel1, resources.GetString("cPanel1.ToolTip"));
            // 
            // cPanel_Confirm
            // 
            resources.ApplyResources(this.cPanel_Confirm, "cPanel_Confirm");
            this.cPanel_Confirm.Controls.Add(this.textBox_StaffFineSum);
            this.cPanel_Confirm.Controls.Add(this.textBox_DriverFineSum);
            this.cPanel_Confirm.Controls.Add(this.comboBox_Staff);
            this.cPanel_Confirm.Controls.Add(this.comboBox_Driver);
            this.cPanel_Confirm.Controls.Add(this.cLabel5);
            this.cPanel_Confirm.Controls.Add(this.cLabel4);
            this.cPanel_Confirm.Controls.Add(this.cLabel3);
            this.cPanel_Confirm.Controls.Add(this.cLabel2);
            this.cPanel_Confirm.Name = "cPanel_Confirm";
            this.toolTip1.SetToolTip(this.cPanel_Confirm, resources.GetString("cPanel_Confirm.ToolTip"));
            // 
            // textBox_StaffFineSum
            // 
            resources.ApplyResources(this.textBox_StaffFineSum, "textBox_StaffFineSum");
            this.textBox_StaffFineSum.Name = "textBox_StaffFineSum";
            this.toolTip1.SetToolTip(this.textBox_StaffFineSum, resources.GetString("textBox_StaffFineSum.ToolTip"));
            this.textBox_StaffFineSum.TextChanged += new System.EventHandler(this.textBox_StaffFineSum_TextChanged);
            // 
            // textBox_DriverFineSum
            // 
            resources.ApplyResources(this.textBox_DriverFineSum, "textBox_DriverFineSum");
            this.textBox_DriverFineSum.Name = "textBox_DriverFineSum";
            this.toolTip1.SetToolTip(this.textBox_DriverFineSum, resources.GetString("textBox_DriverFineSum.ToolTip"));
            this.textBox_DriverFineSum.TextChanged += new System.EventHandler(this.textBox_DriverFineSum_TextChanged);
            // 
            // comboBox_Staff
            // 
            resources.ApplyResources(this.comboBox_Staff, "comboBox_Staff");
            this.comboBox_Staff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Staff.FormattingEnabled = true;
            this.comboBox_Staff.Name = "comboBox_Staff";
            this.toolTip1.SetToolTip(this.comboBox_Staff, resources.GetString("comboBox_Staff.ToolTip"));
            // 
            // comboBox_Driver
            // 
            resources.ApplyResources(this.comboBox_Driver, "comboBox_Driver");
            this.comboBox_Driver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Driver.FormattingEnabled = true;
            this.comboBox_Driver.Name = "comboBox_Driver";
            this.toolTip1.SetToolTip(this.comboBox_Driver, resources.GetString("comboBox_Driver.ToolTip"));
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel5.Name = "cLabel5";
            this.toolTip1.SetToolTip(this.cLabel5, resources.GetString("cLabel5.ToolTip"));
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel4.Name = "cLabel4";
            this.toolTip1.SetToolTip(this.cLabel4, resources.GetString("cLabel4.ToolTip"));
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel3.Name = "cLabel3";
            this.toolTip1.SetToolTip(this.cLabel3, resources.GetString("cLabel3.ToolTip"));
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel2.Name = "cLabel2";
            this.toolTip1.SetToolTip(this.cLabel2, resources.GetString("cLabel2.ToolTip"));
            // 
            // cPanel_Close
            // 
            resources.ApplyResources(this.cPanel_Close, "cPanel_Close");
            this.cPanel_Close.Controls.Add(this.CYVADEX_TB_PhoneMobile);
            this.cPanel_Close.Controls.Add(this.textBox_ClientBonusSum);
            this.cPanel_Close.Controls.Add(this.cLabel8);
            this.cPanel_Close.Controls.Add(this.cLabel9);
            this.cPanel_Close.Name = "cPanel_Close";
            this.toolTip1.SetToolTip(this.cPanel_Close, resources.GetString("cPanel_Close.ToolTip"));
            // 
            // CYVADEX_TB_PhoneMobile
            // 
            resources.ApplyResources(this.CYVADEX_TB_PhoneMobile, "CYVADEX_TB_PhoneMobile");
            this.CYVADEX_TB_PhoneMobile.BackColor = System.Drawing.SystemColors.Window;
            this.CYVADEX_TB_PhoneMobile.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.CYVADEX_TB_PhoneMobile.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.CYVADEX_TB_PhoneMobile.Name = "CYVADEX_TB_PhoneMobile";
            this.CYVADEX_TB_PhoneMobile.PhList = null;
            this.CYVADEX_TB_PhoneMobile.PhListCurrent = null;
            this.CYVADEX_TB_PhoneMobile.RxList = null;
            this.CYVADEX_TB_PhoneMobile.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.CYVADEX_TB_PhoneMobile.TextOrigin = "";
            this.toolTip1.SetToolTip(this.CYVADEX_TB_PhoneMobile, resources.GetString("CYVADEX_TB_PhoneMobile.ToolTip"));
            // 
            // textBox_ClientBonusSum
            // 
            resources.ApplyResources(this.textBox_ClientBonusSum, "textBox_ClientBonusSum");
            this.textBox_ClientBonusSum.Name = "textBox_ClientBonusSum";
            this.toolTip1.SetToolTip(this.textBox_ClientBonusSum, resources.GetString("textBox_ClientBonusSum.ToolTip"));
            this.textBox_ClientBonusSum.TextChanged += new System.EventHandler(this.textBox_ClientBonusSum_TextChanged);
            // 
            // cLabel8
            // 
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel8.Name = "cLabel8";
            this.toolTip1.SetToolTip(this.cLabel8, resources.GetString("cLabel8.ToolTip"));
            // 
            // cLabel9
            // 
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel9.Name = "cLabel9";
            this.toolTip1.SetToolTip(this.cLabel9, resources.GetString("cLabel9.ToolTip"));
            // 
            // cPanel2
            // 
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Controls.Add(this.cLabel1);
            this.cPanel2.Controls.Add(this.textBox_Comments);
            this.cPanel2.Name = "cPanel2";
            this.toolTip1.SetToolTip(this.cPanel2, resources.GetString("cPanel2.ToolTip"));
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel1.Name = "cLabel1";
            this.toolTip1.SetToolTip(this.cLabel1, resources.GetString("cLabel1.ToolTip"));
            // 
            // textBox_Comments
            // 
            resources.ApplyResources(this.textBox_Comments, "textBox_Comments");
            this.textBox_Comments.Name = "textBox_Comments";
            this.toolTip1.SetToolTip(this.textBox_Comments, resources.GetString("textBox_Comments.ToolTip"));
            // 
            // cPanel_OrderInfo
            // 
            resources.ApplyResources(this.cPanel_OrderInfo, "cPanel_OrderInfo");
            this.cPanel_OrderInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.cPanel_OrderInfo.Controls.Add(this.cLabel_OrderInfo);
            this.cPanel_OrderInfo.Name = "cPanel_OrderInfo";
            this.toolTip1.SetToolTip(this.cPanel_OrderInfo, resources.GetString("cPanel_OrderInfo.ToolTip"));
            // 
            // cLabel_OrderInfo
            // 
            resources.ApplyResources(this.cLabel_OrderInfo, "cLabel_OrderInfo");
            this.cLabel_OrderInfo.ForeBackColor = System.Drawing.SystemColors.Control;
            this.cLabel_OrderInfo.Name = "cLabel_OrderInfo";
            this.toolTip1.SetToolTip(this.cLabel_OrderInfo, resources.GetString("cLabel_OrderInfo.ToolTip"));
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.toolTip1.SetToolTip(this.button_OK, resources.GetString("button_OK.ToolTip"));
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // cToolStrip1
            // 
            resources.ApplyResources(this.cToolStrip1, "cToolStrip1");
            this.cToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.cToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.cToolStrip1.Name = "cToolStrip1";
            this.cToolStrip1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.toolTip1.SetToolTip(this.cToolStrip1, resources.GetString("cToolStrip1.ToolTip"));
            // 
            // FormDemandAction
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDemandAction";
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormDemandAction_KeyUp);
            this.cPanel1.ResumeLayout(false);
            this.cPanel_Confirm.ResumeLayout(false);
            this.cPanel_Confirm.PerformLayout();
            this.cPanel_Close.ResumeLayout(false);
            this.cPanel_Close.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cPanel2.PerformLayout();
            this.cPanel_OrderInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ToolTip toolTip1;
        private ESTControls.cPanel cPanel1;
        private ESTControls.cToolStrip cToolStrip1;
        private System.Windows.Forms.TextBox textBox_Comments;
        private ESTControls.cButton button_OK;
        private ESTControls.cLabel cLabel1;
        private ESTControls.cPanel cPanel_Confirm;
        private System.Windows.Forms.ComboBox comboBox_Driver;
        private ESTControls.cLabel cLabel5;
        private ESTControls.cLabel cLabel4;
        private ESTControls.cLabel cLabel3;
        private ESTControls.cLabel cLabel2;
        private ESTControls.cPanel cPanel_Close;
        private System.Windows.Forms.TextBox textBox_ClientBonusSum;
        private ESTControls.cLabel cLabel8;
        private ESTControls.cLabel cLabel9;
        private System.Windows.Forms.TextBox textBox_StaffFineSum;
        private System.Windows.Forms.TextBox textBox_DriverFineSum;
        private System.Windows.Forms.ComboBox comboBox_Staff;
        private ESTControls.EST_TextBox CYVADEX_TB_PhoneMobile;
        private ESTControls.cPanel cPanel_OrderInfo;
        private ESTControls.cLabel cLabel_OrderInfo;
        private ESTControls.cPanel cPanel2;
    }
}
