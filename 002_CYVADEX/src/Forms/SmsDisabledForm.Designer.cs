namespace CYVADEX.Forms
{
    partial class SmsDisabledForm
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
            this.SuspendLayout();
            //
            // SmsDisabledForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 712);
            this.MinimumSize = new System.Drawing.Size(1024, 750);
            this.Name = "SmsDisabledForm";
            this.Text = "Управление SMS";
            this.Load += new System.EventHandler(this.SmsDisabledForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Integration.ElementHost ctrlHost;
        private wpf_project.Views.SmsSettingsView wpfSmsSettingControl;
    }
}
