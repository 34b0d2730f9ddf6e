namespace CYVADEX.Forms
{
    partial class FormDictionaryEditor
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormDictionaryEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1445, 840);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximizeBoxWPF = false;
            this.MinimizeBox = false;
            this.Name = "FormDictionaryEditor";
            this.Text = "FormDictionaryEditor";
            this.Load += new System.EventHandler(this.FormDictionaryEditor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
