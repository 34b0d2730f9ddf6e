namespace SysaZa
{
    partial class ucAdressInput
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.b_FindAddress = new System.Windows.Forms.Button();
            this.cB_FindBuilding = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // b_FindAddress
            // 
            this.b_FindAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.b_FindAddress.Location = new System.Drawing.Point(162, 36);
            this.b_FindAddress.Name = "b_FindAddress";
            this.b_FindAddress.Size = new System.Drawing.Size(59, 23);
            this.b_FindAddress.TabIndex = 10;
            this.b_FindAddress.Text = "Поиск";
            this.b_FindAddress.UseVisualStyleBackColor = true;
            this.b_FindAddress.Visible = false;
            // 
            // cB_FindBuilding
            // 
            this.cB_FindBuilding.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cB_FindBuilding.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_FindBuilding.BackColor = System.Drawing.Color.White;
            this.cB_FindBuilding.DropDownWidth = 88;
            this.cB_FindBuilding.Location = new System.Drawing.Point(48, 36);
            this.cB_FindBuilding.Name = "cB_FindBuilding";
            this.cB_FindBuilding.Size = new System.Drawing.Size(108, 21);
            this.cB_FindBuilding.TabIndex = 9;
            this.cB_FindBuilding.SelectedIndexChanged += new System.EventHandler(this.cB_FindBuilding_SelectedIndexChanged);
            this.cB_FindBuilding.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cB_FindBuilding_KeyPress);
            this.cB_FindBuilding.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cB_FindBuilding_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(4, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Дом";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(4, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Улица";
            // 
            // ucAdressInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.b_FindAddress);
            this.Controls.Add(this.cB_FindBuilding);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ucAdressInput";
            this.Size = new System.Drawing.Size(224, 62);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button b_FindAddress;
        private System.Windows.Forms.ComboBox cB_FindBuilding;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
