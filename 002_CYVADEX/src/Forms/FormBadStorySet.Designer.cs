namespace CYVADEX.Forms
{
    partial class FormBadStorySet
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cB_Text;
        private System.Windows.Forms.TextBox tB_CancelText;
        private System.Windows.Forms.Label labelPhone;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label_CancelText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox_OfficeCall;
        private System.Windows.Forms.Button buttonOK;
        private CYVADEX.ESTControls.EST_TextBox EST_tB_PhoneNum;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBadStorySet));
            this.label1 = new System.Windows.Forms.Label();
            this.cB_Text = new System.Windows.Forms.ComboBox();
            this.tB_CancelText = new System.Windows.Forms.TextBox();
            this.labelPhone = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label_CancelText = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_OfficeCall = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.EST_tB_PhoneNum = new CYVADEX.ESTControls.EST_TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // cB_Text
            // 
            resources.ApplyResources(this.cB_Text, "cB_Text");
            this.cB_Text.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_Text.FormattingEnabled = true;
            this.cB_Text.Name = "cB_Text";
            this.toolTip1.SetToolTip(this.cB_Text, resources.GetString("cB_Text.ToolTip"));
            // 
            // tB_CancelText
            // 
            resources.ApplyResources(this.tB_CancelText, "tB_CancelText");
            this.tB_CancelText.Name = "tB_CancelText";
            this.toolTip1.SetToolTip(this.tB_CancelText, resources.GetString("tB_CancelText.ToolTip"));
            // 
            // labelPhone
            // 
            resources.ApplyResources(this.labelPhone, "labelPhone");
            this.labelPhone.Name = "labelPhone";
            this.toolTip1.SetToolTip(this.labelPhone, resources.GetString("labelPhone.ToolTip"));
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
            // label_CancelText
            // 
            resources.ApplyResources(this.label_CancelText, "label_CancelText");
            this.label_CancelText.Name = "label_CancelText";
            this.toolTip1.SetToolTip(this.label_CancelText, resources.GetString("label_CancelText.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // comboBox_OfficeCall
            // 
            resources.ApplyResources(this.comboBox_OfficeCall, "comboBox_OfficeCall");
            this.comboBox_OfficeCall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_OfficeCall.FormattingEnabled = true;
            this.comboBox_OfficeCall.Name = "comboBox_OfficeCall";
            this.toolTip1.SetToolTip(this.comboBox_OfficeCall, resources.GetString("comboBox_OfficeCall.ToolTip"));
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.toolTip1.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip"));
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // EST_tB_PhoneNum
            // 
            resources.ApplyResources(this.EST_tB_PhoneNum, "EST_tB_PhoneNum");
            this.EST_tB_PhoneNum.BackColor = System.Drawing.Color.White;
            this.EST_tB_PhoneNum.CheckRegexOnExit = true;
            this.EST_tB_PhoneNum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.EST_tB_PhoneNum.ForeColor = System.Drawing.SystemColors.ControlText;
            this.EST_tB_PhoneNum.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.EST_tB_PhoneNum.Name = "EST_tB_PhoneNum";
            this.EST_tB_PhoneNum.PhList = null;
            this.EST_tB_PhoneNum.PhListCurrent = null;
            this.EST_tB_PhoneNum.ReadOnly = true;
            this.EST_tB_PhoneNum.RxList = null;
            this.EST_tB_PhoneNum.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.EST_tB_PhoneNum.TextOrigin = "";
            this.toolTip1.SetToolTip(this.EST_tB_PhoneNum, resources.GetString("EST_tB_PhoneNum.ToolTip"));
            // 
            // FormBadStorySet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.EST_tB_PhoneNum);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelPhone);
            this.Controls.Add(this.tB_CancelText);
            this.Controls.Add(this.comboBox_OfficeCall);
            this.Controls.Add(this.cB_Text);
            this.Controls.Add(this.label_CancelText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBadStorySet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormBadStorySet_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
