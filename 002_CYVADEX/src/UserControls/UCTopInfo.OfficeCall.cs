/*
 * Fills and reacts to the order header of a WinForms user control: the call-office combo box, the
 * service picture, the tariff drop-down, the driver or order status picture and the trade-info
 * text box. Init_OfficeCall lists the offices allowed for the order's city and organization, picks
 * the order's office and decides whether the user may change it. init_Service resolves the order's
 * service against the call office's allowed services for the city. Init_Tariff builds the tariff
 * list with a cash-payment entry first and keeps the phone's contractor tariffs between calls. The
 * selection handlers return early while bInit is set; in TakeOrder, CopyOrder and EditOrder modes,
 * office changes are written back into the order and announced through notify_ChangeOrder and
 * OnEvChangeOrderProperty.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Media;

using cyvadex.core;
using cyvadex.core.Utils;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Gui;
using cyvadex.core.Storages;
using CYVADEX.ESTControls;
using LocalizationStrings;

using cyvadex.core.Commands;

namespace CYVADEX.UserControls
{
    public partial class UCTopInfo : UserControl
    {
        #region OfficeCall
        /// <summary>
        /// With a null order the combo is emptied and disabled, and the driver-parking labels and
        /// filter button are hidden, with label_OfficeCall moved to the button's position;
        /// otherwise the combo is refilled and its layout is set from the order's state.
        /// </summary>
        private void Init_OfficeCall(Order _stOrder)
        {
            // Each call starts from the DropDownList style, because the read-only branch below
            // switches to DropDown to show free text.
            comboBox_OfficeCall.Items.Clear();
            comboBox_OfficeCall.DropDownStyle = ComboBoxStyle.DropDownList;
            if (_stOrder == null)
            {
                comboBox_OfficeCall.SelectedIndex = -1;
                comboBox_OfficeCall.Enabled = false;
                label_OfficeCall_F10.Visible = false;
                label_OfficeCall_Tip.Visible = false;
                label_OfficeCall.Left = button_FilterDrivers.Left;
                button_FilterDrivers.Visible = false;
                label_DriverParking1.Visible = false;
                label_DriverParking2.Visible = false;
                label_DriverParking3.Visible = false;
                label_DriverParking4.Visible = false;
                label_DriverParking5.Visible = false;
                return;
            }

            // Candidates are call offices that serve the order's city. With a CallContext, only
            // offices of its organization are kept, and none if it has no organization; without
            // one, offices of any supervised organization are kept.
            List<Office> list = new List<Office>();
            foreach (Office stOffice in ListOffice.Get())
            {
                if (stOffice.IsCallOffice && stOffice.IsServiceAllowable("", _stOrder.CityId))
                {
                    if (CallContext != null)
                    {
                        if ((CallContext.Organization != null) && (CallContext.Organization.Id == stOffice.OrganizationId))
                        {
                            list.Add(stOffice);
                        }
                    }
                    else
                    {
                        if (ListOrganization.IsSupervised(stOffice.OrganizationId))
                        {
                            list.Add(stOffice);
                        }
                    }
                }
            }
            // Items are added sorted by Name, so the indexes used below refer to this sorted
            // order.
            foreach (Office stOffice in list.OrderBy(_office => _office.Name))
            {
                comboBox_OfficeCall.Items.Add(stOffice);
            }
            list.Clear();
            // Selection starts empty and stays -1 when the order has a buyer organization, because
            // the matching loop runs only when OrganizationBuyerId is empty.
            comboBox_OfficeCall.SelectedIndex = -1;


            if (_stOrder.OrganizationBuyerId.Length == 0)
            {
                // If the order already has an OfficeCallId, only an office with exactly that Id is
                // selected, with no fall back to the phone prefix. Otherwise, when PhonePrefix is
                // set, the first office with an equal prefix wins.
                for (int i = 0; i < comboBox_OfficeCall.Items.Count; ++ i)
                {
                    Office stOffice = (Office)comboBox_OfficeCall.Items[i];
                    if (_stOrder.OfficeCallId.Length != 0)
                    {
                        if (stOffice.Id != _stOrder.OfficeCallId)
                        {
                            continue;
                        }
                        else
                        {
                            comboBox_OfficeCall.SelectedIndex = i;
                            break;
                        }
                    }
                    else if (!string.IsNullOrEmpty(_stOrder.PhonePrefix))
                    {
                        // The prefix "HAND*" is compared as an empty string, so it selects the
                        // first office whose PhonePrefix_() returns "".
                        if (stOffice.PhonePrefix_() == (_stOrder.PhonePrefix == "HAND*" ? "" : _stOrder.PhonePrefix_()))
                        {
                            comboBox_OfficeCall.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }

            // Changing the office needs a new order (empty Id) that is either entered by hand
            // ("HAND*"), has no call office yet, or runs with TakeOrderAllowChangeCityAndPhone on.
            // For example, a new order with OfficeCallId "5" and prefix "812" is editable only
            // with that option, and an order that has an Id never is.
            bool bCanChange = _stOrder.Id.Length == 0
                            && (_stOrder.PhonePrefix == "HAND*"
                            || _stOrder.OfficeCallId.Length == 0
                            || CYVADEX.Core._T_ORACLE_CON.TakeOrderAllowChangeCityAndPhone
                            );
            // Editable orders show the combo and its F10 and tip labels and hide the map button.
            // Locked orders do the reverse, and label_OfficeCall shows the text instead.
            comboBox_OfficeCall.Visible = bCanChange;
            buttonX_ShowOrderOnMap.Visible = !bCanChange;
            label_OfficeCall_F10.Visible = bCanChange;
            label_OfficeCall_Tip.Visible = bCanChange;

            // When nothing was selected and the order is locked, the combo becomes DropDown so its
            // Text can hold stOrder.OfficeCallName plus organizations. The seller is added as
            // "(name)" only if it differs from the current office's organization and is found with
            // a non-empty Id; the buyer follows " ==> " when it differs. For example, "North" with
            // seller A and buyer B gives "North (A) ==> B".
            if ((comboBox_OfficeCall.SelectedIndex == -1) && !bCanChange && (stOrder.OfficeCallName.Length != 0))
            {
                comboBox_OfficeCall.DropDownStyle = ComboBoxStyle.DropDown;
                comboBox_OfficeCall.Text = stOrder.OfficeCallName;

                if (_stOrder.OrganizationSellerId.Length != 0 && _stOrder.OrganizationSellerId != ListOffice.CurrentOffice.OrganizationId)
                {
                    Organization stOrganization = ListOrganization.Get().Find(stOrder.OrganizationSellerId);
                    comboBox_OfficeCall.Text += (comboBox_OfficeCall.Text.Length == 0 ? "" : " ") + ((stOrganization == null || stOrganization.Id.Length == 0) ? "" : "(" + stOrganization.ToString() + ")");
                }
                if (_stOrder.OrganizationBuyerId.Length != 0 && _stOrder.OrganizationBuyerId != ListOffice.CurrentOffice.OrganizationId)
                {
                    Organization stOrganization = ListOrganization.Get().Find(stOrder.OrganizationBuyerId);
                    comboBox_OfficeCall.Text += (comboBox_OfficeCall.Text.Length == 0 ? "" : " ==> ") + (stOrganization == null ? "" : stOrganization.ToString());
                }
            }
            else if ((comboBox_OfficeCall.SelectedIndex == -1) && bCanChange && (comboBox_OfficeCall.Items.Count > 0))
            {
                comboBox_OfficeCall.SelectedIndex = 0;
            }
            label_OfficeCall.Visible = !bCanChange;
            // The label copies whatever the combo shows, including the composed free text from the
            // locked branch.
            label_OfficeCall.Text = comboBox_OfficeCall.Text;

            // Parking labels and the driver filter appear only for orders not in Execute or Cancel
            // status. In that case label_OfficeCall is placed 5 pixels right of
            // label_DriverParking5; otherwise it takes the filter button's place, as in the
            // null-order layout.
            if (_stOrder.Status != EnumOrderStatus.Execute
            && _stOrder.Status != EnumOrderStatus.Cancel)
            {
                label_OfficeCall.Left = label_DriverParking5.Left + label_DriverParking5.Width + 5;
                button_FilterDrivers.Visible = true;
                label_DriverParking1.Visible = true;
                label_DriverParking2.Visible = true;
                label_DriverParking3.Visible = true;
                label_DriverParking4.Visible = true;
                label_DriverParking5.Visible = true;
            }
            else
            {
                label_OfficeCall.Left = button_FilterDrivers.Left;
                button_FilterDrivers.Visible = false;
                label_DriverParking1.Visible = false;
                label_DriverParking2.Visible = false;
                label_DriverParking3.Visible = false;
                label_DriverParking4.Visible = false;
                label_DriverParking5.Visible = false;
            }
        }
        #endregion

        #region init_Service
        /// <summary>
        /// The service comes from stOrder.ServiceType, or, if none is found, from the call office's
        /// default for the order's city. If the dictionary is missing or the service is not in the
        /// city's allowed list, the city default replaces it when one exists; without a default,
        /// the service stays. stOrder.ServiceType is written only when a service was resolved.
        /// </summary>
        private void init_Service()
        {
            if (stOrder != null)
            {
                Office stOfficeCall = ListOffice.Find(stOrder.OfficeCallId, true);
                Service stServiceType = ListService.Find(stOrder.ServiceType);
                if (stOfficeCall != null)
                {
                    string sServiceId;
                    if ((stServiceType == null) && stOfficeCall.AllowableServiceDefault.TryGetValue(stOrder.CityId, out sServiceId))
                    {
                        stServiceType = ListService.Find(sServiceId);
                    }
                    if (stServiceType != null)
                    {
                        bool bIsAllowable = false;
                        List<OfficeService> listAllowableService;
                        // A service is allowed only when the dictionary exists, has an entry for
                        // the city, and that entry holds an OfficeService with the same ServiceId.
                        if ((stOfficeCall.AllowableServiceDictionary != null) && stOfficeCall.AllowableServiceDictionary.TryGetValue(stOrder.CityId, out listAllowableService) && listAllowableService.Any(stOfficeService => (stOfficeService.ServiceId == stServiceType.Id)))
                        {
                            bIsAllowable = true;
                        }
                        if (!bIsAllowable && stOfficeCall.AllowableServiceDefault.TryGetValue(stOrder.CityId, out sServiceId))
                        {
                            // If ListService.Find yields null for the default id, stServiceType
                            // becomes null and the order's ServiceType is left as it was.
                            stServiceType = ListService.Find(sServiceId);
                        }
                    }
                }

                if (stServiceType != null)
                {
                    stOrder.ServiceType = stServiceType.ServiceType;
                }

                // A missing image clears the picture rather than keeping the previous one.
                CellImage stServiceImage = App._T_Options.get_ServiceImage(stOrder.ServiceImageType);
                if (stServiceImage == null)
                {
                    pB_Service.BackgroundImage = null;
                }
                else
                {
                    pB_Service.BackgroundImage = stServiceImage.Image;
                }
            }
            else
            {
                // Without an order, the image for EnumServiceImageType.None is shown.
                CellImage stServiceImage = App._T_Options.get_ServiceImage(EnumServiceImageType.None);
                if (stServiceImage == null)
                {
                    pB_Service.BackgroundImage = null;
                }
                else
                {
                    pB_Service.BackgroundImage = stServiceImage.Image;
                }
            }
            // The back color is always taken with every flag false, whatever the order holds.
            pB_Service.BackColor = App._T_Options.get_ServicePayType_BackColor(false, false, false, false);
        }
        #endregion


        #region Init
        /// <summary>
        /// Fills CYVADEX_cb_Organization with a fresh list on each call. The first item is always a
        /// clone of tariff "1" renamed to "&lt;" + CASH_PAYMENT + "&gt;", followed by the phone's
        /// contractor tariffs that pass _sFilter.
        /// </summary>
        public void Init_Tariff(OrderPhone _stPhone, string _sFilter, string _sOrganizationId)
        {
            CYVADEX_cb_Organization.ViewType = CYVADEX.ESTControls._ET_BralaFenViewType.Standart;

            // Commas, periods, hyphens and slashes are removed and the text is upper-cased, so
            // "a.b-c" becomes "ABC". Tariff names get the same removal below and are upper-cased
            // when compared, so both sides are in the same form.
            _sFilter = _sFilter.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").ToUpper();
            _T_List<App._ST_BralaFenItem> list_ComboBoxItem = new _T_List<App._ST_BralaFenItem>();


            ContractorTariff stContragentTariffSale = ListContractorTariff.get_TariffById("1").Clone();
            stContragentTariffSale.Name = "<" + CommonStrings.CASH_PAYMENT + ">";

            App._ST_BralaFenItem bralaFenItem = new App._ST_BralaFenItem(stContragentTariffSale.Name, "", stContragentTariffSale,
                App._T_Options.get_ServicePayType_BackColor(stContragentTariffSale.PayType == EnumTariffPayType.CORPORATE_ACCOUNT || stContragentTariffSale.PayType == EnumTariffPayType.CORPORATE_ACCOUNT_NO_BILL, false, false, false));
            bralaFenItem.Id = stContragentTariffSale.Id;
            list_ComboBoxItem.Add(bralaFenItem);

            // listContractorTariff is reloaded only when the phone Id or organization id differs
            // from the previous call, so repeated calls with a new filter reuse the stored list.
            if (_stPhone.Id != sContractorTariffPhoneId || _sOrganizationId != sContractorTariffOrganziationId)
            {
                sContractorTariffPhoneId = _stPhone.Id;
                sContractorTariffOrganziationId = _sOrganizationId;

                listContractorTariff.Clear();
                foreach (ContractorTariff stContragentTariff in ListContractorTariff.get_list_TariffByPhoneId(_stPhone.Id, _sOrganizationId, stOrder))
                {
                    listContractorTariff.Add(stContragentTariff);
                }
            }

            foreach (ContractorTariff stContragentTariff in listContractorTariff)
            {
                // The filter is split on whitespace, and each word must begin the name or follow a
                // space in it. "NOR TAX" matches "North Taxi", but "ORT" does not. An empty filter
                // splits into one empty string, which every name starts with, so all tariffs pass.
                System.Text.RegularExpressions.Regex sRegExpCompileSplit = new System.Text.RegularExpressions.Regex("[\\s]");
                string[] as_FilterSplit = sRegExpCompileSplit.Split(_sFilter);
                // A tariff with Id "1" in the phone's list is shown and filtered under the phone's
                // OrganizationName instead of its own Name.
                string sTariffName = stContragentTariff.Id == "1" ? _stPhone.OrganizationName : stContragentTariff.Name;
                string s1 = sTariffName.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "");
                bool b1 = true;
                for (int i = as_FilterSplit.GetLowerBound(0); i <= as_FilterSplit.GetUpperBound(0); ++i)
                {
                    string s2 = as_FilterSplit[i];
                    if (!s1.ToUpper().StartsWith(s2) && !s1.ToUpper().Contains(" " + s2))
                    {
                        b1 = false;
                        break;
                    }
                }
                if (b1)
                {
                    sTariffName = stContragentTariff.Id == "1" ? _stPhone.OrganizationName : stContragentTariff.Name;
                    bralaFenItem = new App._ST_BralaFenItem(sTariffName, stContragentTariff,
                        App._T_Options.get_ServicePayType_BackColor(stContragentTariff.PayType == EnumTariffPayType.CORPORATE_ACCOUNT || stContragentTariff.PayType == EnumTariffPayType.CORPORATE_ACCOUNT_NO_BILL, false, false, false));
                    bralaFenItem.Id = stContragentTariff.Id;
                    list_ComboBoxItem.Add(bralaFenItem);
                }
            }

            // Assigning a new list replaces the combo's items as a whole.
            CYVADEX_cb_Organization.DataSource = list_ComboBoxItem;
        }
        #endregion


        /// <summary>
        /// The driver's order-state cell is preferred, but a 1×1 image is treated as no order state
        /// and the general state cell is used instead. When the order-state image is null, the
        /// picture is cleared while the tooltip still comes from the order-state cell.
        /// </summary>
        private void SetDriverStatusImage(Staff _stDriver)
        {
            Cell stState = _stDriver.getCell_OrderState();
            if (stState.Image != null)
            {
                if (stState.Image.Height == 1 && stState.Image.Width == 1)stState = _stDriver.getCell_State();
                pB_DriverStatus.Image = stState.Image.Image;
            }
            else
            {
                pB_DriverStatus.Image = null;
            }
            toolTipMgr.SetToolTip(pB_DriverStatus, stState.sToolTip);
            pB_DriverStatus.Invalidate();
        }
        /// <summary>
        /// Shares pB_DriverStatus with SetDriverStatusImage, showing the order's status image and
        /// status text in place of a driver's state.
        /// </summary>
        private void SetSaleOrderStatusImage(Order _stOrder)
        {
            CellImage stCellImage = CellContent.get_OrderStatusImage(_stOrder);
            if (stCellImage == null)
            {
                pB_DriverStatus.Image = null;
            }
            else
            {
                pB_DriverStatus.Image = stCellImage.Image;
            }
            toolTipMgr.SetToolTip(pB_DriverStatus, CellContent.get_OrderStatus_Text(_stOrder.Status));
            pB_DriverStatus.Invalidate();
        }

        /// <summary>
        /// The cursor is read from Control.MousePosition in screen coordinates and converted to
        /// panel client coordinates. The client point, offset by the panel's Location, is compared
        /// with the panel's size, and SkyBlue returns only when the test fails and no child control
        /// is under the cursor.
        /// </summary>
        private void UC_TopInfo_MouseLeave(object sender, EventArgs e)
        {
            int X = Control.MousePosition.X;
            int Y = Control.MousePosition.Y;
            Control c = panel_OILeft.GetChildAtPoint(panel_OILeft.PointToClient(new Point(X, Y)));

            Point p = panel_OILeft.PointToClient(new Point(X, Y));
            if (p.X - panel_OILeft.Location.X < 0 || p.X + panel_OILeft.Location.X > panel_OILeft.Width ||
                    p.Y - panel_OILeft.Location.Y < 0 || p.Y + panel_OILeft.Location.Y > panel_OILeft.Height)
            {
                if (c == null)
                {
                    panel_OILeft.BackColor = Color.SkyBlue;
                }
            }
        }

        private void panel_OILeft_MouseMove(object sender, MouseEventArgs e)
        {
            int X = Control.MousePosition.X;
            int Y = Control.MousePosition.Y;
            Control c = panel_OILeft.GetChildAtPoint(panel_OILeft.PointToClient(new Point(X, Y)));

            Point p = panel_OILeft.PointToClient(new Point(X, Y));
            // Same test as on mouse leave; a point that passes it turns the panel LightBlue.
            if (p.X - panel_OILeft.Location.X < 0 || p.X + panel_OILeft.Location.X > panel_OILeft.Width ||
                    p.Y - panel_OILeft.Location.Y < 0 || p.Y + panel_OILeft.Location.Y > panel_OILeft.Height)
            {
                if (c == null)
                {
                    panel_OILeft.BackColor = Color.SkyBlue;
                }
            }
            else
            {
                panel_OILeft.BackColor = Color.LightBlue;
            }
        }

        private void ucOrderList_evSelectedChanged(object sender, Order _stOrder)
        {
            // The order is stored even when the rest is skipped, so stOrderListOrder always holds
            // the list's current selection.
            stOrderListOrder = _stOrder;

            // While initializing or while an order is being taken, copied or edited, list
            // selection does not re-initialize the header in ViewOrders mode.
            if (bInit || Mode == Forms._ET_MainFormMode.TakeOrder
            || Mode == Forms._ET_MainFormMode.CopyOrder
            || Mode == Forms._ET_MainFormMode.EditOrder)
            {
                return;
            }

            Init(Forms._ET_MainFormMode.ViewOrders, _stOrder, null);
        }
        private void ucOrderList_evOrderListChanged(object sender)
        {
            //если список заявок видим и вкладка заявок выбрана
            if (ucOrderList.Visible && tabControl_Left.SelectedTab == tp_OrderList)
            {
                // Counts show as empty text when ucOrderList reports null.
                tb_Closed.Text = ucOrderList.CountClosedOrder == null ? "" : ucOrderList.CountClosedOrder.Value.ToString();
                tb_Canceled.Text = ucOrderList.CountCanceledOrder == null ? "" : ucOrderList.CountCanceledOrder.Value.ToString();
            }
        }


        #region События
        /// <summary>
        /// After the bInit and null-order guards, completes the choice for the tariff combo,
        /// announces both TariffId and TariffPayType changes, then recolors the selected tab and
        /// rebuilds tb_TradeInfo for the new tariff.
        /// </summary>
        private void EST_cB_Tariff_evSelectedIndexChanged(object sender, EventArgs e)
        {
            if (bInit)
            {
                return;
            }
            if (stOrder == null) return;

            cyvadex_Control_ChoiceComplete(CYVADEX_cb_Organization, true);

            notify_ChangeOrder(ChangeOrderFlag.TariffId);
            notify_ChangeOrder(ChangeOrderFlag.TariffPayType);
            OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.TariffId);

            DateTime dt;
            if (tabControl_Left.SelectedTab != null)
            {
                // An order not yet accepted is checked against the latest database time. The
                // tariff counts as blocked when its LockDate is not later than that time.
                if (stOrder.TimeAccept == DateTime.MinValue)
                {
                    dt = Clock.DBDateTimeLast;
                }
                else
                {
                    dt = stOrder.TimeAccept;
                }
                var b1 = stOrder.Tariff.LockDate <= dt;
                // The tab color also depends on whether the order is cashless, read-only or has a
                // bad story.
                tabControl_Left.SelectedTab.BackColor = App._T_Options.get_ColorByTariffPayType(stOrder.IsCashless, b1, stOrder.ReadOnly, stOrder.IsBadStory);
            }

            set_PhoneColor(comboBox_OfficeCall.SelectedItem == null ? "" : ((Office)comboBox_OfficeCall.SelectedItem).Id);

            // Up to four parts are joined with CRLF in a fixed order: block description,
            // contractor password, contractor note and the order's TradeInfo. A separator is added
            // only after existing text, so the box never starts with a blank line.
            tb_TradeInfo.Text = "";
            if (!string.IsNullOrEmpty(stOrder.Tariff.LockDescription))
            {
                tb_TradeInfo.Text += LocalizationStrings.CommonStrings.BLOCK + ": " + stOrder.Tariff.LockDescription;
            }
            if (!string.IsNullOrEmpty(stOrder.Tariff.Contractor.ContractorPassword))
            {
                tb_TradeInfo.Text += (tb_TradeInfo.Text.Length == 0 ? "" : "\r\n") + LocalizationStrings.CommonStrings.CONTRACTOR_PASSWORD + ": " + stOrder.Tariff.Contractor.ContractorPassword;
            }
            if (!string.IsNullOrEmpty(stOrder.Tariff.Contractor.Description))
            {
                tb_TradeInfo.Text += (tb_TradeInfo.Text.Length == 0 ? "" : "\r\n") + LocalizationStrings.CommonStrings.NOTE + ": " + stOrder.Tariff.Contractor.Description;
            }
            if (!string.IsNullOrEmpty(stOrder.TradeInfo))
            {
                tb_TradeInfo.Text += (tb_TradeInfo.Text.Length == 0 ? "" : "\r\n") + stOrder.TradeInfo;
            }
            // The caret goes to the end, and the text is measured with word wrap at the box's
            // client size. A vertical scroll bar appears only when the text is taller than the
            // box, and ScrollToCaret then brings the last line into view.
            tb_TradeInfo.Select(tb_TradeInfo.Text.Length, 0);
            System.Drawing.Size sc = TextRenderer.MeasureText(tb_TradeInfo.Text, tb_TradeInfo.Font, tb_TradeInfo.ClientSize, TextFormatFlags.WordBreak);
            if (sc.Height > tb_TradeInfo.ClientSize.Height)
            {
                tb_TradeInfo.ScrollBars = ScrollBars.Vertical;
            }
            else
            {
                tb_TradeInfo.ScrollBars = ScrollBars.None;

            }
            tb_TradeInfo.ScrollToCaret();
        }

        #endregion


        private void comboBox_OfficeCall_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bInit)
            {
                return;
            }
            // An empty Id stands for no selected office and is also written into the order in that
            // case.
            string sOfficeCallId = comboBox_OfficeCall.SelectedItem == null ? "" : ((Office)comboBox_OfficeCall.SelectedItem).Id;
            set_PhoneColor(sOfficeCallId);
            if (stOrder != null)
            {
                // Only in TakeOrder, CopyOrder or EditOrder mode is the change written into
                // stOrder, announced, and followed by PopulatePhoneNumberPatterns for the new
                // office.
                if (etMode == Forms._ET_MainFormMode.TakeOrder || etMode == Forms._ET_MainFormMode.CopyOrder || etMode == Forms._ET_MainFormMode.EditOrder)
                {
                    stOrder.OfficeCallId = sOfficeCallId;
                    notify_ChangeOrder(ChangeOrderFlag.OfficeCallId);
                    OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.OfficeCallId);
                    PopulatePhoneNumberPatterns(stOrder);
                }
            }
        }
        private void set_PhoneColor(string _sOfficeCallId)
        {
        }

        private void est_Control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // Moves forward to the next tab-stop control, including nested ones, without
                // wrapping. When there is no next control, OnChoiceComplete is raised instead.
                // IsInputKey is set so Tab reaches the control as an input key and is not handled
                // by default dialog navigation.
                if (SelectNextControl((Control)sender, true, true, true, false) == false)
                {
                    OnChoiceComplete();
                }
                e.IsInputKey = true;
            }
        }
    }
}
