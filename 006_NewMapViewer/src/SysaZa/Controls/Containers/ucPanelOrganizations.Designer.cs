namespace SysaZa.Controls.Containers
{
    partial class ucPanelOrganizations
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucPanelOrganizations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Honeydew;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ucPanelOrganizations";
            this.Size = new System.Drawing.Size(310, 287);
            this.Resize += new System.EventHandler(this.ucPanelOrganizations_Resize);
            this.MouseEnter += new System.EventHandler(this.ucPanelOrganizations_MouseEnter);
            this.p_All.MouseEnter += new System.EventHandler(this.p_All_MouseEnter);
            this.ResumeLayout(false);
        }
    }
}
