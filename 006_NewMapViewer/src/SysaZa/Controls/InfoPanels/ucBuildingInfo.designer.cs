namespace SysaZa.Controls.InfoPanels
{
    partial class ucBuildingInfo
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.l_AdressLine1 = new System.Windows.Forms.Label();
            this.l_Purpose = new System.Windows.Forms.Label();
            this.l_Floors = new System.Windows.Forms.Label();
            this.l_AdressLine2 = new System.Windows.Forms.Label();
            this.l_NameLine2 = new System.Windows.Forms.Label();
            this.l_NameLine1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // l_AdressLine1
            // 
            this.l_AdressLine1.BackColor = System.Drawing.Color.Transparent;
            this.l_AdressLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.l_AdressLine1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.l_AdressLine1.ForeColor = System.Drawing.Color.MediumBlue;
            this.l_AdressLine1.Location = new System.Drawing.Point(0, 0);
            this.l_AdressLine1.Name = "l_AdressLine1";
            this.l_AdressLine1.Size = new System.Drawing.Size(244, 18);
            this.l_AdressLine1.TabIndex = 0;
            this.l_AdressLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_Purpose
            // 
            this.l_Purpose.BackColor = System.Drawing.Color.Transparent;
            this.l_Purpose.Dock = System.Windows.Forms.DockStyle.Top;
            this.l_Purpose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.l_Purpose.ForeColor = System.Drawing.Color.RoyalBlue;
            this.l_Purpose.Location = new System.Drawing.Point(0, 36);
            this.l_Purpose.Name = "l_Purpose";
            this.l_Purpose.Size = new System.Drawing.Size(244, 18);
            this.l_Purpose.TabIndex = 1;
            this.l_Purpose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_Floors
            // 
            this.l_Floors.BackColor = System.Drawing.Color.Transparent;
            this.l_Floors.Dock = System.Windows.Forms.DockStyle.Top;
            this.l_Floors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.l_Floors.ForeColor = System.Drawing.Color.RoyalBlue;
            this.l_Floors.Location = new System.Drawing.Point(0, 54);
            this.l_Floors.Name = "l_Floors";
            this.l_Floors.Size = new System.Drawing.Size(244, 18);
            this.l_Floors.TabIndex = 3;
            this.l_Floors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_AdressLine2
            // 
            this.l_AdressLine2.BackColor = System.Drawing.Color.Transparent;
            this.l_AdressLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.l_AdressLine2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.l_AdressLine2.ForeColor = System.Drawing.Color.MediumBlue;
            this.l_AdressLine2.Location = new System.Drawing.Point(0, 18);
            this.l_AdressLine2.Name = "l_AdressLine2";
            this.l_AdressLine2.Size = new System.Drawing.Size(244, 18);
            this.l_AdressLine2.TabIndex = 4;
            this.l_AdressLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_NameLine2
            // 
            this.l_NameLine2.BackColor = System.Drawing.SystemColors.Info;
            this.l_NameLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.l_NameLine2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.l_NameLine2.ForeColor = System.Drawing.Color.MediumBlue;
            this.l_NameLine2.Location = new System.Drawing.Point(0, 90);
            this.l_NameLine2.Name = "l_NameLine2";
            this.l_NameLine2.Size = new System.Drawing.Size(244, 18);
            this.l_NameLine2.TabIndex = 6;
            this.l_NameLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_NameLine1
            // 
            this.l_NameLine1.BackColor = System.Drawing.SystemColors.Info;
            this.l_NameLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.l_NameLine1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.l_NameLine1.ForeColor = System.Drawing.Color.MediumBlue;
            this.l_NameLine1.Location = new System.Drawing.Point(0, 72);
            this.l_NameLine1.Name = "l_NameLine1";
            this.l_NameLine1.Size = new System.Drawing.Size(244, 18);
            this.l_NameLine1.TabIndex = 5;
            this.l_NameLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucBuildingInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.l_NameLine2);
            this.Controls.Add(this.l_NameLine1);
            this.Controls.Add(this.l_Floors);
            this.Controls.Add(this.l_Purpose);
            this.Controls.Add(this.l_AdressLine2);
            this.Controls.Add(this.l_AdressLine1);
            this.Name = "ucBuildingInfo";
            this.Size = new System.Drawing.Size(244, 144);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Label l_AdressLine1;
        private System.Windows.Forms.Label l_Purpose;
        private System.Windows.Forms.Label l_Floors;
        private System.Windows.Forms.Label l_AdressLine2;
        private System.Windows.Forms.Label l_NameLine2;
        private System.Windows.Forms.Label l_NameLine1;
    }
}
