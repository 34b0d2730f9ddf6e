using System.Linq;

namespace CYVADEX.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using CYVADEX.CYVADEX_MAP_Dispatcher;
    using global::CYVADEX.UserControls;

    using cyvadex.core.Data;
    using cyvadex.core.Enums;
    using cyvadex.core.Storages;
    using cyvadex.core.Utils;


    using CYVADEX.Core;
    using CYVADEX.Core.Extentions;
    using DevComponents.DotNetBar;

    
    using LocalizationStrings;

    /// <summary>
    /// Контрол - панель управления. 
    /// </summary>
    public partial class FMain : Form
    {
        /// <summary>
        /// Дополнительная инициализация
        /// </summary>
        private void Init()
        {
            MouseEnter += FMain_MouseEnter;

#if !DEBUG
            DevComponents.DotNetBar.MessageBoxEx.UseSystemLocalizedString = true;
#endif

            Global.IgnoreUserShiftStatus = App._T_Config.Get("IGNORE_USER_SHIFT_STATUS").ValueInteger == 1;

            var monitor = SystemInformation.PrimaryMonitorSize;
            this.Width = monitor.Width;
            this.Height = monitor.Height;
           
            var panelRightState = App._T_Options.PwEtPanelRightState;
            var panelBottomState = App._T_Options.PwEtPanelBottomState;
            try
            {
                panelRightState = (ET_PanelControlState)
                                  App._T_Config.Get("PwEtPanelRightState").ValueInteger;
            }
            catch (Exception ex)
            {
                Console.WriteLine("EST.FMain::Init::1[" + ex.Message + "]");
            }
            try
            {
                panelBottomState = (ET_PanelControlState)
                                   App._T_Config.Get("PwEtPanelBottomState").ValueInteger;
            }
            catch (Exception ex)
            {
                Console.WriteLine("EST.FMain::Init::2[" + ex.Message + "]");
            }

            oDockManager = new T_DockManager(panelMain);
            oDockManager.InitPanel(ET_Align.Right,
                                   ET_PanelControlState.None,
                                   this.panel_PopWindowRight,
                                   _PopupOrdersByDriver2);
            oDockManager.InitPanel(ET_Align.Bottom,
                                   ET_PanelControlState.None,
                                   this.panel_PopWindowBottom,
                                   _PopupOrdersByDriver2);

            #region control by driver
            var ucOrderListByDriverShift = (UC_OrderListByDriverShift)oDockManager.Add(ET_UserContolType.OrderListByDriverShift, ET_Align.Bottom);

            var ucOrderListByDriver = ucOrderListByDriverShift._OrderList;
            if (ucOrderListByDriver == null)
            {
                ucOrderListByDriver = new UC_OrdersList(_ET_OrderListType.AllByDriver);
                ucOrderListByDriver.CallsignName = "";
                ucOrderListByDriver.OfficeId = "";
                ucOrderListByDriver.evSelectedChanged += ucOrder_SelectedChanged;
                ucOrderListByDriver.evMouseDoubleClick += ucOrder_MouseDoubleClick;
                ucOrderListByDriver.evKeyUp += ucOrder_KeyUp;
                ucOrderListByDriver.Enter += ucOrder_Enter;
                ucOrderListByDriver.Leave += ucOrder_Leave;

                ucOrderListByDriverShift._OrderList = ucOrderListByDriver;
            }
            #endregion

            // log
            ((App._T_Log)Global.Logger).Init(
                this.iDebugLevel,
                ((UC_MessageList)oDockManager.Add(ET_UserContolType.Message, ET_Align.Bottom)).dGV_Message, 
                this.tSTB_LastAction);

            ucOrder_SetDriver = new UC_OrdersList(_ET_OrderListType.DriverAssign);
            ucOrder_OnSale = new UC_OrdersList(_ET_OrderListType.OnSale_Accepted);
            ucOrder_Accepted = new UC_OrdersList(_ET_OrderListType.Accepted);
            ucOrder_Working = new UC_OrdersList(_ET_OrderListType.Execute);
            ucOrder_Advance = new UC_OrdersList(_ET_OrderListType.Advance);

            Text = prpCaption;
            var oRole = cyvadex.core.Storages.ListRole.Find(Core._T_ORACLE_CON.RoleId);
            var oUser = ListStaff.Get().Find(Global.UserId);
            tSB_ChangePassword.Enabled = !string.IsNullOrEmpty(_T_ORACLE_CON.sLogin);
            var IsAdmin = ((oRole != null) && oRole.prpIsAdministrator) ||
                           ((oUser != null) && (oUser.Roles.Contains("1") || oUser.Roles.Contains("16")));
            tS_Top.ForeColor = System.Drawing.Color.FromArgb(87, 101, 115);
            foreach (ToolStripItem oItem in this.tS_Top.Items)
            {
                if (oItem.GetType() == typeof(ToolStripButton))
                {
                    oItem.Enabled = false;
                }
            }
            var IsEST_Role = ((oUser == null) || oUser.Roles.Contains("1") || oUser.Roles.Contains("4") || oUser.Roles.Contains("5") || oUser.Roles.Contains("7") || oUser.Roles.Contains("12") || oUser.Roles.Contains("13") || oUser.Roles.Contains("14") || oUser.Roles.Contains("16"));
            TSMI_UnfinishedDriverInvite.Enabled = Access.CheckAction(EnumDBAction.USER_GET_LIST) & IsEST_Role;
            TSMI_UnfinishedDriverInvite.Visible = TSMI_UnfinishedDriverInvite.Enabled;
            TSMI_Staff.Enabled = Access.CheckAction(EnumDBAction.USER_GET_LIST) & IsEST_Role;
            TSMI_Office.Enabled = Access.CheckAction(EnumDBAction.OFFICE_GET_LIST);
            TSMI_CallOffice.Enabled = Access.CheckAction(EnumDBAction.OFFICE_GET_LIST);
            TSMI_Car.Enabled = Access.CheckAction(EnumDBAction.CAR_GET_LIST);

            bool IsCarOrEST_Role = oUser == null ||
                                   oUser.Roles.Contains("1") ||
                                   oUser.Roles.Contains("4") ||
                                   oUser.Roles.Contains("5") ||
                                   oUser.Roles.Contains("7") ||
                                   oUser.Roles.Contains("12") ||
                                   oUser.Roles.Contains("13") ||
                                   oUser.Roles.Contains("14") ||
                                   oUser.Roles.Contains("16");

            TSMI_Contractor.Enabled = Access.CheckAction(EnumDBAction.CONTRACTOR_GET) & IsCarOrEST_Role;
            TSMI_QuickAddress.Enabled = Access.CheckAction(EnumDBAction.ADDRESS_GET_LIST);
            TSMI_Organization.Enabled = Access.CheckAction(EnumDBAction.ORGANIZATION_GET_LIST);

            tSMI_AccountPay.Enabled = Access.CheckAction(EnumDBAction.PAY_READ);
            tSMI_DriverCard.Enabled = Access.CheckAction(EnumDBAction.ACCOUNT_DRIVER_READ) || Access.CheckAction(EnumDBAction.ACCOUNT_STAFF_READ);
            tSMI_ClientCard.Enabled = Access.CheckAction(EnumDBAction.ACCOUNT_CLIENT_ACCOUNT);
            tSMI_ContractorCard.Enabled = Access.CheckAction(EnumDBAction.ACCOUNT_CONTRACTOR_READ) || Access.CheckAction(EnumDBAction.ACCOUNT_CONTRACTOR_PAY);

            tSMI_AccessLog.Visible = Access.CheckAction(EnumDBAction.ACCESS_LOG_GET);
            tSMI_AccessLog.Enabled = Access.CheckAction(EnumDBAction.ACCESS_LOG_GET);

            tSMI_ActionCost.Enabled = Access.CheckAction(EnumDBAction.STAFF_ACTION_COST_GET);
            tSMI_PeriodPayment.Enabled = Access.CheckAction(EnumDBAction.PERIOD_PAYMENT_GET);
            toolStripButtonReports.Enabled = UC_Analizer.IsHasAnyAllowedReport();
            TSMI_RentCost.Visible = Access.CheckAction(EnumDBAction.RENT_GET);
            TSMI_RentCost.Enabled = Access.CheckAction(EnumDBAction.RENT_SET);
            tSB_ChangePassword.Enabled = (App.Settings.DemoMode != 1);
            tSB_NewOrder.Enabled = Access.CheckAction(EnumDBAction.ORDER_TAKE);
            tSB_Map2GISShow.Enabled = true;
            tSB_MapESTShow.Enabled = true;
            tSB_WhatsNew.Enabled = true;
            TSMI_OrgConfigParam.Visible = Access.CheckAction(EnumDBAction.ORGANIZATION_CONFIG_VALUE_GET);
            TSMI_OrgConfigParam.Enabled = Access.CheckAction(EnumDBAction.ORGANIZATION_CONFIG_VALUE_SET);
            tSMI_Config.Enabled = (Global.UserId == "1" || Global.UserId == "4");
            tSMI_Config.Visible = (Global.UserId == "1" || Global.UserId == "4");
            this.toolStripMenuItem_TariffClient.Enabled = Global.UserId=="1" || Global.UserId=="4" || (oUser != null && oUser.Roles.Contains("1"));
            ToolStripMenuItemClientTariffNew.Enabled = Access.CheckAction(EnumDBAction.TARIFF_GET_LIST);
            ToolStripMenuItemClientTariffNew.Visible = VersionControl.Tariff_2_0.IsValid();
            TSMI_AreaTariff.Enabled = Access.CheckAction(EnumDBAction.TARIFF_ORGANIZATION_TARIFF_CHANGE);
            TSMI_AreaTariff.ImageScaling = ToolStripItemImageScaling.None;
            ToolStripMuneItemOrganizationTariffNew.ImageScaling = ToolStripItemImageScaling.None;
            ToolStripMuneItemOrganizationTariffNew.Enabled = Access.CheckAction(EnumDBAction.TARIFF_ORGANIZATION_TARIFF_CHANGE);
            this.toolStripMenuItem_TariffQuickAddress.Enabled = Global.UserId == "1" || Global.UserId == "4" || (oUser!=null && oUser.Roles.Contains("1"));
            this.toolStripMenuItem_TariffQuickAddress.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripMenuItem_TariffQuickAddress.Enabled = Global.UserId == "1" || Global.UserId == "4" || (oUser != null && oUser.Roles.Contains("1"));
            ToolStripMenuItem_Demand.Enabled = Access.CheckAction(EnumDBAction.DEMAND_SET);
            ToolStripMenuItem_Demand.Visible = true;
            ToolStripMenuItem_Demand.ImageScaling = ToolStripItemImageScaling.None;
            ToolStripMenuItem_DemandOrder.Enabled = Access.CheckAction(EnumDBAction.DEMAND_SET);
            ToolStripMenuItem_DemandOrder.Visible = false;
            ToolStripMenuItem_DemandOrder.ImageScaling = ToolStripItemImageScaling.None;
            ToolStripMenuItem_DemandTransfer.Enabled = Access.CheckAction(EnumDBAction.DEMAND_SET);
            ToolStripMenuItem_DemandTransfer.Visible = false;
            ToolStripMenuItem_DemandTransfer.ImageScaling = ToolStripItemImageScaling.None;

            ToolStripMenuItemImportOrders.ImageScaling = ToolStripItemImageScaling.None;
            ToolStripMenuItemImportOrders.Visible = ListOffice.CurrentOffice.CityId == "78000000" || ListOffice.CurrentOffice.OrganizationId == "47";

            ToolStripMenuItem_PDAProfileList.Enabled = Access.CheckAction(EnumDBAction.PDA_PROFILE_GET);
            ToolStripMenuItem_PDAProfileList.Visible = true;
            ToolStripMenuItem_PDAProfileList.ImageScaling = ToolStripItemImageScaling.None;
            ToolStripMenuItemCarModel.Visible = Access.CheckAction(EnumDBAction.CAR_PROPERTY_READ);
            ToolStripMenuItemCarModel.ImageScaling = ToolStripItemImageScaling.None;
            ////////// OperatorSipOnlineOffline
            tSB_OnlineOffline.Enabled = true;
            tSB_OnlineOffline.Visible = true;
            timer_check_online_offline.Interval = 1000;
            timer_check_online_offline.Tick += timer_check_online_offline_Tick;
            timer_check_online_offline.Start();
            timer_check_online_offline_Tick(this, EventArgs.Empty);

            if (App.Settings.IsActiveAnimationYoutubeButton)
            {
                toolStripButtonMustSee.Image = CYVADEX.Properties.Resources.Youtube_knopka_40_40;
            }
            tSMI_OrganizationTariff.Enabled = IsAdmin;
            tSMI_OrganizationTariff.Visible = false;
            toolStripButtonRate.Visible = Access.CheckAction(EnumDBAction.ORG_RATE_ITEM_GET);
            toolStripButtonRate.Enabled = Access.CheckAction(EnumDBAction.RATE_ITEM_SET);
            TSMI_BadStory.Visible = Access.CheckAction(EnumDBAction.BAD_STORY_GET);
            TSMI_BadStory.Enabled = Access.CheckAction(EnumDBAction.BAD_STORY_GET);
            toolStripButtonWebSite.Enabled = true;
            toolStripButtonMustSee.Enabled = true;
            tSMI_ShiftShedule.Enabled = Access.CheckAction(EnumDBAction.DRIVER_SHIFT_SCHEDULE_GET);
            toolStripMenuItem_SetDistribution.Enabled = Access.CheckAction(EnumDBAction.SMS_SET_DISTRIBUTION);
            ToolStripMenuItem_Distribution.Visible = true;
            ToolStripMenuItem_Distribution.Enabled = Access.CheckAction(EnumDBAction.SMS_SET_DISTRIBUTION);
            toolStripMenuItem_StopList.Enabled = Access.CheckAction(EnumDBAction.STOP_LIST_SET);
            ToolStripMenuItemDebug.Visible = Access.CheckAction(EnumDBAction.DRIVER_QUEUE_DEBUG);
            ToolStripMenuItemDebug.Enabled = Access.CheckAction(EnumDBAction.DRIVER_QUEUE_DEBUG);
            ToolStripMenuItem_TradeZone.Visible = true;
            ToolStripMenuItem_TradeZone.Enabled = Access.CheckAction(EnumDBAction.GPS_AREA_GET);
            toolStripMenuItem_SmsDisabled.Enabled = Access.CheckAction(EnumDBAction.SMS_DISABLED_SET);
            toolStripMenuItem_SmsDisabled.Visible = true;
            toolStripButton_NewVersion.Enabled = true;
            toolStripButton_NewVersion.Visible = false;
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo2 = new DevComponents.DotNetBar.SuperTooltipInfo();
            superTooltipInfo2.HeaderVisible = false;
            superTooltipInfo2.BodyText = this.toolStripButton_NewVersion.ToolTipText;
            superTooltipInfo2.FooterVisible = false;
            this.superTooltip2.SetSuperTooltip(this.toolStripButton_NewVersion, superTooltipInfo2);
            this.superTooltip2.ShowTooltipImmediately = true;
            
            toolStripDropDownButton_Money.DisableIfAllItemsDisabled();
            toolStripDropDownButtonSMS.DisableIfAllItemsDisabled();
            toolStripDropDownButton3.DisableIfAllItemsDisabled();
            tSDDB_Settings.DisableIfAllItemsDisabled();

            ToolStripMenuItemCarModel_v2_0.Visible = false;
            TSMI_QuickAddress_v2_0.Visible = false;
            TSMI_Organization_v2_0.Visible = false;
            TSMI_Car_v2_0.Visible = false;
            TSMI_Office_v2_0.Visible = false;
            TSMI_CallOffice_v2_0.Visible = false;
            TSMI_Staff_v2_0.Visible = false;

            #region double tariff
            timer_check_double_tatiff.Interval = 1000;
            timer_check_double_tatiff.Tick += timer_check_double_tatiff_Tick;
            timer_check_double_tatiff.Start();
            timer_check_double_tatiff_Tick(this, EventArgs.Empty);
            #endregion

            #region order take entry
            ucOrderTake = new UCOrderTake
            {
                Parent = panel_OrderTake,
                Visible = true,
                Dock = DockStyle.Fill
            };
            ucOrderTake.BringToFront();

            ucOrderTake.evCompleteStateChange += orderTake_evComplete;
            ucOrderTake.evChangeOrderProperty += ucOrderTake_evChangeOrderProperty;
            ucOrderTake.evCancel += ucOrderTake_evCancel;
            ucOrderTake.evEnter += ucOrderTake_evEnter;

            ucTopInfo.evEndSetDriver += ucTopInfo_evEndSetDriver;
            ucTopInfo.evEndSellOrder += ucTopInfo_evEndSellOrder;
            ucTopInfo.evChoiceComplete += dlg_TakeOrder_ChoiceComplete;
            ucTopInfo.evOrderPropertyChange += ucTopInfo_evChangeOrderProperty;
            ucTopInfo.evCancel += ucTopInfo_evCancel;
            ucTopInfo._PopupOrdersByDriver += _PopupOrdersByDriver;
            ucTopInfo.evOrderFilterInit += ucTopInfo_evOrderFilterInit;
            ucTopInfo.evOrderExtFilterInit += ucTopInfo_evOrderExtFilterInit;

            panel_OrderTake.Visible = false;
            #endregion

#region heng panels

            panel_OrderList.Dock = DockStyle.Fill;
            panel_OrderList.BringToFront();

            try
            {
                splitC_Common.SplitterDistance = App._T_Config.Get("SPLITTER_COMMON_DISTANCE").ValueInteger;
                splitC_Common.Panel1MinSize = 250;
                splitC_Common.Panel2MinSize = 250;
            }
            catch (Exception ex)
            {
                Console.WriteLine("EST.FMain::Init::3[" + ex.Message + "]");
            }
            try
            {
                splitC_RightBottom.SplitterDistance = App._T_Config.Get("SPLITTER_RIGHTBOTTOM_DISTANCE").ValueInteger;
                splitC_RightBottom.Panel2MinSize = 350;
            }
            catch (Exception ex)
            {
                Console.WriteLine("EST.FMain::Init::4[" + ex.Message + "]");
            }
            try
            {
                splitC_Right.SplitterDistance = App._T_Config.Get("SPLITTER_RIGHT_DISTANCE").ValueInteger;
                splitC_Right.Panel1MinSize = 100;
                // the bottom row holds the phone line, whose call list shows a row under its tool bars from 150 px
                splitC_Right.Panel2MinSize = 150;
            }
            catch (Exception ex)
            {
                Console.WriteLine("EST.FMain::Init::5[" + ex.Message + "]");
            }

            try
            {
                splitC_LeftTop.SplitterDistance = App._T_Config.Get("SPLITTER_LEFTTOP_DISTANCE").ValueInteger;
            }
            catch (Exception ex)
            {
                Console.WriteLine("EST.FMain::Init::6[" + ex.Message + "]");
            }
            try
            {
                splitC_Left.SplitterDistance = App._T_Config.Get("SPLITTER_LEFT_DISTANCE").ValueInteger;
                splitC_Left.Panel1MinSize = 100;
                splitC_Left.Panel2MinSize = 100;
            }
            catch (Exception ex)
            {
                Console.WriteLine("EST.FMain::Init::7[" + ex.Message + "]");
            }

#endregion
            
            panel_OrderList.Visible = true;
            foreach (ToolStripItem oItem in this.tS_Top.Items)
            {
                if ((oItem.GetType() == typeof(ToolStripButton)) || (oItem.GetType() == typeof(ToolStripDropDownButton)))
                {
                    oItem.MouseEnter += tsItem_MouseEnter;
                    oItem.MouseLeave += tsItem_MouseLeave;
                }
            }

            var panelBottomIndex = (EnumDBObjectType)0;
            try
            {
                panelBottomIndex = (EnumDBObjectType)App._T_Config.Get("PW_PANEL_BOTTOM_INDEX").ValueInteger;
            }
            catch (Exception ex)
            {
                Console.WriteLine("EST.FMain::Init::9[" + ex.Message + "]");
            }

            ((UC_UserControlPW)oDockManager.Get(ET_Align.Bottom))._CurrentType = panelBottomIndex;
            ((UC_UserControlPW)oDockManager.Get(ET_Align.Bottom))._State = panelBottomState;
            ((UC_UserControlPW)oDockManager.Get(ET_Align.Bottom)).evClose += oDockManagerBottom_evClose;

            if (Access.CheckAction(EnumDBAction.DRIVER_SHIFT_GET_LIST)
              || Access.CheckAction(EnumDBAction.ORDER_GET_LIST))
            {
                ((UCOnlineObject) oDockManager.Add(ET_UserContolType.DriverShift, ET_Align.Right)).SelectionChanged +=
                    ucDrivers__SelectionChanged;
            }
            if (Access.CheckAction(EnumDBAction.USER_GET_LIST))
            {
                ((UCOnlineObject) oDockManager.Add(ET_UserContolType.UserShift, ET_Align.Right)).SelectionChanged +=
                    ucUserShift__SelectionChanged;
            }

            var ucOrderByOprSel = (UC_OrdersList) oDockManager.Add(ET_UserContolType.OrderList,
                                                                   ET_Align.Right);

            ucOrderByOprSel.evSelectedChanged += ucOrder_SelectedChanged;
            ucOrderByOprSel.evMouseDoubleClick += ucOrder_MouseDoubleClick;
            ucOrderByOprSel.evKeyUp += ucOrder_KeyUp;
            ucOrderByOprSel.Enter += ucOrder_Enter;
            ucOrderByOprSel.Leave += ucOrder_Leave;

            oDockManager.Add(ET_UserContolType.Organization, ET_Align.Right);

            try
            {
                panelBottomIndex = (EnumDBObjectType)App._T_Config.Get("PW_PANEL_RIGHT_INDEX").ValueInteger;
            }
            catch (Exception ex)
            {
                Console.WriteLine("EST.FMain::Init::10[" + ex.Message + "]");
            }

            ((UC_UserControlPW)oDockManager.Get(ET_Align.Right))._CurrentType = panelBottomIndex;
            ((UC_UserControlPW)oDockManager.Get(ET_Align.Right))._State = panelRightState;
            ((UC_UserControlPW)oDockManager.Get(ET_Align.Right)).evClose += oDockManagerRight_evClose;

            ucOrder_OnSale.Parent = pList_OrderSale;
            ucOrder_OnSale.Dock = DockStyle.Fill;
            ucOrder_OnSale.evSelectedChanged += ucOrder_SelectedChanged;
            ucOrder_OnSale.evMouseDoubleClick += ucOrder_MouseDoubleClick;
            ucOrder_OnSale.evOrderSetDriver += ucOrder_evOrderSetDriver;
            ucOrder_OnSale.evKeyUp += ucOrder_KeyUp;
            ucOrder_OnSale.Enter += ucOrder_Enter;
            ucOrder_OnSale.Leave += ucOrder_Leave;

            ucOrder_SetDriver.Parent = pList_OrderSetDriver;
            ucOrder_SetDriver.Dock = DockStyle.Fill;
            ucOrder_SetDriver.evSelectedChanged += ucOrder_SelectedChanged;
            ucOrder_SetDriver.evMouseDoubleClick += ucOrder_MouseDoubleClick;
            ucOrder_SetDriver.evKeyUp += ucOrder_KeyUp;
            ucOrder_SetDriver.Enter += ucOrder_Enter;
            ucOrder_SetDriver.Leave += ucOrder_Leave;
            ucOrder_SetDriver.evOrderSetDriver += ucOrder_evOrderSetDriver;
            ucOrder_SetDriver.evOrderExecuted += ucOrder_evOrderExecuted;
            ucOrder_SetDriver._PopupOrdersByDriver += _PopupOrdersByDriver;
            ucOrder_SetDriver.evOrdersOwnOffice += ucOrder_evOrdersOwnOffice;

            ucOrder_Working.Parent = pList_OrderWork;
            ucOrder_Working.Dock = DockStyle.Fill;
            ucOrder_Working.evSelectedChanged += ucOrder_SelectedChanged;
            ucOrder_Working.Enter += ucOrder_Enter;
            ucOrder_Working.Leave += ucOrder_Leave;
            ucOrder_Working.evKeyUp += ucOrder_KeyUp;
            ucOrder_Working.evOrderSetDriver += ucOrder_evOrderSetDriver;
            ucOrder_Working.evOrdersOwnOffice += ucOrder_evOrdersOwnOffice;
            ucOrder_Working._PopupOrdersByDriver += _PopupOrdersByDriver;
           
            ucOrder_Accepted.Parent = pList_OrderTake;
            ucOrder_Accepted.Dock = DockStyle.Fill;
            ucOrder_Accepted.evSelectedChanged += ucOrder_SelectedChanged;
            ucOrder_Accepted.evMouseDoubleClick += ucOrder_MouseDoubleClick;
            ucOrder_Accepted.evKeyUp += ucOrder_KeyUp;
            ucOrder_Accepted.Enter += ucOrder_Enter;
            ucOrder_Accepted.Leave += ucOrder_Leave;
            ucOrder_Accepted.evOrderSetDriver += ucOrder_evOrderSetDriver;
            ucOrder_Accepted.evOrderSell += ucOrder_evOrderSell;
            ucOrder_Accepted._PopupOrdersByDriver += _PopupOrdersByDriver;
            ucOrder_Accepted.evOrdersOwnOffice += ucOrder_evOrdersOwnOffice;
            
            ucOrder_Advance.Parent = pList_OrderAdvance;
            ucOrder_Advance.Dock = DockStyle.Fill;
            ucOrder_Advance.evSelectedChanged += ucOrder_SelectedChanged;
            ucOrder_Advance.evMouseDoubleClick += ucOrder_MouseDoubleClick;
            ucOrder_Advance.evKeyUp += ucOrder_KeyUp;
            ucOrder_Advance.Enter += ucOrder_Enter;
            ucOrder_Advance.Leave += ucOrder_Leave;
            ucOrder_Advance.evOrderSetDriver += ucOrder_evOrderSetDriver;
            ucOrder_Advance.evOrderSell += ucOrder_evOrderSell;
            ucOrder_Advance._PopupOrdersByDriver += _PopupOrdersByDriver;
            ucOrder_Advance.evOrdersOwnOffice += ucOrder_evOrdersOwnOffice;
            ucOrder_Advance.evOrderListChanged += ucOrder_Advance_evOrderListChanged;
            // the advance list follows neither list changes nor its grid timer: the scheduler refreshes it
            _T_ORACLE_CON.Subscribe(ucOrder_Advance, new TimeSpan(0, 0, 5), false);

            SetMode(_ET_MainFormMode.ViewOrders);
            if (App.Settings.DemoMode == 1)
            {
                tSB_Map2GISShow.Visible = false;
            }
            else
            {
                API2GIS.Init(cyvadex.core.Storages.ListAllowableCity.Get().Select(x => x.Id).ToArray());
                if (!API2GIS.bIsInit)
                {
                    App._T_Config.Get("MAP_INTERACTIVE_USE").Value = 0;
                    tSB_Map2GISShow.Enabled = false;
                    tSB_Map2GISShow.ToolTipText = CommonStrings.FMAIN_ERROR_2GIS;
                }
                else
                {
                    App._ST_UserParameter tS_MapInteractive = App._T_Config.Get("MAP_INTERACTIVE_USE");
                    tS_MapInteractive.Value = (tS_MapInteractive.ValueInteger == 0) ? 1 : 0;
                    tSB_Map2GISShow_Click(null, EventArgs.Empty);
                }

            }

            if (CESTMapInterface.IsLoadMap)
            {
               tSB_MapESTShow_Click(tSB_MapESTShow, EventArgs.Empty); 
            }

            if (!API2GIS.isTryedInit && !CYVADEX.CYVADEX_MAP_Dispatcher.API2GIS.bIsInit)
            {
                cyvadex.core.Utils.Global.Logger.MessageError("Не инициализирована карта 2гис и даже не пытались");
            }

            tSB_Weather.Enabled = true;
            if (tSB_Weather.Text == "Weather")
            {
                timer_Weather_Tick(null, EventArgs.Empty);    
            }

            #region изменяем вид раскладки клавиатуры
            try
            {
                if (InputLanguage.CurrentInputLanguage == null)
                {
                    tSB_Lng.Text = "";
                    tSB_Lng.ToolTipText = "";
                    tSB_Lng.Visible = false;
                }
                else
                {
                    tSB_Lng.Text = InputLanguage.CurrentInputLanguage.Culture.TwoLetterISOLanguageName.ToUpper();
                    tSB_Lng.ToolTipText = CommonStrings.FMAIN_INPUT_LANGUAGE + ": " + InputLanguage.CurrentInputLanguage.LayoutName;
                    tSB_Lng.Enabled = true;
                }
            }
            catch
            {
            }
            #endregion
        }
    }
}
