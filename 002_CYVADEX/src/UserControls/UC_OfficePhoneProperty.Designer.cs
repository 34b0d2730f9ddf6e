namespace CYVADEX.UserControls {
    partial class UC_OfficePhoneProperty {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_OfficePhoneProperty));
            this.esT_TB_Number = new CYVADEX.ESTControls.EST_TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbCityes = new System.Windows.Forms.ComboBox();
            this.labelReferer = new System.Windows.Forms.Label();
            this.esT_tbReferer = new CYVADEX.ESTControls.EST_TextBox();
            this.SuspendLayout();
            // 
            // esT_TB_Number
            // 
            this.esT_TB_Number.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.esT_TB_Number, "esT_TB_Number");
            this.esT_TB_Number.Name = "esT_TB_Number";
            this.esT_TB_Number.PhList = null;
            this.esT_TB_Number.PhListCurrent = null;
            this.esT_TB_Number.RxList = null;
            this.esT_TB_Number.TextOrigin = "";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbCityes
            // 
            this.cbCityes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCityes.FormattingEnabled = true;
            resources.ApplyResources(this.cbCityes, "cbCityes");
            this.cbCityes.Name = "cbCityes";
            this.cbCityes.SelectedIndexChanged += new System.EventHandler(this.cbCityes_SelectedIndexChanged);
            // 
            // labelReferer
            // 
            resources.ApplyResources(this.labelReferer, "labelReferer");
            this.labelReferer.Name = "labelReferer";
            // 
            // esT_tbReferer
            // 
            this.esT_tbReferer.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.esT_tbReferer, "esT_tbReferer");
            this.esT_tbReferer.Name = "esT_tbReferer";
            this.esT_tbReferer.PhList = null;
            this.esT_tbReferer.PhListCurrent = null;
            this.esT_tbReferer.RxList = null;
            this.esT_tbReferer.TextOrigin = "";
            // 
            // UC_OfficePhoneProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelReferer);
            this.Controls.Add(this.esT_tbReferer);
            this.Controls.Add(this.cbCityes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.esT_TB_Number);
            this.Name = "UC_OfficePhoneProperty";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private CYVADEX.ESTControls.EST_TextBox esT_TB_Number;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbCityes;
        private System.Windows.Forms.Label labelReferer;
        private CYVADEX.ESTControls.EST_TextBox esT_tbReferer;
    }
}
