namespace CYVADEX.Forms
{
    partial class FormWorkDriverShift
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWorkDriverShift));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonExcel = new System.Windows.Forms.Button();
            this.button_Refresh = new DevComponents.DotNetBar.ButtonX();
            this.dTP_End = new System.Windows.Forms.DateTimePicker();
            this.label12 = new DevComponents.DotNetBar.LabelX();
            this.dTP_Begin = new System.Windows.Forms.DateTimePicker();
            this.label14 = new DevComponents.DotNetBar.LabelX();
            this.dataGridViewX_WorkDriverShift = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_WorkDriverShift)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.buttonExcel);
            this.panel2.Controls.Add(this.button_Refresh);
            this.panel2.Controls.Add(this.dTP_End);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.dTP_Begin);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Name = "panel2";
            // 
            // buttonExcel
            // 
            resources.ApplyResources(this.buttonExcel, "buttonExcel");
            this.buttonExcel.Image = global::CYVADEX.Properties.Resources.Excel2007;
            this.buttonExcel.Name = "buttonExcel";
            this.buttonExcel.UseVisualStyleBackColor = true;
            this.buttonExcel.Click += new System.EventHandler(this.buttonExcel_Click);
            // 
            // button_Refresh
            // 
            resources.ApplyResources(this.button_Refresh, "button_Refresh");
            this.button_Refresh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Refresh.Name = "button_Refresh";
            this.button_Refresh.Click += new System.EventHandler(this.btn_Refresh_Click);
            // 
            // dTP_End
            // 
            resources.ApplyResources(this.dTP_End, "dTP_End");
            this.dTP_End.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dTP_End.Name = "dTP_End";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.BackgroundStyle.Class = "";
            this.label12.Name = "label12";
            // 
            // dTP_Begin
            // 
            resources.ApplyResources(this.dTP_Begin, "dTP_Begin");
            this.dTP_Begin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dTP_Begin.Name = "dTP_Begin";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.BackgroundStyle.Class = "";
            this.label14.Name = "label14";
            // 
            // dataGridViewX_WorkDriverShift
            // 
            resources.ApplyResources(this.dataGridViewX_WorkDriverShift, "dataGridViewX_WorkDriverShift");
            this.dataGridViewX_WorkDriverShift.AllowUserToAddRows = false;
            this.dataGridViewX_WorkDriverShift.AllowUserToDeleteRows = false;
            this.dataGridViewX_WorkDriverShift.AllowUserToOrderColumns = true;
            this.dataGridViewX_WorkDriverShift.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewX_WorkDriverShift.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX_WorkDriverShift.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewX_WorkDriverShift.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewX_WorkDriverShift.HighlightSelectedColumnHeaders = false;
            this.dataGridViewX_WorkDriverShift.MultiSelect = false;
            this.dataGridViewX_WorkDriverShift.Name = "dataGridViewX_WorkDriverShift";
            this.dataGridViewX_WorkDriverShift.ReadOnly = true;
            this.dataGridViewX_WorkDriverShift.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewX_WorkDriverShift.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewX_WorkDriverShift_CellFormatting);
            this.dataGridViewX_WorkDriverShift.SelectionChanged += new System.EventHandler(this.dataGridViewX_WorkDriverShift_SelectionChanged);
            // 
            // FormWorkDriverShift
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewX_WorkDriverShift);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "FormWorkDriverShift";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorkDriverShift_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_WorkDriverShift)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX_WorkDriverShift;
        private DevComponents.DotNetBar.ButtonX button_Refresh;
        private System.Windows.Forms.DateTimePicker dTP_End;
        private DevComponents.DotNetBar.LabelX label12;
        private System.Windows.Forms.DateTimePicker dTP_Begin;
        private DevComponents.DotNetBar.LabelX label14;
        private System.Windows.Forms.Button buttonExcel;
    }
}
