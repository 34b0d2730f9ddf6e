namespace SysaZa.Forms
{
    partial class FProperties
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cB_DrawMapMoving = new System.Windows.Forms.CheckBox();
            this.cB_SmothingLines = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gB_RefreshVersions = new System.Windows.Forms.GroupBox();
            this.cB_AutoRefreshVersions = new System.Windows.Forms.CheckBox();
            this.groupBoxScaling = new System.Windows.Forms.GroupBox();
            this.FixedScale = new System.Windows.Forms.CheckBox();
            this.ucRound3DCancel = new SysaZa.Controls.ucRound3D();
            this.ucButton3DOK = new SysaZa.Controls.ucRound3D();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gB_RefreshVersions.SuspendLayout();
            this.groupBoxScaling.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cB_DrawMapMoving);
            this.groupBox1.Controls.Add(this.cB_SmothingLines);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(301, 67);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Быстродействие";
            // 
            // cB_DrawMapMoving
            // 
            this.cB_DrawMapMoving.AutoSize = true;
            this.cB_DrawMapMoving.Location = new System.Drawing.Point(19, 42);
            this.cB_DrawMapMoving.Name = "cB_DrawMapMoving";
            this.cB_DrawMapMoving.Size = new System.Drawing.Size(226, 17);
            this.cB_DrawMapMoving.TabIndex = 1;
            this.cB_DrawMapMoving.Text = "Отрисовывать карту при перемещении";
            this.cB_DrawMapMoving.UseVisualStyleBackColor = true;
            // 
            // cB_SmothingLines
            // 
            this.cB_SmothingLines.AutoSize = true;
            this.cB_SmothingLines.Location = new System.Drawing.Point(19, 19);
            this.cB_SmothingLines.Name = "cB_SmothingLines";
            this.cB_SmothingLines.Size = new System.Drawing.Size(127, 17);
            this.cB_SmothingLines.TabIndex = 0;
            this.cB_SmothingLines.Text = "Сглаживание линий";
            this.cB_SmothingLines.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ucRound3DCancel);
            this.panel1.Controls.Add(this.ucButton3DOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 200);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(325, 48);
            this.panel1.TabIndex = 1;
            // 
            // gB_RefreshVersions
            // 
            this.gB_RefreshVersions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gB_RefreshVersions.Controls.Add(this.cB_AutoRefreshVersions);
            this.gB_RefreshVersions.Location = new System.Drawing.Point(12, 85);
            this.gB_RefreshVersions.Name = "gB_RefreshVersions";
            this.gB_RefreshVersions.Size = new System.Drawing.Size(301, 49);
            this.gB_RefreshVersions.TabIndex = 2;
            this.gB_RefreshVersions.TabStop = false;
            this.gB_RefreshVersions.Text = "Обновление";
            // 
            // cB_AutoRefreshVersions
            // 
            this.cB_AutoRefreshVersions.AutoSize = true;
            this.cB_AutoRefreshVersions.Location = new System.Drawing.Point(19, 19);
            this.cB_AutoRefreshVersions.Name = "cB_AutoRefreshVersions";
            this.cB_AutoRefreshVersions.Size = new System.Drawing.Size(223, 17);
            this.cB_AutoRefreshVersions.TabIndex = 1;
            this.cB_AutoRefreshVersions.Text = "Автоматически загружать обновления";
            this.cB_AutoRefreshVersions.UseVisualStyleBackColor = true;
            // 
            // groupBoxScaling
            // 
            this.groupBoxScaling.Controls.Add(this.FixedScale);
            this.groupBoxScaling.Location = new System.Drawing.Point(12, 136);
            this.groupBoxScaling.Name = "groupBoxScaling";
            this.groupBoxScaling.Size = new System.Drawing.Size(301, 45);
            this.groupBoxScaling.TabIndex = 3;
            this.groupBoxScaling.TabStop = false;
            this.groupBoxScaling.Text = "Масштабирование";
            // 
            // FixedScale
            // 
            this.FixedScale.AutoSize = true;
            this.FixedScale.Location = new System.Drawing.Point(19, 19);
            this.FixedScale.Name = "FixedScale";
            this.FixedScale.Size = new System.Drawing.Size(159, 17);
            this.FixedScale.TabIndex = 0;
            this.FixedScale.Text = "Фиксированный масштаб";
            this.FixedScale.UseVisualStyleBackColor = true;
            // 
            // ucRound3DCancel
            // 
            this.ucRound3DCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucRound3DCancel.BackColor = System.Drawing.Color.Transparent;
            this.ucRound3DCancel.BorderColor = System.Drawing.Color.Silver;
            this.ucRound3DCancel.BorderWidth = 0;
            this.ucRound3DCancel.Checked = false;
            this.ucRound3DCancel.CheckOnClick = false;
            this.ucRound3DCancel.FillColor = System.Drawing.Color.PaleGreen;
            this.ucRound3DCancel.IsDrawEnterMouse = true;
            this.ucRound3DCancel.IsDrawPushButtonMouse = true;
            this.ucRound3DCancel.Location = new System.Drawing.Point(246, 4);
            this.ucRound3DCancel.Name = "ucRound3DCancel";
            this.ucRound3DCancel.RoundHeight = 16;
            this.ucRound3DCancel.RoundWidth = 16;
            this.ucRound3DCancel.Size = new System.Drawing.Size(41, 41);
            this.ucRound3DCancel.TabIndex = 7;
            this.ucRound3DCancel.TextToolTip = "";
            this.ucRound3DCancel.Click += new System.EventHandler(this.ucRound3DCancel_Click);
            // 
            // ucButton3DOK
            // 
            this.ucButton3DOK.BackColor = System.Drawing.Color.Transparent;
            this.ucButton3DOK.BorderColor = System.Drawing.Color.Silver;
            this.ucButton3DOK.BorderWidth = 0;
            this.ucButton3DOK.Checked = false;
            this.ucButton3DOK.CheckOnClick = false;
            this.ucButton3DOK.FillColor = System.Drawing.Color.PaleGreen;
            this.ucButton3DOK.IsDrawEnterMouse = true;
            this.ucButton3DOK.IsDrawPushButtonMouse = true;
            this.ucButton3DOK.Location = new System.Drawing.Point(31, 3);
            this.ucButton3DOK.Name = "ucButton3DOK";
            this.ucButton3DOK.RoundHeight = 16;
            this.ucButton3DOK.RoundWidth = 16;
            this.ucButton3DOK.Size = new System.Drawing.Size(41, 41);
            this.ucButton3DOK.TabIndex = 6;
            this.ucButton3DOK.TextToolTip = "";
            this.ucButton3DOK.Load += new System.EventHandler(this.ucButton3DOK_Load);
            this.ucButton3DOK.Click += new System.EventHandler(this.ucButton3DOK_Click);
            // 
            // FProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 248);
            this.Controls.Add(this.groupBoxScaling);
            this.Controls.Add(this.gB_RefreshVersions);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FProperties";
            this.Text = "Параметры";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.gB_RefreshVersions.ResumeLayout(false);
            this.gB_RefreshVersions.PerformLayout();
            this.groupBoxScaling.ResumeLayout(false);
            this.groupBoxScaling.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cB_SmothingLines;
        private System.Windows.Forms.Panel panel1;
        private SysaZa.Controls.ucRound3D ucRound3DCancel;
        private SysaZa.Controls.ucRound3D ucButton3DOK;
        private System.Windows.Forms.CheckBox cB_DrawMapMoving;
        private System.Windows.Forms.GroupBox gB_RefreshVersions;
        private System.Windows.Forms.CheckBox cB_AutoRefreshVersions;
        private System.Windows.Forms.GroupBox groupBoxScaling;
        private System.Windows.Forms.CheckBox FixedScale;
    }
}
