namespace CYVADEX.Forms
{
    partial class FormRentCostProperty
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRentCostProperty));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.l_Agent = new System.Windows.Forms.Label();
            this.cB_Agent = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cB_RentUnit = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBox_BeginDateNow = new System.Windows.Forms.CheckBox();
            this.dtp_BeginDate = new System.Windows.Forms.DateTimePicker();
            this.label_EndDate = new System.Windows.Forms.Label();
            this.estMDP_EndDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.tB_UnitCount = new CYVADEX.ESTControls.EST_TextBox();
            this.tB_Value = new CYVADEX.ESTControls.EST_TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.toolTip1.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 2000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // l_Agent
            // 
            resources.ApplyResources(this.l_Agent, "l_Agent");
            this.l_Agent.Name = "l_Agent";
            this.toolTip1.SetToolTip(this.l_Agent, resources.GetString("l_Agent.ToolTip"));
            // 
            // cB_Agent
            // 
            resources.ApplyResources(this.cB_Agent, "cB_Agent");
            this.cB_Agent.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_Agent.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_Agent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_Agent.FormattingEnabled = true;
            this.cB_Agent.Name = "cB_Agent";
            this.toolTip1.SetToolTip(this.cB_Agent, resources.GetString("cB_Agent.ToolTip"));
            this.cB_Agent.SelectedIndexChanged += new System.EventHandler(this.cB_Agent_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // cB_RentUnit
            // 
            resources.ApplyResources(this.cB_RentUnit, "cB_RentUnit");
            this.cB_RentUnit.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_RentUnit.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_RentUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_RentUnit.FormattingEnabled = true;
            this.cB_RentUnit.Name = "cB_RentUnit";
            this.toolTip1.SetToolTip(this.cB_RentUnit, resources.GetString("cB_RentUnit.ToolTip"));
            this.cB_RentUnit.SelectedIndexChanged += new System.EventHandler(this.cB_Unit_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.toolTip1.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.toolTip1.SetToolTip(this.button_OK, resources.GetString("button_OK.ToolTip"));
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // checkBox_BeginDateNow
            // 
            resources.ApplyResources(this.checkBox_BeginDateNow, "checkBox_BeginDateNow");
            this.checkBox_BeginDateNow.Name = "checkBox_BeginDateNow";
            this.toolTip1.SetToolTip(this.checkBox_BeginDateNow, resources.GetString("checkBox_BeginDateNow.ToolTip"));
            this.checkBox_BeginDateNow.UseVisualStyleBackColor = true;
            this.checkBox_BeginDateNow.CheckedChanged += new System.EventHandler(this.checkBox_BeginDateNow_CheckedChanged);
            // 
            // dtp_BeginDate
            // 
            resources.ApplyResources(this.dtp_BeginDate, "dtp_BeginDate");
            this.dtp_BeginDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_BeginDate.Name = "dtp_BeginDate";
            this.toolTip1.SetToolTip(this.dtp_BeginDate, resources.GetString("dtp_BeginDate.ToolTip"));
            this.dtp_BeginDate.ValueChanged += new System.EventHandler(this.dtp_BeginDate_ValueChanged);
            this.dtp_BeginDate.Validated += new System.EventHandler(this.dtp_BeginDate_Validated);
            // 
            // label_EndDate
            // 
            resources.ApplyResources(this.label_EndDate, "label_EndDate");
            this.label_EndDate.ForeColor = System.Drawing.Color.Red;
            this.label_EndDate.Name = "label_EndDate";
            this.toolTip1.SetToolTip(this.label_EndDate, resources.GetString("label_EndDate.ToolTip"));
            // 
            // estMDP_EndDate
            // 
            resources.ApplyResources(this.estMDP_EndDate, "estMDP_EndDate");
            this.estMDP_EndDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.estMDP_EndDate.MaxTextCount = 32767;
            this.estMDP_EndDate.Name = "estMDP_EndDate";
            this.estMDP_EndDate.SelectionStart = 0;
            this.toolTip1.SetToolTip(this.estMDP_EndDate, resources.GetString("estMDP_EndDate.ToolTip"));
            this.estMDP_EndDate.Value = new System.DateTime(((long)(0)));
            // 
            // tB_UnitCount
            // 
            resources.ApplyResources(this.tB_UnitCount, "tB_UnitCount");
            this.tB_UnitCount.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.tB_UnitCount.MaxTextLength = 5;
            this.tB_UnitCount.Name = "tB_UnitCount";
            this.tB_UnitCount.PhList = null;
            this.tB_UnitCount.PhListCurrent = null;
            this.tB_UnitCount.RxList = null;
            this.tB_UnitCount.TextOrigin = "";
            this.toolTip1.SetToolTip(this.tB_UnitCount, resources.GetString("tB_UnitCount.ToolTip"));
            // 
            // tB_Value
            // 
            resources.ApplyResources(this.tB_Value, "tB_Value");
            this.tB_Value.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.tB_Value.Name = "tB_Value";
            this.tB_Value.PhList = null;
            this.tB_Value.PhListCurrent = null;
            this.tB_Value.RxList = null;
            this.tB_Value.TextOrigin = "";
            this.toolTip1.SetToolTip(this.tB_Value, resources.GetString("tB_Value.ToolTip"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.dtp_BeginDate);
            this.panel1.Controls.Add(this.l_Agent);
            this.panel1.Controls.Add(this.checkBox_BeginDateNow);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.estMDP_EndDate);
            this.panel1.Controls.Add(this.label_EndDate);
            this.panel1.Controls.Add(this.tB_UnitCount);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.tB_Value);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.cB_RentUnit);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.cB_Agent);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // FormRentCostProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRentCostProperty";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Shown += new System.EventHandler(this.FormRentCostProperty_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label l_Agent;
        private System.Windows.Forms.ComboBox cB_Agent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cB_RentUnit;
        private System.Windows.Forms.Label label3;
        private CYVADEX.ESTControls.EST_TextBox tB_Value;
        private System.Windows.Forms.Label label8;
        private CYVADEX.ESTControls.EST_MaskedDatePicker estMDP_EndDate;
        private System.Windows.Forms.Label label4;
        private CYVADEX.ESTControls.EST_TextBox tB_UnitCount;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBox_BeginDateNow;
        private System.Windows.Forms.DateTimePicker dtp_BeginDate;
        private System.Windows.Forms.Label label_EndDate;
        private System.Windows.Forms.Panel panel1;
    }
}
