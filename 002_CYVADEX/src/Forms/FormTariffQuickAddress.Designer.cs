namespace CYVADEX.Forms
{
    partial class FormTariffQuickAddress
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTariffQuickAddress));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cPanel1 = new CYVADEX.ESTControls.cPanel();
            this.dGV_TariffQuickAddress = new System.Windows.Forms.DataGridView();
            this.cPanel_EditTariffQuickAddress = new CYVADEX.ESTControls.cPanel();
            this.bralaFen_QuickAddress = new CYVADEX.ESTControls.BralaFen();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_CostProviding = new System.Windows.Forms.TextBox();
            this.textBox_CostTransit = new System.Windows.Forms.TextBox();
            this.textBox_CostRelease = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cPanel2 = new CYVADEX.ESTControls.cPanel();
            this.button_Delete = new System.Windows.Forms.Button();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_New = new System.Windows.Forms.Button();
            this.cToolStrip1 = new CYVADEX.ESTControls.cToolStrip();
            this.toolStripLabel_City = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_City = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel_Org = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_Org = new System.Windows.Forms.ToolStripComboBox();
            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_TariffQuickAddress)).BeginInit();
            this.cPanel_EditTariffQuickAddress.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ButtonLock.png");
            this.imageList1.Images.SetKeyName(1, "ButtonUnlock.png");
            // 
            // cPanel1
            // 
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.cPanel1.Controls.Add(this.dGV_TariffQuickAddress);
            this.cPanel1.Controls.Add(this.cPanel_EditTariffQuickAddress);
            this.cPanel1.Controls.Add(this.cPanel2);
            this.cPanel1.Controls.Add(this.cToolStrip1);
            this.cPanel1.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrameWithToolStrip;
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            // 
            // dGV_TariffQuickAddress
            // 
            resources.ApplyResources(this.dGV_TariffQuickAddress, "dGV_TariffQuickAddress");
            this.dGV_TariffQuickAddress.AllowUserToAddRows = false;
            this.dGV_TariffQuickAddress.AllowUserToDeleteRows = false;
            this.dGV_TariffQuickAddress.AllowUserToResizeRows = false;
            this.dGV_TariffQuickAddress.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.dGV_TariffQuickAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_TariffQuickAddress.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGV_TariffQuickAddress.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_TariffQuickAddress.DefaultCellStyle = dataGridViewCellStyle2;
            this.dGV_TariffQuickAddress.MultiSelect = false;
            this.dGV_TariffQuickAddress.Name = "dGV_TariffQuickAddress";
            this.dGV_TariffQuickAddress.ReadOnly = true;
            this.dGV_TariffQuickAddress.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_TariffQuickAddress.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dGV_TariffQuickAddress.RowHeadersVisible = false;
            this.dGV_TariffQuickAddress.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_TariffQuickAddress.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_TariffQuickAddress.RowTemplate.Height = 17;
            this.dGV_TariffQuickAddress.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_TariffQuickAddress.SelectionChanged += new System.EventHandler(this.dGV_TariffQuickAddress_SelectionChanged);
            // 
            // cPanel_EditTariffQuickAddress
            // 
            resources.ApplyResources(this.cPanel_EditTariffQuickAddress, "cPanel_EditTariffQuickAddress");
            this.cPanel_EditTariffQuickAddress.Controls.Add(this.bralaFen_QuickAddress);
            this.cPanel_EditTariffQuickAddress.Controls.Add(this.label3);
            this.cPanel_EditTariffQuickAddress.Controls.Add(this.textBox_CostProviding);
            this.cPanel_EditTariffQuickAddress.Controls.Add(this.textBox_CostTransit);
            this.cPanel_EditTariffQuickAddress.Controls.Add(this.textBox_CostRelease);
            this.cPanel_EditTariffQuickAddress.Controls.Add(this.label4);
            this.cPanel_EditTariffQuickAddress.Controls.Add(this.label1);
            this.cPanel_EditTariffQuickAddress.Controls.Add(this.label2);
            this.cPanel_EditTariffQuickAddress.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrame;
            this.cPanel_EditTariffQuickAddress.Name = "cPanel_EditTariffQuickAddress";
            this.cPanel_EditTariffQuickAddress.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            // 
            // bralaFen_QuickAddress
            // 
            resources.ApplyResources(this.bralaFen_QuickAddress, "bralaFen_QuickAddress");
            this.bralaFen_QuickAddress.AutoShow = true;
            this.bralaFen_QuickAddress.BackColor = System.Drawing.SystemColors.Control;
            this.bralaFen_QuickAddress.ClearItemsOnCommit = false;
            this.bralaFen_QuickAddress.DataSource = null;
            this.bralaFen_QuickAddress.DroppedDown = false;
            this.bralaFen_QuickAddress.Filter = "";
            this.bralaFen_QuickAddress.IsCompleted = true;
            this.bralaFen_QuickAddress.MaxTextLength = 100;
            this.bralaFen_QuickAddress.Name = "bralaFen_QuickAddress";
            this.bralaFen_QuickAddress.SelectedIndex = -1;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBox_CostProviding
            // 
            this.textBox_CostProviding.AcceptsReturn = true;
            resources.ApplyResources(this.textBox_CostProviding, "textBox_CostProviding");
            this.textBox_CostProviding.Name = "textBox_CostProviding";
            // 
            // textBox_CostTransit
            // 
            this.textBox_CostTransit.AcceptsReturn = true;
            resources.ApplyResources(this.textBox_CostTransit, "textBox_CostTransit");
            this.textBox_CostTransit.Name = "textBox_CostTransit";
            // 
            // textBox_CostRelease
            // 
            this.textBox_CostRelease.AcceptsReturn = true;
            resources.ApplyResources(this.textBox_CostRelease, "textBox_CostRelease");
            this.textBox_CostRelease.Name = "textBox_CostRelease";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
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
            // cPanel2
            // 
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Controls.Add(this.button_Delete);
            this.cPanel2.Controls.Add(this.button_Save);
            this.cPanel2.Controls.Add(this.button_New);
            this.cPanel2.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrame;
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            // 
            // button_Delete
            // 
            resources.ApplyResources(this.button_Delete, "button_Delete");
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.UseVisualStyleBackColor = true;
            this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // button_Save
            // 
            resources.ApplyResources(this.button_Save, "button_Save");
            this.button_Save.Name = "button_Save";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_New
            // 
            resources.ApplyResources(this.button_New, "button_New");
            this.button_New.Name = "button_New";
            this.button_New.UseVisualStyleBackColor = true;
            this.button_New.Click += new System.EventHandler(this.button_New_Click);
            // 
            // cToolStrip1
            // 
            resources.ApplyResources(this.cToolStrip1, "cToolStrip1");
            this.cToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.cToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.cToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel_City,
            this.toolStripComboBox_City,
            this.toolStripLabel_Org,
            this.toolStripComboBox_Org});
            this.cToolStrip1.Name = "cToolStrip1";
            this.cToolStrip1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            // 
            // toolStripLabel_City
            // 
            resources.ApplyResources(this.toolStripLabel_City, "toolStripLabel_City");
            this.toolStripLabel_City.Name = "toolStripLabel_City";
            // 
            // toolStripComboBox_City
            // 
            resources.ApplyResources(this.toolStripComboBox_City, "toolStripComboBox_City");
            this.toolStripComboBox_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_City.Margin = new System.Windows.Forms.Padding(1, 0, 11, 0);
            this.toolStripComboBox_City.Name = "toolStripComboBox_City";
            this.toolStripComboBox_City.SelectedIndexChanged += new System.EventHandler(this.comboBox_City_SelectionChangeCommitted);
            // 
            // toolStripLabel_Org
            // 
            resources.ApplyResources(this.toolStripLabel_Org, "toolStripLabel_Org");
            this.toolStripLabel_Org.Name = "toolStripLabel_Org";
            // 
            // toolStripComboBox_Org
            // 
            resources.ApplyResources(this.toolStripComboBox_Org, "toolStripComboBox_Org");
            this.toolStripComboBox_Org.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_Org.Name = "toolStripComboBox_Org";
            this.toolStripComboBox_Org.SelectedIndexChanged += new System.EventHandler(this.comboBox_Org_SelectionChangeCommitted);
            // 
            // FormTariffQuickAddress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cPanel1);
            this.Name = "FormTariffQuickAddress";
            this.cPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_TariffQuickAddress)).EndInit();
            this.cPanel_EditTariffQuickAddress.ResumeLayout(false);
            this.cPanel_EditTariffQuickAddress.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cToolStrip1.ResumeLayout(false);
            this.cToolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_New;
        private System.Windows.Forms.TextBox textBox_CostProviding;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_CostRelease;
        private System.Windows.Forms.TextBox textBox_CostTransit;
        private System.Windows.Forms.DataGridView dGV_TariffQuickAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button_Delete;
        private System.Windows.Forms.ImageList imageList1;
        private CYVADEX.ESTControls.cPanel cPanel1;
        private CYVADEX.ESTControls.cPanel cPanel2;
        private CYVADEX.ESTControls.cPanel cPanel_EditTariffQuickAddress;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private CYVADEX.ESTControls.BralaFen bralaFen_QuickAddress;
        private CYVADEX.ESTControls.cToolStrip cToolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_City;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_City;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_Org;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_Org;
    }
}
