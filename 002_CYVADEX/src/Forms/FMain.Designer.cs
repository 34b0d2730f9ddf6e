using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CYVADEX.ESTControls;
using CYVADEX.Forms;
using CYVADEX.UserControls;
using Microsoft.Win32;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;
using File = System.IO.File;
using DevComponents.DotNetBar;
using System.Windows.Interop;
using System.Windows.Media;

namespace CYVADEX.Forms
{
    partial class FMain
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMain));
            this.splitC_Common = new CYVADEX.ESTControls.cSplitContainer();
            this.splitC_Left = new CYVADEX.ESTControls.cSplitContainer();
            this.splitC_LeftTop = new CYVADEX.ESTControls.cSplitContainer();
            this.pList_OrderSale = new CYVADEX.ESTControls.cPanel();
            this.pList_OrderTake = new CYVADEX.ESTControls.cPanel();
            this.pList_OrderAdvance = new CYVADEX.ESTControls.cPanel();
            this.splitC_Right = new CYVADEX.ESTControls.cSplitContainer();
            this.pList_OrderSetDriver = new CYVADEX.ESTControls.cPanel();
            this.splitC_RightBottom = new CYVADEX.ESTControls.cSplitContainer();
            this.pList_OrderWork = new CYVADEX.ESTControls.cPanel();
            this.pList_Phone = new CYVADEX.ESTControls.cPanel();
            this.timer_Clock = new System.Windows.Forms.Timer(this.components);
            this.timer_Order_DB_Refresh = new System.Windows.Forms.Timer(this.components);
            this.timer_Weather = new System.Windows.Forms.Timer(this.components);
            this.panelMain = new CYVADEX.ESTControls.cPanel();
            this.panel3 = new CYVADEX.ESTControls.cPanel();
            this.panel_PopWindowRight = new CYVADEX.ESTControls.cPanel();
            this.panelClient = new CYVADEX.ESTControls.cPanel();
            this.panel_OrderListFilter = new CYVADEX.ESTControls.cPanel();
            this.panelOrderListFilterBottom = new CYVADEX.ESTControls.cPanel();
            this.panel7 = new CYVADEX.ESTControls.cPanel();
            this.button_close = new System.Windows.Forms.Button();
            this.panel_OrderList = new CYVADEX.ESTControls.cPanel();
            this.panel_OrderTake = new CYVADEX.ESTControls.cPanel();
            this.panel4 = new CYVADEX.ESTControls.cPanel();
            this.panel5 = new CYVADEX.ESTControls.cPanel();
            this.b_OrderTakeDublicate = new System.Windows.Forms.Button();
            this.b_OrderTakeNoSell = new System.Windows.Forms.Button();
            this.b_OrderTake = new System.Windows.Forms.Button();
            this.b_OrderCancel = new System.Windows.Forms.Button();
            this.panel2 = new CYVADEX.ESTControls.cPanel();
            this.panel_PopWindowBottom = new CYVADEX.ESTControls.cPanel();
            this.tS_Bottom = new System.Windows.Forms.ToolStrip();
            this.tSTB_LastAction = new System.Windows.Forms.ToolStripTextBox();
            this.panel_OrderInfo = new CYVADEX.ESTControls.cPanel();
            this.ucTopInfo = new CYVADEX.UserControls.UCTopInfo();
            this.tS_Top = new CYVADEX.ESTControls.cToolStrip();
            this.tSB_MapESTShow = new System.Windows.Forms.ToolStripButton();
            this.tSB_Map2GISShow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tSB_ChangePassword = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.TSMI_Office = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Office_v2_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_CallOffice = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_CallOffice_v2_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Staff = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Staff_v2_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Car = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Car_v2_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCarModel = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCarModel_v2_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_PDAProfileList = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Contractor = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Organization = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Organization_v2_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_QuickAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_QuickAddress_v2_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_UnfinishedDriverInvite = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_BadStory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton_Money = new System.Windows.Forms.ToolStripDropDownButton();
            this.tSMI_AccountPay = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_DriverCard = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_ClientCard = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_ContractorCard = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Demand = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_DemandOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_DemandTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonReports = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRate = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButtonSMS = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem_SetDistribution = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Distribution = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_StopList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_SmsDisabled = new System.Windows.Forms.ToolStripMenuItem();
            this.tSDDB_Settings = new System.Windows.Forms.ToolStripDropDownButton();
            this.tSMI_ActionCost = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_PeriodPayment = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_OrgConfigParam = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_TariffClient = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemClientTariffNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_TariffQuickAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_AreaTariff = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_OrganizationTariff = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMuneItemOrganizationTariffNew = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_RentCost = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_ShiftShedule = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_AccessLog = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemImportOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_Config = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_TradeZone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tSL_Time = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tSB_OnlineOffline = new System.Windows.Forms.ToolStripButton();
            this.tSB_NewOrder = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tSB_WhatsNew = new System.Windows.Forms.ToolStripButton();
            this.tSL_DoubleTariff = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tSB_Weather = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tSB_Lng = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonWebSite = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_NewVersion = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMustSee = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitC_Common)).BeginInit();
            this.splitC_Common.Panel1.SuspendLayout();
            this.splitC_Common.Panel2.SuspendLayout();
            this.splitC_Common.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitC_Left)).BeginInit();
            this.splitC_Left.Panel1.SuspendLayout();
            this.splitC_Left.Panel2.SuspendLayout();
            this.splitC_Left.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitC_LeftTop)).BeginInit();
            this.splitC_LeftTop.Panel1.SuspendLayout();
            this.splitC_LeftTop.Panel2.SuspendLayout();
            this.splitC_LeftTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitC_Right)).BeginInit();
            this.splitC_Right.Panel1.SuspendLayout();
            this.splitC_Right.Panel2.SuspendLayout();
            this.splitC_Right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitC_RightBottom)).BeginInit();
            this.splitC_RightBottom.Panel1.SuspendLayout();
            this.splitC_RightBottom.Panel2.SuspendLayout();
            this.splitC_RightBottom.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelClient.SuspendLayout();
            this.panel_OrderListFilter.SuspendLayout();
            this.panelOrderListFilterBottom.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel_OrderList.SuspendLayout();
            this.panel_OrderTake.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tS_Bottom.SuspendLayout();
            this.panel_OrderInfo.SuspendLayout();
            this.tS_Top.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitC_Common
            // 
            resources.ApplyResources(this.splitC_Common, "splitC_Common");
            this.splitC_Common.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitC_Common.Name = "splitC_Common";
            // 
            // splitC_Common.Panel1
            // 
            this.splitC_Common.Panel1.Controls.Add(this.splitC_Left);
            // 
            // splitC_Common.Panel2
            // 
            this.splitC_Common.Panel2.Controls.Add(this.splitC_Right);
            // 
            // splitC_Left
            // 
            resources.ApplyResources(this.splitC_Left, "splitC_Left");
            this.splitC_Left.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitC_Left.Name = "splitC_Left";
            // 
            // splitC_Left.Panel1
            // 
            this.splitC_Left.Panel1.Controls.Add(this.splitC_LeftTop);
            // 
            // splitC_Left.Panel2
            // 
            this.splitC_Left.Panel2.Controls.Add(this.pList_OrderAdvance);
            this.splitC_Left.SizeChanged += new System.EventHandler(this.splitC_Left_SizeChanged);
            // 
            // splitC_LeftTop
            // 
            resources.ApplyResources(this.splitC_LeftTop, "splitC_LeftTop");
            this.splitC_LeftTop.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitC_LeftTop.Name = "splitC_LeftTop";
            // 
            // splitC_LeftTop.Panel1
            // 
            this.splitC_LeftTop.Panel1.Controls.Add(this.pList_OrderSale);
            // 
            // splitC_LeftTop.Panel2
            // 
            this.splitC_LeftTop.Panel2.Controls.Add(this.pList_OrderTake);
            // 
            // pList_OrderSale
            // 
            resources.ApplyResources(this.pList_OrderSale, "pList_OrderSale");
            this.pList_OrderSale.Name = "pList_OrderSale";
            // 
            // pList_OrderTake
            // 
            resources.ApplyResources(this.pList_OrderTake, "pList_OrderTake");
            this.pList_OrderTake.Name = "pList_OrderTake";
            // 
            // pList_OrderAdvance
            // 
            resources.ApplyResources(this.pList_OrderAdvance, "pList_OrderAdvance");
            this.pList_OrderAdvance.Name = "pList_OrderAdvance";
            // 
            // splitC_Right
            // 
            resources.ApplyResources(this.splitC_Right, "splitC_Right");
            this.splitC_Right.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitC_Right.Name = "splitC_Right";
            // 
            // splitC_Right.Panel1
            // 
            this.splitC_Right.Panel1.Controls.Add(this.pList_OrderSetDriver);
            // 
            // splitC_Right.Panel2
            // 
            this.splitC_Right.Panel2.Controls.Add(this.splitC_RightBottom);
            this.splitC_Right.SizeChanged += new System.EventHandler(this.splitC_Right_SizeChanged);
            // 
            // pList_OrderSetDriver
            // 
            resources.ApplyResources(this.pList_OrderSetDriver, "pList_OrderSetDriver");
            this.pList_OrderSetDriver.Name = "pList_OrderSetDriver";
            // 
            // splitC_RightBottom
            // 
            resources.ApplyResources(this.splitC_RightBottom, "splitC_RightBottom");
            this.splitC_RightBottom.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitC_RightBottom.Name = "splitC_RightBottom";
            // 
            // splitC_RightBottom.Panel1
            // 
            this.splitC_RightBottom.Panel1.Controls.Add(this.pList_OrderWork);
            // 
            // splitC_RightBottom.Panel2
            // 
            this.splitC_RightBottom.Panel2.Controls.Add(this.pList_Phone);
            // 
            // pList_OrderWork
            // 
            resources.ApplyResources(this.pList_OrderWork, "pList_OrderWork");
            this.pList_OrderWork.Name = "pList_OrderWork";
            // 
            // pList_Phone
            // 
            resources.ApplyResources(this.pList_Phone, "pList_Phone");
            this.pList_Phone.Name = "pList_Phone";
            // 
            // timer_Clock
            // 
            this.timer_Clock.Enabled = true;
            this.timer_Clock.Interval = 333;
            this.timer_Clock.Tick += new System.EventHandler(this.timer_Clock_Tick);
            // 
            // timer_Order_DB_Refresh
            // 
            this.timer_Order_DB_Refresh.Enabled = true;
            this.timer_Order_DB_Refresh.Interval = 3000;
            // 
            // timer_Weather
            // 
            this.timer_Weather.Enabled = true;
            this.timer_Weather.Interval = 60000;
            this.timer_Weather.Tick += new System.EventHandler(this.timer_Weather_Tick);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.panelMain.Controls.Add(this.panel3);
            this.panelMain.Controls.Add(this.panelClient);
            this.panelMain.Controls.Add(this.panel2);
            this.panelMain.Controls.Add(this.panel_OrderInfo);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.FrameStyle = CYVADEX.ESTControls.FrameStyle.OuterFrame;
            this.panelMain.Name = "panelMain";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.panel_PopWindowRight);
            this.panel3.Name = "panel3";
            // 
            // panel_PopWindowRight
            // 
            resources.ApplyResources(this.panel_PopWindowRight, "panel_PopWindowRight");
            this.panel_PopWindowRight.Name = "panel_PopWindowRight";
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.panel_OrderListFilter);
            this.panelClient.Controls.Add(this.panel_OrderList);
            this.panelClient.Controls.Add(this.panel_OrderTake);
            resources.ApplyResources(this.panelClient, "panelClient");
            this.panelClient.FrameStyle = CYVADEX.ESTControls.FrameStyle.OuterFrame;
            this.panelClient.Name = "panelClient";
            this.panelClient.SizeChanged += new System.EventHandler(this.panelClient_SizeChanged);
            // 
            // panel_OrderListFilter
            // 
            this.panel_OrderListFilter.Controls.Add(this.panelOrderListFilterBottom);
            resources.ApplyResources(this.panel_OrderListFilter, "panel_OrderListFilter");
            this.panel_OrderListFilter.Name = "panel_OrderListFilter";
            // 
            // panelOrderListFilterBottom
            // 
            this.panelOrderListFilterBottom.Controls.Add(this.panel7);
            resources.ApplyResources(this.panelOrderListFilterBottom, "panelOrderListFilterBottom");
            this.panelOrderListFilterBottom.Name = "panelOrderListFilterBottom";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.button_close);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // button_close
            // 
            resources.ApplyResources(this.button_close, "button_close");
            this.button_close.Name = "button_close";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // panel_OrderList
            // 
            this.panel_OrderList.Controls.Add(this.splitC_Common);
            resources.ApplyResources(this.panel_OrderList, "panel_OrderList");
            this.panel_OrderList.Name = "panel_OrderList";
            // 
            // panel_OrderTake
            // 
            this.panel_OrderTake.Controls.Add(this.panel4);
            resources.ApplyResources(this.panel_OrderTake, "panel_OrderTake");
            this.panel_OrderTake.Name = "panel_OrderTake";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel5);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.b_OrderTakeDublicate);
            this.panel5.Controls.Add(this.b_OrderTakeNoSell);
            this.panel5.Controls.Add(this.b_OrderTake);
            this.panel5.Controls.Add(this.b_OrderCancel);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // b_OrderTakeDublicate
            // 
            resources.ApplyResources(this.b_OrderTakeDublicate, "b_OrderTakeDublicate");
            this.b_OrderTakeDublicate.Name = "b_OrderTakeDublicate";
            this.b_OrderTakeDublicate.TabStop = false;
            this.b_OrderTakeDublicate.UseVisualStyleBackColor = true;
            this.b_OrderTakeDublicate.Click += new System.EventHandler(this.b_OrderTakeDublicate_Click);
            // 
            // b_OrderTakeNoSell
            // 
            resources.ApplyResources(this.b_OrderTakeNoSell, "b_OrderTakeNoSell");
            this.b_OrderTakeNoSell.Name = "b_OrderTakeNoSell";
            this.b_OrderTakeNoSell.TabStop = false;
            this.b_OrderTakeNoSell.UseVisualStyleBackColor = true;
            this.b_OrderTakeNoSell.Click += new System.EventHandler(this.b_OrderTakeNoSell_Click);
            // 
            // b_OrderTake
            // 
            resources.ApplyResources(this.b_OrderTake, "b_OrderTake");
            this.b_OrderTake.Name = "b_OrderTake";
            this.b_OrderTake.TabStop = false;
            this.b_OrderTake.UseVisualStyleBackColor = true;
            this.b_OrderTake.Click += new System.EventHandler(this.b_OrderTake_Click);
            // 
            // b_OrderCancel
            // 
            resources.ApplyResources(this.b_OrderCancel, "b_OrderCancel");
            this.b_OrderCancel.Name = "b_OrderCancel";
            this.b_OrderCancel.TabStop = false;
            this.b_OrderCancel.UseVisualStyleBackColor = true;
            this.b_OrderCancel.Click += new System.EventHandler(this.b_OrderCancel_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.panel_PopWindowBottom);
            this.panel2.Controls.Add(this.tS_Bottom);
            this.panel2.Name = "panel2";
            // 
            // panel_PopWindowBottom
            // 
            resources.ApplyResources(this.panel_PopWindowBottom, "panel_PopWindowBottom");
            this.panel_PopWindowBottom.Name = "panel_PopWindowBottom";
            // 
            // tS_Bottom
            // 
            resources.ApplyResources(this.tS_Bottom, "tS_Bottom");
            this.tS_Bottom.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tS_Bottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSTB_LastAction});
            this.tS_Bottom.Name = "tS_Bottom";
            this.tS_Bottom.SizeChanged += new System.EventHandler(this.tS_Bottom_SizeChanged);
            // 
            // tSTB_LastAction
            // 
            this.tSTB_LastAction.BackColor = System.Drawing.Color.White;
            this.tSTB_LastAction.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tSTB_LastAction, "tSTB_LastAction");
            this.tSTB_LastAction.Name = "tSTB_LastAction";
            this.tSTB_LastAction.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tSTB_LastAction.ReadOnly = true;
            // 
            // panel_OrderInfo
            // 
            this.panel_OrderInfo.Controls.Add(this.ucTopInfo);
            resources.ApplyResources(this.panel_OrderInfo, "panel_OrderInfo");
            this.panel_OrderInfo.FrameStyle = CYVADEX.ESTControls.FrameStyle.OuterFrame;
            this.panel_OrderInfo.Name = "panel_OrderInfo";
            // 
            // ucTopInfo
            // 
            resources.ApplyResources(this.ucTopInfo, "ucTopInfo");
            this.ucTopInfo.LeftSelectedTab = CYVADEX.UserControls.EnumOrderInfoPageTypeLeft.None;
            this.ucTopInfo.ListFilterAddresses = null;
            this.ucTopInfo.Name = "ucTopInfo";
            this.ucTopInfo.RightFreezPage = false;
            this.ucTopInfo.RightSelectedTab = CYVADEX.UserControls._ET_OrderInfoPageType_Right.None;
            // 
            // tS_Top
            // 
            resources.ApplyResources(this.tS_Top, "tS_Top");
            this.tS_Top.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tS_Top.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.tS_Top.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSB_MapESTShow,
            this.tSB_Map2GISShow,
            this.toolStripSeparator2,
            this.tSB_ChangePassword,
            this.toolStripSeparator5,
            this.toolStripDropDownButton3,
            this.toolStripDropDownButton_Money,
            this.toolStripButtonReports,
            this.toolStripButtonRate,
            this.toolStripDropDownButtonSMS,
            this.tSDDB_Settings,
            this.toolStripSeparator11,
            this.tSL_Time,
            this.toolStripSeparator4,
            this.tSB_OnlineOffline,
            this.tSB_NewOrder,
            this.toolStripSeparator8,
            this.tSB_WhatsNew,
            this.tSL_DoubleTariff,
            this.toolStripSeparator3,
            this.tSB_Weather,
            this.toolStripSeparator6,
            this.tSB_Lng,
            this.toolStripButtonWebSite,
            this.toolStripButton_NewVersion,
            this.toolStripButtonMustSee});
            this.tS_Top.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tS_Top.Name = "tS_Top";
            this.tS_Top.ShowItemToolTips = false;
            this.tS_Top.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            // 
            // tSB_MapESTShow
            // 
            this.tSB_MapESTShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSB_MapESTShow.Image = global::CYVADEX.Properties.Resources.mtp2_est_map;
            resources.ApplyResources(this.tSB_MapESTShow, "tSB_MapESTShow");
            this.tSB_MapESTShow.Name = "tSB_MapESTShow";
            this.tSB_MapESTShow.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tSB_MapESTShow.Click += new System.EventHandler(this.tSB_MapESTShow_Click);
            // 
            // tSB_Map2GISShow
            // 
            this.tSB_Map2GISShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSB_Map2GISShow.Image = global::CYVADEX.Properties.Resources.mtp2_2gis;
            resources.ApplyResources(this.tSB_Map2GISShow, "tSB_Map2GISShow");
            this.tSB_Map2GISShow.Name = "tSB_Map2GISShow";
            this.tSB_Map2GISShow.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tSB_Map2GISShow.Click += new System.EventHandler(this.tSB_Map2GISShow_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tSB_ChangePassword
            // 
            this.tSB_ChangePassword.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSB_ChangePassword.Image = global::CYVADEX.Properties.Resources.mtp2_login;
            resources.ApplyResources(this.tSB_ChangePassword, "tSB_ChangePassword");
            this.tSB_ChangePassword.Name = "tSB_ChangePassword";
            this.tSB_ChangePassword.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tSB_ChangePassword.Click += new System.EventHandler(this.tSB_ChangePassword_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // toolStripDropDownButton3
            // 
            this.toolStripDropDownButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_Office,
            this.TSMI_Office_v2_0,
            this.TSMI_CallOffice,
            this.TSMI_CallOffice_v2_0,
            this.TSMI_Staff,
            this.TSMI_Staff_v2_0,
            this.TSMI_Car,
            this.TSMI_Car_v2_0,
            this.ToolStripMenuItemCarModel,
            this.ToolStripMenuItemCarModel_v2_0,
            this.ToolStripMenuItem_PDAProfileList,
            this.TSMI_Contractor,
            this.TSMI_Organization,
            this.TSMI_Organization_v2_0,
            this.TSMI_QuickAddress,
            this.TSMI_QuickAddress_v2_0,
            this.TSMI_UnfinishedDriverInvite,
            this.TSMI_BadStory});
            resources.ApplyResources(this.toolStripDropDownButton3, "toolStripDropDownButton3");
            this.toolStripDropDownButton3.Image = global::CYVADEX.Properties.Resources.mtp2_book;
            this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
            this.toolStripDropDownButton3.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // TSMI_Office
            // 
            this.TSMI_Office.Name = "TSMI_Office";
            resources.ApplyResources(this.TSMI_Office, "TSMI_Office");
            this.TSMI_Office.Click += new System.EventHandler(this.officeToolStripMenuItem_Click);
            // 
            // TSMI_Office_v2_0
            // 
            this.TSMI_Office_v2_0.Name = "TSMI_Office_v2_0";
            resources.ApplyResources(this.TSMI_Office_v2_0, "TSMI_Office_v2_0");
            this.TSMI_Office_v2_0.Click += new System.EventHandler(this.TSMI_Office_v2_0_Click);
            // 
            // TSMI_CallOffice
            // 
            this.TSMI_CallOffice.Name = "TSMI_CallOffice";
            resources.ApplyResources(this.TSMI_CallOffice, "TSMI_CallOffice");
            this.TSMI_CallOffice.Click += new System.EventHandler(this.TSMI_CallOffice_Click);
            // 
            // TSMI_CallOffice_v2_0
            // 
            this.TSMI_CallOffice_v2_0.Name = "TSMI_CallOffice_v2_0";
            resources.ApplyResources(this.TSMI_CallOffice_v2_0, "TSMI_CallOffice_v2_0");
            this.TSMI_CallOffice_v2_0.Click += new System.EventHandler(this.TSMI_CallOffice_v2_0_Click);
            // 
            // TSMI_Staff
            // 
            this.TSMI_Staff.Name = "TSMI_Staff";
            resources.ApplyResources(this.TSMI_Staff, "TSMI_Staff");
            this.TSMI_Staff.Click += new System.EventHandler(this.staffToolStripMenuItem_Click);
            // 
            // TSMI_Staff_v2_0
            // 
            this.TSMI_Staff_v2_0.Name = "TSMI_Staff_v2_0";
            resources.ApplyResources(this.TSMI_Staff_v2_0, "TSMI_Staff_v2_0");
            this.TSMI_Staff_v2_0.Click += new System.EventHandler(this.TSMI_Staff_v2_0_Click);
            // 
            // TSMI_Car
            // 
            this.TSMI_Car.Name = "TSMI_Car";
            resources.ApplyResources(this.TSMI_Car, "TSMI_Car");
            this.TSMI_Car.Click += new System.EventHandler(this.carToolStripMenuItem_Click);
            // 
            // TSMI_Car_v2_0
            // 
            this.TSMI_Car_v2_0.Name = "TSMI_Car_v2_0";
            resources.ApplyResources(this.TSMI_Car_v2_0, "TSMI_Car_v2_0");
            this.TSMI_Car_v2_0.Click += new System.EventHandler(this.TSMI_Car_v2_0_Click);
            // 
            // ToolStripMenuItemCarModel
            // 
            this.ToolStripMenuItemCarModel.Name = "ToolStripMenuItemCarModel";
            resources.ApplyResources(this.ToolStripMenuItemCarModel, "ToolStripMenuItemCarModel");
            this.ToolStripMenuItemCarModel.Click += new System.EventHandler(this.ToolStripMenuItemCarModel_Click);
            // 
            // ToolStripMenuItemCarModel_v2_0
            // 
            this.ToolStripMenuItemCarModel_v2_0.Name = "ToolStripMenuItemCarModel_v2_0";
            resources.ApplyResources(this.ToolStripMenuItemCarModel_v2_0, "ToolStripMenuItemCarModel_v2_0");
            this.ToolStripMenuItemCarModel_v2_0.Click += new System.EventHandler(this.ToolStripMenuItemCarModel_v2_0_Click);
            // 
            // ToolStripMenuItem_PDAProfileList
            // 
            this.ToolStripMenuItem_PDAProfileList.Name = "ToolStripMenuItem_PDAProfileList";
            resources.ApplyResources(this.ToolStripMenuItem_PDAProfileList, "ToolStripMenuItem_PDAProfileList");
            this.ToolStripMenuItem_PDAProfileList.Click += new System.EventHandler(this.ToolStripMenuItem_PDAProfileList_Click);
            // 
            // TSMI_Contractor
            // 
            this.TSMI_Contractor.Name = "TSMI_Contractor";
            resources.ApplyResources(this.TSMI_Contractor, "TSMI_Contractor");
            this.TSMI_Contractor.Click += new System.EventHandler(this.contractorToolStripMenuItem_Click);
            // 
            // TSMI_Organization
            // 
            this.TSMI_Organization.Name = "TSMI_Organization";
            resources.ApplyResources(this.TSMI_Organization, "TSMI_Organization");
            this.TSMI_Organization.Click += new System.EventHandler(this.organizationToolStripMenuItem_Click);
            // 
            // TSMI_Organization_v2_0
            // 
            this.TSMI_Organization_v2_0.Name = "TSMI_Organization_v2_0";
            resources.ApplyResources(this.TSMI_Organization_v2_0, "TSMI_Organization_v2_0");
            this.TSMI_Organization_v2_0.Click += new System.EventHandler(this.TSMI_Organization_v2_0_Click);
            // 
            // TSMI_QuickAddress
            // 
            this.TSMI_QuickAddress.Name = "TSMI_QuickAddress";
            resources.ApplyResources(this.TSMI_QuickAddress, "TSMI_QuickAddress");
            this.TSMI_QuickAddress.Click += new System.EventHandler(this.addressQuickToolStripMenuItem_Click);
            // 
            // TSMI_QuickAddress_v2_0
            // 
            this.TSMI_QuickAddress_v2_0.Name = "TSMI_QuickAddress_v2_0";
            resources.ApplyResources(this.TSMI_QuickAddress_v2_0, "TSMI_QuickAddress_v2_0");
            this.TSMI_QuickAddress_v2_0.Click += new System.EventHandler(this.TSMI_QuickAddress_v2_0_Click);
            // 
            // TSMI_UnfinishedDriverInvite
            // 
            this.TSMI_UnfinishedDriverInvite.Name = "TSMI_UnfinishedDriverInvite";
            resources.ApplyResources(this.TSMI_UnfinishedDriverInvite, "TSMI_UnfinishedDriverInvite");
            this.TSMI_UnfinishedDriverInvite.Click += new System.EventHandler(this.TSMI_UnfinishedDriverInvite_Click);
            // 
            // TSMI_BadStory
            // 
            this.TSMI_BadStory.Name = "TSMI_BadStory";
            resources.ApplyResources(this.TSMI_BadStory, "TSMI_BadStory");
            this.TSMI_BadStory.Click += new System.EventHandler(this.TSMI_BadStory_Click);
            // 
            // toolStripDropDownButton_Money
            // 
            this.toolStripDropDownButton_Money.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton_Money.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_AccountPay,
            this.tSMI_DriverCard,
            this.tSMI_ClientCard,
            this.tSMI_ContractorCard,
            this.ToolStripMenuItem_Demand,
            this.ToolStripMenuItem_DemandOrder,
            this.ToolStripMenuItem_DemandTransfer});
            this.toolStripDropDownButton_Money.Image = global::CYVADEX.Properties.Resources.mtp2_money;
            resources.ApplyResources(this.toolStripDropDownButton_Money, "toolStripDropDownButton_Money");
            this.toolStripDropDownButton_Money.Name = "toolStripDropDownButton_Money";
            this.toolStripDropDownButton_Money.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // tSMI_AccountPay
            // 
            this.tSMI_AccountPay.Name = "tSMI_AccountPay";
            resources.ApplyResources(this.tSMI_AccountPay, "tSMI_AccountPay");
            this.tSMI_AccountPay.Click += new System.EventHandler(this.выпискаПоСчетамToolStripMenuItem_Click);
            // 
            // tSMI_DriverCard
            // 
            this.tSMI_DriverCard.Name = "tSMI_DriverCard";
            resources.ApplyResources(this.tSMI_DriverCard, "tSMI_DriverCard");
            this.tSMI_DriverCard.Click += new System.EventHandler(this.карточкаСотрудникакассаToolStripMenuItem_Click);
            // 
            // tSMI_ClientCard
            // 
            this.tSMI_ClientCard.Name = "tSMI_ClientCard";
            resources.ApplyResources(this.tSMI_ClientCard, "tSMI_ClientCard");
            this.tSMI_ClientCard.Click += new System.EventHandler(this.карточкаКлиентаToolStripMenuItem_Click);
            // 
            // tSMI_ContractorCard
            // 
            this.tSMI_ContractorCard.Name = "tSMI_ContractorCard";
            resources.ApplyResources(this.tSMI_ContractorCard, "tSMI_ContractorCard");
            this.tSMI_ContractorCard.Click += new System.EventHandler(this.tSMI_ContractorCard_Click);
            // 
            // ToolStripMenuItem_Demand
            // 
            resources.ApplyResources(this.ToolStripMenuItem_Demand, "ToolStripMenuItem_Demand");
            this.ToolStripMenuItem_Demand.Name = "ToolStripMenuItem_Demand";
            this.ToolStripMenuItem_Demand.Click += new System.EventHandler(this.ToolStripMenuItem_Demand_Click);
            // 
            // ToolStripMenuItem_DemandOrder
            // 
            this.ToolStripMenuItem_DemandOrder.Name = "ToolStripMenuItem_DemandOrder";
            resources.ApplyResources(this.ToolStripMenuItem_DemandOrder, "ToolStripMenuItem_DemandOrder");
            this.ToolStripMenuItem_DemandOrder.Click += new System.EventHandler(this.ToolStripMenuItem_DemandOrder_Click);
            // 
            // ToolStripMenuItem_DemandTransfer
            // 
            this.ToolStripMenuItem_DemandTransfer.Name = "ToolStripMenuItem_DemandTransfer";
            resources.ApplyResources(this.ToolStripMenuItem_DemandTransfer, "ToolStripMenuItem_DemandTransfer");
            this.ToolStripMenuItem_DemandTransfer.Click += new System.EventHandler(this.ToolStripMenuItem_DemandTransfer_Click);
            // 
            // toolStripButtonReports
            // 
            this.toolStripButtonReports.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonReports.Image = global::CYVADEX.Properties.Resources.mtp2_reports;
            resources.ApplyResources(this.toolStripButtonReports, "toolStripButtonReports");
            this.toolStripButtonReports.Name = "toolStripButtonReports";
            this.toolStripButtonReports.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStripButtonReports.Click += new System.EventHandler(this.toolStripButtonReports_Click);
            // 
            // toolStripButtonRate
            // 
            this.toolStripButtonRate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRate.Image = global::CYVADEX.Properties.Resources.mtp2_driver_rating;
            resources.ApplyResources(this.toolStripButtonRate, "toolStripButtonRate");
            this.toolStripButtonRate.Name = "toolStripButtonRate";
            this.toolStripButtonRate.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStripButtonRate.Click += new System.EventHandler(this.toolStripButtonRate_Click);
            // 
            // toolStripDropDownButtonSMS
            // 
            this.toolStripDropDownButtonSMS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButtonSMS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_SetDistribution,
            this.ToolStripMenuItem_Distribution,
            this.toolStripMenuItem_StopList,
            this.toolStripMenuItem_SmsDisabled});
            this.toolStripDropDownButtonSMS.Image = global::CYVADEX.Properties.Resources.mtp2_sms;
            resources.ApplyResources(this.toolStripDropDownButtonSMS, "toolStripDropDownButtonSMS");
            this.toolStripDropDownButtonSMS.Name = "toolStripDropDownButtonSMS";
            this.toolStripDropDownButtonSMS.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // toolStripMenuItem_SetDistribution
            // 
            this.toolStripMenuItem_SetDistribution.Name = "toolStripMenuItem_SetDistribution";
            resources.ApplyResources(this.toolStripMenuItem_SetDistribution, "toolStripMenuItem_SetDistribution");
            this.toolStripMenuItem_SetDistribution.Click += new System.EventHandler(this.toolStripMenuItem_SetDistribution_Click);
            // 
            // ToolStripMenuItem_Distribution
            // 
            this.ToolStripMenuItem_Distribution.Name = "ToolStripMenuItem_Distribution";
            resources.ApplyResources(this.ToolStripMenuItem_Distribution, "ToolStripMenuItem_Distribution");
            this.ToolStripMenuItem_Distribution.Click += new System.EventHandler(this.ToolStripMenuItem_Distribution_Click);
            // 
            // toolStripMenuItem_StopList
            // 
            this.toolStripMenuItem_StopList.Name = "toolStripMenuItem_StopList";
            resources.ApplyResources(this.toolStripMenuItem_StopList, "toolStripMenuItem_StopList");
            this.toolStripMenuItem_StopList.Click += new System.EventHandler(this.toolStripMenuItem_StopList_Click);
            // 
            // toolStripMenuItem_SmsDisabled
            // 
            this.toolStripMenuItem_SmsDisabled.Name = "toolStripMenuItem_SmsDisabled";
            resources.ApplyResources(this.toolStripMenuItem_SmsDisabled, "toolStripMenuItem_SmsDisabled");
            this.toolStripMenuItem_SmsDisabled.Click += new System.EventHandler(this.toolStripMenuItem_SmsDisabled_Click);
            // 
            // tSDDB_Settings
            // 
            this.tSDDB_Settings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSDDB_Settings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_ActionCost,
            this.tSMI_PeriodPayment,
            this.TSMI_OrgConfigParam,
            this.toolStripMenuItem_TariffClient,
            this.ToolStripMenuItemClientTariffNew,
            this.toolStripMenuItem_TariffQuickAddress,
            this.TSMI_AreaTariff,
            this.tSMI_OrganizationTariff,
            this.ToolStripMuneItemOrganizationTariffNew,
            this.TSMI_RentCost,
            this.tSMI_ShiftShedule,
            this.tSMI_AccessLog,
            this.ToolStripMenuItemImportOrders,
            this.ToolStripMenuItemDebug,
            this.tSMI_Config,
            this.ToolStripMenuItem_TradeZone});
            this.tSDDB_Settings.Image = global::CYVADEX.Properties.Resources.mtp2_settings;
            resources.ApplyResources(this.tSDDB_Settings, "tSDDB_Settings");
            this.tSDDB_Settings.Name = "tSDDB_Settings";
            this.tSDDB_Settings.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // tSMI_ActionCost
            // 
            this.tSMI_ActionCost.Name = "tSMI_ActionCost";
            resources.ApplyResources(this.tSMI_ActionCost, "tSMI_ActionCost");
            this.tSMI_ActionCost.Click += new System.EventHandler(this.tSMI_ActionCost_Click);
            // 
            // tSMI_PeriodPayment
            // 
            this.tSMI_PeriodPayment.Name = "tSMI_PeriodPayment";
            resources.ApplyResources(this.tSMI_PeriodPayment, "tSMI_PeriodPayment");
            this.tSMI_PeriodPayment.Click += new System.EventHandler(this.tSMI_PeriodPayment_Click);
            // 
            // TSMI_OrgConfigParam
            // 
            this.TSMI_OrgConfigParam.Name = "TSMI_OrgConfigParam";
            resources.ApplyResources(this.TSMI_OrgConfigParam, "TSMI_OrgConfigParam");
            this.TSMI_OrgConfigParam.Click += new System.EventHandler(this.TSMI_OrgConfigParam_Click);
            // 
            // toolStripMenuItem_TariffClient
            // 
            resources.ApplyResources(this.toolStripMenuItem_TariffClient, "toolStripMenuItem_TariffClient");
            this.toolStripMenuItem_TariffClient.Name = "toolStripMenuItem_TariffClient";
            this.toolStripMenuItem_TariffClient.Click += new System.EventHandler(this.toolStripMenuItem_TariffClient_Click);
            // 
            // ToolStripMenuItemClientTariffNew
            // 
            this.ToolStripMenuItemClientTariffNew.Name = "ToolStripMenuItemClientTariffNew";
            resources.ApplyResources(this.ToolStripMenuItemClientTariffNew, "ToolStripMenuItemClientTariffNew");
            this.ToolStripMenuItemClientTariffNew.Click += new System.EventHandler(this.ToolStripMenuItemClientTariffNew_Click);
            // 
            // toolStripMenuItem_TariffQuickAddress
            // 
            this.toolStripMenuItem_TariffQuickAddress.Name = "toolStripMenuItem_TariffQuickAddress";
            resources.ApplyResources(this.toolStripMenuItem_TariffQuickAddress, "toolStripMenuItem_TariffQuickAddress");
            this.toolStripMenuItem_TariffQuickAddress.Click += new System.EventHandler(this.toolStripMenuItem_TariffQuickAddress_Click);
            // 
            // TSMI_AreaTariff
            // 
            this.TSMI_AreaTariff.Name = "TSMI_AreaTariff";
            resources.ApplyResources(this.TSMI_AreaTariff, "TSMI_AreaTariff");
            this.TSMI_AreaTariff.Click += new System.EventHandler(this.TSMI_AreaTariff_Click);
            // 
            // tSMI_OrganizationTariff
            // 
            this.tSMI_OrganizationTariff.Name = "tSMI_OrganizationTariff";
            resources.ApplyResources(this.tSMI_OrganizationTariff, "tSMI_OrganizationTariff");
            this.tSMI_OrganizationTariff.Click += new System.EventHandler(this.tSMI_OrganizationTariff_Click);
            // 
            // ToolStripMuneItemOrganizationTariffNew
            // 
            this.ToolStripMuneItemOrganizationTariffNew.Name = "ToolStripMuneItemOrganizationTariffNew";
            resources.ApplyResources(this.ToolStripMuneItemOrganizationTariffNew, "ToolStripMuneItemOrganizationTariffNew");
            this.ToolStripMuneItemOrganizationTariffNew.Click += new System.EventHandler(this.ToolStripMuneItemOrganizationTariffNew_Click);
            // 
            // TSMI_RentCost
            // 
            this.TSMI_RentCost.Name = "TSMI_RentCost";
            resources.ApplyResources(this.TSMI_RentCost, "TSMI_RentCost");
            this.TSMI_RentCost.Click += new System.EventHandler(this.TSMI_RentCost_Click);
            // 
            // tSMI_ShiftShedule
            // 
            this.tSMI_ShiftShedule.Name = "tSMI_ShiftShedule";
            resources.ApplyResources(this.tSMI_ShiftShedule, "tSMI_ShiftShedule");
            this.tSMI_ShiftShedule.Click += new System.EventHandler(this.tSMI_ShiftShedule_Click);
            // 
            // tSMI_AccessLog
            // 
            this.tSMI_AccessLog.Name = "tSMI_AccessLog";
            resources.ApplyResources(this.tSMI_AccessLog, "tSMI_AccessLog");
            this.tSMI_AccessLog.Click += new System.EventHandler(this.tSMI_AccessLog_Click);
            // 
            // ToolStripMenuItemImportOrders
            // 
            this.ToolStripMenuItemImportOrders.Name = "ToolStripMenuItemImportOrders";
            resources.ApplyResources(this.ToolStripMenuItemImportOrders, "ToolStripMenuItemImportOrders");
            this.ToolStripMenuItemImportOrders.Click += new System.EventHandler(this.ToolStripMenuItemImportOrders_Click);
            // 
            // ToolStripMenuItemDebug
            // 
            this.ToolStripMenuItemDebug.Name = "ToolStripMenuItemDebug";
            resources.ApplyResources(this.ToolStripMenuItemDebug, "ToolStripMenuItemDebug");
            this.ToolStripMenuItemDebug.Click += new System.EventHandler(this.ToolStripMenuItemDebug_Click);
            // 
            // tSMI_Config
            // 
            this.tSMI_Config.Name = "tSMI_Config";
            resources.ApplyResources(this.tSMI_Config, "tSMI_Config");
            this.tSMI_Config.Click += new System.EventHandler(this.tSMI_Config_Click);
            // 
            // ToolStripMenuItem_TradeZone
            // 
            this.ToolStripMenuItem_TradeZone.Name = "ToolStripMenuItem_TradeZone";
            resources.ApplyResources(this.ToolStripMenuItem_TradeZone, "ToolStripMenuItem_TradeZone");
            this.ToolStripMenuItem_TradeZone.Click += new System.EventHandler(this.ToolStripMenuItem_TradeZone_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // tSL_Time
            // 
            this.tSL_Time.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tSL_Time.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSL_Time, "tSL_Time");
            this.tSL_Time.Name = "tSL_Time";
            this.tSL_Time.Click += new System.EventHandler(this.tSL_Time_Click);
            this.tSL_Time.DoubleClick += new System.EventHandler(this.tSL_Time_DoubleClick);
            this.tSL_Time.MouseHover += new System.EventHandler(this.tSL_Time_MouseHover);
            this.tSL_Time.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tSL_Time_MouseMove);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tSB_OnlineOffline
            // 
            this.tSB_OnlineOffline.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tSB_OnlineOffline.Image = global::CYVADEX.Properties.Resources.status_2;
            resources.ApplyResources(this.tSB_OnlineOffline, "tSB_OnlineOffline");
            this.tSB_OnlineOffline.Name = "tSB_OnlineOffline";
            this.tSB_OnlineOffline.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tSB_OnlineOffline.Click += new System.EventHandler(this.tSB_OnlineOffline_Click);
            // 
            // tSB_NewOrder
            // 
            this.tSB_NewOrder.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tSB_NewOrder, "tSB_NewOrder");
            this.tSB_NewOrder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSB_NewOrder.Image = global::CYVADEX.Properties.Resources.mtp2_list;
            this.tSB_NewOrder.Name = "tSB_NewOrder";
            this.tSB_NewOrder.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tSB_NewOrder.Click += new System.EventHandler(this.tSB_NewOrder_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // tSB_WhatsNew
            // 
            this.tSB_WhatsNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSB_WhatsNew.Image = global::CYVADEX.Properties.Resources.mtp2_help;
            resources.ApplyResources(this.tSB_WhatsNew, "tSB_WhatsNew");
            this.tSB_WhatsNew.Name = "tSB_WhatsNew";
            this.tSB_WhatsNew.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tSB_WhatsNew.Click += new System.EventHandler(this.tSB_WhatsNew_Click);
            // 
            // tSL_DoubleTariff
            // 
            this.tSL_DoubleTariff.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tSL_DoubleTariff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSL_DoubleTariff, "tSL_DoubleTariff");
            this.tSL_DoubleTariff.Name = "tSL_DoubleTariff";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tSB_Weather
            // 
            this.tSB_Weather.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tSB_Weather, "tSB_Weather");
            this.tSB_Weather.Name = "tSB_Weather";
            this.tSB_Weather.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // tSB_Lng
            // 
            this.tSB_Lng.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tSB_Lng, "tSB_Lng");
            this.tSB_Lng.Name = "tSB_Lng";
            this.tSB_Lng.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // toolStripButtonWebSite
            // 
            this.toolStripButtonWebSite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonWebSite.Image = global::CYVADEX.Properties.Resources.mtp2_site;
            resources.ApplyResources(this.toolStripButtonWebSite, "toolStripButtonWebSite");
            this.toolStripButtonWebSite.Name = "toolStripButtonWebSite";
            this.toolStripButtonWebSite.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStripButtonWebSite.Click += new System.EventHandler(this.toolStripButtonWebSite_Click);
            // 
            // toolStripButton_NewVersion
            // 
            this.toolStripButton_NewVersion.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.toolStripButton_NewVersion, "toolStripButton_NewVersion");
            this.toolStripButton_NewVersion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_NewVersion.Image = global::CYVADEX.Properties.Resources.update;
            this.toolStripButton_NewVersion.Name = "toolStripButton_NewVersion";
            this.toolStripButton_NewVersion.Click += new System.EventHandler(this.toolStripButton_NewVersion_Click);
            // 
            // toolStripButtonMustSee
            // 
            this.toolStripButtonMustSee.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripButtonMustSee.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMustSee.Image = global::CYVADEX.Properties.Resources.youtube_button_active_14;
            resources.ApplyResources(this.toolStripButtonMustSee, "toolStripButtonMustSee");
            this.toolStripButtonMustSee.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.toolStripButtonMustSee.Name = "toolStripButtonMustSee";
            this.toolStripButtonMustSee.Click += new System.EventHandler(this.toolStripButtonMustSee_Click);
            // 
            // FMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.tS_Top);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "FMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FMain_FormClosed);
            this.Load += new System.EventHandler(this.FMain_Load);
            this.Shown += new System.EventHandler(this.FMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FMain_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FMain_KeyUp);
            this.splitC_Common.Panel1.ResumeLayout(false);
            this.splitC_Common.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitC_Common)).EndInit();
            this.splitC_Common.ResumeLayout(false);
            this.splitC_Left.Panel1.ResumeLayout(false);
            this.splitC_Left.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitC_Left)).EndInit();
            this.splitC_Left.ResumeLayout(false);
            this.splitC_LeftTop.Panel1.ResumeLayout(false);
            this.splitC_LeftTop.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitC_LeftTop)).EndInit();
            this.splitC_LeftTop.ResumeLayout(false);
            this.splitC_Right.Panel1.ResumeLayout(false);
            this.splitC_Right.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitC_Right)).EndInit();
            this.splitC_Right.ResumeLayout(false);
            this.splitC_RightBottom.Panel1.ResumeLayout(false);
            this.splitC_RightBottom.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitC_RightBottom)).EndInit();
            this.splitC_RightBottom.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panelClient.ResumeLayout(false);
            this.panel_OrderListFilter.ResumeLayout(false);
            this.panelOrderListFilterBottom.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel_OrderList.ResumeLayout(false);
            this.panel_OrderTake.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tS_Bottom.ResumeLayout(false);
            this.tS_Bottom.PerformLayout();
            this.panel_OrderInfo.ResumeLayout(false);
            this.tS_Top.ResumeLayout(false);
            this.tS_Top.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
