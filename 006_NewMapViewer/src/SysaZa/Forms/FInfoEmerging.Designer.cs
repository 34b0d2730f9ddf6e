namespace SysaZa.Forms
{
    partial class FInfoEmerging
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
            this.dGV_Info = new System.Windows.Forms.DataGridView();
            this.col_Info = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Info)).BeginInit();
            this.SuspendLayout();
            // 
            // dGV_Info
            // 
            this.dGV_Info.BackgroundColor = System.Drawing.SystemColors.Info;
            this.dGV_Info.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dGV_Info.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_Info.ColumnHeadersVisible = false;
            this.dGV_Info.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_Info});
            this.dGV_Info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGV_Info.Location = new System.Drawing.Point(0, 0);
            this.dGV_Info.MultiSelect = false;
            this.dGV_Info.Name = "dGV_Info";
            this.dGV_Info.ReadOnly = true;
            this.dGV_Info.RowHeadersVisible = false;
            this.dGV_Info.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dGV_Info.Size = new System.Drawing.Size(264, 123);
            this.dGV_Info.TabIndex = 0;
            // 
            // col_Info
            // 
            this.col_Info.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_Info.HeaderText = "Column1";
            this.col_Info.Name = "col_Info";
            this.col_Info.ReadOnly = true;
            this.col_Info.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FInfoEmerging
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 123);
            this.Controls.Add(this.dGV_Info);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FInfoEmerging";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FInfoEmerging";
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Info)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dGV_Info;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Info;
    }
}
