namespace SysaZa.Forms
{
    partial class FOrganizationsRubrics
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                if (pListOrgs != null)
                {
                    pListOrgs.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tV_RubricsOrganizations = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // tV_RubricsOrganizations
            // 
            this.tV_RubricsOrganizations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tV_RubricsOrganizations.BackColor = System.Drawing.SystemColors.Info;
            this.tV_RubricsOrganizations.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tV_RubricsOrganizations.Location = new System.Drawing.Point(12, 12);
            this.tV_RubricsOrganizations.Name = "tV_RubricsOrganizations";
            this.tV_RubricsOrganizations.Size = new System.Drawing.Size(568, 344);
            this.tV_RubricsOrganizations.TabIndex = 0;
            // 
            // FOrganizationsRubrics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 407);
            this.Controls.Add(this.tV_RubricsOrganizations);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FOrganizationsRubrics";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Каталог организаций";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView tV_RubricsOrganizations;
    }
}
