namespace CYVADEX.UserControls
{
    partial class UC_PhoneProperty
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
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_PhoneProperty));
            this.tB_LastName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tB_FirstName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tB_MiddleName = new System.Windows.Forms.TextBox();
            this.gB_Lock = new System.Windows.Forms.GroupBox();
            this.tB_Lock = new System.Windows.Forms.TextBox();
            this.checkBox_NoSendSMS = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.EST_MDP_BirthDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.EST_TB_Number = new CYVADEX.ESTControls.EST_TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.labelNoSendSms = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.directoryEntry1 = new System.DirectoryServices.DirectoryEntry();
            this.gB_Lock.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tB_LastName
            // 
            this.tB_LastName.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.tB_LastName, "tB_LastName");
            this.tB_LastName.Name = "tB_LastName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tB_FirstName
            // 
            this.tB_FirstName.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.tB_FirstName, "tB_FirstName");
            this.tB_FirstName.Name = "tB_FirstName";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tB_MiddleName
            // 
            this.tB_MiddleName.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.tB_MiddleName, "tB_MiddleName");
            this.tB_MiddleName.Name = "tB_MiddleName";
            // 
            // gB_Lock
            // 
            this.gB_Lock.Controls.Add(this.tB_Lock);
            resources.ApplyResources(this.gB_Lock, "gB_Lock");
            this.gB_Lock.Name = "gB_Lock";
            this.gB_Lock.TabStop = false;
            // 
            // tB_Lock
            // 
            resources.ApplyResources(this.tB_Lock, "tB_Lock");
            this.tB_Lock.Name = "tB_Lock";
            this.tB_Lock.ReadOnly = true;
            this.tB_Lock.TabStop = false;
            // 
            // checkBox_NoSendSMS
            // 
            resources.ApplyResources(this.checkBox_NoSendSMS, "checkBox_NoSendSMS");
            this.checkBox_NoSendSMS.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_NoSendSMS.Name = "checkBox_NoSendSMS";
            this.checkBox_NoSendSMS.UseVisualStyleBackColor = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // EST_MDP_BirthDate
            // 
            this.EST_MDP_BirthDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.EST_MDP_BirthDate, "EST_MDP_BirthDate");
            this.EST_MDP_BirthDate.MaxTextCount = 32767;
            this.EST_MDP_BirthDate.Name = "EST_MDP_BirthDate";
            this.EST_MDP_BirthDate.SelectionStart = 0;
            this.EST_MDP_BirthDate.Value = new System.DateTime(((long)(0)));
            // 
            // EST_TB_Number
            // 
            this.EST_TB_Number.BackColor = System.Drawing.SystemColors.Window;
            this.EST_TB_Number.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.EST_TB_Number.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.EST_TB_Number, "EST_TB_Number");
            this.EST_TB_Number.Name = "EST_TB_Number";
            this.EST_TB_Number.PhList = null;
            this.EST_TB_Number.PhListCurrent = null;
            this.EST_TB_Number.RxList = null;
            this.EST_TB_Number.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.EST_TB_Number.TextOrigin = "";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this._OnPropertyKeyDown);
            this.tabControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this._OnPropertyKeyUp);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.labelNoSendSms);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.EST_MDP_BirthDate);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.checkBox_NoSendSMS);
            this.tabPage1.Controls.Add(this.tB_LastName);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.EST_TB_Number);
            this.tabPage1.Controls.Add(this.tB_FirstName);
            this.tabPage1.Controls.Add(this.tB_MiddleName);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // labelNoSendSms
            // 
            this.labelNoSendSms.BackColor = System.Drawing.Color.Transparent;
            this.labelNoSendSms.Image = global::CYVADEX.Properties.Resources.warning1;
            resources.ApplyResources(this.labelNoSendSms, "labelNoSendSms");
            this.labelNoSendSms.Name = "labelNoSendSms";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gB_Lock);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "UC_PhoneProperty";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this._OnPropertyKeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this._OnPropertyKeyUp);
            this.gB_Lock.ResumeLayout(false);
            this.gB_Lock.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.TextBox tB_LastName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private ESTControls.EST_TextBox EST_TB_Number;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox tB_FirstName;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox tB_MiddleName;
        private System.Windows.Forms.GroupBox gB_Lock;
        private System.Windows.Forms.TextBox tB_Lock;
        private System.Windows.Forms.CheckBox checkBox_NoSendSMS;
        private ESTControls.EST_MaskedDatePicker EST_MDP_BirthDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label labelNoSendSms;
        private System.DirectoryServices.DirectoryEntry directoryEntry1;
    }
}
