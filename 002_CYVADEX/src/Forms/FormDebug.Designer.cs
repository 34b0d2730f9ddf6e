namespace CYVADEX.Forms
{
    partial class FormDebug
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                if (cPanel1 != null)
                {
                    cPanel1.Dispose();
                    cPanel1 = null;
                }
                if (dGV_MarketLog != null)
                {
                    dGV_MarketLog.Dispose();
                    dGV_MarketLog = null;
                }
                if (cToolStrip1 != null)
                {
                    cToolStrip1.Dispose();
                    cToolStrip1 = null;
                }
                if (toolStripLabel_OrderId != null)
                {
                    toolStripLabel_OrderId.Dispose();
                    toolStripLabel_OrderId = null;
                }
                if (imageList1 != null)
                {
                    imageList1.Dispose();
                    imageList1 = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDebug));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cPanel1 = new CYVADEX.ESTControls.cPanel();
            this.dGV_MarketLog = new System.Windows.Forms.DataGridView();
            this.cToolStrip1 = new CYVADEX.ESTControls.cToolStrip();
            this.toolStripLabel_OrderId = new System.Windows.Forms.ToolStripLabel();
            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_MarketLog)).BeginInit();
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
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.cPanel1.Controls.Add(this.dGV_MarketLog);
            this.cPanel1.Controls.Add(this.cToolStrip1);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrameWithToolStrip;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 4);
            this.cPanel1.Size = new System.Drawing.Size(814, 421);
            this.cPanel1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.cPanel1.TabIndex = 6;
            // 
            // dGV_MarketLog
            // 
            this.dGV_MarketLog.AllowUserToAddRows = false;
            this.dGV_MarketLog.AllowUserToDeleteRows = false;
            this.dGV_MarketLog.AllowUserToResizeRows = false;
            this.dGV_MarketLog.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.dGV_MarketLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_MarketLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGV_MarketLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_MarketLog.DefaultCellStyle = dataGridViewCellStyle2;
            this.dGV_MarketLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGV_MarketLog.Location = new System.Drawing.Point(4, 63);
            this.dGV_MarketLog.MultiSelect = false;
            this.dGV_MarketLog.Name = "dGV_MarketLog";
            this.dGV_MarketLog.ReadOnly = true;
            this.dGV_MarketLog.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_MarketLog.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dGV_MarketLog.RowHeadersVisible = false;
            this.dGV_MarketLog.RowHeadersWidth = 21;
            this.dGV_MarketLog.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_MarketLog.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_MarketLog.RowTemplate.Height = 17;
            this.dGV_MarketLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_MarketLog.Size = new System.Drawing.Size(806, 354);
            this.dGV_MarketLog.TabIndex = 1;
            // 
            // cToolStrip1
            // 
            this.cToolStrip1.AutoSize = false;
            this.cToolStrip1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cToolStrip1.BackgroundImage")));
            this.cToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.cToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.cToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel_OrderId});
            this.cToolStrip1.Location = new System.Drawing.Point(4, 3);
            this.cToolStrip1.Name = "cToolStrip1";
            this.cToolStrip1.Size = new System.Drawing.Size(806, 60);
            this.cToolStrip1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.cToolStrip1.TabIndex = 0;
            this.cToolStrip1.Text = "\"pc-debug-get-order-queue\"";
            // 
            // toolStripLabel_OrderId
            // 
            this.toolStripLabel_OrderId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel_OrderId.Name = "toolStripLabel_OrderId";
            this.toolStripLabel_OrderId.Size = new System.Drawing.Size(50, 37);
            this.toolStripLabel_OrderId.Text = "orderId";
            // 
            // FormDebug
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 421);
            this.Controls.Add(this.cPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormDebug";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " ";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDebug_FormClosing);
            this.cPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_MarketLog)).EndInit();
            this.cToolStrip1.ResumeLayout(false);
            this.cToolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.DataGridView dGV_MarketLog;
        private System.Windows.Forms.ImageList imageList1;
        private CYVADEX.ESTControls.cPanel cPanel1;
        private CYVADEX.ESTControls.cToolStrip cToolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_OrderId;
    }
}
