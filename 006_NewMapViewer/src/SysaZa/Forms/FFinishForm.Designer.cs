namespace SysaZa.Forms
{
    partial class FFinishForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pB_Baner = new System.Windows.Forms.PictureBox();
            this.pB_Closing = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Baner)).BeginInit();
            this.SuspendLayout();
            // 
            // pB_Baner
            // 
            this.pB_Baner.Location = new System.Drawing.Point(25, 40);
            this.pB_Baner.Name = "pB_Baner";
            this.pB_Baner.Size = new System.Drawing.Size(265, 162);
            this.pB_Baner.TabIndex = 0;
            this.pB_Baner.TabStop = false;
            // 
            // pB_Closing
            // 
            this.pB_Closing.Location = new System.Drawing.Point(127, 243);
            this.pB_Closing.Name = "pB_Closing";
            this.pB_Closing.Size = new System.Drawing.Size(178, 14);
            this.pB_Closing.TabIndex = 1;
            // 
            // FFinishForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Bisque;
            this.ClientSize = new System.Drawing.Size(317, 269);
            this.Controls.Add(this.pB_Closing);
            this.Controls.Add(this.pB_Baner);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FFinishForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FFinishForm";
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FFinishForm_Paint);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FFinishForm_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.pB_Baner)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pB_Baner;
        private System.Windows.Forms.ProgressBar pB_Closing;
    }
}
