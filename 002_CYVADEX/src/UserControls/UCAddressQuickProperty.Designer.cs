namespace CYVADEX.UserControls
{
    partial class UCAddressQuickProperty
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAddressQuickProperty));
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.CB_Stand = new System.Windows.Forms.ComboBox();
            this.CB_District = new System.Windows.Forms.ComboBox();
            this.checkBox_InterCity = new System.Windows.Forms.CheckBox();
            this.checkBox_IsOffice = new System.Windows.Forms.CheckBox();
            this.checkBox_Transfer = new System.Windows.Forms.CheckBox();
            this.panelStreet = new System.Windows.Forms.Panel();
            this.CYVADEX_CB_Street = new CYVADEX.ESTControls.BralaFen();
            this.CYVADEX_CB_House = new CYVADEX.ESTControls.BralaFen();
            this.label15 = new System.Windows.Forms.Label();
            this.panelBuilding = new System.Windows.Forms.Panel();
            this.cB_BuildingType = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cB_HouseColorAlt = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cB_BuildingTypeAlt = new System.Windows.Forms.ComboBox();
            this.cB_HouseUseType = new System.Windows.Forms.ComboBox();
            this.cB_HouseColor = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.panelFlat = new System.Windows.Forms.Panel();
            this.CYVADEX_tB_Flat = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tB_FlatCount = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tB_FloorCount = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tB_PorchCount = new CYVADEX.ESTControls.EST_TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.CYVADEX_tB_Porch = new CYVADEX.ESTControls.EST_TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cB_QuickAddressType = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tB_Info = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tB_Name = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panelStreet.SuspendLayout();
            this.panelBuilding.SuspendLayout();
            this.panelFlat.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // CB_Stand
            // 
            resources.ApplyResources(this.CB_Stand, "CB_Stand");
            this.CB_Stand.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.CB_Stand.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.CB_Stand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Stand.Name = "CB_Stand";
            // 
            // CB_District
            // 
            resources.ApplyResources(this.CB_District, "CB_District");
            this.CB_District.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.CB_District.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.CB_District.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_District.Name = "CB_District";
            // 
            // checkBox_InterCity
            // 
            resources.ApplyResources(this.checkBox_InterCity, "checkBox_InterCity");
            this.checkBox_InterCity.Name = "checkBox_InterCity";
            this.checkBox_InterCity.UseVisualStyleBackColor = true;
            // 
            // checkBox_IsOffice
            // 
            resources.ApplyResources(this.checkBox_IsOffice, "checkBox_IsOffice");
            this.checkBox_IsOffice.Name = "checkBox_IsOffice";
            this.checkBox_IsOffice.UseVisualStyleBackColor = true;
            // 
            // checkBox_Transfer
            // 
            resources.ApplyResources(this.checkBox_Transfer, "checkBox_Transfer");
            this.checkBox_Transfer.Name = "checkBox_Transfer";
            this.checkBox_Transfer.UseVisualStyleBackColor = true;
            // 
            // panelStreet
            // 
            resources.ApplyResources(this.panelStreet, "panelStreet");
            this.panelStreet.Controls.Add(this.CYVADEX_CB_Street);
            this.panelStreet.Controls.Add(this.label2);
            this.panelStreet.Controls.Add(this.label1);
            this.panelStreet.Controls.Add(this.CYVADEX_CB_House);
            this.panelStreet.Name = "panelStreet";
            // 
            // CYVADEX_CB_Street
            // 
            resources.ApplyResources(this.CYVADEX_CB_Street, "CYVADEX_CB_Street");
            this.CYVADEX_CB_Street.AutoShow = true;
            this.CYVADEX_CB_Street.BackColor = System.Drawing.SystemColors.Control;
            this.CYVADEX_CB_Street.DataSource = null;
            this.CYVADEX_CB_Street.DroppedDown = false;
            this.CYVADEX_CB_Street.Filter = "";
            this.CYVADEX_CB_Street.IsCompleted = true;
            this.CYVADEX_CB_Street.MaxTextLength = 100;
            this.CYVADEX_CB_Street.Name = "CYVADEX_CB_Street";
            this.CYVADEX_CB_Street.SelectedIndex = -1;
            // 
            // CYVADEX_CB_House
            // 
            resources.ApplyResources(this.CYVADEX_CB_House, "CYVADEX_CB_House");
            this.CYVADEX_CB_House.AutoShow = true;
            this.CYVADEX_CB_House.BackColor = System.Drawing.SystemColors.Control;
            this.CYVADEX_CB_House.DataSource = null;
            this.CYVADEX_CB_House.DroppedDown = false;
            this.CYVADEX_CB_House.Filter = "";
            this.CYVADEX_CB_House.IsCompleted = true;
            this.CYVADEX_CB_House.MaxTextLength = 20;
            this.CYVADEX_CB_House.Name = "CYVADEX_CB_House";
            this.CYVADEX_CB_House.SelectedIndex = -1;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // panelBuilding
            // 
            resources.ApplyResources(this.panelBuilding, "panelBuilding");
            this.panelBuilding.Controls.Add(this.cB_BuildingType);
            this.panelBuilding.Controls.Add(this.label12);
            this.panelBuilding.Controls.Add(this.label11);
            this.panelBuilding.Controls.Add(this.cB_HouseColorAlt);
            this.panelBuilding.Controls.Add(this.label10);
            this.panelBuilding.Controls.Add(this.cB_BuildingTypeAlt);
            this.panelBuilding.Controls.Add(this.cB_HouseUseType);
            this.panelBuilding.Controls.Add(this.cB_HouseColor);
            this.panelBuilding.Name = "panelBuilding";
            // 
            // cB_BuildingType
            // 
            resources.ApplyResources(this.cB_BuildingType, "cB_BuildingType");
            this.cB_BuildingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_BuildingType.FormattingEnabled = true;
            this.cB_BuildingType.Name = "cB_BuildingType";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // cB_HouseColorAlt
            // 
            resources.ApplyResources(this.cB_HouseColorAlt, "cB_HouseColorAlt");
            this.cB_HouseColorAlt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_HouseColorAlt.FormattingEnabled = true;
            this.cB_HouseColorAlt.Name = "cB_HouseColorAlt";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // cB_BuildingTypeAlt
            // 
            resources.ApplyResources(this.cB_BuildingTypeAlt, "cB_BuildingTypeAlt");
            this.cB_BuildingTypeAlt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_BuildingTypeAlt.FormattingEnabled = true;
            this.cB_BuildingTypeAlt.Name = "cB_BuildingTypeAlt";
            // 
            // cB_HouseUseType
            // 
            resources.ApplyResources(this.cB_HouseUseType, "cB_HouseUseType");
            this.cB_HouseUseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_HouseUseType.FormattingEnabled = true;
            this.cB_HouseUseType.Name = "cB_HouseUseType";
            // 
            // cB_HouseColor
            // 
            resources.ApplyResources(this.cB_HouseColor, "cB_HouseColor");
            this.cB_HouseColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_HouseColor.FormattingEnabled = true;
            this.cB_HouseColor.Name = "cB_HouseColor";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // panelFlat
            // 
            resources.ApplyResources(this.panelFlat, "panelFlat");
            this.panelFlat.Controls.Add(this.CYVADEX_tB_Flat);
            this.panelFlat.Controls.Add(this.CYVADEX_tB_FlatCount);
            this.panelFlat.Controls.Add(this.label5);
            this.panelFlat.Controls.Add(this.CYVADEX_tB_FloorCount);
            this.panelFlat.Controls.Add(this.label4);
            this.panelFlat.Controls.Add(this.CYVADEX_tB_PorchCount);
            this.panelFlat.Controls.Add(this.label8);
            this.panelFlat.Controls.Add(this.CYVADEX_tB_Porch);
            this.panelFlat.Controls.Add(this.label7);
            this.panelFlat.Controls.Add(this.label6);
            this.panelFlat.Name = "panelFlat";
            // 
            // CYVADEX_tB_Flat
            // 
            resources.ApplyResources(this.CYVADEX_tB_Flat, "CYVADEX_tB_Flat");
            this.CYVADEX_tB_Flat.BackColor = System.Drawing.SystemColors.Window;
            this.CYVADEX_tB_Flat.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.CYVADEX_tB_Flat.Name = "CYVADEX_tB_Flat";
            this.CYVADEX_tB_Flat.PhList = null;
            this.CYVADEX_tB_Flat.PhListCurrent = null;
            this.CYVADEX_tB_Flat.RxList = null;
            this.CYVADEX_tB_Flat.TextOrigin = "";
            // 
            // CYVADEX_tB_FlatCount
            // 
            resources.ApplyResources(this.CYVADEX_tB_FlatCount, "CYVADEX_tB_FlatCount");
            this.CYVADEX_tB_FlatCount.BackColor = System.Drawing.SystemColors.Window;
            this.CYVADEX_tB_FlatCount.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.CYVADEX_tB_FlatCount.Name = "CYVADEX_tB_FlatCount";
            this.CYVADEX_tB_FlatCount.PhList = null;
            this.CYVADEX_tB_FlatCount.PhListCurrent = null;
            this.CYVADEX_tB_FlatCount.RxList = null;
            this.CYVADEX_tB_FlatCount.TextOrigin = "";
            // 
            // CYVADEX_tB_FloorCount
            // 
            resources.ApplyResources(this.CYVADEX_tB_FloorCount, "CYVADEX_tB_FloorCount");
            this.CYVADEX_tB_FloorCount.BackColor = System.Drawing.SystemColors.Window;
            this.CYVADEX_tB_FloorCount.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.CYVADEX_tB_FloorCount.Name = "CYVADEX_tB_FloorCount";
            this.CYVADEX_tB_FloorCount.PhList = null;
            this.CYVADEX_tB_FloorCount.PhListCurrent = null;
            this.CYVADEX_tB_FloorCount.RxList = null;
            this.CYVADEX_tB_FloorCount.TextOrigin = "";
            // 
            // CYVADEX_tB_PorchCount
            // 
            resources.ApplyResources(this.CYVADEX_tB_PorchCount, "CYVADEX_tB_PorchCount");
            this.CYVADEX_tB_PorchCount.BackColor = System.Drawing.SystemColors.Window;
            this.CYVADEX_tB_PorchCount.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.CYVADEX_tB_PorchCount.Name = "CYVADEX_tB_PorchCount";
            this.CYVADEX_tB_PorchCount.PhList = null;
            this.CYVADEX_tB_PorchCount.PhListCurrent = null;
            this.CYVADEX_tB_PorchCount.RxList = null;
            this.CYVADEX_tB_PorchCount.TextOrigin = "";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // CYVADEX_tB_Porch
            // 
            resources.ApplyResources(this.CYVADEX_tB_Porch, "CYVADEX_tB_Porch");
            this.CYVADEX_tB_Porch.BackColor = System.Drawing.SystemColors.Window;
            this.CYVADEX_tB_Porch.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.CYVADEX_tB_Porch.Name = "CYVADEX_tB_Porch";
            this.CYVADEX_tB_Porch.PhList = null;
            this.CYVADEX_tB_Porch.PhListCurrent = null;
            this.CYVADEX_tB_Porch.RxList = null;
            this.CYVADEX_tB_Porch.TextOrigin = "";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cB_QuickAddressType
            // 
            resources.ApplyResources(this.cB_QuickAddressType, "cB_QuickAddressType");
            this.cB_QuickAddressType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_QuickAddressType.FormattingEnabled = true;
            this.cB_QuickAddressType.Name = "cB_QuickAddressType";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // tB_Info
            // 
            resources.ApplyResources(this.tB_Info, "tB_Info");
            this.tB_Info.Name = "tB_Info";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // tB_Name
            // 
            resources.ApplyResources(this.tB_Name, "tB_Name");
            this.tB_Name.Name = "tB_Name";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // UCAddressQuickProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CB_Stand);
            this.Controls.Add(this.CB_District);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkBox_InterCity);
            this.Controls.Add(this.tB_Name);
            this.Controls.Add(this.checkBox_IsOffice);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.checkBox_Transfer);
            this.Controls.Add(this.tB_Info);
            this.Controls.Add(this.panelStreet);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.cB_QuickAddressType);
            this.Controls.Add(this.panelBuilding);
            this.Controls.Add(this.panelFlat);
            this.Controls.Add(this.label14);
            this.Name = "UCAddressQuickProperty";
            this.panelStreet.ResumeLayout(false);
            this.panelStreet.PerformLayout();
            this.panelBuilding.ResumeLayout(false);
            this.panelBuilding.PerformLayout();
            this.panelFlat.ResumeLayout(false);
            this.panelFlat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label2;
      private ESTControls.BralaFen CYVADEX_CB_Street;
      private ESTControls.BralaFen CYVADEX_CB_House;
      private System.Windows.Forms.TextBox tB_Name;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.ComboBox cB_HouseColorAlt;
      private System.Windows.Forms.ComboBox cB_HouseUseType;
      private System.Windows.Forms.ComboBox cB_HouseColor;
      private System.Windows.Forms.ComboBox cB_BuildingTypeAlt;
      private System.Windows.Forms.ComboBox cB_BuildingType;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.Label label11;
      private System.Windows.Forms.Label label12;
      private ESTControls.EST_TextBox CYVADEX_tB_Flat;
      private ESTControls.EST_TextBox CYVADEX_tB_Porch;
      private ESTControls.EST_TextBox CYVADEX_tB_PorchCount;
      private ESTControls.EST_TextBox CYVADEX_tB_FloorCount;
      private ESTControls.EST_TextBox CYVADEX_tB_FlatCount;
      private System.Windows.Forms.ComboBox cB_QuickAddressType;
      private System.Windows.Forms.Label label13;
      private System.Windows.Forms.Panel panelFlat;
      private System.Windows.Forms.Panel panelBuilding;
      private System.Windows.Forms.Panel panelStreet;
      private System.Windows.Forms.TextBox tB_Info;
      private System.Windows.Forms.Label label9;
      private System.Windows.Forms.CheckBox checkBox_InterCity;
      private System.Windows.Forms.CheckBox checkBox_Transfer;
      private System.Windows.Forms.ComboBox CB_Stand;
      private System.Windows.Forms.ComboBox CB_District;
      private System.Windows.Forms.Label label15;
      private System.Windows.Forms.Label label14;
      private System.Windows.Forms.CheckBox checkBox_IsOffice;
    }
}
