namespace CYVADEX.Forms
{
    partial class FormImportOrders
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportOrders));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.cPanel1 = new CYVADEX.ESTControls.cPanel();
            this.dGV_ImportOrders = new System.Windows.Forms.DataGridView();
            this.cPanel2 = new CYVADEX.ESTControls.cPanel();
            this.button_MakeOrder = new System.Windows.Forms.Button();
            this.button_OpenFile = new System.Windows.Forms.Button();
            this.cToolStrip1 = new CYVADEX.ESTControls.cToolStrip();
            this.toolStripLabel_City = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_City = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel_Org = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_Org = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel_OfficeCall = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_OfficeCall = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_Contractor = new System.Windows.Forms.ToolStripComboBox();
            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_ImportOrders)).BeginInit();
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
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.cPanel1.Controls.Add(this.dGV_ImportOrders);
            this.cPanel1.Controls.Add(this.cPanel2);
            this.cPanel1.Controls.Add(this.cToolStrip1);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrameWithToolStrip;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 4);
            this.cPanel1.Size = new System.Drawing.Size(954, 421);
            this.cPanel1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.cPanel1.TabIndex = 6;
            // 
            // dGV_ImportOrders
            // 
            this.dGV_ImportOrders.AllowUserToAddRows = false;
            this.dGV_ImportOrders.AllowUserToDeleteRows = false;
            this.dGV_ImportOrders.AllowUserToResizeRows = false;
            this.dGV_ImportOrders.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.dGV_ImportOrders.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_ImportOrders.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGV_ImportOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_ImportOrders.DefaultCellStyle = dataGridViewCellStyle2;
            this.dGV_ImportOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGV_ImportOrders.Location = new System.Drawing.Point(4, 63);
            this.dGV_ImportOrders.MultiSelect = false;
            this.dGV_ImportOrders.Name = "dGV_ImportOrders";
            this.dGV_ImportOrders.ReadOnly = true;
            this.dGV_ImportOrders.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_ImportOrders.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dGV_ImportOrders.RowHeadersVisible = false;
            this.dGV_ImportOrders.RowHeadersWidth = 21;
            this.dGV_ImportOrders.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_ImportOrders.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_ImportOrders.RowTemplate.Height = 17;
            this.dGV_ImportOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_ImportOrders.Size = new System.Drawing.Size(946, 323);
            this.dGV_ImportOrders.TabIndex = 1;
            // 
            // cPanel2
            // 
            this.cPanel2.Controls.Add(this.button_MakeOrder);
            this.cPanel2.Controls.Add(this.button_OpenFile);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel2.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrame;
            this.cPanel2.Location = new System.Drawing.Point(4, 386);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(946, 31);
            this.cPanel2.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.cPanel2.TabIndex = 3;
            // 
            // button_MakeOrder
            // 
            this.button_MakeOrder.Location = new System.Drawing.Point(100, 4);
            this.button_MakeOrder.Name = "button_MakeOrder";
            this.button_MakeOrder.Size = new System.Drawing.Size(106, 23);
            this.button_MakeOrder.TabIndex = 1;
            this.button_MakeOrder.Text = "Создать заказы";
            this.button_MakeOrder.UseVisualStyleBackColor = true;
            this.button_MakeOrder.Click += new System.EventHandler(this.button_MakeOrder_Click);
            // 
            // button_OpenFile
            // 
            this.button_OpenFile.Location = new System.Drawing.Point(3, 4);
            this.button_OpenFile.Name = "button_OpenFile";
            this.button_OpenFile.Size = new System.Drawing.Size(91, 23);
            this.button_OpenFile.TabIndex = 1;
            this.button_OpenFile.Text = "Выбрать файл";
            this.button_OpenFile.UseVisualStyleBackColor = true;
            this.button_OpenFile.Click += new System.EventHandler(this.button_OpenFile_Click);
            // 
            // cToolStrip1
            // 
            this.cToolStrip1.AutoSize = false;
            this.cToolStrip1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cToolStrip1.BackgroundImage")));
            this.cToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.cToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.cToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel_City,
            this.toolStripComboBox_City,
            this.toolStripSeparator1,
            this.toolStripLabel_Org,
            this.toolStripComboBox_Org,
            this.toolStripSeparator2,
            this.toolStripLabel_OfficeCall,
            this.toolStripComboBox_OfficeCall,
            this.toolStripLabel1,
            this.toolStripComboBox_Contractor});
            this.cToolStrip1.Location = new System.Drawing.Point(4, 3);
            this.cToolStrip1.Name = "cToolStrip1";
            this.cToolStrip1.Size = new System.Drawing.Size(946, 60);
            this.cToolStrip1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.cToolStrip1.TabIndex = 0;
            this.cToolStrip1.Text = "Импорт заказов";
            // 
            // toolStripLabel_City
            // 
            this.toolStripLabel_City.Name = "toolStripLabel_City";
            this.toolStripLabel_City.Size = new System.Drawing.Size(40, 37);
            this.toolStripLabel_City.Text = "Город";
            // 
            // toolStripComboBox_City
            // 
            this.toolStripComboBox_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_City.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.toolStripComboBox_City.Name = "toolStripComboBox_City";
            this.toolStripComboBox_City.Size = new System.Drawing.Size(160, 40);
            this.toolStripComboBox_City.SelectedIndexChanged += new System.EventHandler(this.comboBox_City_SelectionChangeCommitted);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 40);
            // 
            // toolStripLabel_Org
            // 
            this.toolStripLabel_Org.Name = "toolStripLabel_Org";
            this.toolStripLabel_Org.Size = new System.Drawing.Size(79, 37);
            this.toolStripLabel_Org.Text = LocalizationStrings.CommonStrings.ORGANIZATION;
            // 
            // toolStripComboBox_Org
            // 
            this.toolStripComboBox_Org.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_Org.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.toolStripComboBox_Org.Name = "toolStripComboBox_Org";
            this.toolStripComboBox_Org.Size = new System.Drawing.Size(160, 40);
            this.toolStripComboBox_Org.SelectedIndexChanged += new System.EventHandler(this.comboBox_Org_SelectionChangeCommitted);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 40);
            // 
            // toolStripLabel_OfficeCall
            // 
            this.toolStripLabel_OfficeCall.Name = "toolStripLabel_OfficeCall";
            this.toolStripLabel_OfficeCall.Size = new System.Drawing.Size(83, 37);
            this.toolStripLabel_OfficeCall.Text = LocalizationStrings.CommonStrings.CALL_OFFICE;
            // 
            // toolStripComboBox_OfficeCall
            // 
            this.toolStripComboBox_OfficeCall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_OfficeCall.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.toolStripComboBox_OfficeCall.Name = "toolStripComboBox_OfficeCall";
            this.toolStripComboBox_OfficeCall.Size = new System.Drawing.Size(120, 40);
            this.toolStripComboBox_OfficeCall.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_OfficeCall_SelectedIndexChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(69, 37);
            this.toolStripLabel1.Text = "Контрагент";
            // 
            // toolStripComboBox_Contractor
            // 
            this.toolStripComboBox_Contractor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_Contractor.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.toolStripComboBox_Contractor.Name = "toolStripComboBox_Contractor";
            this.toolStripComboBox_Contractor.Size = new System.Drawing.Size(160, 40);
            this.toolStripComboBox_Contractor.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_Contractor_SelectedIndexChanged);
            // 
            // FormImportOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(954, 421);
            this.Controls.Add(this.cPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormImportOrders";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.cPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_ImportOrders)).EndInit();
            this.cPanel2.ResumeLayout(false);
            this.cToolStrip1.ResumeLayout(false);
            this.cToolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dGV_ImportOrders;
        private System.Windows.Forms.ImageList imageList1;
        private CYVADEX.ESTControls.cPanel cPanel1;
        private CYVADEX.ESTControls.cPanel cPanel2;
        private CYVADEX.ESTControls.cToolStrip cToolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_City;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_City;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_Org;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_Org;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Button button_OpenFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_Contractor;
        private System.Windows.Forms.Button button_MakeOrder;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_OfficeCall;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_OfficeCall;
    }
}
