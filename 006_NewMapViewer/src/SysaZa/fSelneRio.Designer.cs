namespace SysaZa
{
	partial class fSelneRio
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Освобождение ресурсов формы
		/// </summary>
		/// <param name="disposing">Освобождать управляемые ресурсы</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing)
			{
				if (Map != null)
				{
					Map.Dispose();
					Map = null;
				}
				if (ucStartAdressRoute != null)
				{
					ucStartAdressRoute.Dispose();
					ucStartAdressRoute = null;
				}
				if (ucFinishAdressRoute != null)
				{
					ucFinishAdressRoute.Dispose();
					ucFinishAdressRoute = null;
				}
				if (ucAdressFind != null)
				{
					ucAdressFind.Dispose();
					ucAdressFind = null;
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fSelneRio));
			this.sS_Info = new System.Windows.Forms.StatusStrip();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.labelCountry = new System.Windows.Forms.Label();
			this.cbCountry = new System.Windows.Forms.ComboBox();
			this.labelCbCity = new System.Windows.Forms.Label();
			this.cbCity = new System.Windows.Forms.ComboBox();
			this.b_SelectMapSource = new SysaZa.Controls.ucRound3D();
			this.ucRound3DSelectCity = new SysaZa.Controls.ucRound3D();
			this.yandexMapButton = new System.Windows.Forms.Button();
			this.ucRound3DProperties = new SysaZa.Controls.ucRound3D();
			this.ucRound3DInfo = new SysaZa.Controls.ucRound3D();
			this.selneRioButton = new System.Windows.Forms.Button();
			this.l_TimePaint = new System.Windows.Forms.Label();
			this.ucRound3DMeasure = new SysaZa.Controls.ucRound3D();
			this.googleMapButton = new System.Windows.Forms.Button();
			this.openstreetMapButton = new System.Windows.Forms.Button();
			this.ucButton3DDecScale = new SysaZa.Controls.ucRound3D();
			this.ucButton3DIncScale = new SysaZa.Controls.ucRound3D();
			this.ucRound3D1 = new SysaZa.Controls.ucRound3D();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.panelDownloadMap = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.label_ifMapNotExist = new System.Windows.Forms.Label();
			this.mapControl = new NewMapViewer.MapControl();
			this.ucBottomBanersAdvertising1 = new SysaZa.Controls.Containers.ucBottomBanersAdvertising();
			this.p_BottomAdvertising = new System.Windows.Forms.Panel();
			this.ucBottomStringAdvertising1 = new SysaZa.Controls.Containers.ucBottomStringAdvertising();
			this.splitContainer4 = new System.Windows.Forms.SplitContainer();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.p_InfoMapObject = new System.Windows.Forms.Panel();
			this.p_BackListOrganizations = new System.Windows.Forms.Panel();
			this.p_ucPanelOrganizations = new SysaZa.Controls.Containers.ucPanelOrganizations();
			this.tS_OrganizationsSourceTop = new System.Windows.Forms.ToolStrip();
			this.tSL_CountOrgsInSource = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.tSB_ExpandAll = new System.Windows.Forms.ToolStripButton();
			this.tSB_NarrowAll = new System.Windows.Forms.ToolStripButton();
			this.p_ucBuildingInfoPanel = new SysaZa.Controls.InfoPanels.ucBuildingInfo();
			this.tS_Caption = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.ucAdressFind = new ucAdressInput();
			this.label1 = new System.Windows.Forms.Label();
			this.ucRound3D2 = new SysaZa.Controls.ucRound3D();
			this.tB_LengthRoute = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ucFinishAdressRoute = new ucAdressInput();
			this.ucStartAdressRoute = new ucAdressInput();
			this.ucRound3DRoute = new SysaZa.Controls.ucRound3D();
			this.splitContainer5 = new System.Windows.Forms.SplitContainer();
			this.p_OrganizationsInRubrics = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.p_ucPanelOrganizationsRubrics = new SysaZa.Controls.Containers.ucPanelOrganizations();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.tSL_CountOrgsInRubrics = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.tSB_ExpandAllOrgsInRubrics = new System.Windows.Forms.ToolStripButton();
			this.tSB_CollapseAllOrgsInRubrics = new System.Windows.Forms.ToolStripButton();
			this.tV_RubricsOrganizations = new System.Windows.Forms.TreeView();
			this.ucRound3D_RubricsAll = new SysaZa.Controls.ucRound3D();
			this.splitContainer6 = new System.Windows.Forms.SplitContainer();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.p_ucPanelDrivers = new SysaZa.Controls.Containers.ucPanelDrivers();
			this.ucPanelOrganizations1 = new SysaZa.Controls.Containers.ucPanelOrganizations();
			this.panel5 = new System.Windows.Forms.Panel();
			this.b_SortByArea = new System.Windows.Forms.Button();
			this.b_SortByStatus = new System.Windows.Forms.Button();
			this.b_SortByCallsign = new System.Windows.Forms.Button();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tSL_CountDriverShift = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
			this.tSB_ExpandAllDrivers = new System.Windows.Forms.ToolStripButton();
			this.tSB_CollapseAllDrivers = new System.Windows.Forms.ToolStripButton();
			this.tSB_OnlyGPS = new System.Windows.Forms.ToolStripButton();
			this.ucRound3D_Drivers = new SysaZa.Controls.ucRound3D();
			this.splitContainer7 = new System.Windows.Forms.SplitContainer();
			this.panel6 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.p_ucPanelOrders = new SysaZa.Controls.Containers.ucPanelOrders();
			this.panel8 = new System.Windows.Forms.Panel();
			this.b_SortByAreasOrder = new System.Windows.Forms.Button();
			this.b_SortByStatusOrder = new System.Windows.Forms.Button();
			this.b_SortByCallsignDriver = new System.Windows.Forms.Button();
			this.b_SortByServiceType = new System.Windows.Forms.Button();
			this.toolStrip3 = new System.Windows.Forms.ToolStrip();
			this.tSL_CountOrders = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
			this.tSB_ExpandAllOrders = new System.Windows.Forms.ToolStripButton();
			this.tSB_CollapseAllOrders = new System.Windows.Forms.ToolStripButton();
			this.tSDDB_ServiceTypesFilter = new System.Windows.Forms.ToolStripDropDownButton();
			this.tSMI_Taxi = new System.Windows.Forms.ToolStripMenuItem();
			this.tSMI_VIPTaxi = new System.Windows.Forms.ToolStripMenuItem();
			this.tSMI_EconomTaxi = new System.Windows.Forms.ToolStripMenuItem();
			this.tSMI_Bucket = new System.Windows.Forms.ToolStripMenuItem();
			this.tSMI_Three = new System.Windows.Forms.ToolStripMenuItem();
			this.tSMI_Two = new System.Windows.Forms.ToolStripMenuItem();
			this.tSMI_Deshevoe = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tSMI_Passanger = new System.Windows.Forms.ToolStripMenuItem();
			this.tSMI_Cargo = new System.Windows.Forms.ToolStripMenuItem();
			this.tSMI_Evacuator = new System.Windows.Forms.ToolStripMenuItem();
			this.tSMI_AdvertAction = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tSMI_SelectAllServicesFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.tSDDB_StatusOrder = new System.Windows.Forms.ToolStripDropDownButton();
			this.tSMI_NoDriverSet = new System.Windows.Forms.ToolStripMenuItem();
			this.tSMI_DriverSet = new System.Windows.Forms.ToolStripMenuItem();
			this.tSMI_Running = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tSMI_SelectAllStatusFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.ucRound3DOrders = new SysaZa.Controls.ucRound3D();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pB_BanerUnderOrganizations = new System.Windows.Forms.PictureBox();
			this.ucRound3D_AdvUnderOrgs = new SysaZa.Controls.ucRound3D();
			this.p_TopAllRightPanel = new System.Windows.Forms.Panel();
			this.b_HideRightPanel = new System.Windows.Forms.Button();
			this.p_RightNavigation = new System.Windows.Forms.Panel();
			this.ucTab3D_Orders = new SysaZa.Controls.ucTab3D();
			this.ucTab3D_GPSDriver = new SysaZa.Controls.ucTab3D();
			this.ucTab3D_Route = new SysaZa.Controls.ucTab3D();
			this.ucTab3D_LevelHeading = new SysaZa.Controls.ucTab3D();
			this.ucTab3D_SourceSearch = new SysaZa.Controls.ucTab3D();
			this.mS_RightTools = new System.Windows.Forms.MenuStrip();
			this.tSMI_Find = new System.Windows.Forms.ToolStripMenuItem();
			this.tSMI_FindRoutePanel = new System.Windows.Forms.ToolStripMenuItem();
			this.cMS_AppMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tSMI_ApplyNewVersion = new System.Windows.Forms.ToolStripMenuItem();
			this.tSMI_ShowMap = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tSMI_Exit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.panelDownloadMap.SuspendLayout();
			this.p_BottomAdvertising.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
			this.splitContainer4.Panel1.SuspendLayout();
			this.splitContainer4.Panel2.SuspendLayout();
			this.splitContainer4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			this.p_InfoMapObject.SuspendLayout();
			this.p_BackListOrganizations.SuspendLayout();
			this.tS_OrganizationsSourceTop.SuspendLayout();
			this.tS_Caption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
			this.splitContainer5.Panel1.SuspendLayout();
			this.splitContainer5.Panel2.SuspendLayout();
			this.splitContainer5.SuspendLayout();
			this.p_OrganizationsInRubrics.SuspendLayout();
			this.panel2.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
			this.splitContainer6.Panel1.SuspendLayout();
			this.splitContainer6.Panel2.SuspendLayout();
			this.splitContainer6.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).BeginInit();
			this.splitContainer7.Panel1.SuspendLayout();
			this.splitContainer7.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel8.SuspendLayout();
			this.toolStrip3.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pB_BanerUnderOrganizations)).BeginInit();
			this.p_TopAllRightPanel.SuspendLayout();
			this.p_RightNavigation.SuspendLayout();
			this.mS_RightTools.SuspendLayout();
			this.cMS_AppMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// sS_Info
			// 
			this.sS_Info.AutoSize = false;
			this.sS_Info.Location = new System.Drawing.Point(0, 1000);
			this.sS_Info.Name = "sS_Info";
			this.sS_Info.Size = new System.Drawing.Size(904, 2);
			this.sS_Info.TabIndex = 0;
			this.sS_Info.Text = "statusStrip1";
			this.sS_Info.MouseEnter += new System.EventHandler(this.sS_Info_MouseEnter);
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.Color.Bisque;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Linen;
			this.splitContainer1.Panel1.Controls.Add(this.labelCountry);
			this.splitContainer1.Panel1.Controls.Add(this.cbCountry);
			this.splitContainer1.Panel1.Controls.Add(this.labelCbCity);
			this.splitContainer1.Panel1.Controls.Add(this.cbCity);
			this.splitContainer1.Panel1.Controls.Add(this.b_SelectMapSource);
			this.splitContainer1.Panel1.Controls.Add(this.ucRound3DSelectCity);
			this.splitContainer1.Panel1.Controls.Add(this.yandexMapButton);
			this.splitContainer1.Panel1.Controls.Add(this.ucRound3DProperties);
			this.splitContainer1.Panel1.Controls.Add(this.ucRound3DInfo);
			this.splitContainer1.Panel1.Controls.Add(this.selneRioButton);
			this.splitContainer1.Panel1.Controls.Add(this.l_TimePaint);
			this.splitContainer1.Panel1.Controls.Add(this.ucRound3DMeasure);
			this.splitContainer1.Panel1.Controls.Add(this.googleMapButton);
			this.splitContainer1.Panel1.Controls.Add(this.openstreetMapButton);
			this.splitContainer1.Panel1.Controls.Add(this.ucButton3DDecScale);
			this.splitContainer1.Panel1.Controls.Add(this.ucButton3DIncScale);
			this.splitContainer1.Panel1.Controls.Add(this.ucRound3D1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Panel2.Controls.Add(this.p_RightNavigation);
			this.splitContainer1.Panel2.Controls.Add(this.mS_RightTools);
			this.splitContainer1.Size = new System.Drawing.Size(904, 1000);
			this.splitContainer1.SplitterDistance = 66;
			this.splitContainer1.SplitterWidth = 1;
			this.splitContainer1.TabIndex = 1;
			// 
			// labelCountry
			// 
			this.labelCountry.AutoSize = true;
			this.labelCountry.Location = new System.Drawing.Point(361, 9);
			this.labelCountry.Name = "labelCountry";
			this.labelCountry.Size = new System.Drawing.Size(43, 13);
			this.labelCountry.TabIndex = 26;
			this.labelCountry.Text = "Страна";
			// 
			// cbCountry
			// 
			this.cbCountry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cbCountry.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cbCountry.FormattingEnabled = true;
			this.cbCountry.Location = new System.Drawing.Point(364, 25);
			this.cbCountry.Name = "cbCountry";
			this.cbCountry.Size = new System.Drawing.Size(126, 21);
			this.cbCountry.TabIndex = 25;
			this.cbCountry.SelectionChangeCommitted += new System.EventHandler(this.cbCountry_SelectionChangeCommitted);
			this.cbCountry.SelectedValueChanged += new System.EventHandler(this.cbCountry_SelectionChangeCommitted);
			// 
			// labelCbCity
			// 
			this.labelCbCity.AutoSize = true;
			this.labelCbCity.Location = new System.Drawing.Point(493, 9);
			this.labelCbCity.Name = "labelCbCity";
			this.labelCbCity.Size = new System.Drawing.Size(37, 13);
			this.labelCbCity.TabIndex = 24;
			this.labelCbCity.Text = "Город";
			// 
			// cbCity
			// 
			this.cbCity.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cbCity.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cbCity.FormattingEnabled = true;
			this.cbCity.Location = new System.Drawing.Point(496, 25);
			this.cbCity.Name = "cbCity";
			this.cbCity.Size = new System.Drawing.Size(173, 21);
			this.cbCity.TabIndex = 23;
			this.cbCity.SelectionChangeCommitted += new System.EventHandler(this.cbCity_SelectionChangeCommitted);
			this.cbCity.SelectedValueChanged += new System.EventHandler(this.cbCity_SelectionChangeCommitted);
			// 
			// b_SelectMapSource
			// 
			this.b_SelectMapSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.b_SelectMapSource.BackColor = System.Drawing.Color.Transparent;
			this.b_SelectMapSource.BorderColor = System.Drawing.Color.Silver;
			this.b_SelectMapSource.BorderWidth = 3;
			this.b_SelectMapSource.Checked = false;
			this.b_SelectMapSource.CheckOnClick = false;
			this.b_SelectMapSource.FillColor = System.Drawing.Color.PaleGreen;
			this.b_SelectMapSource.IsDrawEnterMouse = true;
			this.b_SelectMapSource.IsDrawPushButtonMouse = true;
			this.b_SelectMapSource.Location = new System.Drawing.Point(710, 12);
			this.b_SelectMapSource.Name = "b_SelectMapSource";
			this.b_SelectMapSource.RoundHeight = 16;
			this.b_SelectMapSource.RoundWidth = 16;
			this.b_SelectMapSource.Size = new System.Drawing.Size(41, 41);
			this.b_SelectMapSource.TabIndex = 13;
			this.b_SelectMapSource.TextToolTip = "";
			this.b_SelectMapSource.Visible = false;
			// 
			// ucRound3DSelectCity
			// 
			this.ucRound3DSelectCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ucRound3DSelectCity.BackColor = System.Drawing.Color.Transparent;
			this.ucRound3DSelectCity.BorderColor = System.Drawing.Color.Silver;
			this.ucRound3DSelectCity.BorderWidth = 3;
			this.ucRound3DSelectCity.Checked = false;
			this.ucRound3DSelectCity.CheckOnClick = false;
			this.ucRound3DSelectCity.FillColor = System.Drawing.Color.PaleGreen;
			this.ucRound3DSelectCity.IsDrawEnterMouse = true;
			this.ucRound3DSelectCity.IsDrawPushButtonMouse = true;
			this.ucRound3DSelectCity.Location = new System.Drawing.Point(757, 12);
			this.ucRound3DSelectCity.Name = "ucRound3DSelectCity";
			this.ucRound3DSelectCity.RoundHeight = 16;
			this.ucRound3DSelectCity.RoundWidth = 16;
			this.ucRound3DSelectCity.Size = new System.Drawing.Size(41, 41);
			this.ucRound3DSelectCity.TabIndex = 12;
			this.ucRound3DSelectCity.TextToolTip = "";
			this.ucRound3DSelectCity.Visible = false;
			// 
			// yandexMapButton
			// 
			this.yandexMapButton.BackColor = System.Drawing.Color.Transparent;
			this.yandexMapButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.yandexMapButton.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.yandexMapButton.FlatAppearance.BorderSize = 0;
			this.yandexMapButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.yandexMapButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
			this.yandexMapButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.yandexMapButton.ForeColor = System.Drawing.Color.Transparent;
			this.yandexMapButton.Image = ((System.Drawing.Image)(resources.GetObject("yandexMapButton.Image")));
			this.yandexMapButton.Location = new System.Drawing.Point(173, 12);
			this.yandexMapButton.Name = "yandexMapButton";
			this.yandexMapButton.Size = new System.Drawing.Size(41, 41);
			this.yandexMapButton.TabIndex = 19;
			this.toolTip1.SetToolTip(this.yandexMapButton, "Яндекс");
			this.yandexMapButton.UseVisualStyleBackColor = false;
			this.yandexMapButton.Click += new System.EventHandler(this.yandexMapButton_Click);
			// 
			// ucRound3DProperties
			// 
			this.ucRound3DProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ucRound3DProperties.BackColor = System.Drawing.Color.Transparent;
			this.ucRound3DProperties.BorderColor = System.Drawing.Color.Silver;
			this.ucRound3DProperties.BorderWidth = 3;
			this.ucRound3DProperties.Checked = false;
			this.ucRound3DProperties.CheckOnClick = false;
			this.ucRound3DProperties.FillColor = System.Drawing.Color.PaleGreen;
			this.ucRound3DProperties.ForeColor = System.Drawing.Color.Transparent;
			this.ucRound3DProperties.IsDrawEnterMouse = true;
			this.ucRound3DProperties.IsDrawPushButtonMouse = true;
			this.ucRound3DProperties.Location = new System.Drawing.Point(804, 12);
			this.ucRound3DProperties.Name = "ucRound3DProperties";
			this.ucRound3DProperties.RoundHeight = 16;
			this.ucRound3DProperties.RoundWidth = 16;
			this.ucRound3DProperties.Size = new System.Drawing.Size(41, 41);
			this.ucRound3DProperties.TabIndex = 6;
			this.ucRound3DProperties.TextToolTip = "";
			this.ucRound3DProperties.Visible = false;
			// 
			// ucRound3DInfo
			// 
			this.ucRound3DInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ucRound3DInfo.BackColor = System.Drawing.Color.Transparent;
			this.ucRound3DInfo.BorderColor = System.Drawing.Color.Silver;
			this.ucRound3DInfo.BorderWidth = 3;
			this.ucRound3DInfo.Checked = false;
			this.ucRound3DInfo.CheckOnClick = false;
			this.ucRound3DInfo.FillColor = System.Drawing.Color.PaleGreen;
			this.ucRound3DInfo.IsDrawEnterMouse = true;
			this.ucRound3DInfo.IsDrawPushButtonMouse = true;
			this.ucRound3DInfo.Location = new System.Drawing.Point(851, 12);
			this.ucRound3DInfo.Name = "ucRound3DInfo";
			this.ucRound3DInfo.RoundHeight = 16;
			this.ucRound3DInfo.RoundWidth = 16;
			this.ucRound3DInfo.Size = new System.Drawing.Size(41, 41);
			this.ucRound3DInfo.TabIndex = 8;
			this.ucRound3DInfo.TextToolTip = "";
			this.ucRound3DInfo.Visible = false;
			// 
			// selneRioButton
			// 
			this.selneRioButton.BackColor = System.Drawing.Color.Silver;
			this.selneRioButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.selneRioButton.FlatAppearance.BorderSize = 0;
			this.selneRioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.selneRioButton.Image = ((System.Drawing.Image)(resources.GetObject("selneRioButton.Image")));
			this.selneRioButton.Location = new System.Drawing.Point(314, 12);
			this.selneRioButton.Name = "selneRioButton";
			this.selneRioButton.Size = new System.Drawing.Size(41, 41);
			this.selneRioButton.TabIndex = 22;
			this.toolTip1.SetToolTip(this.selneRioButton, "EST");
			this.selneRioButton.UseVisualStyleBackColor = false;
			this.selneRioButton.Click += new System.EventHandler(this.esmMapButton_Click);
			// 
			// l_TimePaint
			// 
			this.l_TimePaint.AutoSize = true;
			this.l_TimePaint.Location = new System.Drawing.Point(567, 40);
			this.l_TimePaint.Name = "l_TimePaint";
			this.l_TimePaint.Size = new System.Drawing.Size(35, 13);
			this.l_TimePaint.TabIndex = 11;
			this.l_TimePaint.Text = "label6";
			this.l_TimePaint.Visible = false;
			// 
			// ucRound3DMeasure
			// 
			this.ucRound3DMeasure.BackColor = System.Drawing.Color.Transparent;
			this.ucRound3DMeasure.BorderColor = System.Drawing.Color.Silver;
			this.ucRound3DMeasure.BorderWidth = 3;
			this.ucRound3DMeasure.Checked = false;
			this.ucRound3DMeasure.CheckOnClick = true;
			this.ucRound3DMeasure.FillColor = System.Drawing.Color.PaleGreen;
			this.ucRound3DMeasure.IsDrawEnterMouse = true;
			this.ucRound3DMeasure.IsDrawPushButtonMouse = true;
			this.ucRound3DMeasure.Location = new System.Drawing.Point(106, 12);
			this.ucRound3DMeasure.Name = "ucRound3DMeasure";
			this.ucRound3DMeasure.RoundHeight = 16;
			this.ucRound3DMeasure.RoundWidth = 16;
			this.ucRound3DMeasure.Size = new System.Drawing.Size(41, 41);
			this.ucRound3DMeasure.TabIndex = 10;
			this.ucRound3DMeasure.TextToolTip = "";
			this.ucRound3DMeasure.Visible = false;
			// 
			// googleMapButton
			// 
			this.googleMapButton.BackColor = System.Drawing.Color.Transparent;
			this.googleMapButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.googleMapButton.FlatAppearance.BorderSize = 0;
			this.googleMapButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.googleMapButton.Image = ((System.Drawing.Image)(resources.GetObject("googleMapButton.Image")));
			this.googleMapButton.Location = new System.Drawing.Point(220, 12);
			this.googleMapButton.Name = "googleMapButton";
			this.googleMapButton.Size = new System.Drawing.Size(41, 41);
			this.googleMapButton.TabIndex = 20;
			this.toolTip1.SetToolTip(this.googleMapButton, "Google");
			this.googleMapButton.UseVisualStyleBackColor = false;
			this.googleMapButton.Click += new System.EventHandler(this.googleMapButton_Click);
			// 
			// openstreetMapButton
			// 
			this.openstreetMapButton.BackColor = System.Drawing.Color.Transparent;
			this.openstreetMapButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.openstreetMapButton.FlatAppearance.BorderSize = 0;
			this.openstreetMapButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.openstreetMapButton.Image = ((System.Drawing.Image)(resources.GetObject("openstreetMapButton.Image")));
			this.openstreetMapButton.Location = new System.Drawing.Point(267, 12);
			this.openstreetMapButton.Name = "openstreetMapButton";
			this.openstreetMapButton.Size = new System.Drawing.Size(41, 41);
			this.openstreetMapButton.TabIndex = 21;
			this.toolTip1.SetToolTip(this.openstreetMapButton, "Openstreet");
			this.openstreetMapButton.UseVisualStyleBackColor = false;
			this.openstreetMapButton.Click += new System.EventHandler(this.openstreetMapButton_Click);
			// 
			// ucButton3DDecScale
			// 
			this.ucButton3DDecScale.BackColor = System.Drawing.Color.Transparent;
			this.ucButton3DDecScale.BorderColor = System.Drawing.Color.Silver;
			this.ucButton3DDecScale.BorderWidth = 3;
			this.ucButton3DDecScale.Checked = false;
			this.ucButton3DDecScale.CheckOnClick = false;
			this.ucButton3DDecScale.FillColor = System.Drawing.Color.PaleGreen;
			this.ucButton3DDecScale.IsDrawEnterMouse = true;
			this.ucButton3DDecScale.IsDrawPushButtonMouse = true;
			this.ucButton3DDecScale.Location = new System.Drawing.Point(59, 12);
			this.ucButton3DDecScale.Name = "ucButton3DDecScale";
			this.ucButton3DDecScale.RoundHeight = 16;
			this.ucButton3DDecScale.RoundWidth = 16;
			this.ucButton3DDecScale.Size = new System.Drawing.Size(41, 41);
			this.ucButton3DDecScale.TabIndex = 5;
			this.ucButton3DDecScale.TextToolTip = "";
			this.ucButton3DDecScale.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ucButton3DDecScale_MouseClick);
			// 
			// ucButton3DIncScale
			// 
			this.ucButton3DIncScale.BackColor = System.Drawing.Color.Transparent;
			this.ucButton3DIncScale.BorderColor = System.Drawing.Color.Silver;
			this.ucButton3DIncScale.BorderWidth = 3;
			this.ucButton3DIncScale.Checked = false;
			this.ucButton3DIncScale.CheckOnClick = false;
			this.ucButton3DIncScale.FillColor = System.Drawing.Color.PaleGreen;
			this.ucButton3DIncScale.IsDrawEnterMouse = true;
			this.ucButton3DIncScale.IsDrawPushButtonMouse = true;
			this.ucButton3DIncScale.Location = new System.Drawing.Point(12, 12);
			this.ucButton3DIncScale.Name = "ucButton3DIncScale";
			this.ucButton3DIncScale.RoundHeight = 16;
			this.ucButton3DIncScale.RoundWidth = 16;
			this.ucButton3DIncScale.Size = new System.Drawing.Size(41, 41);
			this.ucButton3DIncScale.TabIndex = 4;
			this.ucButton3DIncScale.TextToolTip = "";
			this.ucButton3DIncScale.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ucButton3DIncScale_MouseClick);
			// 
			// ucRound3D1
			// 
			this.ucRound3D1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucRound3D1.BorderColor = System.Drawing.Color.Black;
			this.ucRound3D1.BorderWidth = 5;
			this.ucRound3D1.Checked = false;
			this.ucRound3D1.CheckOnClick = false;
			this.ucRound3D1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucRound3D1.FillColor = System.Drawing.Color.Bisque;
			this.ucRound3D1.IsDrawEnterMouse = false;
			this.ucRound3D1.IsDrawPushButtonMouse = false;
			this.ucRound3D1.Location = new System.Drawing.Point(0, 0);
			this.ucRound3D1.Name = "ucRound3D1";
			this.ucRound3D1.RoundHeight = 20;
			this.ucRound3D1.RoundWidth = 20;
			this.ucRound3D1.Size = new System.Drawing.Size(904, 66);
			this.ucRound3D1.TabIndex = 3;
			this.ucRound3D1.TextToolTip = "";
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.panelDownloadMap);
			this.splitContainer2.Panel1.Controls.Add(this.label_ifMapNotExist);
			this.splitContainer2.Panel1.Controls.Add(this.mapControl);
			this.splitContainer2.Panel1.Controls.Add(this.ucBottomBanersAdvertising1);
			this.splitContainer2.Panel1.Controls.Add(this.p_BottomAdvertising);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.splitContainer4);
			this.splitContainer2.Panel2.Controls.Add(this.panel1);
			this.splitContainer2.Panel2.Controls.Add(this.p_TopAllRightPanel);
			this.splitContainer2.Size = new System.Drawing.Size(881, 933);
			this.splitContainer2.SplitterDistance = 566;
			this.splitContainer2.TabIndex = 1;
			// 
			// panelDownloadMap
			// 
			this.panelDownloadMap.Controls.Add(this.label6);
			this.panelDownloadMap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDownloadMap.Location = new System.Drawing.Point(0, 0);
			this.panelDownloadMap.Name = "panelDownloadMap";
			this.panelDownloadMap.Size = new System.Drawing.Size(566, 877);
			this.panelDownloadMap.TabIndex = 6;
			// 
			// label6
			// 
			this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.label6.Location = new System.Drawing.Point(179, 371);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(345, 23);
			this.label6.TabIndex = 0;
			this.label6.Text = "Карта для данного города загружается...";
			// 
			// label_ifMapNotExist
			// 
			this.label_ifMapNotExist.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_ifMapNotExist.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label_ifMapNotExist.Location = new System.Drawing.Point(0, 0);
			this.label_ifMapNotExist.Name = "label_ifMapNotExist";
			this.label_ifMapNotExist.Size = new System.Drawing.Size(566, 877);
			this.label_ifMapNotExist.TabIndex = 5;
			this.label_ifMapNotExist.Text = "Для данного города не существует карты. \r\nОбратитесь к вашему менеджеру";
			this.label_ifMapNotExist.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_ifMapNotExist.Visible = false;
			// 
			// mapControl
			// 
			this.mapControl.BackColor = System.Drawing.Color.Bisque;
			this.mapControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mapControl.ForeColor = System.Drawing.Color.Black;
			this.mapControl.Location = new System.Drawing.Point(0, 0);
			this.mapControl.Name = "mapControl";
			this.mapControl.Size = new System.Drawing.Size(566, 877);
			this.mapControl.TabIndex = 4;
			// 
			// ucBottomBanersAdvertising1
			// 
			this.ucBottomBanersAdvertising1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ucBottomBanersAdvertising1.Location = new System.Drawing.Point(0, 877);
			this.ucBottomBanersAdvertising1.Name = "ucBottomBanersAdvertising1";
			this.ucBottomBanersAdvertising1.Size = new System.Drawing.Size(566, 40);
			this.ucBottomBanersAdvertising1.TabIndex = 3;
			// 
			// p_BottomAdvertising
			// 
			this.p_BottomAdvertising.Controls.Add(this.ucBottomStringAdvertising1);
			this.p_BottomAdvertising.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.p_BottomAdvertising.Location = new System.Drawing.Point(0, 917);
			this.p_BottomAdvertising.Name = "p_BottomAdvertising";
			this.p_BottomAdvertising.Size = new System.Drawing.Size(566, 16);
			this.p_BottomAdvertising.TabIndex = 2;
			// 
			// ucBottomStringAdvertising1
			// 
			this.ucBottomStringAdvertising1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucBottomStringAdvertising1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.ucBottomStringAdvertising1.ForeColor = System.Drawing.Color.Black;
			this.ucBottomStringAdvertising1.Location = new System.Drawing.Point(0, 0);
			this.ucBottomStringAdvertising1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.ucBottomStringAdvertising1.Name = "ucBottomStringAdvertising1";
			this.ucBottomStringAdvertising1.Size = new System.Drawing.Size(566, 16);
			this.ucBottomStringAdvertising1.SpeedOffset = 75;
			this.ucBottomStringAdvertising1.TabIndex = 0;
			this.ucBottomStringAdvertising1.TimeOffset = 25;
			// 
			// splitContainer4
			// 
			this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer4.Location = new System.Drawing.Point(0, 14);
			this.splitContainer4.Name = "splitContainer4";
			this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer4.Panel1
			// 
			this.splitContainer4.Panel1.Controls.Add(this.splitContainer3);
			this.splitContainer4.Panel1Collapsed = true;
			// 
			// splitContainer4.Panel2
			// 
			this.splitContainer4.Panel2.Controls.Add(this.splitContainer5);
			this.splitContainer4.Size = new System.Drawing.Size(311, 855);
			this.splitContainer4.SplitterDistance = 540;
			this.splitContainer4.TabIndex = 0;
			// 
			// splitContainer3
			// 
			this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer3.Location = new System.Drawing.Point(0, 0);
			this.splitContainer3.Name = "splitContainer3";
			this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.Controls.Add(this.p_InfoMapObject);
			this.splitContainer3.Panel1.Controls.Add(this.ucAdressFind);
			this.splitContainer3.Panel1.Controls.Add(this.label1);
			this.splitContainer3.Panel1.Controls.Add(this.ucRound3D2);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.Controls.Add(this.tB_LengthRoute);
			this.splitContainer3.Panel2.Controls.Add(this.label5);
			this.splitContainer3.Panel2.Controls.Add(this.label4);
			this.splitContainer3.Panel2.Controls.Add(this.label3);
			this.splitContainer3.Panel2.Controls.Add(this.label2);
			this.splitContainer3.Panel2.Controls.Add(this.ucFinishAdressRoute);
			this.splitContainer3.Panel2.Controls.Add(this.ucStartAdressRoute);
			this.splitContainer3.Panel2.Controls.Add(this.ucRound3DRoute);
			this.splitContainer3.Size = new System.Drawing.Size(150, 540);
			this.splitContainer3.SplitterDistance = 275;
			this.splitContainer3.TabIndex = 1;
			// 
			// p_InfoMapObject
			// 
			this.p_InfoMapObject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.p_InfoMapObject.BackColor = System.Drawing.Color.PeachPuff;
			this.p_InfoMapObject.Controls.Add(this.p_BackListOrganizations);
			this.p_InfoMapObject.Controls.Add(this.tS_OrganizationsSourceTop);
			this.p_InfoMapObject.Controls.Add(this.p_ucBuildingInfoPanel);
			this.p_InfoMapObject.Controls.Add(this.tS_Caption);
			this.p_InfoMapObject.Location = new System.Drawing.Point(1, 84);
			this.p_InfoMapObject.Name = "p_InfoMapObject";
			this.p_InfoMapObject.Size = new System.Drawing.Size(145, 188);
			this.p_InfoMapObject.TabIndex = 6;
			this.p_InfoMapObject.Visible = false;
			// 
			// p_BackListOrganizations
			// 
			this.p_BackListOrganizations.AutoScroll = true;
			this.p_BackListOrganizations.Controls.Add(this.p_ucPanelOrganizations);
			this.p_BackListOrganizations.Dock = System.Windows.Forms.DockStyle.Fill;
			this.p_BackListOrganizations.Location = new System.Drawing.Point(0, 113);
			this.p_BackListOrganizations.Name = "p_BackListOrganizations";
			this.p_BackListOrganizations.Size = new System.Drawing.Size(145, 75);
			this.p_BackListOrganizations.TabIndex = 6;
			// 
			// p_ucPanelOrganizations
			// 
			this.p_ucPanelOrganizations.AutoScroll = true;
			this.p_ucPanelOrganizations.AutoSize = true;
			this.p_ucPanelOrganizations.BackColor = System.Drawing.Color.Bisque;
			this.p_ucPanelOrganizations.Dock = System.Windows.Forms.DockStyle.Fill;
			this.p_ucPanelOrganizations.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.p_ucPanelOrganizations.Location = new System.Drawing.Point(0, 0);
			this.p_ucPanelOrganizations.Name = "p_ucPanelOrganizations";
			this.p_ucPanelOrganizations.Size = new System.Drawing.Size(145, 75);
			this.p_ucPanelOrganizations.TabIndex = 10;
			// 
			// tS_OrganizationsSourceTop
			// 
			this.tS_OrganizationsSourceTop.AutoSize = false;
			this.tS_OrganizationsSourceTop.BackColor = System.Drawing.Color.LightSalmon;
			this.tS_OrganizationsSourceTop.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tS_OrganizationsSourceTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSL_CountOrgsInSource,
            this.toolStripLabel2,
            this.tSB_ExpandAll,
            this.tSB_NarrowAll});
			this.tS_OrganizationsSourceTop.Location = new System.Drawing.Point(0, 93);
			this.tS_OrganizationsSourceTop.Name = "tS_OrganizationsSourceTop";
			this.tS_OrganizationsSourceTop.Size = new System.Drawing.Size(145, 20);
			this.tS_OrganizationsSourceTop.TabIndex = 8;
			this.tS_OrganizationsSourceTop.Text = "toolStrip1";
			// 
			// tSL_CountOrgsInSource
			// 
			this.tSL_CountOrgsInSource.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tSL_CountOrgsInSource.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tSL_CountOrgsInSource.ForeColor = System.Drawing.Color.Navy;
			this.tSL_CountOrgsInSource.Name = "tSL_CountOrgsInSource";
			this.tSL_CountOrgsInSource.Size = new System.Drawing.Size(24, 17);
			this.tSL_CountOrgsInSource.Text = "(0)";
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(80, 17);
			this.toolStripLabel2.Text = "Организации";
			// 
			// tSB_ExpandAll
			// 
			this.tSB_ExpandAll.AutoSize = false;
			this.tSB_ExpandAll.BackColor = System.Drawing.Color.White;
			this.tSB_ExpandAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tSB_ExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("tSB_ExpandAll.Image")));
			this.tSB_ExpandAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tSB_ExpandAll.Name = "tSB_ExpandAll";
			this.tSB_ExpandAll.Size = new System.Drawing.Size(19, 17);
			this.tSB_ExpandAll.Text = "+";
			this.tSB_ExpandAll.ToolTipText = "Развернуть все";
			this.tSB_ExpandAll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tSB_ExpandAll_MouseUp);
			// 
			// tSB_NarrowAll
			// 
			this.tSB_NarrowAll.AutoSize = false;
			this.tSB_NarrowAll.BackColor = System.Drawing.Color.White;
			this.tSB_NarrowAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tSB_NarrowAll.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tSB_NarrowAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tSB_NarrowAll.Name = "tSB_NarrowAll";
			this.tSB_NarrowAll.Size = new System.Drawing.Size(19, 17);
			this.tSB_NarrowAll.Text = "-";
			this.tSB_NarrowAll.ToolTipText = "Свернуть все";
			this.tSB_NarrowAll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tSB_NarrowAll_MouseUp);
			// 
			// p_ucBuildingInfoPanel
			// 
			this.p_ucBuildingInfoPanel.BackColor = System.Drawing.SystemColors.Control;
			this.p_ucBuildingInfoPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.p_ucBuildingInfoPanel.Location = new System.Drawing.Point(0, 20);
			this.p_ucBuildingInfoPanel.Name = "p_ucBuildingInfoPanel";
			this.p_ucBuildingInfoPanel.Size = new System.Drawing.Size(145, 73);
			this.p_ucBuildingInfoPanel.TabIndex = 7;
			// 
			// tS_Caption
			// 
			this.tS_Caption.AutoSize = false;
			this.tS_Caption.BackColor = System.Drawing.Color.LightSalmon;
			this.tS_Caption.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tS_Caption.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
			this.tS_Caption.Location = new System.Drawing.Point(0, 0);
			this.tS_Caption.Name = "tS_Caption";
			this.tS_Caption.Size = new System.Drawing.Size(145, 20);
			this.tS_Caption.TabIndex = 5;
			this.tS_Caption.Text = "toolStrip1";
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(81, 17);
			this.toolStripLabel1.Text = "Информация";
			// 
			// ucAdressFind
			// 
			this.ucAdressFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ucAdressFind.BackColor = System.Drawing.Color.Transparent;
			this.ucAdressFind.Location = new System.Drawing.Point(2, 20);
			this.ucAdressFind.Name = "ucAdressFind";
			this.ucAdressFind.Size = new System.Drawing.Size(145, 61);
			this.ucAdressFind.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoEllipsis = true;
			this.label1.BackColor = System.Drawing.Color.NavajoWhite;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label1.Location = new System.Drawing.Point(3, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 15);
			this.label1.TabIndex = 1;
			this.label1.Text = "Поиск адреса";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ucRound3D2
			// 
			this.ucRound3D2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucRound3D2.BorderColor = System.Drawing.Color.Black;
			this.ucRound3D2.BorderWidth = 4;
			this.ucRound3D2.Checked = false;
			this.ucRound3D2.CheckOnClick = false;
			this.ucRound3D2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucRound3D2.FillColor = System.Drawing.Color.Bisque;
			this.ucRound3D2.IsDrawEnterMouse = false;
			this.ucRound3D2.IsDrawPushButtonMouse = false;
			this.ucRound3D2.Location = new System.Drawing.Point(0, 0);
			this.ucRound3D2.Margin = new System.Windows.Forms.Padding(5);
			this.ucRound3D2.Name = "ucRound3D2";
			this.ucRound3D2.Padding = new System.Windows.Forms.Padding(4);
			this.ucRound3D2.RoundHeight = 10;
			this.ucRound3D2.RoundWidth = 10;
			this.ucRound3D2.Size = new System.Drawing.Size(150, 275);
			this.ucRound3D2.TabIndex = 0;
			this.ucRound3D2.TextToolTip = "";
			// 
			// tB_LengthRoute
			// 
			this.tB_LengthRoute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tB_LengthRoute.Enabled = false;
			this.tB_LengthRoute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tB_LengthRoute.ForeColor = System.Drawing.Color.DarkRed;
			this.tB_LengthRoute.Location = new System.Drawing.Point(53, 46);
			this.tB_LengthRoute.Name = "tB_LengthRoute";
			this.tB_LengthRoute.Size = new System.Drawing.Size(42, 20);
			this.tB_LengthRoute.TabIndex = 8;
			this.tB_LengthRoute.Text = "Не найдено";
			this.tB_LengthRoute.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.AutoEllipsis = true;
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label5.Location = new System.Drawing.Point(3, 28);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(144, 15);
			this.label5.TabIndex = 7;
			this.label5.Text = "Длина маршрута";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label4.AutoEllipsis = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label4.Location = new System.Drawing.Point(2, 153);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(144, 15);
			this.label4.TabIndex = 6;
			this.label4.Text = "Конечная точка";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.AutoEllipsis = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label3.Location = new System.Drawing.Point(2, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(144, 15);
			this.label3.TabIndex = 4;
			this.label3.Text = "Начальная точка";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.AutoEllipsis = true;
			this.label2.BackColor = System.Drawing.Color.NavajoWhite;
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label2.Location = new System.Drawing.Point(3, 2);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(144, 17);
			this.label2.TabIndex = 2;
			this.label2.Text = "Поиск маршрута";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ucFinishAdressRoute
			// 
			this.ucFinishAdressRoute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ucFinishAdressRoute.BackColor = System.Drawing.Color.Transparent;
			this.ucFinishAdressRoute.Location = new System.Drawing.Point(1, 168);
			this.ucFinishAdressRoute.Name = "ucFinishAdressRoute";
			this.ucFinishAdressRoute.Size = new System.Drawing.Size(145, 61);
			this.ucFinishAdressRoute.TabIndex = 5;
			// 
			// ucStartAdressRoute
			// 
			this.ucStartAdressRoute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ucStartAdressRoute.BackColor = System.Drawing.Color.Transparent;
			this.ucStartAdressRoute.Location = new System.Drawing.Point(3, 89);
			this.ucStartAdressRoute.Name = "ucStartAdressRoute";
			this.ucStartAdressRoute.Size = new System.Drawing.Size(145, 61);
			this.ucStartAdressRoute.TabIndex = 3;
			// 
			// ucRound3DRoute
			// 
			this.ucRound3DRoute.BorderColor = System.Drawing.Color.Black;
			this.ucRound3DRoute.BorderWidth = 4;
			this.ucRound3DRoute.Checked = false;
			this.ucRound3DRoute.CheckOnClick = false;
			this.ucRound3DRoute.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucRound3DRoute.FillColor = System.Drawing.Color.Bisque;
			this.ucRound3DRoute.IsDrawEnterMouse = false;
			this.ucRound3DRoute.IsDrawPushButtonMouse = false;
			this.ucRound3DRoute.Location = new System.Drawing.Point(0, 0);
			this.ucRound3DRoute.Name = "ucRound3DRoute";
			this.ucRound3DRoute.RoundHeight = 10;
			this.ucRound3DRoute.RoundWidth = 10;
			this.ucRound3DRoute.Size = new System.Drawing.Size(150, 261);
			this.ucRound3DRoute.TabIndex = 1;
			this.ucRound3DRoute.TextToolTip = "";
			// 
			// splitContainer5
			// 
			this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer5.Location = new System.Drawing.Point(0, 0);
			this.splitContainer5.Name = "splitContainer5";
			this.splitContainer5.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer5.Panel1
			// 
			this.splitContainer5.Panel1.Controls.Add(this.p_OrganizationsInRubrics);
			this.splitContainer5.Panel1.Controls.Add(this.tV_RubricsOrganizations);
			this.splitContainer5.Panel1.Controls.Add(this.ucRound3D_RubricsAll);
			// 
			// splitContainer5.Panel2
			// 
			this.splitContainer5.Panel2.Controls.Add(this.splitContainer6);
			this.splitContainer5.Size = new System.Drawing.Size(311, 855);
			this.splitContainer5.SplitterDistance = 238;
			this.splitContainer5.TabIndex = 0;
			// 
			// p_OrganizationsInRubrics
			// 
			this.p_OrganizationsInRubrics.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.p_OrganizationsInRubrics.BackColor = System.Drawing.Color.PeachPuff;
			this.p_OrganizationsInRubrics.Controls.Add(this.panel2);
			this.p_OrganizationsInRubrics.Controls.Add(this.toolStrip2);
			this.p_OrganizationsInRubrics.Location = new System.Drawing.Point(3, 143);
			this.p_OrganizationsInRubrics.Name = "p_OrganizationsInRubrics";
			this.p_OrganizationsInRubrics.Size = new System.Drawing.Size(306, 92);
			this.p_OrganizationsInRubrics.TabIndex = 7;
			this.p_OrganizationsInRubrics.Visible = false;
			// 
			// panel2
			// 
			this.panel2.AutoScroll = true;
			this.panel2.Controls.Add(this.p_ucPanelOrganizationsRubrics);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 20);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(306, 72);
			this.panel2.TabIndex = 6;
			// 
			// p_ucPanelOrganizationsRubrics
			// 
			this.p_ucPanelOrganizationsRubrics.AutoScroll = true;
			this.p_ucPanelOrganizationsRubrics.AutoSize = true;
			this.p_ucPanelOrganizationsRubrics.BackColor = System.Drawing.Color.Bisque;
			this.p_ucPanelOrganizationsRubrics.Dock = System.Windows.Forms.DockStyle.Fill;
			this.p_ucPanelOrganizationsRubrics.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.p_ucPanelOrganizationsRubrics.Location = new System.Drawing.Point(0, 0);
			this.p_ucPanelOrganizationsRubrics.Name = "p_ucPanelOrganizationsRubrics";
			this.p_ucPanelOrganizationsRubrics.Size = new System.Drawing.Size(306, 72);
			this.p_ucPanelOrganizationsRubrics.TabIndex = 10;
			// 
			// toolStrip2
			// 
			this.toolStrip2.AutoSize = false;
			this.toolStrip2.BackColor = System.Drawing.Color.LightSalmon;
			this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSL_CountOrgsInRubrics,
            this.toolStripLabel3,
            this.tSB_ExpandAllOrgsInRubrics,
            this.tSB_CollapseAllOrgsInRubrics});
			this.toolStrip2.Location = new System.Drawing.Point(0, 0);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(306, 20);
			this.toolStrip2.TabIndex = 8;
			this.toolStrip2.Text = "toolStrip2";
			// 
			// tSL_CountOrgsInRubrics
			// 
			this.tSL_CountOrgsInRubrics.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tSL_CountOrgsInRubrics.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tSL_CountOrgsInRubrics.ForeColor = System.Drawing.Color.Navy;
			this.tSL_CountOrgsInRubrics.Name = "tSL_CountOrgsInRubrics";
			this.tSL_CountOrgsInRubrics.Size = new System.Drawing.Size(24, 17);
			this.tSL_CountOrgsInRubrics.Text = "(0)";
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size(80, 17);
			this.toolStripLabel3.Text = "Организации";
			// 
			// tSB_ExpandAllOrgsInRubrics
			// 
			this.tSB_ExpandAllOrgsInRubrics.AutoSize = false;
			this.tSB_ExpandAllOrgsInRubrics.BackColor = System.Drawing.Color.Tomato;
			this.tSB_ExpandAllOrgsInRubrics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tSB_ExpandAllOrgsInRubrics.Image = ((System.Drawing.Image)(resources.GetObject("tSB_ExpandAllOrgsInRubrics.Image")));
			this.tSB_ExpandAllOrgsInRubrics.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tSB_ExpandAllOrgsInRubrics.Name = "tSB_ExpandAllOrgsInRubrics";
			this.tSB_ExpandAllOrgsInRubrics.Size = new System.Drawing.Size(17, 17);
			this.tSB_ExpandAllOrgsInRubrics.Text = "+";
			this.tSB_ExpandAllOrgsInRubrics.ToolTipText = "Развернуть все";
			this.tSB_ExpandAllOrgsInRubrics.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tSB_ExpandAllOrgsInRubrics_MouseUp);
			// 
			// tSB_CollapseAllOrgsInRubrics
			// 
			this.tSB_CollapseAllOrgsInRubrics.AutoSize = false;
			this.tSB_CollapseAllOrgsInRubrics.BackColor = System.Drawing.Color.Tomato;
			this.tSB_CollapseAllOrgsInRubrics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tSB_CollapseAllOrgsInRubrics.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tSB_CollapseAllOrgsInRubrics.Image = ((System.Drawing.Image)(resources.GetObject("tSB_CollapseAllOrgsInRubrics.Image")));
			this.tSB_CollapseAllOrgsInRubrics.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tSB_CollapseAllOrgsInRubrics.Name = "tSB_CollapseAllOrgsInRubrics";
			this.tSB_CollapseAllOrgsInRubrics.Size = new System.Drawing.Size(17, 17);
			this.tSB_CollapseAllOrgsInRubrics.Text = "-";
			this.tSB_CollapseAllOrgsInRubrics.ToolTipText = "Свернуть все";
			this.tSB_CollapseAllOrgsInRubrics.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tSB_CollapseAllOrgsInRubrics_MouseUp);
			// 
			// tV_RubricsOrganizations
			// 
			this.tV_RubricsOrganizations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tV_RubricsOrganizations.Location = new System.Drawing.Point(8, 6);
			this.tV_RubricsOrganizations.Name = "tV_RubricsOrganizations";
			this.tV_RubricsOrganizations.Size = new System.Drawing.Size(297, 131);
			this.tV_RubricsOrganizations.TabIndex = 3;
			// 
			// ucRound3D_RubricsAll
			// 
			this.ucRound3D_RubricsAll.BorderColor = System.Drawing.Color.Black;
			this.ucRound3D_RubricsAll.BorderWidth = 0;
			this.ucRound3D_RubricsAll.Checked = false;
			this.ucRound3D_RubricsAll.CheckOnClick = false;
			this.ucRound3D_RubricsAll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucRound3D_RubricsAll.FillColor = System.Drawing.Color.Bisque;
			this.ucRound3D_RubricsAll.IsDrawEnterMouse = false;
			this.ucRound3D_RubricsAll.IsDrawPushButtonMouse = false;
			this.ucRound3D_RubricsAll.Location = new System.Drawing.Point(0, 0);
			this.ucRound3D_RubricsAll.Name = "ucRound3D_RubricsAll";
			this.ucRound3D_RubricsAll.RoundHeight = 10;
			this.ucRound3D_RubricsAll.RoundWidth = 10;
			this.ucRound3D_RubricsAll.Size = new System.Drawing.Size(311, 238);
			this.ucRound3D_RubricsAll.TabIndex = 2;
			this.ucRound3D_RubricsAll.TextToolTip = "";
			// 
			// splitContainer6
			// 
			this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer6.Location = new System.Drawing.Point(0, 0);
			this.splitContainer6.Name = "splitContainer6";
			this.splitContainer6.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer6.Panel1
			// 
			this.splitContainer6.Panel1.Controls.Add(this.panel3);
			this.splitContainer6.Panel1.Controls.Add(this.ucRound3D_Drivers);
			this.splitContainer6.Panel1MinSize = 1;
			// 
			// splitContainer6.Panel2
			// 
			this.splitContainer6.Panel2.Controls.Add(this.splitContainer7);
			this.splitContainer6.Panel2MinSize = 1;
			this.splitContainer6.Size = new System.Drawing.Size(311, 613);
			this.splitContainer6.SplitterDistance = 190;
			this.splitContainer6.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel3.BackColor = System.Drawing.Color.PeachPuff;
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Controls.Add(this.panel5);
			this.panel3.Controls.Add(this.toolStrip1);
			this.panel3.Location = new System.Drawing.Point(2, 3);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(306, 184);
			this.panel3.TabIndex = 8;
			// 
			// panel4
			// 
			this.panel4.AutoScroll = true;
			this.panel4.Controls.Add(this.p_ucPanelDrivers);
			this.panel4.Controls.Add(this.ucPanelOrganizations1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 37);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(306, 147);
			this.panel4.TabIndex = 6;
			// 
			// p_ucPanelDrivers
			// 
			this.p_ucPanelDrivers.AutoScroll = true;
			this.p_ucPanelDrivers.AutoSize = true;
			this.p_ucPanelDrivers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.p_ucPanelDrivers.DriverWatch = null;
			this.p_ucPanelDrivers.IsOnlyGPS = false;
			this.p_ucPanelDrivers.Location = new System.Drawing.Point(0, 0);
			this.p_ucPanelDrivers.Name = "p_ucPanelDrivers";
			this.p_ucPanelDrivers.ReverseSort = false;
			this.p_ucPanelDrivers.Size = new System.Drawing.Size(306, 147);
			this.p_ucPanelDrivers.TabIndex = 11;
			this.p_ucPanelDrivers.ValSortDrivers = SysaZa.Controls.Containers._e_ValSortDrivers.Callsign;
			// 
			// ucPanelOrganizations1
			// 
			this.ucPanelOrganizations1.AutoScroll = true;
			this.ucPanelOrganizations1.AutoSize = true;
			this.ucPanelOrganizations1.BackColor = System.Drawing.Color.Bisque;
			this.ucPanelOrganizations1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucPanelOrganizations1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.ucPanelOrganizations1.Location = new System.Drawing.Point(0, 0);
			this.ucPanelOrganizations1.Name = "ucPanelOrganizations1";
			this.ucPanelOrganizations1.Size = new System.Drawing.Size(306, 147);
			this.ucPanelOrganizations1.TabIndex = 10;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.b_SortByArea);
			this.panel5.Controls.Add(this.b_SortByStatus);
			this.panel5.Controls.Add(this.b_SortByCallsign);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 20);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(306, 17);
			this.panel5.TabIndex = 9;
			// 
			// b_SortByArea
			// 
			this.b_SortByArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_SortByArea.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.b_SortByArea.Location = new System.Drawing.Point(75, 0);
			this.b_SortByArea.Margin = new System.Windows.Forms.Padding(0);
			this.b_SortByArea.Name = "b_SortByArea";
			this.b_SortByArea.Size = new System.Drawing.Size(231, 17);
			this.b_SortByArea.TabIndex = 2;
			this.b_SortByArea.UseVisualStyleBackColor = true;
			this.b_SortByArea.Click += new System.EventHandler(this.b_SortByArea_Click);
			// 
			// b_SortByStatus
			// 
			this.b_SortByStatus.Dock = System.Windows.Forms.DockStyle.Left;
			this.b_SortByStatus.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.b_SortByStatus.Location = new System.Drawing.Point(47, 0);
			this.b_SortByStatus.Margin = new System.Windows.Forms.Padding(0);
			this.b_SortByStatus.Name = "b_SortByStatus";
			this.b_SortByStatus.Size = new System.Drawing.Size(28, 17);
			this.b_SortByStatus.TabIndex = 0;
			this.b_SortByStatus.UseVisualStyleBackColor = true;
			this.b_SortByStatus.Click += new System.EventHandler(this.b_SortByStatus_Click);
			// 
			// b_SortByCallsign
			// 
			this.b_SortByCallsign.Dock = System.Windows.Forms.DockStyle.Left;
			this.b_SortByCallsign.Image = ((System.Drawing.Image)(resources.GetObject("b_SortByCallsign.Image")));
			this.b_SortByCallsign.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.b_SortByCallsign.Location = new System.Drawing.Point(0, 0);
			this.b_SortByCallsign.Margin = new System.Windows.Forms.Padding(0);
			this.b_SortByCallsign.Name = "b_SortByCallsign";
			this.b_SortByCallsign.Size = new System.Drawing.Size(47, 17);
			this.b_SortByCallsign.TabIndex = 1;
			this.b_SortByCallsign.UseVisualStyleBackColor = true;
			this.b_SortByCallsign.Click += new System.EventHandler(this.b_SortByCallsign_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.AutoSize = false;
			this.toolStrip1.BackColor = System.Drawing.Color.LightSalmon;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSL_CountDriverShift,
            this.toolStripLabel5,
            this.tSB_ExpandAllDrivers,
            this.tSB_CollapseAllDrivers,
            this.tSB_OnlyGPS});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(306, 20);
			this.toolStrip1.TabIndex = 8;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tSL_CountDriverShift
			// 
			this.tSL_CountDriverShift.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tSL_CountDriverShift.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tSL_CountDriverShift.ForeColor = System.Drawing.Color.Navy;
			this.tSL_CountDriverShift.Name = "tSL_CountDriverShift";
			this.tSL_CountDriverShift.Size = new System.Drawing.Size(24, 17);
			this.tSL_CountDriverShift.Text = "(0)";
			// 
			// toolStripLabel5
			// 
			this.toolStripLabel5.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel5.Name = "toolStripLabel5";
			this.toolStripLabel5.Size = new System.Drawing.Size(112, 17);
			this.toolStripLabel5.Text = "Водители на смене";
			// 
			// tSB_ExpandAllDrivers
			// 
			this.tSB_ExpandAllDrivers.AutoSize = false;
			this.tSB_ExpandAllDrivers.BackColor = System.Drawing.Color.Tomato;
			this.tSB_ExpandAllDrivers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tSB_ExpandAllDrivers.Image = ((System.Drawing.Image)(resources.GetObject("tSB_ExpandAllDrivers.Image")));
			this.tSB_ExpandAllDrivers.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tSB_ExpandAllDrivers.Name = "tSB_ExpandAllDrivers";
			this.tSB_ExpandAllDrivers.Size = new System.Drawing.Size(17, 17);
			this.tSB_ExpandAllDrivers.Text = "+";
			this.tSB_ExpandAllDrivers.ToolTipText = "Развернуть все";
			this.tSB_ExpandAllDrivers.Visible = false;
			this.tSB_ExpandAllDrivers.Click += new System.EventHandler(this.tSB_ExpandAllDrivers_Click);
			// 
			// tSB_CollapseAllDrivers
			// 
			this.tSB_CollapseAllDrivers.AutoSize = false;
			this.tSB_CollapseAllDrivers.BackColor = System.Drawing.Color.Tomato;
			this.tSB_CollapseAllDrivers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tSB_CollapseAllDrivers.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tSB_CollapseAllDrivers.Image = ((System.Drawing.Image)(resources.GetObject("tSB_CollapseAllDrivers.Image")));
			this.tSB_CollapseAllDrivers.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tSB_CollapseAllDrivers.Name = "tSB_CollapseAllDrivers";
			this.tSB_CollapseAllDrivers.Size = new System.Drawing.Size(17, 17);
			this.tSB_CollapseAllDrivers.Text = "-";
			this.tSB_CollapseAllDrivers.ToolTipText = "Свернуть все";
			this.tSB_CollapseAllDrivers.Visible = false;
			this.tSB_CollapseAllDrivers.Click += new System.EventHandler(this.tSB_CollapseAllDrivers_Click);
			// 
			// tSB_OnlyGPS
			// 
			this.tSB_OnlyGPS.BackColor = System.Drawing.Color.OrangeRed;
			this.tSB_OnlyGPS.CheckOnClick = true;
			this.tSB_OnlyGPS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tSB_OnlyGPS.Image = ((System.Drawing.Image)(resources.GetObject("tSB_OnlyGPS.Image")));
			this.tSB_OnlyGPS.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tSB_OnlyGPS.Name = "tSB_OnlyGPS";
			this.tSB_OnlyGPS.Size = new System.Drawing.Size(32, 17);
			this.tSB_OnlyGPS.Text = "GPS";
			this.tSB_OnlyGPS.ToolTipText = "Только водители с GPS";
			this.tSB_OnlyGPS.CheckedChanged += new System.EventHandler(this.tSB_OnlyGPS_CheckedChanged);
			// 
			// ucRound3D_Drivers
			// 
			this.ucRound3D_Drivers.BorderColor = System.Drawing.Color.Black;
			this.ucRound3D_Drivers.BorderWidth = 1;
			this.ucRound3D_Drivers.Checked = false;
			this.ucRound3D_Drivers.CheckOnClick = false;
			this.ucRound3D_Drivers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucRound3D_Drivers.FillColor = System.Drawing.Color.Bisque;
			this.ucRound3D_Drivers.IsDrawEnterMouse = false;
			this.ucRound3D_Drivers.IsDrawPushButtonMouse = false;
			this.ucRound3D_Drivers.Location = new System.Drawing.Point(0, 0);
			this.ucRound3D_Drivers.Name = "ucRound3D_Drivers";
			this.ucRound3D_Drivers.RoundHeight = 10;
			this.ucRound3D_Drivers.RoundWidth = 10;
			this.ucRound3D_Drivers.Size = new System.Drawing.Size(311, 190);
			this.ucRound3D_Drivers.TabIndex = 0;
			this.ucRound3D_Drivers.TextToolTip = "";
			// 
			// splitContainer7
			// 
			this.splitContainer7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer7.Location = new System.Drawing.Point(0, 0);
			this.splitContainer7.Name = "splitContainer7";
			this.splitContainer7.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer7.Panel1
			// 
			this.splitContainer7.Panel1.Controls.Add(this.panel6);
			this.splitContainer7.Panel1.Controls.Add(this.ucRound3DOrders);
			this.splitContainer7.Size = new System.Drawing.Size(311, 419);
			this.splitContainer7.SplitterDistance = 296;
			this.splitContainer7.TabIndex = 0;
			// 
			// panel6
			// 
			this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel6.BackColor = System.Drawing.Color.PeachPuff;
			this.panel6.Controls.Add(this.panel7);
			this.panel6.Controls.Add(this.panel8);
			this.panel6.Controls.Add(this.toolStrip3);
			this.panel6.Location = new System.Drawing.Point(2, 3);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(306, 290);
			this.panel6.TabIndex = 9;
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.p_ucPanelOrders);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel7.Location = new System.Drawing.Point(0, 37);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(306, 253);
			this.panel7.TabIndex = 6;
			// 
			// p_ucPanelOrders
			// 
			this.p_ucPanelOrders.AutoScroll = true;
			this.p_ucPanelOrders.AutoSize = true;
			this.p_ucPanelOrders.CausesValidation = false;
			this.p_ucPanelOrders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.p_ucPanelOrders.FilterByService = SysaZa.Controls.Containers._e_ServicesFilterValues.All;
			this.p_ucPanelOrders.FilterByStepRunning = SysaZa.Controls.Containers._e_StepRunningFilterValue.All;
			this.p_ucPanelOrders.Location = new System.Drawing.Point(0, 0);
			this.p_ucPanelOrders.Name = "p_ucPanelOrders";
			this.p_ucPanelOrders.ReverseSort = false;
			this.p_ucPanelOrders.Size = new System.Drawing.Size(306, 253);
			this.p_ucPanelOrders.TabIndex = 0;
			this.p_ucPanelOrders.ValSortOrders = SysaZa.Controls.Containers._e_ValSortOrders.None;
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.b_SortByAreasOrder);
			this.panel8.Controls.Add(this.b_SortByStatusOrder);
			this.panel8.Controls.Add(this.b_SortByCallsignDriver);
			this.panel8.Controls.Add(this.b_SortByServiceType);
			this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel8.Location = new System.Drawing.Point(0, 20);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(306, 17);
			this.panel8.TabIndex = 9;
			// 
			// b_SortByAreasOrder
			// 
			this.b_SortByAreasOrder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.b_SortByAreasOrder.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.b_SortByAreasOrder.Location = new System.Drawing.Point(94, 0);
			this.b_SortByAreasOrder.Margin = new System.Windows.Forms.Padding(0);
			this.b_SortByAreasOrder.Name = "b_SortByAreasOrder";
			this.b_SortByAreasOrder.Size = new System.Drawing.Size(212, 17);
			this.b_SortByAreasOrder.TabIndex = 3;
			this.b_SortByAreasOrder.UseVisualStyleBackColor = true;
			// 
			// b_SortByStatusOrder
			// 
			this.b_SortByStatusOrder.Dock = System.Windows.Forms.DockStyle.Left;
			this.b_SortByStatusOrder.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.b_SortByStatusOrder.Location = new System.Drawing.Point(71, 0);
			this.b_SortByStatusOrder.Margin = new System.Windows.Forms.Padding(0);
			this.b_SortByStatusOrder.Name = "b_SortByStatusOrder";
			this.b_SortByStatusOrder.Size = new System.Drawing.Size(23, 17);
			this.b_SortByStatusOrder.TabIndex = 2;
			this.b_SortByStatusOrder.UseVisualStyleBackColor = true;
			this.b_SortByStatusOrder.Click += new System.EventHandler(this.b_SortByStatusOrder_Click);
			// 
			// b_SortByCallsignDriver
			// 
			this.b_SortByCallsignDriver.Dock = System.Windows.Forms.DockStyle.Left;
			this.b_SortByCallsignDriver.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.b_SortByCallsignDriver.Location = new System.Drawing.Point(23, 0);
			this.b_SortByCallsignDriver.Margin = new System.Windows.Forms.Padding(0);
			this.b_SortByCallsignDriver.Name = "b_SortByCallsignDriver";
			this.b_SortByCallsignDriver.Size = new System.Drawing.Size(48, 17);
			this.b_SortByCallsignDriver.TabIndex = 0;
			this.b_SortByCallsignDriver.UseVisualStyleBackColor = true;
			this.b_SortByCallsignDriver.Click += new System.EventHandler(this.b_SortByCallsignDriver_Click);
			// 
			// b_SortByServiceType
			// 
			this.b_SortByServiceType.Dock = System.Windows.Forms.DockStyle.Left;
			this.b_SortByServiceType.Image = ((System.Drawing.Image)(resources.GetObject("b_SortByServiceType.Image")));
			this.b_SortByServiceType.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.b_SortByServiceType.Location = new System.Drawing.Point(0, 0);
			this.b_SortByServiceType.Margin = new System.Windows.Forms.Padding(0);
			this.b_SortByServiceType.Name = "b_SortByServiceType";
			this.b_SortByServiceType.Size = new System.Drawing.Size(23, 17);
			this.b_SortByServiceType.TabIndex = 1;
			this.b_SortByServiceType.UseVisualStyleBackColor = true;
			this.b_SortByServiceType.Click += new System.EventHandler(this.b_SortByServiceType_Click);
			// 
			// toolStrip3
			// 
			this.toolStrip3.AutoSize = false;
			this.toolStrip3.BackColor = System.Drawing.Color.LightSalmon;
			this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSL_CountOrders,
            this.toolStripLabel6,
            this.tSB_ExpandAllOrders,
            this.tSB_CollapseAllOrders,
            this.tSDDB_ServiceTypesFilter,
            this.tSDDB_StatusOrder});
			this.toolStrip3.Location = new System.Drawing.Point(0, 0);
			this.toolStrip3.Name = "toolStrip3";
			this.toolStrip3.Size = new System.Drawing.Size(306, 20);
			this.toolStrip3.TabIndex = 8;
			this.toolStrip3.Text = "toolStrip3";
			// 
			// tSL_CountOrders
			// 
			this.tSL_CountOrders.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tSL_CountOrders.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tSL_CountOrders.ForeColor = System.Drawing.Color.Navy;
			this.tSL_CountOrders.Name = "tSL_CountOrders";
			this.tSL_CountOrders.Size = new System.Drawing.Size(24, 17);
			this.tSL_CountOrders.Text = "(0)";
			// 
			// toolStripLabel6
			// 
			this.toolStripLabel6.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel6.Name = "toolStripLabel6";
			this.toolStripLabel6.Size = new System.Drawing.Size(46, 17);
			this.toolStripLabel6.Text = "Заказы";
			// 
			// tSB_ExpandAllOrders
			// 
			this.tSB_ExpandAllOrders.AutoSize = false;
			this.tSB_ExpandAllOrders.BackColor = System.Drawing.Color.Tomato;
			this.tSB_ExpandAllOrders.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tSB_ExpandAllOrders.Image = ((System.Drawing.Image)(resources.GetObject("tSB_ExpandAllOrders.Image")));
			this.tSB_ExpandAllOrders.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tSB_ExpandAllOrders.Name = "tSB_ExpandAllOrders";
			this.tSB_ExpandAllOrders.Size = new System.Drawing.Size(17, 17);
			this.tSB_ExpandAllOrders.Text = "+";
			this.tSB_ExpandAllOrders.ToolTipText = "Развернуть все";
			this.tSB_ExpandAllOrders.Click += new System.EventHandler(this.tSB_ExpandAllOrders_Click);
			// 
			// tSB_CollapseAllOrders
			// 
			this.tSB_CollapseAllOrders.AutoSize = false;
			this.tSB_CollapseAllOrders.BackColor = System.Drawing.Color.Tomato;
			this.tSB_CollapseAllOrders.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tSB_CollapseAllOrders.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tSB_CollapseAllOrders.Image = ((System.Drawing.Image)(resources.GetObject("tSB_CollapseAllOrders.Image")));
			this.tSB_CollapseAllOrders.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tSB_CollapseAllOrders.Name = "tSB_CollapseAllOrders";
			this.tSB_CollapseAllOrders.Size = new System.Drawing.Size(17, 17);
			this.tSB_CollapseAllOrders.Text = "-";
			this.tSB_CollapseAllOrders.ToolTipText = "Свернуть все";
			this.tSB_CollapseAllOrders.Click += new System.EventHandler(this.tSB_CollapseAllOrders_Click);
			// 
			// tSDDB_ServiceTypesFilter
			// 
			this.tSDDB_ServiceTypesFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tSDDB_ServiceTypesFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_Taxi,
            this.tSMI_VIPTaxi,
            this.tSMI_EconomTaxi,
            this.tSMI_Bucket,
            this.tSMI_Three,
            this.tSMI_Two,
            this.tSMI_Deshevoe,
            this.toolStripSeparator2,
            this.tSMI_Passanger,
            this.tSMI_Cargo,
            this.tSMI_Evacuator,
            this.tSMI_AdvertAction,
            this.toolStripSeparator3,
            this.tSMI_SelectAllServicesFilter});
			this.tSDDB_ServiceTypesFilter.Image = ((System.Drawing.Image)(resources.GetObject("tSDDB_ServiceTypesFilter.Image")));
			this.tSDDB_ServiceTypesFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tSDDB_ServiceTypesFilter.Name = "tSDDB_ServiceTypesFilter";
			this.tSDDB_ServiceTypesFilter.Size = new System.Drawing.Size(58, 17);
			this.tSDDB_ServiceTypesFilter.Text = "Услуги";
			// 
			// tSMI_Taxi
			// 
			this.tSMI_Taxi.Checked = true;
			this.tSMI_Taxi.CheckOnClick = true;
			this.tSMI_Taxi.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tSMI_Taxi.Name = "tSMI_Taxi";
			this.tSMI_Taxi.Size = new System.Drawing.Size(215, 22);
			this.tSMI_Taxi.Text = "Такси";
			this.tSMI_Taxi.Click += new System.EventHandler(this.tSMI_ItemFilterByServices_Click);
			// 
			// tSMI_VIPTaxi
			// 
			this.tSMI_VIPTaxi.Checked = true;
			this.tSMI_VIPTaxi.CheckOnClick = true;
			this.tSMI_VIPTaxi.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tSMI_VIPTaxi.Name = "tSMI_VIPTaxi";
			this.tSMI_VIPTaxi.Size = new System.Drawing.Size(215, 22);
			this.tSMI_VIPTaxi.Text = "VIP-такси";
			this.tSMI_VIPTaxi.Click += new System.EventHandler(this.tSMI_ItemFilterByServices_Click);
			// 
			// tSMI_EconomTaxi
			// 
			this.tSMI_EconomTaxi.Checked = true;
			this.tSMI_EconomTaxi.CheckOnClick = true;
			this.tSMI_EconomTaxi.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tSMI_EconomTaxi.Name = "tSMI_EconomTaxi";
			this.tSMI_EconomTaxi.Size = new System.Drawing.Size(215, 22);
			this.tSMI_EconomTaxi.Text = "Эконом-такси";
			this.tSMI_EconomTaxi.Click += new System.EventHandler(this.tSMI_ItemFilterByServices_Click);
			// 
			// tSMI_Bucket
			// 
			this.tSMI_Bucket.Checked = true;
			this.tSMI_Bucket.CheckOnClick = true;
			this.tSMI_Bucket.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tSMI_Bucket.Name = "tSMI_Bucket";
			this.tSMI_Bucket.Size = new System.Drawing.Size(215, 22);
			this.tSMI_Bucket.Text = "Ведерко";
			this.tSMI_Bucket.Click += new System.EventHandler(this.tSMI_ItemFilterByServices_Click);
			// 
			// tSMI_Three
			// 
			this.tSMI_Three.Checked = true;
			this.tSMI_Three.CheckOnClick = true;
			this.tSMI_Three.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tSMI_Three.Name = "tSMI_Three";
			this.tSMI_Three.Size = new System.Drawing.Size(215, 22);
			this.tSMI_Three.Text = "Тройка";
			this.tSMI_Three.Click += new System.EventHandler(this.tSMI_ItemFilterByServices_Click);
			// 
			// tSMI_Two
			// 
			this.tSMI_Two.Checked = true;
			this.tSMI_Two.CheckOnClick = true;
			this.tSMI_Two.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tSMI_Two.Name = "tSMI_Two";
			this.tSMI_Two.Size = new System.Drawing.Size(215, 22);
			this.tSMI_Two.Text = "Двойка";
			this.tSMI_Two.Click += new System.EventHandler(this.tSMI_ItemFilterByServices_Click);
			// 
			// tSMI_Deshevoe
			// 
			this.tSMI_Deshevoe.Checked = true;
			this.tSMI_Deshevoe.CheckOnClick = true;
			this.tSMI_Deshevoe.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tSMI_Deshevoe.Name = "tSMI_Deshevoe";
			this.tSMI_Deshevoe.Size = new System.Drawing.Size(215, 22);
			this.tSMI_Deshevoe.Text = "Дешевое";
			this.tSMI_Deshevoe.Click += new System.EventHandler(this.tSMI_ItemFilterByServices_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(212, 6);
			// 
			// tSMI_Passanger
			// 
			this.tSMI_Passanger.Checked = true;
			this.tSMI_Passanger.CheckOnClick = true;
			this.tSMI_Passanger.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tSMI_Passanger.Name = "tSMI_Passanger";
			this.tSMI_Passanger.Size = new System.Drawing.Size(215, 22);
			this.tSMI_Passanger.Text = "Пассажирские перевозки";
			this.tSMI_Passanger.Click += new System.EventHandler(this.tSMI_ItemFilterByServices_Click);
			// 
			// tSMI_Cargo
			// 
			this.tSMI_Cargo.Checked = true;
			this.tSMI_Cargo.CheckOnClick = true;
			this.tSMI_Cargo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tSMI_Cargo.Name = "tSMI_Cargo";
			this.tSMI_Cargo.Size = new System.Drawing.Size(215, 22);
			this.tSMI_Cargo.Text = "Грузоперевозки";
			this.tSMI_Cargo.Click += new System.EventHandler(this.tSMI_ItemFilterByServices_Click);
			// 
			// tSMI_Evacuator
			// 
			this.tSMI_Evacuator.Checked = true;
			this.tSMI_Evacuator.CheckOnClick = true;
			this.tSMI_Evacuator.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tSMI_Evacuator.Name = "tSMI_Evacuator";
			this.tSMI_Evacuator.Size = new System.Drawing.Size(215, 22);
			this.tSMI_Evacuator.Text = "Эвакуатор";
			this.tSMI_Evacuator.Click += new System.EventHandler(this.tSMI_ItemFilterByServices_Click);
			// 
			// tSMI_AdvertAction
			// 
			this.tSMI_AdvertAction.Checked = true;
			this.tSMI_AdvertAction.CheckOnClick = true;
			this.tSMI_AdvertAction.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tSMI_AdvertAction.Name = "tSMI_AdvertAction";
			this.tSMI_AdvertAction.Size = new System.Drawing.Size(215, 22);
			this.tSMI_AdvertAction.Text = "Рекламная акция";
			this.tSMI_AdvertAction.Click += new System.EventHandler(this.tSMI_ItemFilterByServices_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(212, 6);
			// 
			// tSMI_SelectAllServicesFilter
			// 
			this.tSMI_SelectAllServicesFilter.Name = "tSMI_SelectAllServicesFilter";
			this.tSMI_SelectAllServicesFilter.Size = new System.Drawing.Size(215, 22);
			this.tSMI_SelectAllServicesFilter.Text = "Отметить все";
			this.tSMI_SelectAllServicesFilter.Click += new System.EventHandler(this.tSMI_SelectAllServicesFilter_Click);
			// 
			// tSDDB_StatusOrder
			// 
			this.tSDDB_StatusOrder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tSDDB_StatusOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_NoDriverSet,
            this.tSMI_DriverSet,
            this.tSMI_Running,
            this.toolStripSeparator4,
            this.tSMI_SelectAllStatusFilter});
			this.tSDDB_StatusOrder.Image = ((System.Drawing.Image)(resources.GetObject("tSDDB_StatusOrder.Image")));
			this.tSDDB_StatusOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tSDDB_StatusOrder.Name = "tSDDB_StatusOrder";
			this.tSDDB_StatusOrder.Size = new System.Drawing.Size(56, 17);
			this.tSDDB_StatusOrder.Text = "Статус";
			// 
			// tSMI_NoDriverSet
			// 
			this.tSMI_NoDriverSet.Checked = true;
			this.tSMI_NoDriverSet.CheckOnClick = true;
			this.tSMI_NoDriverSet.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tSMI_NoDriverSet.Name = "tSMI_NoDriverSet";
			this.tSMI_NoDriverSet.Size = new System.Drawing.Size(279, 22);
			this.tSMI_NoDriverSet.Text = "Водитель не назначен";
			this.tSMI_NoDriverSet.Click += new System.EventHandler(this.tSMI_ItemFilterByStepRunning_Click);
			// 
			// tSMI_DriverSet
			// 
			this.tSMI_DriverSet.Checked = true;
			this.tSMI_DriverSet.CheckOnClick = true;
			this.tSMI_DriverSet.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tSMI_DriverSet.Name = "tSMI_DriverSet";
			this.tSMI_DriverSet.Size = new System.Drawing.Size(279, 22);
			this.tSMI_DriverSet.Text = "Водитель назначен. Не выполняются";
			this.tSMI_DriverSet.Click += new System.EventHandler(this.tSMI_ItemFilterByStepRunning_Click);
			// 
			// tSMI_Running
			// 
			this.tSMI_Running.Checked = true;
			this.tSMI_Running.CheckOnClick = true;
			this.tSMI_Running.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tSMI_Running.Name = "tSMI_Running";
			this.tSMI_Running.Size = new System.Drawing.Size(279, 22);
			this.tSMI_Running.Text = "Выполняются";
			this.tSMI_Running.Click += new System.EventHandler(this.tSMI_ItemFilterByStepRunning_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(276, 6);
			// 
			// tSMI_SelectAllStatusFilter
			// 
			this.tSMI_SelectAllStatusFilter.Name = "tSMI_SelectAllStatusFilter";
			this.tSMI_SelectAllStatusFilter.Size = new System.Drawing.Size(279, 22);
			this.tSMI_SelectAllStatusFilter.Text = "Отметить все";
			this.tSMI_SelectAllStatusFilter.Click += new System.EventHandler(this.tSMI_SelectAllStatusFilter_Click);
			// 
			// ucRound3DOrders
			// 
			this.ucRound3DOrders.BorderColor = System.Drawing.Color.Black;
			this.ucRound3DOrders.BorderWidth = 1;
			this.ucRound3DOrders.Checked = false;
			this.ucRound3DOrders.CheckOnClick = false;
			this.ucRound3DOrders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucRound3DOrders.FillColor = System.Drawing.Color.Bisque;
			this.ucRound3DOrders.IsDrawEnterMouse = false;
			this.ucRound3DOrders.IsDrawPushButtonMouse = false;
			this.ucRound3DOrders.Location = new System.Drawing.Point(0, 0);
			this.ucRound3DOrders.Name = "ucRound3DOrders";
			this.ucRound3DOrders.RoundHeight = 10;
			this.ucRound3DOrders.RoundWidth = 10;
			this.ucRound3DOrders.Size = new System.Drawing.Size(311, 296);
			this.ucRound3DOrders.TabIndex = 1;
			this.ucRound3DOrders.TextToolTip = "";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.pB_BanerUnderOrganizations);
			this.panel1.Controls.Add(this.ucRound3D_AdvUnderOrgs);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 869);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(311, 64);
			this.panel1.TabIndex = 1;
			// 
			// pB_BanerUnderOrganizations
			// 
			this.pB_BanerUnderOrganizations.Location = new System.Drawing.Point(8, 4);
			this.pB_BanerUnderOrganizations.Name = "pB_BanerUnderOrganizations";
			this.pB_BanerUnderOrganizations.Size = new System.Drawing.Size(281, 57);
			this.pB_BanerUnderOrganizations.TabIndex = 5;
			this.pB_BanerUnderOrganizations.TabStop = false;
			// 
			// ucRound3D_AdvUnderOrgs
			// 
			this.ucRound3D_AdvUnderOrgs.BorderColor = System.Drawing.Color.Black;
			this.ucRound3D_AdvUnderOrgs.BorderWidth = 4;
			this.ucRound3D_AdvUnderOrgs.Checked = false;
			this.ucRound3D_AdvUnderOrgs.CheckOnClick = false;
			this.ucRound3D_AdvUnderOrgs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucRound3D_AdvUnderOrgs.FillColor = System.Drawing.Color.Bisque;
			this.ucRound3D_AdvUnderOrgs.IsDrawEnterMouse = false;
			this.ucRound3D_AdvUnderOrgs.IsDrawPushButtonMouse = false;
			this.ucRound3D_AdvUnderOrgs.Location = new System.Drawing.Point(0, 0);
			this.ucRound3D_AdvUnderOrgs.Name = "ucRound3D_AdvUnderOrgs";
			this.ucRound3D_AdvUnderOrgs.RoundHeight = 10;
			this.ucRound3D_AdvUnderOrgs.RoundWidth = 10;
			this.ucRound3D_AdvUnderOrgs.Size = new System.Drawing.Size(311, 64);
			this.ucRound3D_AdvUnderOrgs.TabIndex = 3;
			this.ucRound3D_AdvUnderOrgs.TextToolTip = "";
			// 
			// p_TopAllRightPanel
			// 
			this.p_TopAllRightPanel.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.p_TopAllRightPanel.Controls.Add(this.b_HideRightPanel);
			this.p_TopAllRightPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.p_TopAllRightPanel.Location = new System.Drawing.Point(0, 0);
			this.p_TopAllRightPanel.Name = "p_TopAllRightPanel";
			this.p_TopAllRightPanel.Size = new System.Drawing.Size(311, 14);
			this.p_TopAllRightPanel.TabIndex = 2;
			// 
			// b_HideRightPanel
			// 
			this.b_HideRightPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.b_HideRightPanel.FlatAppearance.BorderSize = 0;
			this.b_HideRightPanel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
			this.b_HideRightPanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b_HideRightPanel.ForeColor = System.Drawing.Color.White;
			this.b_HideRightPanel.Location = new System.Drawing.Point(0, 0);
			this.b_HideRightPanel.Margin = new System.Windows.Forms.Padding(0);
			this.b_HideRightPanel.Name = "b_HideRightPanel";
			this.b_HideRightPanel.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
			this.b_HideRightPanel.Size = new System.Drawing.Size(14, 14);
			this.b_HideRightPanel.TabIndex = 0;
			this.b_HideRightPanel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.b_HideRightPanel.UseVisualStyleBackColor = true;
			this.b_HideRightPanel.Click += new System.EventHandler(this.b_HideRightPanel_Click);
			// 
			// p_RightNavigation
			// 
			this.p_RightNavigation.Controls.Add(this.ucTab3D_Orders);
			this.p_RightNavigation.Controls.Add(this.ucTab3D_GPSDriver);
			this.p_RightNavigation.Controls.Add(this.ucTab3D_Route);
			this.p_RightNavigation.Controls.Add(this.ucTab3D_LevelHeading);
			this.p_RightNavigation.Controls.Add(this.ucTab3D_SourceSearch);
			this.p_RightNavigation.Dock = System.Windows.Forms.DockStyle.Right;
			this.p_RightNavigation.Location = new System.Drawing.Point(881, 0);
			this.p_RightNavigation.Name = "p_RightNavigation";
			this.p_RightNavigation.Size = new System.Drawing.Size(23, 933);
			this.p_RightNavigation.TabIndex = 2;
			// 
			// ucTab3D_Orders
			// 
			this.ucTab3D_Orders.Align = System.Windows.Forms.AnchorStyles.Right;
			this.ucTab3D_Orders.BorderColor = System.Drawing.Color.Black;
			this.ucTab3D_Orders.BorderWidth = 0;
			this.ucTab3D_Orders.Dock = System.Windows.Forms.DockStyle.Top;
			this.ucTab3D_Orders.FillColor = System.Drawing.Color.Silver;
			this.ucTab3D_Orders.IsDrawEnterMouse = true;
			this.ucTab3D_Orders.IsDrawPushButtonMouse = true;
			this.ucTab3D_Orders.Location = new System.Drawing.Point(0, 345);
			this.ucTab3D_Orders.Name = "ucTab3D_Orders";
			this.ucTab3D_Orders.RoundHeight = 10;
			this.ucTab3D_Orders.RoundWidth = 10;
			this.ucTab3D_Orders.Size = new System.Drawing.Size(23, 79);
			this.ucTab3D_Orders.TabIndex = 5;
			this.ucTab3D_Orders.TextTab = "Заказы";
			this.ucTab3D_Orders.TextToolTip = "";
			this.ucTab3D_Orders.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ucTab3D_Orders_MouseUp);
			// 
			// ucTab3D_GPSDriver
			// 
			this.ucTab3D_GPSDriver.Align = System.Windows.Forms.AnchorStyles.Right;
			this.ucTab3D_GPSDriver.BorderColor = System.Drawing.Color.Black;
			this.ucTab3D_GPSDriver.BorderWidth = 0;
			this.ucTab3D_GPSDriver.Dock = System.Windows.Forms.DockStyle.Top;
			this.ucTab3D_GPSDriver.FillColor = System.Drawing.Color.Silver;
			this.ucTab3D_GPSDriver.IsDrawEnterMouse = true;
			this.ucTab3D_GPSDriver.IsDrawPushButtonMouse = true;
			this.ucTab3D_GPSDriver.Location = new System.Drawing.Point(0, 251);
			this.ucTab3D_GPSDriver.Name = "ucTab3D_GPSDriver";
			this.ucTab3D_GPSDriver.RoundHeight = 10;
			this.ucTab3D_GPSDriver.RoundWidth = 10;
			this.ucTab3D_GPSDriver.Size = new System.Drawing.Size(23, 94);
			this.ucTab3D_GPSDriver.TabIndex = 4;
			this.ucTab3D_GPSDriver.TextTab = "Водители";
			this.ucTab3D_GPSDriver.TextToolTip = "";
			this.ucTab3D_GPSDriver.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ucTab3D_GPSDriver_MouseUp);
			// 
			// ucTab3D_Route
			// 
			this.ucTab3D_Route.Align = System.Windows.Forms.AnchorStyles.Right;
			this.ucTab3D_Route.BorderColor = System.Drawing.Color.Black;
			this.ucTab3D_Route.BorderWidth = 0;
			this.ucTab3D_Route.Dock = System.Windows.Forms.DockStyle.Top;
			this.ucTab3D_Route.FillColor = System.Drawing.Color.Silver;
			this.ucTab3D_Route.IsDrawEnterMouse = true;
			this.ucTab3D_Route.IsDrawPushButtonMouse = true;
			this.ucTab3D_Route.Location = new System.Drawing.Point(0, 157);
			this.ucTab3D_Route.Name = "ucTab3D_Route";
			this.ucTab3D_Route.RoundHeight = 10;
			this.ucTab3D_Route.RoundWidth = 10;
			this.ucTab3D_Route.Size = new System.Drawing.Size(23, 94);
			this.ucTab3D_Route.TabIndex = 2;
			this.ucTab3D_Route.TextTab = "Маршруты";
			this.ucTab3D_Route.TextToolTip = "";
			this.ucTab3D_Route.Visible = false;
			// 
			// ucTab3D_LevelHeading
			// 
			this.ucTab3D_LevelHeading.Align = System.Windows.Forms.AnchorStyles.Right;
			this.ucTab3D_LevelHeading.BorderColor = System.Drawing.Color.Black;
			this.ucTab3D_LevelHeading.BorderWidth = 0;
			this.ucTab3D_LevelHeading.Dock = System.Windows.Forms.DockStyle.Top;
			this.ucTab3D_LevelHeading.FillColor = System.Drawing.Color.Silver;
			this.ucTab3D_LevelHeading.IsDrawEnterMouse = true;
			this.ucTab3D_LevelHeading.IsDrawPushButtonMouse = true;
			this.ucTab3D_LevelHeading.Location = new System.Drawing.Point(0, 72);
			this.ucTab3D_LevelHeading.Name = "ucTab3D_LevelHeading";
			this.ucTab3D_LevelHeading.RoundHeight = 10;
			this.ucTab3D_LevelHeading.RoundWidth = 10;
			this.ucTab3D_LevelHeading.Size = new System.Drawing.Size(23, 85);
			this.ucTab3D_LevelHeading.TabIndex = 3;
			this.ucTab3D_LevelHeading.TextTab = "Рубрики";
			this.ucTab3D_LevelHeading.TextToolTip = "";
			this.ucTab3D_LevelHeading.Visible = false;
			// 
			// ucTab3D_SourceSearch
			// 
			this.ucTab3D_SourceSearch.Align = System.Windows.Forms.AnchorStyles.Right;
			this.ucTab3D_SourceSearch.BorderColor = System.Drawing.Color.Black;
			this.ucTab3D_SourceSearch.BorderWidth = 3;
			this.ucTab3D_SourceSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.ucTab3D_SourceSearch.FillColor = System.Drawing.Color.DodgerBlue;
			this.ucTab3D_SourceSearch.IsDrawEnterMouse = true;
			this.ucTab3D_SourceSearch.IsDrawPushButtonMouse = true;
			this.ucTab3D_SourceSearch.Location = new System.Drawing.Point(0, 0);
			this.ucTab3D_SourceSearch.Name = "ucTab3D_SourceSearch";
			this.ucTab3D_SourceSearch.RoundHeight = 10;
			this.ucTab3D_SourceSearch.RoundWidth = 10;
			this.ucTab3D_SourceSearch.Size = new System.Drawing.Size(23, 72);
			this.ucTab3D_SourceSearch.TabIndex = 1;
			this.ucTab3D_SourceSearch.TextTab = "Поиск";
			this.ucTab3D_SourceSearch.TextToolTip = "";
			this.ucTab3D_SourceSearch.Visible = false;
			// 
			// mS_RightTools
			// 
			this.mS_RightTools.BackColor = System.Drawing.Color.LightSalmon;
			this.mS_RightTools.Dock = System.Windows.Forms.DockStyle.Right;
			this.mS_RightTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_Find,
            this.tSMI_FindRoutePanel});
			this.mS_RightTools.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.mS_RightTools.Location = new System.Drawing.Point(806, 0);
			this.mS_RightTools.Name = "mS_RightTools";
			this.mS_RightTools.Size = new System.Drawing.Size(98, 544);
			this.mS_RightTools.TabIndex = 0;
			this.mS_RightTools.Text = "mS_RightTools";
			this.mS_RightTools.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
			this.mS_RightTools.Visible = false;
			// 
			// tSMI_Find
			// 
			this.tSMI_Find.Name = "tSMI_Find";
			this.tSMI_Find.Size = new System.Drawing.Size(20, 46);
			this.tSMI_Find.Text = "Поиск";
			this.tSMI_Find.ToolTipText = "Поиск объектов карты";
			// 
			// tSMI_FindRoutePanel
			// 
			this.tSMI_FindRoutePanel.Name = "tSMI_FindRoutePanel";
			this.tSMI_FindRoutePanel.Size = new System.Drawing.Size(20, 64);
			this.tSMI_FindRoutePanel.Text = "Маршрут";
			// 
			// cMS_AppMenu
			// 
			this.cMS_AppMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_ApplyNewVersion,
            this.tSMI_ShowMap,
            this.toolStripSeparator1,
            this.tSMI_Exit});
			this.cMS_AppMenu.Name = "cMS_AppMenu";
			this.cMS_AppMenu.Size = new System.Drawing.Size(286, 76);
			// 
			// tSMI_ApplyNewVersion
			// 
			this.tSMI_ApplyNewVersion.BackColor = System.Drawing.Color.LightCoral;
			this.tSMI_ApplyNewVersion.Name = "tSMI_ApplyNewVersion";
			this.tSMI_ApplyNewVersion.Size = new System.Drawing.Size(285, 22);
			this.tSMI_ApplyNewVersion.Text = "Обновление (перезапуск программы)";
			this.tSMI_ApplyNewVersion.Visible = false;
			// 
			// tSMI_ShowMap
			// 
			this.tSMI_ShowMap.Name = "tSMI_ShowMap";
			this.tSMI_ShowMap.Size = new System.Drawing.Size(285, 22);
			this.tSMI_ShowMap.Text = "Показать карту";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(282, 6);
			// 
			// tSMI_Exit
			// 
			this.tSMI_Exit.Name = "tSMI_Exit";
			this.tSMI_Exit.Size = new System.Drawing.Size(285, 22);
			this.tSMI_Exit.Text = "Выход";
			// 
			// fSelneRio
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(904, 1002);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.sS_Info);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.mS_RightTools;
			this.Name = "fSelneRio";
			this.Text = "SelneRio";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Shown += new System.EventHandler(this.fSelneRio_Shown);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.panelDownloadMap.ResumeLayout(false);
			this.p_BottomAdvertising.ResumeLayout(false);
			this.splitContainer4.Panel1.ResumeLayout(false);
			this.splitContainer4.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
			this.splitContainer4.ResumeLayout(false);
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			this.splitContainer3.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
			this.splitContainer3.ResumeLayout(false);
			this.p_InfoMapObject.ResumeLayout(false);
			this.p_BackListOrganizations.ResumeLayout(false);
			this.p_BackListOrganizations.PerformLayout();
			this.tS_OrganizationsSourceTop.ResumeLayout(false);
			this.tS_OrganizationsSourceTop.PerformLayout();
			this.tS_Caption.ResumeLayout(false);
			this.tS_Caption.PerformLayout();
			this.splitContainer5.Panel1.ResumeLayout(false);
			this.splitContainer5.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
			this.splitContainer5.ResumeLayout(false);
			this.p_OrganizationsInRubrics.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.splitContainer6.Panel1.ResumeLayout(false);
			this.splitContainer6.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
			this.splitContainer6.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.splitContainer7.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).EndInit();
			this.splitContainer7.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel7.PerformLayout();
			this.panel8.ResumeLayout(false);
			this.toolStrip3.ResumeLayout(false);
			this.toolStrip3.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pB_BanerUnderOrganizations)).EndInit();
			this.p_TopAllRightPanel.ResumeLayout(false);
			this.p_RightNavigation.ResumeLayout(false);
			this.mS_RightTools.ResumeLayout(false);
			this.mS_RightTools.PerformLayout();
			this.cMS_AppMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.StatusStrip sS_Info;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.MenuStrip mS_RightTools;
		private System.Windows.Forms.ToolStripMenuItem tSMI_Find;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.ToolStripMenuItem tSMI_FindRoutePanel;
		private SysaZa.Controls.ucRound3D ucRound3D1;
		private SysaZa.Controls.ucRound3D ucButton3DIncScale;
		private SysaZa.Controls.ucRound3D ucButton3DDecScale;
		private SysaZa.Controls.ucRound3D ucRound3DProperties;
		private SysaZa.Controls.ucRound3D ucRound3DInfo;
		private System.Windows.Forms.Panel p_RightNavigation;
		private SysaZa.Controls.ucTab3D ucTab3D_SourceSearch;
		private SysaZa.Controls.ucTab3D ucTab3D_Route;
		private System.Windows.Forms.SplitContainer splitContainer4;
		private System.Windows.Forms.SplitContainer splitContainer3;
		private System.Windows.Forms.Panel p_InfoMapObject;
		private System.Windows.Forms.Panel p_BackListOrganizations;
		private SysaZa.Controls.Containers.ucPanelOrganizations p_ucPanelOrganizations;
		private System.Windows.Forms.ToolStrip tS_OrganizationsSourceTop;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripButton tSB_ExpandAll;
		private System.Windows.Forms.ToolStripButton tSB_NarrowAll;
		private SysaZa.Controls.InfoPanels.ucBuildingInfo p_ucBuildingInfoPanel;
		private System.Windows.Forms.ToolStrip tS_Caption;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private ucAdressInput ucAdressFind;
		private System.Windows.Forms.Label label1;
		protected SysaZa.Controls.ucRound3D ucRound3D2;
		private System.Windows.Forms.TextBox tB_LengthRoute;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private ucAdressInput ucFinishAdressRoute;
		private ucAdressInput ucStartAdressRoute;
		private SysaZa.Controls.ucRound3D ucRound3DRoute;
		private System.Windows.Forms.SplitContainer splitContainer5;
		private SysaZa.Controls.ucTab3D ucTab3D_LevelHeading;
		private SysaZa.Controls.ucRound3D ucRound3D_RubricsAll;
		private System.Windows.Forms.TreeView tV_RubricsOrganizations;
		private System.Windows.Forms.Panel p_OrganizationsInRubrics;
		private System.Windows.Forms.Panel panel2;
		private SysaZa.Controls.Containers.ucPanelOrganizations p_ucPanelOrganizationsRubrics;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripLabel toolStripLabel3;
		private System.Windows.Forms.ToolStripButton tSB_ExpandAllOrgsInRubrics;
		private System.Windows.Forms.ToolStripButton tSB_CollapseAllOrgsInRubrics;
		private System.Windows.Forms.ToolStripLabel tSL_CountOrgsInSource;
		private System.Windows.Forms.ToolStripLabel tSL_CountOrgsInRubrics;
		private System.Windows.Forms.Panel p_BottomAdvertising;
		private SysaZa.Controls.Containers.ucBottomStringAdvertising ucBottomStringAdvertising1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pB_BanerUnderOrganizations;
		private SysaZa.Controls.ucRound3D ucRound3D_AdvUnderOrgs;
		private SysaZa.Controls.Containers.ucBottomBanersAdvertising ucBottomBanersAdvertising1;
		private System.Windows.Forms.ContextMenuStrip cMS_AppMenu;
		private System.Windows.Forms.ToolStripMenuItem tSMI_ShowMap;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem tSMI_Exit;
		private SysaZa.Controls.ucRound3D ucRound3DMeasure;
		private System.Windows.Forms.ToolStripMenuItem tSMI_ApplyNewVersion;
		private SysaZa.Controls.ucTab3D ucTab3D_GPSDriver;
		private System.Windows.Forms.SplitContainer splitContainer6;
		private SysaZa.Controls.ucRound3D ucRound3D_Drivers;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private SysaZa.Controls.Containers.ucPanelOrganizations ucPanelOrganizations1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripLabel tSL_CountDriverShift;
		private System.Windows.Forms.ToolStripLabel toolStripLabel5;
		private System.Windows.Forms.ToolStripButton tSB_ExpandAllDrivers;
		private System.Windows.Forms.ToolStripButton tSB_CollapseAllDrivers;
		private SysaZa.Controls.Containers.ucPanelDrivers p_ucPanelDrivers;
		private System.Windows.Forms.Panel p_TopAllRightPanel;
		private System.Windows.Forms.Button b_HideRightPanel;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Button b_SortByArea;
		private System.Windows.Forms.Button b_SortByCallsign;
		private System.Windows.Forms.Button b_SortByStatus;
		private System.Windows.Forms.ToolStripButton tSB_OnlyGPS;
		private System.Windows.Forms.Label l_TimePaint;
		private System.Windows.Forms.SplitContainer splitContainer7;
		private SysaZa.Controls.ucRound3D ucRound3DOrders;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Button b_SortByStatusOrder;
		private System.Windows.Forms.Button b_SortByCallsignDriver;
		private System.Windows.Forms.Button b_SortByServiceType;
		private System.Windows.Forms.ToolStrip toolStrip3;
		private System.Windows.Forms.ToolStripLabel tSL_CountOrders;
		private System.Windows.Forms.ToolStripLabel toolStripLabel6;
		private System.Windows.Forms.ToolStripButton tSB_ExpandAllOrders;
		private System.Windows.Forms.ToolStripButton tSB_CollapseAllOrders;
		private SysaZa.Controls.Containers.ucPanelOrders p_ucPanelOrders;
		private SysaZa.Controls.ucTab3D ucTab3D_Orders;
		private System.Windows.Forms.Button b_SortByAreasOrder;
		private System.Windows.Forms.ToolStripDropDownButton tSDDB_ServiceTypesFilter;
		private System.Windows.Forms.ToolStripMenuItem tSMI_Taxi;
		private System.Windows.Forms.ToolStripMenuItem tSMI_Cargo;
		private System.Windows.Forms.ToolStripMenuItem tSMI_Evacuator;
		private System.Windows.Forms.ToolStripMenuItem tSMI_Passanger;
		private System.Windows.Forms.ToolStripMenuItem tSMI_VIPTaxi;
		private System.Windows.Forms.ToolStripMenuItem tSMI_EconomTaxi;
		private System.Windows.Forms.ToolStripMenuItem tSMI_AdvertAction;
		private System.Windows.Forms.ToolStripMenuItem tSMI_Bucket;
		private System.Windows.Forms.ToolStripMenuItem tSMI_Three;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem tSMI_SelectAllServicesFilter;
		private System.Windows.Forms.ToolStripDropDownButton tSDDB_StatusOrder;
		private System.Windows.Forms.ToolStripMenuItem tSMI_NoDriverSet;
		private System.Windows.Forms.ToolStripMenuItem tSMI_DriverSet;
		private System.Windows.Forms.ToolStripMenuItem tSMI_Running;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem tSMI_SelectAllStatusFilter;
		private System.Windows.Forms.ToolStripMenuItem tSMI_Two;
		private System.Windows.Forms.ToolStripMenuItem tSMI_Deshevoe;
		private SysaZa.Controls.ucRound3D ucRound3DSelectCity;
		private SysaZa.Controls.ucRound3D b_SelectMapSource;
		private System.Windows.Forms.Button yandexMapButton;
		private System.Windows.Forms.Button selneRioButton;
		private System.Windows.Forms.Button openstreetMapButton;
		private System.Windows.Forms.Button googleMapButton;
		private System.Windows.Forms.ToolTip toolTip1;
		private NewMapViewer.MapControl mapControl;
		private System.Windows.Forms.Label labelCbCity;
		private System.Windows.Forms.ComboBox cbCity;
		private System.Windows.Forms.Label labelCountry;
		private System.Windows.Forms.ComboBox cbCountry;
		private System.Windows.Forms.Label label_ifMapNotExist;
		private System.Windows.Forms.Panel panelDownloadMap;
		private System.Windows.Forms.Label label6;
	}
}
