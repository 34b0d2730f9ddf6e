namespace CYVADEX.UserControls
{
    partial class UC_OrderListByDriverShift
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
            this.panelMain = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.SystemColors.Control;
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(701, 171);
            this.panelMain.TabIndex = 1;
            // 
            // UC_OrderListByDriverShift
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "UC_OrderListByDriverShift";
            this.Size = new System.Drawing.Size(701, 171);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.event_KeyDown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelMain;
    }
}
