namespace CYVADEX.Forms
{
	partial class FormRateItemValue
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRateItemValue));
			this.pB_StaffPhoto = new System.Windows.Forms.PictureBox();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.pB_CarPhoto = new System.Windows.Forms.PictureBox();
			this.comboBoxEx_Office = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.comboBoxEx_Car = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.labelX_FIO = new DevComponents.DotNetBar.LabelX();
			this.labelX_CarInfo = new DevComponents.DotNetBar.LabelX();
			this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.buttonX_ChangeCar = new DevComponents.DotNetBar.ButtonX();
			this.comboBoxEx_Callsign = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.labelX_dt2_other = new DevComponents.DotNetBar.LabelX();
			this.labelX5 = new DevComponents.DotNetBar.LabelX();
			this.labelX_dt1_other = new DevComponents.DotNetBar.LabelX();
			this.buttonX_Save = new DevComponents.DotNetBar.ButtonX();
			this.tabControl1 = new DevComponents.DotNetBar.TabControl();
			this.tabControlPanelOther = new DevComponents.DotNetBar.TabControlPanel();
			this.labelX18 = new DevComponents.DotNetBar.LabelX();
			this.labelX17 = new DevComponents.DotNetBar.LabelX();
			this.labelX16 = new DevComponents.DotNetBar.LabelX();
			this.tabItem3 = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanelCar = new DevComponents.DotNetBar.TabControlPanel();
			this.labelX15 = new DevComponents.DotNetBar.LabelX();
			this.labelX14 = new DevComponents.DotNetBar.LabelX();
			this.labelX12 = new DevComponents.DotNetBar.LabelX();
			this.labelX13 = new DevComponents.DotNetBar.LabelX();
			this.labelX_dt1_car = new DevComponents.DotNetBar.LabelX();
			this.labelX_dt2_car = new DevComponents.DotNetBar.LabelX();
			this.labelX11 = new DevComponents.DotNetBar.LabelX();
			this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanelDriver = new DevComponents.DotNetBar.TabControlPanel();
			this.labelX9 = new DevComponents.DotNetBar.LabelX();
			this.labelX6 = new DevComponents.DotNetBar.LabelX();
			this.labelX8 = new DevComponents.DotNetBar.LabelX();
			this.labelX7 = new DevComponents.DotNetBar.LabelX();
			this.labelX_dt2_driver = new DevComponents.DotNetBar.LabelX();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.labelX_dt1_driver = new DevComponents.DotNetBar.LabelX();
			this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
			this.labelX_new_rate = new DevComponents.DotNetBar.LabelX();
			this.labelX_current_rate = new DevComponents.DotNetBar.LabelX();
			this.textBoxX_Comment1 = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.textBoxX_Comment2 = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.textBoxX_Comment3 = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.labelX_CommentInfo = new DevComponents.DotNetBar.LabelX();
			this.labelX10 = new DevComponents.DotNetBar.LabelX();
			this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
			((System.ComponentModel.ISupportInitialize)(this.pB_StaffPhoto)).BeginInit();
			this.groupPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pB_CarPhoto)).BeginInit();
			this.groupPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabControlPanelOther.SuspendLayout();
			this.tabControlPanelCar.SuspendLayout();
			this.tabControlPanelDriver.SuspendLayout();
			this.groupPanel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// pB_StaffPhoto
			// 
			resources.ApplyResources(this.pB_StaffPhoto, "pB_StaffPhoto");
			this.pB_StaffPhoto.BackColor = System.Drawing.Color.Transparent;
			this.pB_StaffPhoto.Name = "pB_StaffPhoto";
			this.superTooltip1.SetSuperTooltip(this.pB_StaffPhoto, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("pB_StaffPhoto.SuperTooltip"))));
			this.pB_StaffPhoto.TabStop = false;
			// 
			// groupPanel1
			// 
			resources.ApplyResources(this.groupPanel1, "groupPanel1");
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel1.Controls.Add(this.pB_CarPhoto);
			this.groupPanel1.Controls.Add(this.pB_StaffPhoto);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.Class = "";
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel1.StyleMouseDown.Class = "";
			this.groupPanel1.StyleMouseOver.Class = "";
			this.superTooltip1.SetSuperTooltip(this.groupPanel1, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("groupPanel1.SuperTooltip"))));
			// 
			// pB_CarPhoto
			// 
			resources.ApplyResources(this.pB_CarPhoto, "pB_CarPhoto");
			this.pB_CarPhoto.BackColor = System.Drawing.Color.Transparent;
			this.pB_CarPhoto.Image = global::CYVADEX.Properties.Resources.photo_taxi;
			this.pB_CarPhoto.Name = "pB_CarPhoto";
			this.superTooltip1.SetSuperTooltip(this.pB_CarPhoto, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("pB_CarPhoto.SuperTooltip"))));
			this.pB_CarPhoto.TabStop = false;
			// 
			// comboBoxEx_Office
			// 
			resources.ApplyResources(this.comboBoxEx_Office, "comboBoxEx_Office");
			this.comboBoxEx_Office.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxEx_Office.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxEx_Office.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxEx_Office.DropDownWidth = 168;
			this.comboBoxEx_Office.Name = "comboBoxEx_Office";
			this.superTooltip1.SetSuperTooltip(this.comboBoxEx_Office, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("comboBoxEx_Office.SuperTooltip"))));
			this.comboBoxEx_Office.SelectionChangeCommitted += new System.EventHandler(this.comboBoxEx_Office_SelectionChangeCommitted);
			this.comboBoxEx_Office.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxEx_Office_KeyUp);
			// 
			// labelX1
			// 
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.BackColor = System.Drawing.Color.Transparent;
			this.labelX1.BackgroundStyle.Class = "";
			this.labelX1.Name = "labelX1";
			this.superTooltip1.SetSuperTooltip(this.labelX1, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX1.SuperTooltip"))));
			// 
			// labelX2
			// 
			resources.ApplyResources(this.labelX2, "labelX2");
			this.labelX2.BackColor = System.Drawing.Color.Transparent;
			this.labelX2.BackgroundStyle.Class = "";
			this.labelX2.Name = "labelX2";
			this.superTooltip1.SetSuperTooltip(this.labelX2, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX2.SuperTooltip"))));
			// 
			// comboBoxEx_Car
			// 
			resources.ApplyResources(this.comboBoxEx_Car, "comboBoxEx_Car");
			this.comboBoxEx_Car.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxEx_Car.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxEx_Car.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxEx_Car.Name = "comboBoxEx_Car";
			this.superTooltip1.SetSuperTooltip(this.comboBoxEx_Car, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("comboBoxEx_Car.SuperTooltip"))));
			this.comboBoxEx_Car.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_Car_SelectedIndexChanged);
			// 
			// labelX_FIO
			// 
			resources.ApplyResources(this.labelX_FIO, "labelX_FIO");
			this.labelX_FIO.BackColor = System.Drawing.Color.Transparent;
			this.labelX_FIO.BackgroundStyle.Class = "";
			this.labelX_FIO.Name = "labelX_FIO";
			this.superTooltip1.SetSuperTooltip(this.labelX_FIO, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX_FIO.SuperTooltip"))));
			this.labelX_FIO.WordWrap = true;
			// 
			// labelX_CarInfo
			// 
			resources.ApplyResources(this.labelX_CarInfo, "labelX_CarInfo");
			this.labelX_CarInfo.BackColor = System.Drawing.Color.Transparent;
			this.labelX_CarInfo.BackgroundStyle.Class = "";
			this.labelX_CarInfo.Name = "labelX_CarInfo";
			this.superTooltip1.SetSuperTooltip(this.labelX_CarInfo, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX_CarInfo.SuperTooltip"))));
			this.labelX_CarInfo.WordWrap = true;
			// 
			// groupPanel2
			// 
			resources.ApplyResources(this.groupPanel2, "groupPanel2");
			this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel2.Controls.Add(this.buttonX_ChangeCar);
			this.groupPanel2.Controls.Add(this.labelX_FIO);
			this.groupPanel2.Controls.Add(this.labelX_CarInfo);
			this.groupPanel2.Controls.Add(this.labelX1);
			this.groupPanel2.Controls.Add(this.comboBoxEx_Callsign);
			this.groupPanel2.Controls.Add(this.comboBoxEx_Car);
			this.groupPanel2.Controls.Add(this.comboBoxEx_Office);
			this.groupPanel2.Controls.Add(this.labelX2);
			this.groupPanel2.Name = "groupPanel2";
			this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel2.Style.BackColorGradientAngle = 90;
			this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderBottomWidth = 1;
			this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderLeftWidth = 1;
			this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderRightWidth = 1;
			this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderTopWidth = 1;
			this.groupPanel2.Style.Class = "";
			this.groupPanel2.Style.CornerDiameter = 4;
			this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel2.StyleMouseDown.Class = "";
			this.groupPanel2.StyleMouseOver.Class = "";
			this.superTooltip1.SetSuperTooltip(this.groupPanel2, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("groupPanel2.SuperTooltip"))));
			// 
			// buttonX_ChangeCar
			// 
			resources.ApplyResources(this.buttonX_ChangeCar, "buttonX_ChangeCar");
			this.buttonX_ChangeCar.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX_ChangeCar.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonX_ChangeCar.Name = "buttonX_ChangeCar";
			this.superTooltip1.SetSuperTooltip(this.buttonX_ChangeCar, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("buttonX_ChangeCar.SuperTooltip"))));
			this.buttonX_ChangeCar.Click += new System.EventHandler(this.buttonX_ChangeCar_Click);
			// 
			// comboBoxEx_Callsign
			// 
			resources.ApplyResources(this.comboBoxEx_Callsign, "comboBoxEx_Callsign");
			this.comboBoxEx_Callsign.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxEx_Callsign.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxEx_Callsign.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxEx_Callsign.Name = "comboBoxEx_Callsign";
			this.superTooltip1.SetSuperTooltip(this.comboBoxEx_Callsign, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("comboBoxEx_Callsign.SuperTooltip"))));
			this.comboBoxEx_Callsign.SelectionChangeCommitted += new System.EventHandler(this.comboBoxEx_Callsign_SelectionChangeCommitted);
			this.comboBoxEx_Callsign.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxX_Callsign_KeyUp);
			this.comboBoxEx_Callsign.Validated += new System.EventHandler(this.comboBoxEx_Callsign_Validated);
			// 
			// labelX4
			// 
			resources.ApplyResources(this.labelX4, "labelX4");
			this.labelX4.BackColor = System.Drawing.Color.Transparent;
			this.labelX4.BackgroundStyle.Class = "";
			this.labelX4.Name = "labelX4";
			this.superTooltip1.SetSuperTooltip(this.labelX4, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX4.SuperTooltip"))));
			this.labelX4.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX4.WordWrap = true;
			// 
			// labelX_dt2_other
			// 
			resources.ApplyResources(this.labelX_dt2_other, "labelX_dt2_other");
			this.labelX_dt2_other.BackColor = System.Drawing.Color.Transparent;
			this.labelX_dt2_other.BackgroundStyle.Class = "";
			this.labelX_dt2_other.Name = "labelX_dt2_other";
			this.superTooltip1.SetSuperTooltip(this.labelX_dt2_other, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX_dt2_other.SuperTooltip"))));
			this.labelX_dt2_other.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX_dt2_other.WordWrap = true;
			// 
			// labelX5
			// 
			resources.ApplyResources(this.labelX5, "labelX5");
			this.labelX5.BackColor = System.Drawing.Color.Transparent;
			this.labelX5.BackgroundStyle.Class = "";
			this.labelX5.Name = "labelX5";
			this.superTooltip1.SetSuperTooltip(this.labelX5, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX5.SuperTooltip"))));
			this.labelX5.WordWrap = true;
			// 
			// labelX_dt1_other
			// 
			resources.ApplyResources(this.labelX_dt1_other, "labelX_dt1_other");
			this.labelX_dt1_other.BackColor = System.Drawing.Color.Transparent;
			this.labelX_dt1_other.BackgroundStyle.Class = "";
			this.labelX_dt1_other.Name = "labelX_dt1_other";
			this.superTooltip1.SetSuperTooltip(this.labelX_dt1_other, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX_dt1_other.SuperTooltip"))));
			this.labelX_dt1_other.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX_dt1_other.WordWrap = true;
			// 
			// buttonX_Save
			// 
			resources.ApplyResources(this.buttonX_Save, "buttonX_Save");
			this.buttonX_Save.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX_Save.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonX_Save.Name = "buttonX_Save";
			this.superTooltip1.SetSuperTooltip(this.buttonX_Save, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("buttonX_Save.SuperTooltip"))));
			this.buttonX_Save.Click += new System.EventHandler(this.buttonX_Save_Click);
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
			this.tabControl1.CanReorderTabs = true;
			this.tabControl1.Controls.Add(this.tabControlPanelDriver);
			this.tabControl1.Controls.Add(this.tabControlPanelOther);
			this.tabControl1.Controls.Add(this.tabControlPanelCar);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.tabControl1.SelectedTabIndex = 0;
			this.superTooltip1.SetSuperTooltip(this.tabControl1, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("tabControl1.SuperTooltip"))));
			this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tabControl1.Tabs.Add(this.tabItem1);
			this.tabControl1.Tabs.Add(this.tabItem2);
			this.tabControl1.Tabs.Add(this.tabItem3);
			this.tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedTabChanged);
			// 
			// tabControlPanelOther
			// 
			resources.ApplyResources(this.tabControlPanelOther, "tabControlPanelOther");
			this.tabControlPanelOther.Controls.Add(this.labelX18);
			this.tabControlPanelOther.Controls.Add(this.labelX17);
			this.tabControlPanelOther.Controls.Add(this.labelX16);
			this.tabControlPanelOther.Controls.Add(this.labelX4);
			this.tabControlPanelOther.Controls.Add(this.labelX5);
			this.tabControlPanelOther.Controls.Add(this.labelX_dt2_other);
			this.tabControlPanelOther.Controls.Add(this.labelX_dt1_other);
			this.tabControlPanelOther.Name = "tabControlPanelOther";
			this.tabControlPanelOther.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
			this.tabControlPanelOther.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
			this.tabControlPanelOther.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanelOther.Style.BorderColor.Color = System.Drawing.Color.FromArgb(59, 97, 156);
			this.tabControlPanelOther.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanelOther.Style.GradientAngle = 90;
			this.superTooltip1.SetSuperTooltip(this.tabControlPanelOther, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("tabControlPanelOther.SuperTooltip"))));
			this.tabControlPanelOther.TabItem = this.tabItem3;
			// 
			// labelX18
			// 
			resources.ApplyResources(this.labelX18, "labelX18");
			this.labelX18.BackColor = System.Drawing.Color.Transparent;
			this.labelX18.BackgroundStyle.Class = "";
			this.labelX18.Name = "labelX18";
			this.superTooltip1.SetSuperTooltip(this.labelX18, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX18.SuperTooltip"))));
			this.labelX18.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX18.WordWrap = true;
			// 
			// labelX17
			// 
			resources.ApplyResources(this.labelX17, "labelX17");
			this.labelX17.BackColor = System.Drawing.Color.Transparent;
			this.labelX17.BackgroundStyle.Class = "";
			this.labelX17.Name = "labelX17";
			this.superTooltip1.SetSuperTooltip(this.labelX17, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX17.SuperTooltip"))));
			this.labelX17.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX17.WordWrap = true;
			// 
			// labelX16
			// 
			resources.ApplyResources(this.labelX16, "labelX16");
			this.labelX16.BackColor = System.Drawing.Color.Transparent;
			this.labelX16.BackgroundStyle.Class = "";
			this.labelX16.Name = "labelX16";
			this.superTooltip1.SetSuperTooltip(this.labelX16, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX16.SuperTooltip"))));
			this.labelX16.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX16.WordWrap = true;
			// 
			// tabItem3
			// 
			this.tabItem3.AttachedControl = this.tabControlPanelOther;
			this.tabItem3.Name = "tabItem3";
			this.superTooltip1.SetSuperTooltip(this.tabItem3, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("tabItem3.SuperTooltip"))));
			resources.ApplyResources(this.tabItem3, "tabItem3");
			// 
			// tabControlPanelCar
			// 
			resources.ApplyResources(this.tabControlPanelCar, "tabControlPanelCar");
			this.tabControlPanelCar.Controls.Add(this.labelX15);
			this.tabControlPanelCar.Controls.Add(this.labelX14);
			this.tabControlPanelCar.Controls.Add(this.labelX12);
			this.tabControlPanelCar.Controls.Add(this.labelX13);
			this.tabControlPanelCar.Controls.Add(this.labelX_dt1_car);
			this.tabControlPanelCar.Controls.Add(this.labelX_dt2_car);
			this.tabControlPanelCar.Controls.Add(this.labelX11);
			this.tabControlPanelCar.Name = "tabControlPanelCar";
			this.tabControlPanelCar.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
			this.tabControlPanelCar.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
			this.tabControlPanelCar.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanelCar.Style.BorderColor.Color = System.Drawing.Color.FromArgb(59, 97, 156);
			this.tabControlPanelCar.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanelCar.Style.GradientAngle = 90;
			this.superTooltip1.SetSuperTooltip(this.tabControlPanelCar, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("tabControlPanelCar.SuperTooltip"))));
			this.tabControlPanelCar.TabItem = this.tabItem2;
			// 
			// labelX15
			// 
			resources.ApplyResources(this.labelX15, "labelX15");
			this.labelX15.BackColor = System.Drawing.Color.Transparent;
			this.labelX15.BackgroundStyle.Class = "";
			this.labelX15.Name = "labelX15";
			this.superTooltip1.SetSuperTooltip(this.labelX15, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX15.SuperTooltip"))));
			this.labelX15.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX15.WordWrap = true;
			// 
			// labelX14
			// 
			resources.ApplyResources(this.labelX14, "labelX14");
			this.labelX14.BackColor = System.Drawing.Color.Transparent;
			this.labelX14.BackgroundStyle.Class = "";
			this.labelX14.Name = "labelX14";
			this.superTooltip1.SetSuperTooltip(this.labelX14, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX14.SuperTooltip"))));
			this.labelX14.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX14.WordWrap = true;
			// 
			// labelX12
			// 
			resources.ApplyResources(this.labelX12, "labelX12");
			this.labelX12.BackColor = System.Drawing.Color.Transparent;
			this.labelX12.BackgroundStyle.Class = "";
			this.labelX12.Name = "labelX12";
			this.superTooltip1.SetSuperTooltip(this.labelX12, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX12.SuperTooltip"))));
			this.labelX12.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX12.WordWrap = true;
			// 
			// labelX13
			// 
			resources.ApplyResources(this.labelX13, "labelX13");
			this.labelX13.BackColor = System.Drawing.Color.Transparent;
			this.labelX13.BackgroundStyle.Class = "";
			this.labelX13.Name = "labelX13";
			this.superTooltip1.SetSuperTooltip(this.labelX13, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX13.SuperTooltip"))));
			this.labelX13.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX13.WordWrap = true;
			// 
			// labelX_dt1_car
			// 
			resources.ApplyResources(this.labelX_dt1_car, "labelX_dt1_car");
			this.labelX_dt1_car.BackColor = System.Drawing.Color.Transparent;
			this.labelX_dt1_car.BackgroundStyle.Class = "";
			this.labelX_dt1_car.Name = "labelX_dt1_car";
			this.superTooltip1.SetSuperTooltip(this.labelX_dt1_car, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX_dt1_car.SuperTooltip"))));
			this.labelX_dt1_car.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX_dt1_car.WordWrap = true;
			// 
			// labelX_dt2_car
			// 
			resources.ApplyResources(this.labelX_dt2_car, "labelX_dt2_car");
			this.labelX_dt2_car.BackColor = System.Drawing.Color.Transparent;
			this.labelX_dt2_car.BackgroundStyle.Class = "";
			this.labelX_dt2_car.Name = "labelX_dt2_car";
			this.superTooltip1.SetSuperTooltip(this.labelX_dt2_car, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX_dt2_car.SuperTooltip"))));
			this.labelX_dt2_car.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX_dt2_car.WordWrap = true;
			// 
			// labelX11
			// 
			resources.ApplyResources(this.labelX11, "labelX11");
			this.labelX11.BackColor = System.Drawing.Color.Transparent;
			this.labelX11.BackgroundStyle.Class = "";
			this.labelX11.Name = "labelX11";
			this.superTooltip1.SetSuperTooltip(this.labelX11, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX11.SuperTooltip"))));
			this.labelX11.WordWrap = true;
			// 
			// tabItem2
			// 
			this.tabItem2.AttachedControl = this.tabControlPanelCar;
			this.tabItem2.Name = "tabItem2";
			this.superTooltip1.SetSuperTooltip(this.tabItem2, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("tabItem2.SuperTooltip"))));
			resources.ApplyResources(this.tabItem2, "tabItem2");
			// 
			// tabControlPanelDriver
			// 
			resources.ApplyResources(this.tabControlPanelDriver, "tabControlPanelDriver");
			this.tabControlPanelDriver.Controls.Add(this.labelX9);
			this.tabControlPanelDriver.Controls.Add(this.labelX6);
			this.tabControlPanelDriver.Controls.Add(this.labelX8);
			this.tabControlPanelDriver.Controls.Add(this.labelX7);
			this.tabControlPanelDriver.Controls.Add(this.labelX_dt2_driver);
			this.tabControlPanelDriver.Controls.Add(this.labelX3);
			this.tabControlPanelDriver.Controls.Add(this.labelX_dt1_driver);
			this.tabControlPanelDriver.Name = "tabControlPanelDriver";
			this.tabControlPanelDriver.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
			this.tabControlPanelDriver.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
			this.tabControlPanelDriver.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanelDriver.Style.BorderColor.Color = System.Drawing.Color.FromArgb(59, 97, 156);
			this.tabControlPanelDriver.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanelDriver.Style.GradientAngle = 90;
			this.superTooltip1.SetSuperTooltip(this.tabControlPanelDriver, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("tabControlPanelDriver.SuperTooltip"))));
			this.tabControlPanelDriver.TabItem = this.tabItem1;
			// 
			// labelX9
			// 
			resources.ApplyResources(this.labelX9, "labelX9");
			this.labelX9.BackColor = System.Drawing.Color.Transparent;
			this.labelX9.BackgroundStyle.Class = "";
			this.labelX9.Name = "labelX9";
			this.superTooltip1.SetSuperTooltip(this.labelX9, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX9.SuperTooltip"))));
			this.labelX9.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX9.WordWrap = true;
			// 
			// labelX6
			// 
			resources.ApplyResources(this.labelX6, "labelX6");
			this.labelX6.BackColor = System.Drawing.Color.Transparent;
			this.labelX6.BackgroundStyle.Class = "";
			this.labelX6.Name = "labelX6";
			this.superTooltip1.SetSuperTooltip(this.labelX6, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX6.SuperTooltip"))));
			this.labelX6.WordWrap = true;
			// 
			// labelX8
			// 
			resources.ApplyResources(this.labelX8, "labelX8");
			this.labelX8.BackColor = System.Drawing.Color.Transparent;
			this.labelX8.BackgroundStyle.Class = "";
			this.labelX8.Name = "labelX8";
			this.superTooltip1.SetSuperTooltip(this.labelX8, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX8.SuperTooltip"))));
			this.labelX8.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX8.WordWrap = true;
			// 
			// labelX7
			// 
			resources.ApplyResources(this.labelX7, "labelX7");
			this.labelX7.BackColor = System.Drawing.Color.Transparent;
			this.labelX7.BackgroundStyle.Class = "";
			this.labelX7.Name = "labelX7";
			this.superTooltip1.SetSuperTooltip(this.labelX7, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX7.SuperTooltip"))));
			this.labelX7.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX7.WordWrap = true;
			// 
			// labelX_dt2_driver
			// 
			resources.ApplyResources(this.labelX_dt2_driver, "labelX_dt2_driver");
			this.labelX_dt2_driver.BackColor = System.Drawing.Color.Transparent;
			this.labelX_dt2_driver.BackgroundStyle.Class = "";
			this.labelX_dt2_driver.Name = "labelX_dt2_driver";
			this.superTooltip1.SetSuperTooltip(this.labelX_dt2_driver, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX_dt2_driver.SuperTooltip"))));
			this.labelX_dt2_driver.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX_dt2_driver.WordWrap = true;
			// 
			// labelX3
			// 
			resources.ApplyResources(this.labelX3, "labelX3");
			this.labelX3.BackColor = System.Drawing.Color.Transparent;
			this.labelX3.BackgroundStyle.Class = "";
			this.labelX3.Name = "labelX3";
			this.superTooltip1.SetSuperTooltip(this.labelX3, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX3.SuperTooltip"))));
			this.labelX3.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX3.WordWrap = true;
			// 
			// labelX_dt1_driver
			// 
			resources.ApplyResources(this.labelX_dt1_driver, "labelX_dt1_driver");
			this.labelX_dt1_driver.BackColor = System.Drawing.Color.Transparent;
			this.labelX_dt1_driver.BackgroundStyle.Class = "";
			this.labelX_dt1_driver.Name = "labelX_dt1_driver";
			this.superTooltip1.SetSuperTooltip(this.labelX_dt1_driver, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX_dt1_driver.SuperTooltip"))));
			this.labelX_dt1_driver.TextAlignment = System.Drawing.StringAlignment.Center;
			this.labelX_dt1_driver.WordWrap = true;
			// 
			// tabItem1
			// 
			this.tabItem1.AttachedControl = this.tabControlPanelDriver;
			this.tabItem1.Name = "tabItem1";
			this.superTooltip1.SetSuperTooltip(this.tabItem1, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("tabItem1.SuperTooltip"))));
			resources.ApplyResources(this.tabItem1, "tabItem1");
			// 
			// labelX_new_rate
			// 
			resources.ApplyResources(this.labelX_new_rate, "labelX_new_rate");
			this.labelX_new_rate.BackColor = System.Drawing.Color.Transparent;
			this.labelX_new_rate.BackgroundStyle.Class = "";
			this.labelX_new_rate.Name = "labelX_new_rate";
			this.superTooltip1.SetSuperTooltip(this.labelX_new_rate, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX_new_rate.SuperTooltip"))));
			this.labelX_new_rate.WordWrap = true;
			// 
			// labelX_current_rate
			// 
			resources.ApplyResources(this.labelX_current_rate, "labelX_current_rate");
			this.labelX_current_rate.BackColor = System.Drawing.Color.Transparent;
			this.labelX_current_rate.BackgroundStyle.Class = "";
			this.labelX_current_rate.Name = "labelX_current_rate";
			this.superTooltip1.SetSuperTooltip(this.labelX_current_rate, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX_current_rate.SuperTooltip"))));
			this.labelX_current_rate.WordWrap = true;
			// 
			// textBoxX_Comment1
			// 
			resources.ApplyResources(this.textBoxX_Comment1, "textBoxX_Comment1");
			this.textBoxX_Comment1.Border.Class = "TextBoxBorder";
			this.textBoxX_Comment1.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_Comment1.ButtonCustom.DisplayPosition")));
			this.textBoxX_Comment1.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Comment1.ButtonCustom.Image")));
			this.textBoxX_Comment1.ButtonCustom.Text = resources.GetString("textBoxX_Comment1.ButtonCustom.Text");
			this.textBoxX_Comment1.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_Comment1.ButtonCustom2.DisplayPosition")));
			this.textBoxX_Comment1.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Comment1.ButtonCustom2.Image")));
			this.textBoxX_Comment1.ButtonCustom2.Text = resources.GetString("textBoxX_Comment1.ButtonCustom2.Text");
			this.textBoxX_Comment1.Name = "textBoxX_Comment1";
			this.textBoxX_Comment1.ReadOnly = true;
			this.superTooltip1.SetSuperTooltip(this.textBoxX_Comment1, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("textBoxX_Comment1.SuperTooltip"))));
			this.textBoxX_Comment1.TabStop = false;
			this.textBoxX_Comment1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxX_Callsign_KeyUp);
			// 
			// textBoxX_Comment2
			// 
			resources.ApplyResources(this.textBoxX_Comment2, "textBoxX_Comment2");
			this.textBoxX_Comment2.Border.Class = "TextBoxBorder";
			this.textBoxX_Comment2.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_Comment2.ButtonCustom.DisplayPosition")));
			this.textBoxX_Comment2.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Comment2.ButtonCustom.Image")));
			this.textBoxX_Comment2.ButtonCustom.Text = resources.GetString("textBoxX_Comment2.ButtonCustom.Text");
			this.textBoxX_Comment2.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_Comment2.ButtonCustom2.DisplayPosition")));
			this.textBoxX_Comment2.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Comment2.ButtonCustom2.Image")));
			this.textBoxX_Comment2.ButtonCustom2.Text = resources.GetString("textBoxX_Comment2.ButtonCustom2.Text");
			this.textBoxX_Comment2.Name = "textBoxX_Comment2";
			this.textBoxX_Comment2.ReadOnly = true;
			this.superTooltip1.SetSuperTooltip(this.textBoxX_Comment2, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("textBoxX_Comment2.SuperTooltip"))));
			this.textBoxX_Comment2.TabStop = false;
			this.textBoxX_Comment2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxX_Callsign_KeyUp);
			// 
			// textBoxX_Comment3
			// 
			resources.ApplyResources(this.textBoxX_Comment3, "textBoxX_Comment3");
			this.textBoxX_Comment3.Border.Class = "TextBoxBorder";
			this.textBoxX_Comment3.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_Comment3.ButtonCustom.DisplayPosition")));
			this.textBoxX_Comment3.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Comment3.ButtonCustom.Image")));
			this.textBoxX_Comment3.ButtonCustom.Text = resources.GetString("textBoxX_Comment3.ButtonCustom.Text");
			this.textBoxX_Comment3.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_Comment3.ButtonCustom2.DisplayPosition")));
			this.textBoxX_Comment3.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Comment3.ButtonCustom2.Image")));
			this.textBoxX_Comment3.ButtonCustom2.Text = resources.GetString("textBoxX_Comment3.ButtonCustom2.Text");
			this.textBoxX_Comment3.Name = "textBoxX_Comment3";
			this.superTooltip1.SetSuperTooltip(this.textBoxX_Comment3, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("textBoxX_Comment3.SuperTooltip"))));
			this.textBoxX_Comment3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxX_Callsign_KeyUp);
			// 
			// groupPanel3
			// 
			resources.ApplyResources(this.groupPanel3, "groupPanel3");
			this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel3.Controls.Add(this.labelX_CommentInfo);
			this.groupPanel3.Name = "groupPanel3";
			this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel3.Style.BackColorGradientAngle = 90;
			this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel3.Style.BorderBottomWidth = 1;
			this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel3.Style.BorderLeftWidth = 1;
			this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel3.Style.BorderRightWidth = 1;
			this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel3.Style.BorderTopWidth = 1;
			this.groupPanel3.Style.Class = "";
			this.groupPanel3.Style.CornerDiameter = 4;
			this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel3.StyleMouseDown.Class = "";
			this.groupPanel3.StyleMouseOver.Class = "";
			this.superTooltip1.SetSuperTooltip(this.groupPanel3, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("groupPanel3.SuperTooltip"))));
			// 
			// labelX_CommentInfo
			// 
			resources.ApplyResources(this.labelX_CommentInfo, "labelX_CommentInfo");
			this.labelX_CommentInfo.BackColor = System.Drawing.SystemColors.Window;
			this.labelX_CommentInfo.BackgroundStyle.Class = "";
			this.labelX_CommentInfo.Name = "labelX_CommentInfo";
			this.labelX_CommentInfo.PaddingBottom = 3;
			this.labelX_CommentInfo.PaddingLeft = 3;
			this.labelX_CommentInfo.PaddingRight = 3;
			this.labelX_CommentInfo.PaddingTop = 3;
			this.superTooltip1.SetSuperTooltip(this.labelX_CommentInfo, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX_CommentInfo.SuperTooltip"))));
			this.labelX_CommentInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
			this.labelX_CommentInfo.TextChanged += new System.EventHandler(this.labelX_CommentInfo_TextChanged);
			// 
			// labelX10
			// 
			resources.ApplyResources(this.labelX10, "labelX10");
			this.labelX10.BackColor = System.Drawing.Color.Transparent;
			this.labelX10.BackgroundStyle.Class = "";
			this.labelX10.Name = "labelX10";
			this.superTooltip1.SetSuperTooltip(this.labelX10, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("labelX10.SuperTooltip"))));
			this.labelX10.WordWrap = true;
			// 
			// FormRateItemValue
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupPanel3);
			this.Controls.Add(this.labelX10);
			this.Controls.Add(this.labelX_current_rate);
			this.Controls.Add(this.labelX_new_rate);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.textBoxX_Comment3);
			this.Controls.Add(this.textBoxX_Comment2);
			this.Controls.Add(this.textBoxX_Comment1);
			this.Controls.Add(this.buttonX_Save);
			this.Controls.Add(this.groupPanel2);
			this.Controls.Add(this.groupPanel1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormRateItemValue";
			this.superTooltip1.SetSuperTooltip(this, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("$this.SuperTooltip"))));
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormRateItemValue_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.pB_StaffPhoto)).EndInit();
			this.groupPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pB_CarPhoto)).EndInit();
			this.groupPanel2.ResumeLayout(false);
			this.groupPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabControlPanelOther.ResumeLayout(false);
			this.tabControlPanelCar.ResumeLayout(false);
			this.tabControlPanelDriver.ResumeLayout(false);
			this.groupPanel3.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.PictureBox pB_StaffPhoto;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
		private DevComponents.DotNetBar.LabelX labelX2;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_Office;
		private DevComponents.DotNetBar.LabelX labelX_CarInfo;
		private DevComponents.DotNetBar.LabelX labelX_FIO;
		private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_Car;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
		private DevComponents.DotNetBar.LabelX labelX_dt2_other;
		private DevComponents.DotNetBar.LabelX labelX_dt1_other;
		private DevComponents.DotNetBar.LabelX labelX4;
		private DevComponents.DotNetBar.ButtonX buttonX_Save;
		private DevComponents.DotNetBar.LabelX labelX5;
		private DevComponents.DotNetBar.TabControl tabControl1;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanelOther;
		private DevComponents.DotNetBar.TabItem tabItem3;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanelCar;
		private DevComponents.DotNetBar.TabItem tabItem2;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanelDriver;
		private DevComponents.DotNetBar.TabItem tabItem1;
		private DevComponents.DotNetBar.LabelX labelX9;
		private DevComponents.DotNetBar.LabelX labelX6;
		private DevComponents.DotNetBar.LabelX labelX_dt2_driver;
		private DevComponents.DotNetBar.LabelX labelX_dt1_driver;
		private DevComponents.DotNetBar.LabelX labelX13;
		private DevComponents.DotNetBar.LabelX labelX_dt1_car;
		private DevComponents.DotNetBar.LabelX labelX_dt2_car;
		private DevComponents.DotNetBar.LabelX labelX11;
		private DevComponents.DotNetBar.LabelX labelX_new_rate;
		private DevComponents.DotNetBar.LabelX labelX_current_rate;
		private DevComponents.DotNetBar.ButtonX buttonX_ChangeCar;
		private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Comment1;
		private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Comment2;
		private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Comment3;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
		private DevComponents.DotNetBar.LabelX labelX8;
		private DevComponents.DotNetBar.LabelX labelX7;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.LabelX labelX10;
		private DevComponents.DotNetBar.LabelX labelX15;
		private DevComponents.DotNetBar.LabelX labelX14;
		private DevComponents.DotNetBar.LabelX labelX12;
		private DevComponents.DotNetBar.LabelX labelX18;
		private DevComponents.DotNetBar.LabelX labelX17;
		private DevComponents.DotNetBar.LabelX labelX16;
		private System.Windows.Forms.PictureBox pB_CarPhoto;
		private DevComponents.DotNetBar.LabelX labelX_CommentInfo;
		private DevComponents.DotNetBar.SuperTooltip superTooltip1;
		private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_Callsign;
	}
}
