namespace CYVADEX.UserControls
{
    partial class UC_PeriodPaymentInstanceProperty
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_PeriodPaymentInstanceProperty));
            this.panel_CalcEndDate = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.cB_PeriodPayment = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cyvadexMDP_BeginDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.cyvadexMDP_EndDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.panel_CalcEndDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_CalcEndDate
            // 
            resources.ApplyResources(this.panel_CalcEndDate, "panel_CalcEndDate");
            this.panel_CalcEndDate.Controls.Add(this.textBox1);
            this.panel_CalcEndDate.Controls.Add(this.button1);
            this.panel_CalcEndDate.Controls.Add(this.label2);
            this.panel_CalcEndDate.Name = "panel_CalcEndDate";
            this.toolTip1.SetToolTip(this.panel_CalcEndDate, resources.GetString("panel_CalcEndDate.ToolTip"));
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.toolTip1.SetToolTip(this.textBox1, resources.GetString("textBox1.ToolTip"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.toolTip1.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            this.toolTip1.SetToolTip(this.label33, resources.GetString("label33.ToolTip"));
            // 
            // cB_PeriodPayment
            // 
            resources.ApplyResources(this.cB_PeriodPayment, "cB_PeriodPayment");
            this.cB_PeriodPayment.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_PeriodPayment.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_PeriodPayment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_PeriodPayment.FormattingEnabled = true;
            this.cB_PeriodPayment.Name = "cB_PeriodPayment";
            this.toolTip1.SetToolTip(this.cB_PeriodPayment, resources.GetString("cB_PeriodPayment.ToolTip"));
            this.cB_PeriodPayment.SelectedIndexChanged += new System.EventHandler(this.cB_PeriodPayment_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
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
            // cyvadexMDP_BeginDate
            // 
            resources.ApplyResources(this.cyvadexMDP_BeginDate, "cyvadexMDP_BeginDate");
            this.cyvadexMDP_BeginDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.cyvadexMDP_BeginDate.MaxTextCount = 32767;
            this.cyvadexMDP_BeginDate.Name = "cyvadexMDP_BeginDate";
            this.cyvadexMDP_BeginDate.SelectionStart = 0;
            this.toolTip1.SetToolTip(this.cyvadexMDP_BeginDate, resources.GetString("cyvadexMDP_BeginDate.ToolTip"));
            this.cyvadexMDP_BeginDate.Value = new System.DateTime(0L);
            // 
            // cyvadexMDP_EndDate
            // 
            resources.ApplyResources(this.cyvadexMDP_EndDate, "cyvadexMDP_EndDate");
            this.cyvadexMDP_EndDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.cyvadexMDP_EndDate.MaxTextCount = 32767;
            this.cyvadexMDP_EndDate.Name = "cyvadexMDP_EndDate";
            this.cyvadexMDP_EndDate.SelectionStart = 0;
            this.toolTip1.SetToolTip(this.cyvadexMDP_EndDate, resources.GetString("cyvadexMDP_EndDate.ToolTip"));
            this.cyvadexMDP_EndDate.Value = new System.DateTime(0L);
            // 
            // UC_PeriodPaymentInstanceProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_CalcEndDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cB_PeriodPayment);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.cyvadexMDP_BeginDate);
            this.Controls.Add(this.cyvadexMDP_EndDate);
            this.Name = "UC_PeriodPaymentInstanceProperty";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panel_CalcEndDate.ResumeLayout(false);
            this.panel_CalcEndDate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cB_PeriodPayment;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label33;
        private ESTControls.EST_MaskedDatePicker cyvadexMDP_BeginDate;
        private System.Windows.Forms.Label label1;
        private ESTControls.EST_MaskedDatePicker cyvadexMDP_EndDate;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel_CalcEndDate;
        private System.Windows.Forms.Label label4;
    }
}
