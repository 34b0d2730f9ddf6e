using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using cyvadex.core.Commands;
using cyvadex.core.Utils;
using cyvadex.core.Storages;
using cyvadex.core.Enums;
using CYVADEX.ESTControls;

namespace CYVADEX.Forms
{
    public partial class FormDemandAction : System.Windows.Forms.Form
    {
        private _ST_Demand stDemand;
        private _ET_DemandState etDemandState;
        private Order stOrder;

        List<OrderHistory> listOrderHistory = new List<OrderHistory>();
        //-----
        private string sPhoneId = "";

        public FormDemandAction(
              _ST_Demand _stDemand
            , _ET_DemandState _etDemandState
            )
        {
            InitializeComponent();
            this.Icon = CYVADEX.Properties.Resources.cyvadex_taxi;

            this.stDemand = _stDemand;
            this.etDemandState = _etDemandState;

            Init();
            CheckButtonOK();
        }

        //INIT
        void Init()
        {
            if (stDemand == null || stDemand.OrderInfo.Length == 0)
            {
                // With no order text, the info panel is hidden and the form shrinks by its height.
                this.Height = this.Height - cPanel_OrderInfo.Height;
                cPanel_OrderInfo.Visible = false;
            }
            else
                cLabel_OrderInfo.Text = LocalizationStrings.CommonStrings.ORDER + ": " + stDemand.OrderInfo;

            // Both action panels start hidden and their height is removed; each case adds back
            // only the panel it shows. The panels may be shown and resized in either order, as
            // long as the height is restored.
            cPanel_Close.Visible = false;
            this.Height = this.Height - cPanel_Close.Height;
            cPanel_Confirm.Visible = false;
            this.Height = this.Height - cPanel_Confirm.Height;

            switch (this.etDemandState)
            {
                case _ET_DemandState.Canceled:
                    {
                        cToolStrip1.Text = LocalizationStrings.CommonStrings.DEMAND_CANCEL;

                        break;
                    }
                case _ET_DemandState.NotConfirmed:
                    {
                        cToolStrip1.Text = LocalizationStrings.CommonStrings.DEMAND_DECLINE;

                        break;
                    }
                case _ET_DemandState.Closed:
                    {
                        cToolStrip1.Text = LocalizationStrings.CommonStrings.DEMAND_CLOSE;

                        // Without an order id there is no order to read a phone from, so the close
                        // panel stays hidden. Then the bonus check ignores the bonus limit and
                        // rests only on the phone condition.
                        if (stDemand.OrderId.Length > 0)
                        {
                            this.Height = this.Height + cPanel_Close.Height;
                            cPanel_Close.Visible = true;

                            GetOrderInfo();

                            if (stOrder != null)
                            {
                                // Mobile patterns are chosen by the organization's town when the
                                // order has an organization, otherwise by the order's city.
                                CYVADEX_TB_PhoneMobile.PhList = ListPhoneNumberPattern.getList(EnumPhoneType.Cell, stOrder.Organization == null ? stOrder.CityId : stOrder.Organization.TownId, stOrder.CityId);
                                CYVADEX_TB_PhoneMobile.PhList.Sort(new PhonePatternComparer());
                                // Subscribed before the text is set below, so filling in the
                                // order's own phone also resolves its id.
                                CYVADEX_TB_PhoneMobile.TextChanged += new EventHandler(CYVADEX_TB_PhoneMobile_TextChanged);

                                //Если телефон заказа мобильный, он подставляется в поле, а само поле становится недоступным для редактирования
                                if (stOrder.Phone.PhoneType == EnumPhoneType.Cell)
                                {
                                    // The phone box is locked for a mobile order phone. A disabled
                                    // box alone satisfies the phone part of the OK check.
                                    CYVADEX_TB_PhoneMobile.Enabled = false;
                                    CYVADEX_TB_PhoneMobile.Text = stOrder.Phone.Number;
                                }
                            }
                        }

                        break;
                    }
                case _ET_DemandState.Confirmed:
                    {
                        cToolStrip1.Text = LocalizationStrings.CommonStrings.DEMAND_CONFIRM;

                        if (stDemand.OrderId.Length > 0)
                        {
                            cPanel_Confirm.Visible = true;
                            this.Height = this.Height + cPanel_Confirm.Height;

                            //--
                            GetOrderInfo();
                            //--
                            if (stOrder != null)
                            {
                                if (stOrder.DriverShiftId != null && stOrder.DriverShiftId.Length > 0)
                                {
                                    DriverShift stDriverShift = ListDriverShift.FindDriverShift(stOrder.DriverShiftId, 0L);

                                    if (stDriverShift != null && stDriverShift.Driver != null) comboBox_Driver.Items.Add(stDriverShift.Driver);
                                }
                                //--
                                _JSON_PCGetOrderHistory json_PCGetOrderHistory = new _JSON_PCGetOrderHistory();
                                json_PCGetOrderHistory.OrderId = stOrder.Id;
                                Global.Commander.action(json_PCGetOrderHistory, true);

                                // Reads the history that the preceding synchronous command has
                                // just loaded into the shared list.
                                listOrderHistory = _List_OrderHistory.FindAll();

                                List<string> listStaffId = new List<string>();

                                foreach (OrderHistory stOrderHistory in listOrderHistory)
                                {
                                    if (stOrderHistory == null) continue;

                                    // History rows from another organization are skipped; rows
                                    // with no organization are kept.
                                    if (stOrderHistory.OrganizationId.Length > 0
                                        && stOrderHistory.OrganizationId != stOrder.OrganizationId) continue;

                                    if (stOrderHistory.UserId.Length == 0) continue;
                                    if (listStaffId.Contains(stOrderHistory.UserId)) continue;

                                    listStaffId.Add(stOrderHistory.UserId);
                                }

                                // Dispatcher and operator ids "1" and "2" are excluded, as the
                                // history rows are.
                                if (stOrder.DispatcherId != null
                                    && stOrder.DispatcherId.Length > 0
                                    && stOrder.DispatcherId != "2"
                                    && stOrder.DispatcherId != "1" //БЕСПРИЗОРНАЯ
                                    && listStaffId.Contains(stOrder.DispatcherId) == false)
                                    listStaffId.Add(stOrder.DispatcherId);

                                if (stOrder.OperatorId != null
                                    && stOrder.OperatorId.Length > 0
                                    && stOrder.OperatorId != "2"
                                    && stOrder.OperatorId != "1" //БЕСПРИЗОРНАЯ
                                    && listStaffId.Contains(stOrder.OperatorId) == false)
                                    listStaffId.Add(stOrder.OperatorId);
                                //--
                                foreach (string sId in listStaffId)
                                {
                                    Staff stStaff = ListStaff.Get().Find(sId, true);

                                    // Staff from another organization than the order's are not
                                    // offered for a fine.
                                    if (stStaff != null && stStaff.OrganizationId == stOrder.OrganizationId)
                                        comboBox_Staff.Items.Add(stStaff);
                                }
                            }
                            //--
                            if (comboBox_Driver.Items.Count == 0) textBox_DriverFineSum.Enabled = false;

                            // A single candidate is preselected and locked; with none, the combo
                            // is also disabled.
                            if (comboBox_Driver.Items.Count <= 1) comboBox_Driver.Enabled = false;

                            if (comboBox_Driver.Items.Count == 1) comboBox_Driver.SelectedIndex = 0;

                            if (comboBox_Staff.Items.Count == 0) textBox_StaffFineSum.Enabled = false;

                            if (comboBox_Staff.Items.Count <= 1) comboBox_Staff.Enabled = false;

                            if (comboBox_Staff.Items.Count == 1) comboBox_Staff.SelectedIndex = 0;
                        }

                        break;
                    }
                default:
                    {
                        cToolStrip1.Text = "???";

                        break;
                    }
            }
            //заголовок
            cLabel cLabel_Title = new cLabel();
            cLabel_Title.Font = new Font(this.Font, FontStyle.Bold);
            cLabel_Title.BackColor = Color.Transparent;
            cLabel_Title.TextAlign = ContentAlignment.MiddleLeft;

            // Relies on stDemand being non-null, although the order-info check above allows for a
            // null value.
            cLabel_Title.Text = LocalizationStrings.CommonStrings.DEMAND + " "
                + (stDemand.PayDirection == _ET_DemandPayDirection.Outgoing ? LocalizationStrings.CommonStrings.DEMAND_PAY_DIRECTION_0 : LocalizationStrings.CommonStrings.DEMAND_PAY_DIRECTION_1)
                + " " + LocalizationStrings.CommonStrings.DEMAND_FROM + " " + stDemand.OrgSrc + " " + LocalizationStrings.CommonStrings.DEMAND_TO + " " + stDemand.OrgDst
                + " (" + LocalizationStrings.CommonStrings.DEMAND_SUM + " " + stDemand.PaySum.ToString() + ")";

            ToolStripControlHost cToolStripControlHost_Title = new ToolStripControlHost(cLabel_Title);
            cToolStripControlHost_Title.AutoSize = false;
            // The title leaves 10 pixels of the strip for other items.
            cToolStripControlHost_Title.Width = cToolStrip1.Width - 10; //остальное оставляем для прочих кнопок
            cToolStripControlHost_Title.Overflow = ToolStripItemOverflow.Never;

            // Inserted at index 0 so that the title comes before any existing strip items.
            cToolStrip1.Items.Insert(0, cToolStripControlHost_Title);
        }
        //***
        void _json_PCSetPhone_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;

            foreach (object obj in (List<object>)_obj)
            {
                if (obj == null || obj.GetType() != typeof(string)) continue;

                // Takes the first string in the reply as the new phone id and ignores the rest.
                sPhoneId = (string)obj;

                return;
            }
        }
        void _json_PCGetPhone_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;

            foreach (object obj in (List<object>)_obj)
            {
                // Unlike the set-phone callback, this one does not stop at the first match, so the
                // last Phone or PhoneNumber in the list wins.
                if (obj is Phone)
                    sPhoneId = ((Phone)obj).Id;

                if (obj is PhoneNumber)
                    sPhoneId = ((PhoneNumber)obj).PhoneId;
            }
        }
        //***
        private void CYVADEX_TB_PhoneMobile_TextChanged(object sender, EventArgs e)
        {
            try
            {
                PhoneNumberPattern stPhoneNumberPattern;
                // The mask text is converted to its database form using the source company's city.
                // A null demand or null OrgSrc passes an empty city and a null organization.
                String doCheckNumber = ListPhoneNumberPattern.convert_PatternToDB(CYVADEX_TB_PhoneMobile.Text, stDemand == null || stDemand.OrgSrc == null ? "" : stDemand.OrgSrc.CityId, stDemand == null ? null : stDemand.OrgSrc, out stPhoneNumberPattern); //для сохр. в БД

                // Only a number whose pattern is mobile is looked up or created; anything else
                // clears sPhoneId so that a nonzero bonus cannot pass the OK check.
                if (stPhoneNumberPattern != null && stPhoneNumberPattern.PhoneType == EnumPhoneType.Cell)//если текст в ТБ соотв маске мобильного телефона
                {
                    //M: Телефонный номер уже номер существует в БД
                    sPhoneId = "";
                    JsonCommandResult jsonResult;
                    int iResult = Global.Commander.action(new PCGetPhone()
                    {
                        PhoneNumber = doCheckNumber
                    }, true, _json_PCGetPhone_CallBack, out jsonResult);

                    if (iResult != 0) throw new InternalException(-(iResult), jsonResult);

                    // No existing phone was found, so the number is created. Its id then arrives
                    // through _json_PCSetPhone_CallBack.
                    if (sPhoneId.Length == 0)
                    {
                        sPhoneId = "";
                        iResult = Global.Commander.action(new PCSetPhone()
                        {
                            PhoneNumber = new PhoneNumber()
                            {
                                Number = doCheckNumber,
                            }
                        }, true, _json_PCSetPhone_CallBack, out jsonResult);

                        if (iResult != 0) throw new InternalException(-(iResult), jsonResult);
                    }
                }
                else
                    sPhoneId = "";
            }
            catch
            { }

            // Runs even when the lookup threw, because sPhoneId may have changed before the
            // exception.
            CheckButtonOK();
        }
        void GetOrderInfo()
        {
            try
            {
                PCGetOrderInfo json_PCGetOrder = new PCGetOrderInfo();
                json_PCGetOrder.OrderId = stDemand.OrderId;

                // Cleared before the call; if the command fails, the exception is swallowed and
                // stOrder stays null.
                stOrder = null;

                JsonCommandResult json_result;

                int iResult = Global.Commander.action(json_PCGetOrder, true, _json_PCFindOrder_CallBack, out json_result);

                if (iResult != 0) throw new InternalException(-(iResult), json_result);
            }
            catch { }
        }
        void _json_PCFindOrder_CallBack(object _obj)
        {
            // Reset first so that a malformed reply leaves no order, and the Init branches then
            // skip their order-dependent setup.
            stOrder = null;

            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;

            foreach (object obj in (List<object>)_obj)
            {
                if (obj == null || obj.GetType() != typeof(Order)) continue;

                stOrder = (Order)obj;

                return;
            }
        }
        //***
        public string Comments
        {
            get
            {
                return textBox_Comments.Text;
            }
        }
        public decimal? ClientBonusSum
        {
            get
            {
                if (textBox_ClientBonusSum.Text.Trim().Length == 0)
                    return null;

                decimal fSum;

                // The whole text is parsed, with the current culture's number format. Unparsable
                // text gives null, the same as empty text.
                if (decimal.TryParse(textBox_ClientBonusSum.Text, out fSum))
                {
                    return fSum;
                }
                else
                    return null;
            }
        }
        public string PhoneId//с какого номера был сделан заказ
        {
            get
            {
                return sPhoneId;
            }
        }
        //***
        public decimal? DriverFineSum
        {
            get
            {
                if (textBox_DriverFineSum.Text.Trim().Length == 0)
                    return null;

                decimal fSum;

                if (decimal.TryParse(textBox_DriverFineSum.Text, out fSum))
                    return fSum;
                else
                    return null;
            }
        }
        public string DriverId
        {
            get
            {
                // Only Staff items yield an id; otherwise an empty string is returned, and the OK
                // check then rejects a positive fine.
                if (comboBox_Driver.SelectedItem != null && comboBox_Driver.SelectedItem.GetType() == typeof(Staff))
                    return ((Staff)comboBox_Driver.SelectedItem).Id;
                else
                    return "";
            }
        }
        public decimal? StaffFineSum
        {
            get
            {
                if (textBox_StaffFineSum.Text.Trim().Length == 0)
                    return null;

                decimal fSum;

                if (decimal.TryParse(textBox_StaffFineSum.Text, out fSum))
                    return fSum;
                else
                    return null;
            }
        }
        public string StaffId
        {
            get
            {
                if (comboBox_Staff.SelectedItem != null && comboBox_Staff.SelectedItem.GetType() == typeof(Staff))
                    return ((Staff)comboBox_Staff.SelectedItem).Id;
                else
                    return "";
            }
        }
        //***
        void CheckButtonOK()
        {
            switch (etDemandState)
            {
                case _ET_DemandState.Canceled:
                    {
                        button_OK.Enabled = true; break;
                    }
                case _ET_DemandState.NotConfirmed:
                    {
                        button_OK.Enabled = true; break;
                    }
                case _ET_DemandState.Closed:
                    {
                        // OK for closing needs one of: the phone box is locked, a phone id was
                        // resolved, or no nonzero bonus was typed. A bonus typed while the close
                        // panel is shown must also not exceed PaySum. Example: PaySum 500, bonus
                        // 600 keeps OK disabled; bonus 0 with no phone enables it.
                        button_OK.Enabled = ((CYVADEX_TB_PhoneMobile.Enabled == false || sPhoneId.Length > 0 || 
                            !ClientBonusSum.HasValue || ClientBonusSum.Value == 0) && 
                                        (!(cPanel_Close.Visible && ClientBonusSum.HasValue) || stDemand.PaySum >= ClientBonusSum.Value)); break;
                    }
                case _ET_DemandState.Confirmed:
                    {
                        decimal DRIVER_FINE = DriverFineSum.HasValue ? DriverFineSum.Value : 0,
                                STAFF_FINE = StaffFineSum.HasValue ? StaffFineSum.Value : 0;

                        // Both fines together must not exceed PaySum, and any positive fine needs
                        // a chosen person. Example: PaySum 1000, driver fine 700, staff fine 400
                        // gives 1100 and keeps OK disabled. Empty or unparsable fine text counts
                        // as 0, so the text stays accepted.
                        button_OK.Enabled = (stDemand.PaySum >= DRIVER_FINE + STAFF_FINE
                            && (DRIVER_FINE == 0 || (DRIVER_FINE > 0 && DriverId.Length > 0))
                            && (STAFF_FINE == 0 || (STAFF_FINE > 0 && StaffId.Length > 0)));

                        break;
                    }
                default:
                    {
                        button_OK.Enabled = false; break;
                    }
            }
        }

        private void textBox_ClientBonusSum_TextChanged(object sender, EventArgs e)
        {
            CheckButtonOK();            
        }

        private void textBox_DriverFineSum_TextChanged(object sender, EventArgs e)
        {
            CheckButtonOK();
        }

        private void textBox_StaffFineSum_TextChanged(object sender, EventArgs e)
        {
            CheckButtonOK();
        }

        private void FormDemandAction_KeyUp(object sender, KeyEventArgs e)
        {
            // Esc closes the dialog with Cancel; KeyPreview on the form lets the key reach here
            // from any child control.
            if ((e.KeyCode & Keys.KeyCode) == Keys.Escape) DialogResult = DialogResult.Cancel;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
