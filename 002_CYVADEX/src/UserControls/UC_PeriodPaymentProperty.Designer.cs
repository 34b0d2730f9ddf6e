namespace CYVADEX.UserControls
{
    partial class UC_PeriodPaymentProperty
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_PeriodPaymentProperty));
            this.label33 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cB_PayType = new System.Windows.Forms.ComboBox();
            this.cB_PeriodUnit = new System.Windows.Forms.ComboBox();
            this.tB_Name = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.estMDP_StartDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.tB_PaySum = new CYVADEX.ESTControls.EST_TextBox();
            this.SuspendLayout();
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            this.toolTip1.SetToolTip(this.label33, resources.GetString("label33.ToolTip"));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.toolTip1.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
            // 
            // cB_PayType
            // 
            resources.ApplyResources(this.cB_PayType, "cB_PayType");
            this.cB_PayType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_PayType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_PayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_PayType.FormattingEnabled = true;
            this.cB_PayType.Name = "cB_PayType";
            this.toolTip1.SetToolTip(this.cB_PayType, resources.GetString("cB_PayType.ToolTip"));
            // 
            // cB_PeriodUnit
            // 
            resources.ApplyResources(this.cB_PeriodUnit, "cB_PeriodUnit");
            this.cB_PeriodUnit.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_PeriodUnit.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_PeriodUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_PeriodUnit.FormattingEnabled = true;
            this.cB_PeriodUnit.Name = "cB_PeriodUnit";
            this.toolTip1.SetToolTip(this.cB_PeriodUnit, resources.GetString("cB_PeriodUnit.ToolTip"));
            // 
            // tB_Name
            // 
            resources.ApplyResources(this.tB_Name, "tB_Name");
            this.tB_Name.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
            this.tB_Name.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
            this.tB_Name.Name = "tB_Name";
            this.toolTip1.SetToolTip(this.tB_Name, resources.GetString("tB_Name.ToolTip"));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.toolTip1.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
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
            // estMDP_StartDate
            // 
            resources.ApplyResources(this.estMDP_StartDate, "estMDP_StartDate");
            this.estMDP_StartDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.estMDP_StartDate.MaxTextCount = 32767;
            this.estMDP_StartDate.Name = "estMDP_StartDate";
            this.estMDP_StartDate.SelectionStart = 0;
            this.toolTip1.SetToolTip(this.estMDP_StartDate, resources.GetString("estMDP_StartDate.ToolTip"));
            this.estMDP_StartDate.Value = new System.DateTime(0L);
            // 
            // tB_PaySum
            // 
            resources.ApplyResources(this.tB_PaySum, "tB_PaySum");
            this.tB_PaySum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.tB_PaySum.Name = "tB_PaySum";
            this.tB_PaySum.PhList = null;
            this.tB_PaySum.PhListCurrent = null;
            this.tB_PaySum.RxList = null;
            this.tB_PaySum.TextOrigin = "";
            this.toolTip1.SetToolTip(this.tB_PaySum, resources.GetString("tB_PaySum.ToolTip"));
            // 
            // UC_PeriodPaymentProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label33);
            this.Controls.Add(this.estMDP_StartDate);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.tB_PaySum);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cB_PayType);
            this.Controls.Add(this.tB_Name);
            this.Controls.Add(this.cB_PeriodUnit);
            this.Name = "UC_PeriodPaymentProperty";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox cB_PayType;
        private System.Windows.Forms.ComboBox cB_PeriodUnit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tB_Name;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ToolTip toolTip1;
        private CYVADEX.ESTControls.EST_TextBox tB_PaySum;
        private System.Windows.Forms.Label label33;
        private CYVADEX.ESTControls.EST_MaskedDatePicker estMDP_StartDate;
    }
}
