namespace CYVADEX.UserControls
{
    partial class UCCallOfficeProperty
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCallOfficeProperty));
            this.tP_Common = new System.Windows.Forms.TabPage();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.cbOwnDriverDelay = new System.Windows.Forms.ComboBox();
            this.labelOwnDriverDelay = new System.Windows.Forms.Label();
            this.tB_CallPriority = new System.Windows.Forms.TextBox();
            this.tB_PhonePrefix = new System.Windows.Forms.TextBox();
            this.tB_Name = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox_MandatorySum = new System.Windows.Forms.CheckBox();
            this.checkBox_SendOrderPaySum = new System.Windows.Forms.CheckBox();
            this.checkBox_SendOrderNew = new System.Windows.Forms.CheckBox();
            this.checkBox_SendOrderCheck = new System.Windows.Forms.CheckBox();
            this.checkBox_AutoSell = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.labelSendOrderCheck = new System.Windows.Forms.Label();
            this.labelOrderPaySum = new System.Windows.Forms.Label();
            this.labelSendOrderNew = new System.Windows.Forms.Label();
            this.checkBox_MandatoryDistance = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupPanel_LinkESTClient = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_CopyLink = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX_Link = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.rTB_Description = new System.Windows.Forms.RichTextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tP_Sevice = new System.Windows.Forms.TabPage();
            this.dGV_Service = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBox_ServiceDefault = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button_SaveFromGlobal = new System.Windows.Forms.Button();
            this.button_New = new System.Windows.Forms.Button();
            this.panel_AllowableCity = new System.Windows.Forms.Panel();
            this.comboBox_AllowableCity = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tP_Phone = new System.Windows.Forms.TabPage();
            this.gB_PhoneList = new System.Windows.Forms.GroupBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tSB_Add = new System.Windows.Forms.ToolStripButton();
            this.tSB_Change = new System.Windows.Forms.ToolStripButton();
            this.tSB_Delete = new System.Windows.Forms.ToolStripButton();
            this.comboBoxEx_SMSSignature = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.labelSendInviteToCaller = new System.Windows.Forms.Label();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBoxX_InviteTemplate = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.checkBox_SendInviteToCaller = new System.Windows.Forms.CheckBox();
            this.tP_Info = new System.Windows.Forms.TabPage();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkBox_IsPrimaryOffice = new System.Windows.Forms.CheckBox();
            this.tP_Common.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.groupPanel_LinkESTClient.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tP_Sevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Service)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel_AllowableCity.SuspendLayout();
            this.tP_Phone.SuspendLayout();
            this.gB_PhoneList.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.tP_Info.SuspendLayout();
            this.SuspendLayout();
            // 
            // tP_Common
            // 
            this.tP_Common.Controls.Add(this.panelEx1);
            resources.ApplyResources(this.tP_Common, "tP_Common");
            this.tP_Common.Name = "tP_Common";
            this.tP_Common.UseVisualStyleBackColor = true;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.checkBox_IsPrimaryOffice);
            this.panelEx1.Controls.Add(this.cbOwnDriverDelay);
            this.panelEx1.Controls.Add(this.labelOwnDriverDelay);
            this.panelEx1.Controls.Add(this.tB_CallPriority);
            this.panelEx1.Controls.Add(this.tB_PhonePrefix);
            this.panelEx1.Controls.Add(this.tB_Name);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.checkBox_MandatorySum);
            this.panelEx1.Controls.Add(this.checkBox_SendOrderPaySum);
            this.panelEx1.Controls.Add(this.checkBox_SendOrderNew);
            this.panelEx1.Controls.Add(this.checkBox_SendOrderCheck);
            this.panelEx1.Controls.Add(this.checkBox_AutoSell);
            this.panelEx1.Controls.Add(this.label5);
            this.panelEx1.Controls.Add(this.labelSendOrderCheck);
            this.panelEx1.Controls.Add(this.labelOrderPaySum);
            this.panelEx1.Controls.Add(this.labelSendOrderNew);
            this.panelEx1.Controls.Add(this.checkBox_MandatoryDistance);
            this.panelEx1.Controls.Add(this.label8);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // cbOwnDriverDelay
            // 
            this.cbOwnDriverDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOwnDriverDelay.FormattingEnabled = true;
            this.cbOwnDriverDelay.Items.AddRange(new object[] {
            resources.GetString("cbOwnDriverDelay.Items"),
            resources.GetString("cbOwnDriverDelay.Items1"),
            resources.GetString("cbOwnDriverDelay.Items2"),
            resources.GetString("cbOwnDriverDelay.Items3"),
            resources.GetString("cbOwnDriverDelay.Items4")});
            resources.ApplyResources(this.cbOwnDriverDelay, "cbOwnDriverDelay");
            this.cbOwnDriverDelay.Name = "cbOwnDriverDelay";
            // 
            // labelOwnDriverDelay
            // 
            resources.ApplyResources(this.labelOwnDriverDelay, "labelOwnDriverDelay");
            this.labelOwnDriverDelay.Name = "labelOwnDriverDelay";
            // 
            // tB_CallPriority
            // 
            resources.ApplyResources(this.tB_CallPriority, "tB_CallPriority");
            this.tB_CallPriority.Name = "tB_CallPriority";
            this.toolTip1.SetToolTip(this.tB_CallPriority, resources.GetString("tB_CallPriority.ToolTip"));
            // 
            // tB_PhonePrefix
            // 
            resources.ApplyResources(this.tB_PhonePrefix, "tB_PhonePrefix");
            this.tB_PhonePrefix.Name = "tB_PhonePrefix";
            // 
            // tB_Name
            // 
            resources.ApplyResources(this.tB_Name, "tB_Name");
            this.tB_Name.Name = "tB_Name";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // checkBox_MandatorySum
            // 
            resources.ApplyResources(this.checkBox_MandatorySum, "checkBox_MandatorySum");
            this.checkBox_MandatorySum.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_MandatorySum.Name = "checkBox_MandatorySum";
            this.checkBox_MandatorySum.UseVisualStyleBackColor = false;
            // 
            // checkBox_SendOrderPaySum
            // 
            resources.ApplyResources(this.checkBox_SendOrderPaySum, "checkBox_SendOrderPaySum");
            this.checkBox_SendOrderPaySum.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_SendOrderPaySum.Name = "checkBox_SendOrderPaySum";
            this.checkBox_SendOrderPaySum.UseVisualStyleBackColor = false;
            // 
            // checkBox_SendOrderNew
            // 
            resources.ApplyResources(this.checkBox_SendOrderNew, "checkBox_SendOrderNew");
            this.checkBox_SendOrderNew.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_SendOrderNew.Name = "checkBox_SendOrderNew";
            this.checkBox_SendOrderNew.UseVisualStyleBackColor = false;
            // 
            // checkBox_SendOrderCheck
            // 
            resources.ApplyResources(this.checkBox_SendOrderCheck, "checkBox_SendOrderCheck");
            this.checkBox_SendOrderCheck.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_SendOrderCheck.Name = "checkBox_SendOrderCheck";
            this.checkBox_SendOrderCheck.UseVisualStyleBackColor = false;
            // 
            // checkBox_AutoSell
            // 
            resources.ApplyResources(this.checkBox_AutoSell, "checkBox_AutoSell");
            this.checkBox_AutoSell.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_AutoSell.Name = "checkBox_AutoSell";
            this.checkBox_AutoSell.UseVisualStyleBackColor = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // labelSendOrderCheck
            // 
            this.labelSendOrderCheck.BackColor = System.Drawing.Color.Transparent;
            this.labelSendOrderCheck.Image = global::CYVADEX.Properties.Resources.warning1;
            resources.ApplyResources(this.labelSendOrderCheck, "labelSendOrderCheck");
            this.labelSendOrderCheck.Name = "labelSendOrderCheck";
            // 
            // labelOrderPaySum
            // 
            this.labelOrderPaySum.BackColor = System.Drawing.Color.Transparent;
            this.labelOrderPaySum.Image = global::CYVADEX.Properties.Resources.warning1;
            resources.ApplyResources(this.labelOrderPaySum, "labelOrderPaySum");
            this.labelOrderPaySum.Name = "labelOrderPaySum";
            // 
            // labelSendOrderNew
            // 
            this.labelSendOrderNew.BackColor = System.Drawing.Color.Transparent;
            this.labelSendOrderNew.Image = global::CYVADEX.Properties.Resources.warning1;
            resources.ApplyResources(this.labelSendOrderNew, "labelSendOrderNew");
            this.labelSendOrderNew.Name = "labelSendOrderNew";
            // 
            // checkBox_MandatoryDistance
            // 
            resources.ApplyResources(this.checkBox_MandatoryDistance, "checkBox_MandatoryDistance");
            this.checkBox_MandatoryDistance.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_MandatoryDistance.Name = "checkBox_MandatoryDistance";
            this.checkBox_MandatoryDistance.UseVisualStyleBackColor = false;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            // 
            // groupPanel_LinkESTClient
            // 
            this.groupPanel_LinkESTClient.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel_LinkESTClient.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_LinkESTClient.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_LinkESTClient.Controls.Add(this.labelX1);
            this.groupPanel_LinkESTClient.Controls.Add(this.buttonX2);
            this.groupPanel_LinkESTClient.Controls.Add(this.buttonX1);
            this.groupPanel_LinkESTClient.Controls.Add(this.buttonX_CopyLink);
            this.groupPanel_LinkESTClient.Controls.Add(this.textBoxX_Link);
            resources.ApplyResources(this.groupPanel_LinkESTClient, "groupPanel_LinkESTClient");
            this.groupPanel_LinkESTClient.Name = "groupPanel_LinkESTClient";
            this.groupPanel_LinkESTClient.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel_LinkESTClient.Style.BackColorGradientAngle = 90;
            this.groupPanel_LinkESTClient.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel_LinkESTClient.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_LinkESTClient.Style.BorderBottomWidth = 1;
            this.groupPanel_LinkESTClient.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_LinkESTClient.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_LinkESTClient.Style.BorderLeftWidth = 1;
            this.groupPanel_LinkESTClient.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_LinkESTClient.Style.BorderRightWidth = 1;
            this.groupPanel_LinkESTClient.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_LinkESTClient.Style.BorderTopWidth = 1;
            this.groupPanel_LinkESTClient.Style.Class = "";
            this.groupPanel_LinkESTClient.Style.CornerDiameter = 4;
            this.groupPanel_LinkESTClient.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_LinkESTClient.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_LinkESTClient.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel_LinkESTClient.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_LinkESTClient.StyleMouseDown.Class = "";
            this.groupPanel_LinkESTClient.StyleMouseOver.Class = "";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Center;
            this.labelX1.WordWrap = true;
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // buttonX_CopyLink
            // 
            this.buttonX_CopyLink.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_CopyLink.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_CopyLink, "buttonX_CopyLink");
            this.buttonX_CopyLink.Name = "buttonX_CopyLink";
            this.buttonX_CopyLink.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_CopyLink.Click += new System.EventHandler(this.buttonX_CopyLink_Click);
            // 
            // textBoxX_Link
            // 
            this.textBoxX_Link.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.textBoxX_Link, "textBoxX_Link");
            this.textBoxX_Link.Name = "textBoxX_Link";
            this.textBoxX_Link.ReadOnly = true;
            // 
            // rTB_Description
            // 
            resources.ApplyResources(this.rTB_Description, "rTB_Description");
            this.rTB_Description.Name = "rTB_Description";
            this.rTB_Description.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rTB_Description_KeyDown);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tP_Common);
            this.tabControl1.Controls.Add(this.tP_Sevice);
            this.tabControl1.Controls.Add(this.tP_Phone);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tP_Info);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabIndexChanged += new System.EventHandler(this.tabControl1_TabIndexChanged);
            this.tabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this._OnPropertyKeyDown);
            this.tabControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this._OnPropertyKeyUp);
            // 
            // tP_Sevice
            // 
            this.tP_Sevice.Controls.Add(this.dGV_Service);
            this.tP_Sevice.Controls.Add(this.panel1);
            this.tP_Sevice.Controls.Add(this.panel_AllowableCity);
            resources.ApplyResources(this.tP_Sevice, "tP_Sevice");
            this.tP_Sevice.Name = "tP_Sevice";
            this.tP_Sevice.UseVisualStyleBackColor = true;
            // 
            // dGV_Service
            // 
            this.dGV_Service.AllowUserToAddRows = false;
            this.dGV_Service.AllowUserToDeleteRows = false;
            this.dGV_Service.AllowUserToResizeRows = false;
            this.dGV_Service.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.dGV_Service.BorderStyle = System.Windows.Forms.BorderStyle.None;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_Service.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dGV_Service.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_Service.DefaultCellStyle = defaultCellStyle;
            resources.ApplyResources(this.dGV_Service, "dGV_Service");
            this.dGV_Service.MultiSelect = false;
            this.dGV_Service.Name = "dGV_Service";
            this.dGV_Service.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            rowHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderCellStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            rowHeaderCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_Service.RowHeadersDefaultCellStyle = rowHeaderCellStyle;
            this.dGV_Service.RowHeadersVisible = false;
            this.dGV_Service.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_Service.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_Service.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_Service.SelectionChanged += new System.EventHandler(this.dGV_Service_SelectionChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBox_ServiceDefault);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.button_SaveFromGlobal);
            this.panel1.Controls.Add(this.button_New);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // comboBox_ServiceDefault
            // 
            this.comboBox_ServiceDefault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ServiceDefault.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_ServiceDefault, "comboBox_ServiceDefault");
            this.comboBox_ServiceDefault.Name = "comboBox_ServiceDefault";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // button_SaveFromGlobal
            // 
            resources.ApplyResources(this.button_SaveFromGlobal, "button_SaveFromGlobal");
            this.button_SaveFromGlobal.Name = "button_SaveFromGlobal";
            this.button_SaveFromGlobal.UseVisualStyleBackColor = true;
            this.button_SaveFromGlobal.Click += new System.EventHandler(this.button_SaveFromGlobal_Click);
            // 
            // button_New
            // 
            resources.ApplyResources(this.button_New, "button_New");
            this.button_New.Name = "button_New";
            this.button_New.UseVisualStyleBackColor = true;
            this.button_New.Click += new System.EventHandler(this.button_New_Click);
            // 
            // panel_AllowableCity
            // 
            this.panel_AllowableCity.Controls.Add(this.comboBox_AllowableCity);
            this.panel_AllowableCity.Controls.Add(this.label7);
            resources.ApplyResources(this.panel_AllowableCity, "panel_AllowableCity");
            this.panel_AllowableCity.Name = "panel_AllowableCity";
            // 
            // comboBox_AllowableCity
            // 
            this.comboBox_AllowableCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_AllowableCity.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_AllowableCity, "comboBox_AllowableCity");
            this.comboBox_AllowableCity.Name = "comboBox_AllowableCity";
            this.comboBox_AllowableCity.SelectionChangeCommitted += new System.EventHandler(this.comboBox_AllowableCity_SelectionChangeCommitted);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tP_Phone
            // 
            this.tP_Phone.Controls.Add(this.gB_PhoneList);
            this.tP_Phone.Controls.Add(this.comboBoxEx_SMSSignature);
            this.tP_Phone.Controls.Add(this.label3);
            resources.ApplyResources(this.tP_Phone, "tP_Phone");
            this.tP_Phone.Name = "tP_Phone";
            this.tP_Phone.UseVisualStyleBackColor = true;
            // 
            // gB_PhoneList
            // 
            this.gB_PhoneList.Controls.Add(this.toolStrip1);
            resources.ApplyResources(this.gB_PhoneList, "gB_PhoneList");
            this.gB_PhoneList.Name = "gB_PhoneList";
            this.gB_PhoneList.TabStop = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSB_Add,
            this.tSB_Change,
            this.tSB_Delete});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabStop = true;
            this.toolStrip1.Enter += new System.EventHandler(this.toolStrip1_Enter);
            // 
            // tSB_Add
            // 
            this.tSB_Add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_Add, "tSB_Add");
            this.tSB_Add.Name = "tSB_Add";
            this.tSB_Add.Click += new System.EventHandler(this.tSB_Add_Click);
            // 
            // tSB_Change
            // 
            this.tSB_Change.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_Change, "tSB_Change");
            this.tSB_Change.Name = "tSB_Change";
            this.tSB_Change.Click += new System.EventHandler(this.tSB_Change_Click);
            // 
            // tSB_Delete
            // 
            this.tSB_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_Delete, "tSB_Delete");
            this.tSB_Delete.Name = "tSB_Delete";
            this.tSB_Delete.Click += new System.EventHandler(this.tSB_Delete_Click);
            // 
            // comboBoxEx_SMSSignature
            // 
            this.comboBoxEx_SMSSignature.DisplayMember = "Text";
            this.comboBoxEx_SMSSignature.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_SMSSignature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_SMSSignature.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxEx_SMSSignature, "comboBoxEx_SMSSignature");
            this.comboBoxEx_SMSSignature.Name = "comboBoxEx_SMSSignature";
            this.comboBoxEx_SMSSignature.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panelEx2);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.labelSendInviteToCaller);
            this.panelEx2.Controls.Add(this.groupPanel2);
            this.panelEx2.Controls.Add(this.checkBox_SendInviteToCaller);
            this.panelEx2.Controls.Add(this.groupPanel_LinkESTClient);
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // labelSendInviteToCaller
            // 
            this.labelSendInviteToCaller.BackColor = System.Drawing.Color.Transparent;
            this.labelSendInviteToCaller.Image = global::CYVADEX.Properties.Resources.warning1;
            resources.ApplyResources(this.labelSendInviteToCaller, "labelSendInviteToCaller");
            this.labelSendInviteToCaller.Name = "labelSendInviteToCaller";
            // 
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.textBoxX_InviteTemplate);
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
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
            // 
            // textBoxX_InviteTemplate
            // 
            this.textBoxX_InviteTemplate.AcceptsReturn = true;
            this.textBoxX_InviteTemplate.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.textBoxX_InviteTemplate, "textBoxX_InviteTemplate");
            this.textBoxX_InviteTemplate.Name = "textBoxX_InviteTemplate";
            this.textBoxX_InviteTemplate.WatermarkColor = System.Drawing.Color.Gray;
            this.textBoxX_InviteTemplate.WatermarkFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            // 
            // checkBox_SendInviteToCaller
            // 
            resources.ApplyResources(this.checkBox_SendInviteToCaller, "checkBox_SendInviteToCaller");
            this.checkBox_SendInviteToCaller.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_SendInviteToCaller.Name = "checkBox_SendInviteToCaller";
            this.checkBox_SendInviteToCaller.UseVisualStyleBackColor = false;
            // 
            // tP_Info
            // 
            this.tP_Info.Controls.Add(this.rTB_Description);
            resources.ApplyResources(this.tP_Info, "tP_Info");
            this.tP_Info.Name = "tP_Info";
            this.tP_Info.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 50;
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 50;
            this.toolTip1.ReshowDelay = 10;
            this.toolTip1.ShowAlways = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // checkBox_IsPrimaryOffice
            // 
            resources.ApplyResources(this.checkBox_IsPrimaryOffice, "checkBox_IsPrimaryOffice");
            this.checkBox_IsPrimaryOffice.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_IsPrimaryOffice.Name = "checkBox_IsPrimaryOffice";
            this.checkBox_IsPrimaryOffice.UseVisualStyleBackColor = false;
            // 
            // UCCallOfficeProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "UCCallOfficeProperty";
            this.tP_Common.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.groupPanel_LinkESTClient.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tP_Sevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Service)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel_AllowableCity.ResumeLayout(false);
            this.panel_AllowableCity.PerformLayout();
            this.tP_Phone.ResumeLayout(false);
            this.gB_PhoneList.ResumeLayout(false);
            this.gB_PhoneList.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.tP_Info.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tP_Common;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tB_Name;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.RichTextBox rTB_Description;
        private System.Windows.Forms.TabPage tP_Phone;
        private System.Windows.Forms.TabPage tP_Info;
        private System.Windows.Forms.GroupBox gB_PhoneList;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tSB_Add;
        private System.Windows.Forms.ToolStripButton tSB_Change;
        private System.Windows.Forms.ToolStripButton tSB_Delete;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage tP_Sevice;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tB_PhonePrefix;
        private System.Windows.Forms.CheckBox checkBox_MandatorySum;
        private System.Windows.Forms.CheckBox checkBox_MandatoryDistance;
        private System.Windows.Forms.CheckBox checkBox_AutoSell;
        private System.Windows.Forms.TextBox tB_CallPriority;
        private System.Windows.Forms.Label label5;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_LinkESTClient;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX buttonX_CopyLink;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Link;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private System.Windows.Forms.TabPage tabPage1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private System.Windows.Forms.CheckBox checkBox_SendInviteToCaller;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_InviteTemplate;
        private System.Windows.Forms.Label label3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_SMSSignature;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private System.Windows.Forms.Panel panel_AllowableCity;
        private System.Windows.Forms.ComboBox comboBox_AllowableCity;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBox_ServiceDefault;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dGV_Service;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button_SaveFromGlobal;
        private System.Windows.Forms.Button button_New;
        private System.Windows.Forms.CheckBox checkBox_SendOrderCheck;
        private System.Windows.Forms.CheckBox checkBox_SendOrderPaySum;
        private System.Windows.Forms.CheckBox checkBox_SendOrderNew;
        private System.Windows.Forms.Label labelSendOrderNew;
        private System.Windows.Forms.Label labelSendOrderCheck;
        private System.Windows.Forms.Label labelOrderPaySum;
        private System.Windows.Forms.Label labelSendInviteToCaller;
        private System.Windows.Forms.ComboBox cbOwnDriverDelay;
        private System.Windows.Forms.Label labelOwnDriverDelay;
        private System.Windows.Forms.CheckBox checkBox_IsPrimaryOffice;
    }
}
