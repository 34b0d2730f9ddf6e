namespace CYVADEX.Forms
{
    partial class FormOrganizationTariff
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOrganizationTariff));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dGV_OrganizationTariff = new System.Windows.Forms.DataGridView();
            this.button_ChangeDoubleTariff = new System.Windows.Forms.Button();
            this.button_ChangeTariff = new System.Windows.Forms.Button();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.l_Agent = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_City = new System.Windows.Forms.ComboBox();
            this.cB_Tariff = new System.Windows.Forms.ComboBox();
            this.btn_Refresh = new System.Windows.Forms.Button();
            this.dGV_OrganizationTariffItem = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button_Close = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrganizationTariff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrganizationTariffItem)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.button_ChangeDoubleTariff);
            this.panel1.Controls.Add(this.button_ChangeTariff);
            this.panel1.Controls.Add(this.dateTimePicker);
            this.panel1.Controls.Add(this.l_Agent);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.comboBox_City);
            this.panel1.Controls.Add(this.cB_Tariff);
            this.panel1.Controls.Add(this.btn_Refresh);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.dGV_OrganizationTariff);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // dGV_OrganizationTariff
            // 
            this.dGV_OrganizationTariff.AllowUserToAddRows = false;
            this.dGV_OrganizationTariff.AllowUserToDeleteRows = false;
            this.dGV_OrganizationTariff.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dGV_OrganizationTariff, "dGV_OrganizationTariff");
            this.dGV_OrganizationTariff.MultiSelect = false;
            this.dGV_OrganizationTariff.Name = "dGV_OrganizationTariff";
            this.dGV_OrganizationTariff.ReadOnly = true;
            this.dGV_OrganizationTariff.RowHeadersVisible = false;
            this.dGV_OrganizationTariff.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_OrganizationTariff.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_OrganizationTariff.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV_TariffItem_CellFormatting);
            this.dGV_OrganizationTariff.CurrentCellChanged += new System.EventHandler(this.dGV_OrganizationTariff_CurrentCellChanged);
            this.dGV_OrganizationTariff.SelectionChanged += new System.EventHandler(this.dGV_OrganizationTariff_SelectionChanged);
            // 
            // button_ChangeDoubleTariff
            // 
            this.button_ChangeDoubleTariff.Image = global::CYVADEX.Properties.Resources.mtp_price;
            resources.ApplyResources(this.button_ChangeDoubleTariff, "button_ChangeDoubleTariff");
            this.button_ChangeDoubleTariff.Name = "button_ChangeDoubleTariff";
            this.button_ChangeDoubleTariff.UseVisualStyleBackColor = true;
            this.button_ChangeDoubleTariff.Click += new System.EventHandler(this.button_ChangeDoubleTariff_Click);
            // 
            // button_ChangeTariff
            // 
            resources.ApplyResources(this.button_ChangeTariff, "button_ChangeTariff");
            this.button_ChangeTariff.Name = "button_ChangeTariff";
            this.toolTip1.SetToolTip(this.button_ChangeTariff, resources.GetString("button_ChangeTariff.ToolTip"));
            this.button_ChangeTariff.UseVisualStyleBackColor = true;
            this.button_ChangeTariff.Click += new System.EventHandler(this.button_ChangeTariff_Click);
            // 
            // dateTimePicker
            // 
            resources.ApplyResources(this.dateTimePicker, "dateTimePicker");
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker.Name = "dateTimePicker";
            // 
            // l_Agent
            // 
            resources.ApplyResources(this.l_Agent, "l_Agent");
            this.l_Agent.Name = "l_Agent";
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
            // comboBox_City
            // 
            this.comboBox_City.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBox_City.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_City.DropDownHeight = 262;
            this.comboBox_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_City.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_City, "comboBox_City");
            this.comboBox_City.Name = "comboBox_City";
            this.comboBox_City.SelectionChangeCommitted += new System.EventHandler(this.comboBox_City_SelectionChangeCommitted);
            // 
            // cB_Tariff
            // 
            this.cB_Tariff.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_Tariff.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_Tariff.DropDownHeight = 262;
            this.cB_Tariff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_Tariff.FormattingEnabled = true;
            resources.ApplyResources(this.cB_Tariff, "cB_Tariff");
            this.cB_Tariff.Name = "cB_Tariff";
            this.cB_Tariff.SelectionChangeCommitted += new System.EventHandler(this.cB_Tariff_SelectionChangeCommitted);
            // 
            // btn_Refresh
            // 
            resources.ApplyResources(this.btn_Refresh, "btn_Refresh");
            this.btn_Refresh.Name = "btn_Refresh";
            this.btn_Refresh.UseVisualStyleBackColor = true;
            this.btn_Refresh.Click += new System.EventHandler(this.btn_Refresh_Click);
            // 
            // dGV_OrganizationTariffItem
            // 
            this.dGV_OrganizationTariffItem.AllowUserToAddRows = false;
            this.dGV_OrganizationTariffItem.AllowUserToDeleteRows = false;
            this.dGV_OrganizationTariffItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dGV_OrganizationTariffItem, "dGV_OrganizationTariffItem");
            this.dGV_OrganizationTariffItem.MultiSelect = false;
            this.dGV_OrganizationTariffItem.Name = "dGV_OrganizationTariffItem";
            this.dGV_OrganizationTariffItem.ReadOnly = true;
            this.dGV_OrganizationTariffItem.RowHeadersVisible = false;
            this.dGV_OrganizationTariffItem.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_OrganizationTariffItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_OrganizationTariffItem.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV_TariffItem_CellFormatting);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button_Close);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // button_Close
            // 
            resources.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.Name = "button_Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dGV_OrganizationTariffItem);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // FormOrganizationTariff
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOrganizationTariff";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TariffItemValue_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrganizationTariff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrganizationTariffItem)).EndInit();
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_Refresh;
        private System.Windows.Forms.ComboBox cB_Tariff;
        private System.Windows.Forms.Label l_Agent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private System.Windows.Forms.DataGridView dGV_OrganizationTariffItem;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.DataGridView dGV_OrganizationTariff;
        private System.Windows.Forms.Button button_ChangeTariff;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button_ChangeDoubleTariff;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox_City;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
