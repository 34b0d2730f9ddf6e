namespace CYVADEX.UserControls
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using LocalizationStrings;
    partial class UCStaffPropertyPDA
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        // *** *** Элементы формы
        private GroupBox groupBox_PDA;
        private DataGridView dGV_PDAProfile;
        private ToolStrip toolStrip_PDA;
        private ToolStripButton tSB_PDA_Delete;

        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStaffPropertyPDA));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox_PDA = new System.Windows.Forms.GroupBox();
            this.dGV_PDAProfile = new System.Windows.Forms.DataGridView();
            this.toolStrip_PDA = new System.Windows.Forms.ToolStrip();
            this.tSB_PDA_Delete = new System.Windows.Forms.ToolStripButton();
            this.groupBox_PDA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_PDAProfile)).BeginInit();
            this.toolStrip_PDA.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_PDA
            // 
            resources.ApplyResources(this.groupBox_PDA, "groupBox_PDA");
            this.groupBox_PDA.Controls.Add(this.dGV_PDAProfile);
            this.groupBox_PDA.Controls.Add(this.toolStrip_PDA);
            this.groupBox_PDA.Name = "groupBox_PDA";
            this.groupBox_PDA.TabStop = false;
            // 
            // dGV_PDAProfile
            // 
            this.dGV_PDAProfile.AllowUserToAddRows = false;
            this.dGV_PDAProfile.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dGV_PDAProfile, "dGV_PDAProfile");
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_PDAProfile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGV_PDAProfile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_PDAProfile.DefaultCellStyle = dataGridViewCellStyle2;
            this.dGV_PDAProfile.MultiSelect = false;
            this.dGV_PDAProfile.Name = "dGV_PDAProfile";
            this.dGV_PDAProfile.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_PDAProfile.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dGV_PDAProfile.RowHeadersVisible = false;
            this.dGV_PDAProfile.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_PDAProfile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // toolStrip_PDA
            // 
            this.toolStrip_PDA.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSB_PDA_Delete});
            resources.ApplyResources(this.toolStrip_PDA, "toolStrip_PDA");
            this.toolStrip_PDA.Name = "toolStrip_PDA";
            this.toolStrip_PDA.TabStop = true;
            // 
            // tSB_PDA_Delete
            // 
            this.tSB_PDA_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_PDA_Delete, "tSB_PDA_Delete");
            this.tSB_PDA_Delete.Name = "tSB_PDA_Delete";
            this.tSB_PDA_Delete.Click += new System.EventHandler(this.tSB_PDA_Delete_Click);
            // 
            // UCStaffPropertyPDA
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_PDA);
            this.Name = "UCStaffPropertyPDA";
            this.groupBox_PDA.ResumeLayout(false);
            this.groupBox_PDA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_PDAProfile)).EndInit();
            this.toolStrip_PDA.ResumeLayout(false);
            this.toolStrip_PDA.PerformLayout();
            this.ResumeLayout(false);
        }

    }

}
