using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using CYVADEX.UserControls;
using CYVADEX.CYVADEXControls;

using cyvadex.core.Enums;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Gui;
using cyvadex.core.Utils;
using cyvadex.core.Helpers;
using CYVADEX.ESTControls;

namespace CYVADEX.Forms
{
    public partial class FormOrderClose : Form
    {
        /// <summary>
        /// Working copy made in the constructor. Every read and write of order data in this form
        /// goes to this object, including the ClientTransferSum chosen on the panel and the
        /// Distance and downtimes that CalculateTripResult stores on it.
        /// </summary>
        private readonly Order _order;

        //стоимость
        private decimal _paySum;

        //стоимость для контрагента
        private decimal _paySumContractor;

        //текущее время
        private DateTime _dtNow = DateTime.MinValue;

        //таймер эффекта мигания
        private readonly Timer _timerClientUsesTransferSum = new Timer();


        /// <summary>
        /// InitializeComponent must run first because Init2 writes into the controls. An exception
        /// in Init2 is only logged, so the dialog is still built and keeps whatever values were set
        /// before the failure.
        /// </summary>
        public FormOrderClose(Order order)
        {
            InitializeComponent();
            _order = order.Clone();
            try
            {
                Init2();
            }
            catch (Exception e)
            {
                App._T_Log._MessageError("form_OrderClose::Init::<" + e.Message + ">");
            }
        }
        /// <summary>
        /// Starts true and is cleared only at the end of Init2. While it is set, _Validated still
        /// copies the controls back into the fields but skips UpdateOrderCost and the manual
        /// breakdowns, because the Init* setters assign picker values and so raise ValueChanged
        /// during setup.
        /// </summary>
        private bool _isInitProcess = true;
        /// <summary> Настройка компонентов управления.</summary>
        private void Init2()
        {
            _isInitProcess = true;
            GUISetup();
            // _dtNow has to be set before the two time getters below, since both fall back to it.
            InitCurrentTime();
            _orderStartTime = GetStartTimeOrder();
            _orderEndTime = GetFinishTimeOrder();
            _orderDownTimeDuringTheWay = _order.DownTimeDuringTheWay;
            _orderDownTime = _order.DownTime;
            // The order keeps distance in metres and the form works in kilometres. For example, a
            // DistanceClose of 12500 gives 12.5. The closing value is used only when the order was
            // already closed once, as shown by ChangeClosingOrder.
            _orderDistance = _order.ChangeFlag.IsSetFlag((long)Order.ChangeFlagEnum.ChangeClosingOrder) ? _order.DistanceClose / 1000 : _order.Distance / 1000;
            // For tariff-two-zero orders, the stored closing sums win when present. Otherwise the
            // server's PaySum belongs to the client when there is no contractor tariff, and to the
            // contractor when there is one.
            if(_order.IsTariffTwoZero)
            {
                if (_order.ChangeFlag.IsSetFlag((long)Order.ChangeFlagEnum.ChangeClosingOrder))
                {
                    _orderPaySum = _order.PaySumClose;
                    _orderPaySumContractor = _order.ContractorPaySumClose;
                }
                else
                {
                    if (String.IsNullOrEmpty(_order.IdContractorClientTariff))
                    {
                        _orderPaySum = _order.PaySum;
                    }
                    else
                    {
                        // With a contractor tariff the server sum becomes the contractor price,
                        // and the driver/client sum is recalculated from the client tariff using
                        // the start, end, distance and downtimes derived above.
                        _orderPaySumContractor = _order.PaySum;
                        var res = CalculateOrderCost(_order, _orderStartTime, _orderEndTime, _orderDistance.GetValueOrDefault(), _orderDownTime.GetValueOrDefault(), _orderDownTimeDuringTheWay.GetValueOrDefault());
                        // Item1 is null when the order has no client tariff id or get_Cost2 gave
                        // no result; the sum then starts at 0.
                        _orderPaySum = res.Item1 == null ? 0m : res.Item1.TotalCost;
                    }
                }
            }
            else
            {
                // For other tariffs a non-zero PaySumClose is taken as is. Otherwise a preview is
                // computed, and if it yields no details _orderPaySum stays null, which InitCost
                // turns into 0.
                if (_order.PaySumClose != 0)
                {
                    _orderPaySum = _order.PaySumClose;
                }
                else
                {
                    var preview = CalculateTripResult(_order, _order.TariffId, _orderStartTime, _orderEndTime, Distance, DownTime, DowntimeDuringTheWay);
                    // Takes the larger of the preview total and the order's PaySum. For example, a
                    // preview of 350 and a PaySum of 400 give 400.
                    if (preview != null && preview.TripDetails != null)
                        _orderPaySum = Math.Max(preview.TripDetails.TotalCost.GetValueOrDefault(), _order.PaySum);
                }
            }
            // Kept unchanged so that IsOrderContextChanged can tell whether the transfer sum was
            // later changed on the panel.
            _orderClientTransferSum = _order.ClientTransferSum;

            // Each Init* call assigns a property whose setter also writes the matching control, so
            // the fields and the editors start out in agreement.
            InitOrderTime();
            InitIdleTime();
            InitIdleTimeDuringTheWay();
            InitDistance();
            InitCost();
            InitClientBalance();
            InitClientTransferSum();

            // Runs after InitCost and before the two Setup*Detalization calls, because it fills
            // TripDetails and ContractorTripDetails, which those calls then render.
            InitTripleCost();

            InitOrderInfo();
            FormatPeriod();
            SetupDetalization(TripDetails);
            SetupCdontractorDetalization(ContractorTripDetails);
            // From here on, any change _Validated detects triggers a recalculation.
            _isInitProcess = false;
           
        }
        /// <summary> Время начала заказа.</summary>
        private DateTime GetStartTimeOrder()
        {
            // For an order that was already closed, the stored StartDate is reused and the current
            // time is the fallback.
            if(_order.ChangeFlag.IsSetFlag((long)Order.ChangeFlagEnum.ChangeClosingOrder))
            {
                return _order.StartDate ?? _dtNow;
            }
            else
            {
                // The start time comes from the order list and is rounded to the minute.
                // RoundDateToMinutes keeps MinValue as MinValue, so an order with no start time
                // gets _dtNow instead.
                var sT = _List_Orders.get_OrderStartTime(_order);
                sT = RoundDateToMinutes(sT);
                return sT == DateTime.MinValue ? _dtNow : sT;
            }
        }
        /// <summary> Время окончания заказа.</summary>
        private DateTime GetFinishTimeOrder()
        {
            if (_order.ChangeFlag.IsSetFlag((long)Order.ChangeFlagEnum.ChangeClosingOrder))
            {
                return _order.FinishDate ?? _dtNow;
            }
            else
            {
                // For an order that has not been closed yet, the end is the current database time,
                // which InitCurrentTime has already rounded.
                return _dtNow;
            }
        }
        
        //исходное время начала заказа
        private DateTime _orderStartTime;
        //исходное время окончания заказа, проставленной водителем
        private DateTime _orderEndTime;
        //исходное время простоя вне МКАД
        private decimal? _orderDownTimeDuringTheWay;
        //исходное время простоя заказа
        private decimal? _orderDownTime;
        //исходное расстояние, проставленное водителем
        private decimal? _orderDistance;
        //исходная стоимость заказа, посчитанная сервером
        private decimal? _orderPaySum;
        //исходная стоимость заказа для контрагента, посчитанная сервером
        private decimal? _orderPaySumContractor;

        //исходная сумма списания с счета клиента контактом клиента
        private float? _orderClientTransferSum;

        /// <summary>
        /// Current values behind the TripBegin to TotalCostContractor properties. Times are stored
        /// without the city offset, distance in kilometres and downtimes in minutes, and
        /// IsOrderContextChanged compares them against the _order* originals.
        /// </summary>
        private DateTime _tripBegin;
        private DateTime _tripEnd;
        private decimal _downTime;
        private decimal _downTimeDuringTheWay;
        private decimal _distance;
        private decimal _totalCost;
        private decimal _totalCostContractor;

        /// <summary> Настройка элементов управления.</summary>
        private void GUISetup()
        {
            // Both downtime boxes accept at most four digits. The pattern also matches an empty
            // string, so the field may be left blank, which is read as 0.
            cyvadexTB_IdleTime.RxList = new List<_ST_Regex>() { new _ST_Regex(@"^\d{0,4}$", false) };
            cyvadexTB_DownTimeDuringTheWay.RxList = new List<_ST_Regex>() { new _ST_Regex(@"^\d{0,4}$", false) };
            // The distance and price limits and patterns come from per-organization localized
            // settings.
            cyvadexTB_Distance.MaxTextLength = App.LocalizedValues.MaxDistanceLength(this._order == null ? null : this._order.Organization);
            cyvadexTB_Distance.RxList = App.LocalizedValues.DistanceRegex(this._order == null ? null : this._order.Organization);
            cyvadexTB_Price.MaxTextLength = App.LocalizedValues.MaxSumLength(this._order.Organization);
            cyvadexTB_Price.RxList = App.LocalizedValues.SumRegex(this._order.Organization);

            cyvadexTB_Distance.LostFocus += cyvadexTB_Distance_LostFocus;
            cyvadexTB_IdleTime.LostFocus += cyvadexTB_IdleTime_LostFocus;
            cyvadexTB_DownTimeDuringTheWay.LostFocus += cyvadexTB_DownTimeDuringTheWay_LostFocus;
            // ImageIndex 0 is the closed lock (the designer names image 0 "lock.png"). A locked
            // sum is drawn in PaleTurquoise and, at the end of this method, made read-only.
            cyvadexTB_Price.BackColor = buttonSumLock.ImageIndex == 0 ? Color.PaleTurquoise : SystemColors.Window;
            cyvaDex_PriceContractor.BackColor = buttonContractorSumLock.ImageIndex == 0 ? Color.PaleTurquoise : SystemColors.Window;
            
            // Tariff-two-zero orders show the breakdown group. When there is a contractor tariff,
            // a second price row and breakdown are shown for it as well.
            if(this._order.IsTariffTwoZero)
            {
                grbPreview.Visible = true;
                if (!String.IsNullOrEmpty(_order.IdContractorClientTariff))
                {
                    cyvaDex_PriceContractor.Visible = true;
                    label5.Visible = true;
                    buttonContractorSumLock.Visible = true;
                    grbContractorPreview.Visible = true;
                    // Two-row layout: the contractor row sits at y 360 above the driver row at y
                    // 386, and the contractor breakdown takes the left slot at x 295, pushing the
                    // driver breakdown right to x 442.
                    grbPreview.Location = new Point(442, 178);
                    grbContractorPreview.Location = new Point(295, 178);
                    costDriverLabel.Location = new Point(13, 389);
                    cyvadexTB_Price.Location = new Point(167, 386);
                    buttonSumLock.Location = new Point(262, 383);
                    label5.Location = new Point(13, 363);
                    cyvaDex_PriceContractor.Location = new Point(167, 360);
                    buttonContractorSumLock.Location = new Point(262, 357);
                    grbPreview.Text = "Водитель";
                    costDriverLabel.Text = "Стоимость для водителя";
                }
                else
                {
                    // Single-row layout: the driver row moves up to y 360 and its breakdown takes
                    // x 295, while the hidden contractor controls are parked at the positions the
                    // driver row would otherwise use.
                    cyvaDex_PriceContractor.Visible = false;
                    label5.Visible = false;
                    buttonContractorSumLock.Visible = false;
                    grbContractorPreview.Visible = false;
                    grbPreview.Location = new Point(295, 178);
                    grbContractorPreview.Location = new Point(442, 178);
                    label5.Location = new Point(13, 389);
                    cyvaDex_PriceContractor.Location = new Point(167, 386);
                    buttonContractorSumLock.Location = new Point(262, 383);
                    costDriverLabel.Location = new Point(13, 363);
                    cyvadexTB_Price.Location = new Point(167, 360);
                    buttonSumLock.Location = new Point(262, 357);
                    grbPreview.Text = "Детализация";
                    costDriverLabel.Text = "Стоимость";
                }
            }
            else
            {
                // Other tariffs show only the client price, with no breakdown and no contractor
                // row.
                costDriverLabel.Text = "Стоимость для клиента";
                grbPreview.Visible = false;
                cyvaDex_PriceContractor.Visible = false;
                label5.Visible = false;
                buttonContractorSumLock.Visible = false;
                grbContractorPreview.Visible = false;
            }
            // A sum can be typed only while its lock is open. The lock buttons toggle this state
            // again in their click handlers.
            cyvadexTB_Price.ReadOnly = buttonSumLock.ImageIndex == 0;
            cyvaDex_PriceContractor.ReadOnly = buttonContractorSumLock.ImageIndex == 0;
        }

        /// <summary>
        /// Losing focus in the distance or downtime boxes runs the same change check as the Leave
        /// and Validated events.
        /// </summary>
        private void cyvadexTB_DownTimeDuringTheWay_LostFocus(object sender, EventArgs e)
        {
            _Validated(this, e);
        }

        private void cyvadexTB_IdleTime_LostFocus(object sender, EventArgs e)
        {
            _Validated(this, e);
        }

        private void cyvadexTB_Distance_LostFocus(object sender, EventArgs e)
        {
            _Validated(this, e);
        }
        /// <summary>  Инициализация текущего времени.</summary>
        private void InitCurrentTime()
        {
            // Rounded to the whole minute so that it matches the minute-rounded values held by the
            // date pickers.
            _dtNow = RoundDateToMinutes(Clock.DBDateTime);
        }

        /// <summary>  Инициализация времен начала и окончания заказа.</summary>
        private void InitOrderTime()
        {
            // The setters copy the times into the pickers with the city offset applied. This
            // raises ValueChanged, but _isInitProcess keeps _Validated from recalculating.
            TripBegin = _orderStartTime;
            TripEnd = _orderEndTime;
        }

        /// <summary>  Инициализация простоя заказа.</summary>
        private void InitIdleTime()
        {
            // A missing downtime becomes 0, and the setter shows 0 as an empty box.
            DownTime = _orderDownTime.GetValueOrDefault();
        }

        /// <summary> Инициализация простоя вне МКАД.</summary>
        private void InitIdleTimeDuringTheWay()
        {
            DowntimeDuringTheWay = _orderDownTimeDuringTheWay.GetValueOrDefault();
        }

        /// <summary> Инициализация расстояния по заказу.</summary>
        private void InitDistance()
        {
            Distance = _orderDistance.GetValueOrDefault();
        }

        /// <summary> Инициализация стоимости по заказу.</summary>
        private void InitCost()
        {
            // Missing sums become 0, and the TotalCost setters then leave the price boxes empty.
            _paySum = _orderPaySum.GetValueOrDefault();
            _paySumContractor = _orderPaySumContractor.GetValueOrDefault();

            TotalCost = _paySum;
            TotalCostContractor = _paySumContractor;
        }

        /// <summary> Инициализация баланса клиента с учетом затрат по заказу.</summary>
        private void InitClientBalance()
        {
            DateTime zoneStarts = DateTime.MinValue;
            if ( _order.IsAdvance)
            {
                // For advance orders, the balance is taken from the later of TimeTo and IdleTime.
                // For other orders zoneStarts stays MinValue, which is passed on below as null.
                zoneStarts = _order.TimeTo > _order.IdleTime ? _order.TimeTo : _order.IdleTime;
            }
            Office office = null;
            // The office is looked up only when the order has an OfficeCallId; without one, an
            // empty office id is passed.
            if (_order.OfficeCallId.Length != 0)
            {
                office = ListOffice.Get().Find(_order.OfficeCallId);
            }
            decimal balance = _List_Orders.get_ClientBalanceWithOrders(_order.Phone.Id, _order.Phone.Number, (zoneStarts == DateTime.MinValue) ? (DateTime?)null : zoneStarts, _order.Id, office == null ? "" : office.Id, _order.CityId);
            // The balance is shown only for orders with a client transfer sum. Text is appended
            // rather than replaced, and with the "#.##" format a balance of 1234.5 prints as
            // "1234.5" while a balance of 0 prints nothing.
            label_ClientBalanceWithOrder.Visible = _order.ClientTransferSum != null;
            label_ClientBalanceWithOrder.Text += " " + balance.ToString("#.##", Global.Provider);
        }

        /// <summary> Инициализация панели выбора суммы с лицевого счета клиента.</summary>
        private void InitClientTransferSum()
        {
            //Если заказы оплачиваются клиентом, то проинициализировать выбор дополнительной суммы за заказ
            if (_order.ClientTransferSum != null)
            {
                //мигание заметнее
                _timerClientUsesTransferSum.Interval = 500;
                // Ticks every 500 ms for the life of the form. Once a choice is made, the tick
                // handler stops changing colours but the timer keeps running.
                _timerClientUsesTransferSum.Tick += new EventHandler(timerClientUsesTransferSum_Tick);
                _timerClientUsesTransferSum.Start();

                button_zero.Text = "0";
                button_zero.Visible = true;
                button_zero.Click += button_Click;
                // The cast drops the fraction, so a transfer sum of 150.7 gives a button reading
                // "150". button_Click later stores that integer back into the order.
                button_sum.Text = ((int)_order.ClientTransferSum.Value).ToString("#.##", Global.Provider);
                button_sum.Visible = true;
                button_sum.Click += button_Click;
                // A zero sum leaves nothing to choose. The buttons and box are hidden and
                // button_zero is marked ForestGreen, which counts as a choice already made for
                // bYes_Click and the key handlers.
                if (((int)_order.ClientTransferSum.Value) == 0)
                {
                    button_zero.Visible = false;
                    button_zero.ForeColor = Color.ForestGreen;
                    button_sum.Visible = false;

                    textBox_ClientTransferSum.Visible = false;
                }
                else
                {
                    // Both buttons red means no choice yet. The timer then blinks them, and
                    // bYes_Click sends focus back to the box until one is picked.
                    button_zero.ForeColor = Color.Red;
                    button_sum.ForeColor = Color.Red;

                    textBox_ClientTransferSum.Visible = true;
                }

                //Пользовательские события.
                textBox_ClientTransferSum.KeyDown += textBox_ClientTransferSum_KeyDown;
                // The keyboard and highlight handlers for the transfer box are attached only here,
                // so they exist only for orders with a transfer sum.
                textBox_ClientTransferSum.Enter += textBox_ClientTransferSum_Enter;
                textBox_ClientTransferSum.Leave += textBox_ClientTransferSum_Leave;
            }
            else
            {
                // Without a transfer sum the whole panel is hidden and the button colours stay as
                // set in the designer.
                textBox_ClientTransferSum.Visible = false;
                button_zero.Visible = false;
                button_sum.Visible = false;
            }

        }

        private void InitTripleCost()
        {
            // Breakdowns exist only for tariff-two-zero orders. For other tariffs both stay null
            // and nothing is rendered.
            if(!this._order.IsTariffTwoZero)
                return;

            if (_order.ChangeFlag.IsSetFlag((long)Order.ChangeFlagEnum.ChangeClosingOrder))
            {
                // For an order closed before, the stored closing breakdowns are reused. Either one
                // is null when the calculation result is missing.
                TripDetails = _order.TripCostCalculationResult?.TripDetailsClose;
                ContractorTripDetails = _order.TripCostCalculationResult?.ContractorTripDetailsClose;
                
            }
            else
            {
                
                
                // When the server already sent a breakdown, its owner depends on the tariffs: with
                // a contractor tariff it is the contractor's, otherwise it is the client's.
                if (_order.TripCostCalculationResult != null && _order.TripCostCalculationResult.TripDetails != null)
                {
                    if (!String.IsNullOrEmpty(_order.IdContractorClientTariff))
                    {
                        // The server breakdown moves to the contractor, and the client breakdown
                        // is computed locally from the client tariff.
                        TripDetails = null;
                        ContractorTripDetails = _order.TripCostCalculationResult.TripDetails;
                        var res4 =
                            CalculateOrderCost(_order, _orderStartTime, _orderEndTime, _orderDistance.GetValueOrDefault(),
                                _orderDownTime.GetValueOrDefault(), _orderDownTimeDuringTheWay.GetValueOrDefault());
                        TripDetails = res4.Item1;
                    }
                    else
                    {
                        TripDetails = _order.TripCostCalculationResult.TripDetails;
                        ContractorTripDetails = null;
                    }
                }
                else
                {
                    // With no server breakdown, both sides are computed locally; either side may
                    // still end up null.
                    var res3 = CalculateOrderCost(_order, _orderStartTime, _orderEndTime,
                        _orderDistance.GetValueOrDefault(), _orderDownTime.GetValueOrDefault(),
                        _orderDownTimeDuringTheWay.GetValueOrDefault());
                    TripDetails = res3.Item1;
                    ContractorTripDetails = res3.Item2;
                }
            }
            //применение скидки от клиента для форма закрытия
            if (_order.ClientTransferSum != null)   
            {
                // A transfer sum above 0.001 is shown in the client breakdown as a "discount"
                // entry carrying that sum.
                if (_order.ClientTransferSum > 0.001 && TripDetails != null && TripDetails.TripDetailArray != null)
                {
                    TripDetail discount = null;
                    foreach (var tripDetail in TripDetails.TripDetailArray)
                    {
                        if (tripDetail.Code.Equals("discount"))
                        {
                            discount = tripDetail;
                            break;
                        }
                    }
                    // The entry is appended only when none is present, so a breakdown that already
                    // has a discount keeps its own value. The array is replaced by a copy with one
                    // more element.
                    if (discount == null)
                    {
                        var detailsList = TripDetails.TripDetailArray != null
                            ? new List<TripDetail>(TripDetails.TripDetailArray)
                            : new List<TripDetail>();
                       
                        detailsList.Add(new TripDetail((decimal)_order.ClientTransferSum.Value, null, "discount"));
                        TripDetails.TripDetailArray = detailsList.ToArray();
                    }
                }
            }
        }


        /// <summary> Инициализация информации по заказу.</summary>
        private void InitOrderInfo()
        {
            // Phone and addresses are formatted for the current office's settlement, not for the
            // order's own office.
            lPhone.Text = _order.PhoneClient.NumberFrendly;
            lFrom.Text = _order.AddressFrom.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);
            lTo.Text = _order.AddressTo.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);
            label_Office.Text = "";
            label_Callsign.Text = "";
            lAutoInfo.Text = "";

            // Office, callsign and car data are filled only for orders that have a driver
            // (arrived, executing or closed). For every other status the labels stay empty.
            switch (_order.Status)
            {
                case EnumOrderStatus.DriverArrive:
                case EnumOrderStatus.Execute:
                case EnumOrderStatus.Close:
                    try
                    {
                        // An empty OfficeId gives an empty label. A non-empty id is resolved
                        // through the office list.
                        label_Office.Text = _order.OfficeId.Length == 0 ? "" : ListOffice.Get().Find(_order.OfficeId).ShortName;
                        label_Callsign.Text = _order.CallsignName;
                        if (_order.DriverShiftId.Length > 0)
                        {
                            DriverShift driverShift = ListDriverShift.Get().Find(_order.DriverShiftId);
                            // Each failed lookup leaves the switch through break, so the car
                            // label, tooltips and status image stay as set above. The _stCar.Id
                            // check also rejects a result whose id differs from the requested one.
                            if (driverShift == null || driverShift.CarId.Length == 0) break;
                            Car _stCar = ListCar.Get().Find(driverShift.CarId);
                            if (_stCar == null || _stCar.Id != driverShift.CarId) break;
                            Staff stDriver = ListStaff.Get().Find(driverShift.DriverId);
                            if (stDriver == null || stDriver.Id != driverShift.DriverId) break;
                            toolTip1.SetToolTip(label_Callsign, stDriver.prpFullName);
                            // The car tooltip starts with the board number only when FleetNumber
                            // is set, followed by the registration number.
                            toolTip1.SetToolTip(lAutoInfo, (String.IsNullOrEmpty(_stCar.FleetNumber) ? "" : LocalizationStrings.CommonStrings.BOARD_NUMBER + ": №" + _stCar.FleetNumber + " ") + LocalizationStrings.CommonStrings.CAR_REGNUM + ": " + _stCar.RegnumFrendly);
                            lAutoInfo.Text = (_stCar.Model == null ? "" : _stCar.Model.ShortName) + " " + _stCar.CarColorShortName + " № " + _stCar.RegnumSimple;
                            // The driver is looked up again here, and the icon reflects that
                            // driver's order state.
                            SetDriverStatusImage(ListStaff.Get().Find(driverShift.DriverId));
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception while resolving the driver data is logged; the labels keep
                        // whatever was set before the failure.
                        App._T_Log._SetLastAction(EnumLogType.Error, "form_OrderClose::Init::" + e.Message);
                    }
                    break;
                // These statuses leave office, callsign and car empty.
                case EnumOrderStatus.Cancel:
                case EnumOrderStatus.SoldCancel:
                    break;
                case EnumOrderStatus.Waiting:
                case EnumOrderStatus.Accepted:
                    break;
            }
        }
        //----------------------------------------------------------------
        private void SetupDetalization(TripDetails details)
        {
            // A null breakdown leaves the box exactly as it was; it is not cleared.
            if (details == null)
            {
                return;
            }
            WriteDetalization(detalizationRichBox, details);
        }

        private void WriteDetalization(RichTextBox detalizationBox, TripDetails detalization)
        {
            // An additional service with exactly one unit is printed without a multiplier.
            var pf = 1;
            // Determine order currency
            OrganizationCurrency currency = ListOrganizationCurrency.Find(_order.OrganizationId);
            String priceCurrency = "";
            if (currency != null && currency.CurrencyShortName != null)
            {
                priceCurrency = currency.CurrencyShortName;
            }
            // Всплывающая подсказка со стоимостью заказа TripDetails

            IList<ListViewItem> listView = new List<ListViewItem>();
            //40114 
            if (detalization.DispatcherSpecified)
            {
                if (detalization.DispatcherSpecifiedSum > 0)
                {
                    string str1 = string.Format("•Изменено диспетчером:");
                    listView.Add(new ListViewItem(str1));
                    string str2 = string.Format("{0} {1}", detalization.DispatcherSpecifiedSum.GetValueOrDefault(),priceCurrency);
                    listView.Add(new ListViewItem(str2));
                }
                else
                {
                    string str3 = string.Format("•Изменено диспетчером");
                    listView.Add(new ListViewItem(str3));
                }
            }
            if (detalization.DriverSpecified)
            {
                if (detalization.DriverSpecifiedSum > 0)
                {
                    string str1 = string.Format("•Изменено водителем:");
                    listView.Add(new ListViewItem(str1));
                    string str2 = string.Format("{0} {1}", detalization.DriverSpecifiedSum.GetValueOrDefault(), priceCurrency);
                    listView.Add(new ListViewItem(str2));
                }
                else
                {
                    string str5 = string.Format("•Изменено водителем");
                    listView.Add(new ListViewItem(str5));
                }
            }
            // Each positive component adds a heading line and a value line. For example, PrepaySum
            // 200 with 5 prepaid km and 10 prepaid minutes adds "•Минималка:" and "200 <currency>
            // (5 км и 10 мин)".
            if (detalization.PrepaySum > 0)
            {
                string str1 = string.Format("•Минималка:");
                listView.Add(new ListViewItem(str1));
                string str2 = string.Format("{0} {3} ({1} км и {2} мин)", detalization.PrepaySum,
                    detalization.PrepaidDistanceUnits, detalization.PrepaidTimeUnits, priceCurrency);
                listView.Add(new ListViewItem(str2));
            }
            if (detalization.DistanceSum > 0)
            {
                string str1 = string.Format("•За расстояние:");
                listView.Add(new ListViewItem(str1));
                string str2 = string.Format("{0} {2} ({1} км)", detalization.DistanceSum, detalization.DistanceUnits, priceCurrency);
                listView.Add(new ListViewItem(str2));
            }
            if (detalization.TimeSum > 0)
            {
                string str1 = string.Format("•За время:");
                listView.Add(new ListViewItem(str1));
                string str2 = string.Format("{0} {2} ({1} мин)", detalization.TimeSum, detalization.TimeUnits, priceCurrency);
                listView.Add(new ListViewItem(str2));
            }
            if (detalization.DowntimeSum > 0)
            {
                string str1 = string.Format("•За простой:");
                listView.Add(new ListViewItem(str1));
                string str2 = string.Format("{0} {2} ({1} мин)", detalization.DowntimeSum, detalization.DowntimeUnits, priceCurrency);
                listView.Add(new ListViewItem(str2));
            }
            if (detalization.DiscountSum > 0)
            {
                string str1 = string.Format("•Скидка:");
                listView.Add(new ListViewItem(str1));
                string str2 = string.Format("{0} {1}", detalization.DiscountSum.GetValueOrDefault(), priceCurrency);
                listView.Add(new ListViewItem(str2));
            }
            // Collects the sum of all additional service lines so they can be included in the
            // displayed total.
            decimal addItems = 0;
            if (detalization.AdditionalTripDetails != null && detalization.AdditionalTripDetails.Length > 0)
            {
                string str1 = string.Format("•Дополнительные услуги:");
                listView.Add(new ListViewItem(str1));
                foreach (var t in detalization.AdditionalTripDetails)
                {
                    // A whole-number sum is printed without decimals. For example, a service with
                    // 3 units and a sum of 150.00 prints "<name> x3 150 <currency>", and one with
                    // 1 unit prints "<name>  150 <currency>".
                    string str2 = string.Format("{0} {1} {2} {3}",
                        ListAdditionalService.Get().Find(t.Code).ServiceName,
                        t.Units != pf ? string.Format("x{0}", ((int) t.Units.Value).ToString()) : "",
                        (t.Sum == (int) t.Sum) ? (int) t.Sum : t.Sum, priceCurrency);

                    listView.Add(new ListViewItem(str2));
                    addItems += t.Sum.GetValueOrDefault();
                }
            }
            // The total is the sum of the listed parts. The discount line and the manual override
            // lines are not part of it.
            decimal total = detalization.PrepaySum + detalization.DistanceSum + detalization.TimeSum +
                            detalization.DowntimeSum + addItems;
            decimal i = detalization.TotalCost.GetValueOrDefault();

            //если есть скидка вычитаем ее из  i
            if (_order.ClientTransferSum != null)
            {
                //скидка?
                if (_order.ClientTransferSum.GetValueOrDefault() > 0.00001)
                {
                    i -= (decimal)_order.ClientTransferSum.GetValueOrDefault();
                    i = i > 0 ? i : 0;
                }
            }

            // When the parts add up to almost nothing, for instance for a breakdown that holds
            // only a "dispatcher-specified" entry, the breakdown's own TotalCost is shown as the
            // total.
            if (total < (decimal)detalization.Epsilon)
                total = detalization.TotalCost.GetValueOrDefault();
            string str11 = string.Format("•Общая стоимость: {0} {1}", total, priceCurrency);
            listView.Add(new ListViewItem(str11));
            // An extra line appears when the tariff total differs from the sum of the parts. For
            // example, parts of 400.4 and a TotalCost of 400 add "•После округления 400".
            if (detalization.TotalCost != null && detalization.TotalCost != 0 && detalization.TotalCost != total)
            {
                string str22 = string.Format("•После округления {0:#.##} {1} \r\n", detalization.TotalCost, priceCurrency);
                listView.Add(new ListViewItem(str22));
            }
            // Rebuilds the box from scratch: each collected line is appended, followed by a
            // newline.
            detalizationBox.Clear();
            foreach (ListViewItem item in listView)
            {
                detalizationBox.Text += item.Text;
                detalizationBox.Text += "\n";
            }
        }

        /// <summary>
        /// Same as SetupDetalization, but for the contractor breakdown box; a null breakdown leaves
        /// the box unchanged.
        /// </summary>
        private void SetupCdontractorDetalization(TripDetails details)
        {
            if (details == null)
            {
                return;
            }
            WriteDetalization(detalizationContractorRichBox, details);
        }
        //-------------------------------------------------------------
        // Всплывающая подсказка со стоимостью заказа
        private Tuple<TripDetails, TripDetails> CalculateOrderCost(Order order, DateTime orderTimeStart, DateTime orderTimeEnd, decimal _distance, decimal _downtime, decimal _downtimeaway)
        {
            
            // Returns the client-tariff breakdown as Item1 and the contractor-tariff breakdown as
            // Item2. Each is null when its tariff id is empty or get_Cost2 gives no result.
            TripCostCalculationResult PreviewResultDriver = null;
            // The tariff ids are read from the _order field, while the order parameter is what
            // gets priced. Inside this method, _distance, _downtime and _downtimeaway refer to the
            // parameters, which hide the fields of the same name.
            if (!String.IsNullOrEmpty(_order.IdClientTariff))
            {
                ListContractorTariff.get_Cost2(order, orderTimeStart, orderTimeEnd, _distance, _downtime, _downtimeaway, out PreviewResultDriver, _order.IdClientTariff);
            }

            TripCostCalculationResult PreviewResultContractor = null;
            if (!String.IsNullOrEmpty(_order.IdContractorClientTariff)){
                ListContractorTariff.get_Cost2(order, orderTimeStart, orderTimeEnd, _distance, _downtime, _downtimeaway, out PreviewResultContractor, _order.IdContractorClientTariff);
            }
            
            return new Tuple<TripDetails, TripDetails>(PreviewResultDriver?.TripDetails, PreviewResultContractor?.TripDetails);
        }

        /// <summary>
        /// Recalculates the sums from the current times, distance and downtimes. The flags let a
        /// caller refresh only one side, so a sum whose lock is open is not overwritten.
        /// </summary>
        private void UpdateOrderCost(bool requestForDriver = true, bool requestForContractor = true)
        {
            if (_order.IsTariffTwoZero)
            {
                var costDriverContractor = CalculateOrderCost(_order, TripBegin, TripEnd, Distance, DownTime,
                    DowntimeDuringTheWay);
               // The client side is replaced only when the tariff gave a result. Otherwise the
               // previous TotalCost and breakdown are kept.
               if(costDriverContractor.Item1 != null && requestForDriver)
                {
                    TripDetails = costDriverContractor.Item1;
                    TotalCost = costDriverContractor.Item1.TotalCost.GetValueOrDefault();
                    // When any input differs from the values the form opened with, a
                    // "dispatcher-specified" entry is appended. It carries TotalCost only while
                    // the lock is open and has a null sum while the lock is closed.
                    if (TripDetails != null && IsOrderContextChanged())
                    {
                        var detailsList = TripDetails.TripDetailArray != null
                            ? new List<TripDetail>(TripDetails.TripDetailArray)
                            : new List<TripDetail>();
                        detailsList.Add(buttonSumLock.ImageIndex != 0 ? new TripDetail(TotalCost, null, "dispatcher-specified") : new TripDetail(null, null, "dispatcher-specified"));

                        if (_order.ClientTransferSum != null)   //40341
                        {
                            if (_order.ClientTransferSum > 0.00001)
                            {
                                detailsList.Add(new TripDetail((decimal)_order.ClientTransferSum, null, "discount"));
                            }
                        }

                        TripDetails.TripDetailArray = detailsList.ToArray();
                    }
                    SetupDetalization(TripDetails);
                }
                
                // The contractor side follows the same rules, using the contractor lock and the
                // contractor price box.
                if(costDriverContractor.Item2 != null && requestForContractor)
                {
                    ContractorTripDetails = costDriverContractor.Item2;
                    TotalCostContractor = costDriverContractor.Item2.TotalCost.GetValueOrDefault();
                    if (ContractorTripDetails != null && IsOrderContextChanged())
                    {
                        var detailsList = ContractorTripDetails.TripDetailArray != null
                            ? new List<TripDetail>(ContractorTripDetails.TripDetailArray)
                            : new List<TripDetail>();
                        
                        detailsList.Add(buttonContractorSumLock.ImageIndex != 0
                            ? new TripDetail(TotalCostContractor, null, "dispatcher-specified")
                            : new TripDetail(null, null, "dispatcher-specified"));
                        if (_order.ClientTransferSum != null) //40341
                        {
                            if (_order.ClientTransferSum > 0.00001)
                            {
                                detailsList.Add(new TripDetail((decimal)_order.ClientTransferSum, null, "discount"));
                            }
                        }

                        ContractorTripDetails.TripDetailArray = detailsList.ToArray();
                    }
                    SetupCdontractorDetalization(ContractorTripDetails);
                }
            }
            else
            {
                // For other tariffs only the price box is updated; no breakdown is kept or shown.
                var preview = CalculateTripResult(_order, _order.TariffId, TripBegin, TripEnd, Distance, DownTime,
                    DowntimeDuringTheWay);
                if (preview?.TripDetails != null && requestForDriver)
                {
                    TotalCost = preview.TripDetails.TotalCost.GetValueOrDefault();
                }
            }
        }


        /// <summary> Округление даты в соответствии с форматом [dd.mm.YYYY HH:MM:SS]</summary>
        public static DateTime RoundDateToMinutes(DateTime date)
        {
            // Rounds to the nearest whole minute, with halves rounded up. For example, 12:00:30
            // becomes 12:01 and 12:00:29.9 becomes 12:00. The new DateTime is built from ticks
            // alone, so its Kind is Unspecified.
            TimeSpan ts = new TimeSpan(date.Ticks);
            return new DateTime(TimeSpan.FromMinutes(Math.Round(ts.TotalMinutes, MidpointRounding.AwayFromZero)).Ticks);
        }
        /// <summary> Учет смещения по таймзоне</summary>
        public static DateTime ApplyTimeZoneOffset(DateTime original, City offsetCity)
        {
            // Adds the city's offset in hours. For example, 09:00 with an offset of 3 is shown as
            // 12:00, and TimeUpdate subtracts the offset again when reading the pickers. A null
            // city leaves the time unchanged.
            return offsetCity == null ? original : original.AddHours((double)offsetCity.TimeZoneOffset);
        }

        /// <summary> Обработчик события взятия фокуса клиентом списания.</summary>
        private void textBox_ClientTransferSum_Enter(object sender, EventArgs e)
        {
            // Убираем выделение текста
            textBox_ClientTransferSum.Select(0, 0);
            // Red background while focused, as long as the box has focus; Leave restores the
            // normal colour.
            textBox_ClientTransferSum.BackColor = Color.Red;
            Control_Enter(sender, e);
        }

        /// <summary> Обработчик события потери фокуса клиентом списания.</summary>
        private void textBox_ClientTransferSum_Leave(object sender, EventArgs e)
        {
            textBox_ClientTransferSum.BackColor = SystemColors.Control;
            Control_Leave(sender, e);
        }

        /// <summary> Обработчик события таймера мигания кнопок выбора клиентом списания с ДС клиента.</summary>
        private void timerClientUsesTransferSum_Tick(object sender, EventArgs e)
        {
            //Есть выбор суммы ДС для списания клиентом
            if (button_zero.ForeColor != Color.ForestGreen &&
                button_sum.ForeColor != Color.ForestGreen)
            {
                // Alternates each button between Red and Pink on every tick. Once either button is
                // ForestGreen, a choice has been made and nothing changes any more.
                if (button_zero.ForeColor == Color.Red)
                {
                    button_zero.ForeColor = Color.Pink;
                }
                else if (button_zero.ForeColor == Color.Pink)
                {
                    button_zero.ForeColor = Color.Red;
                }

                if (button_sum.ForeColor == Color.Red)
                {
                    button_sum.ForeColor = Color.Pink;
                    // This return is needed: without it, the next check would see Pink and switch
                    // the button straight back to Red within the same tick.
                    return;
                }
                if (button_sum.ForeColor == Color.Pink)
                {
                    button_sum.ForeColor = Color.Red;
                }
            }
        }

        /// <summary> Обработчик события клавишы в поле "списания с ДС".</summary>
        private void textBox_ClientTransferSum_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                //игнорить эффект подсказки до первого выбора суммы только при нажатии [Enter]
                case Keys.Return:
                    // Enter does nothing in the box until a sum has been chosen, so focus cannot
                    // move on without a choice. The form-level Enter handler checks the same
                    // condition.
                    if (button_zero.ForeColor != Color.ForestGreen && button_sum.ForeColor != Color.ForestGreen)
                    {
                        //предотвращает звук ошибки 
                        e.SuppressKeyPress = true;
                        return;
                    }
                    break;
                //с помощью клавишы [->] или [<-] будет переход выбора значений
                case Keys.Left:
                // Left and Right alternate the choice. With both buttons red, the first press
                // picks 0; the next finds zero green and picks the sum; the one after finds zero
                // gray and picks 0 again. Both keys act alike.
                case Keys.Right:
                    //предотвращает звук ошибки 
                    e.SuppressKeyPress = true;
                    if (button_zero.ForeColor != Color.ForestGreen)
                    {
                        button_Click(button_zero, EventArgs.Empty);
                        Control_Enter(button_zero, EventArgs.Empty);
                    }
                    else if (button_sum.ForeColor != Color.ForestGreen && button_sum.Visible)
                    {
                        button_Click(button_sum, EventArgs.Empty);
                        Control_Enter(button_sum, EventArgs.Empty);
                    }
                    break;
            }
        }

        /// <summary> Обработчик события выбора суммы ДС для списания клиентом.</summary>
        private void button_Click(object sender, EventArgs e)
        {
            // Only an object whose type is exactly Button is accepted. Calls from the key handler
            // pass the buttons themselves, so they qualify.
            if (
                sender == null ||
                sender.GetType() != typeof(Button)) return;
            //
            Button button = (Button)sender;

            //если было выбрано значение отличное от суммы что была установлена по звонку контактером
            if (button.Text != _order.ClientTransferSum.ToString() ||
                button.ForeColor != Color.ForestGreen)//Он ли только что нажат
            {
                // The sum is applied unless this button is already the green one with the same
                // text. For example, an original sum of 150.5 becomes 150 here, which
                // IsOrderContextChanged then counts as a change.
                _order.ClientTransferSum = Convert.ToInt32(button.Text);
                //если уже есть детелизация - покажем детализацию со скидкой в любом случае
                if (TripDetails != null)
                {
                    // Sets the chosen sum as Discount on the existing client breakdown.
                    TripDetails.Discount = (decimal) _order.ClientTransferSum.Value;
                }
                //панель проинициализирована
                // -выбрано суммы списания 
                if ((int)_order.ClientTransferSum.Value == 0)
                {
                    //выбирается 0
                    button_zero.ForeColor = Color.ForestGreen;
                    button_sum.ForeColor = Color.DarkGray;
                }
                else
                {
                    //выбирается некоторая сумма из звонка
                    button_zero.ForeColor = Color.DarkGray;
                    button_sum.ForeColor = Color.ForestGreen;
                }

                // Focus returns to the transfer box so that the arrow and Enter keys keep working
                // on the panel.
                textBox_ClientTransferSum.Focus();
            }
            
            // Runs after every click, even a repeated one, so the discount entry and the breakdown
            // text always match the current sum.
            UpdateTripDetails(TripDetails, _order.ClientTransferSum);
            SetupDetalization(TripDetails);
        }

        private void UpdateTripDetails(TripDetails tripDetails, float? discount)
        {
            if (tripDetails == null)
            {
                return;
            }
            // Only the null check uses the tripDetails argument. The entries are read from and
            // written back to the TripDetails property, which is the same object at the one call
            // site.
            var detailsList = TripDetails.TripDetailArray != null ? new List<TripDetail>(TripDetails.TripDetailArray) : new List<TripDetail>();
            TripDetail _discount = detailsList.Find(x => "discount".Equals(x.Code));
            // A sum above 0.001 adds a "discount" entry or updates the existing one; 0 or null
            // removes it.
            if (discount > 0.001)
            {
                if (_discount == null)
                {
                    detailsList.Add(new TripDetail((decimal)discount, null, "discount"));
                }
                else
                {
                    _discount.Sum = (decimal)discount;
                }
            }
            else
            {
                if (_discount != null)
                {
                    detailsList.Remove(_discount);
                }
            }

            TripDetails.TripDetailArray = detailsList.ToArray();
        }

        #region Автомобиль водителя

        /// <summary> Задание иконки на основе переданных данных о водителе.</summary>
        /// <param name="_stDriver">Водитель, информацию о котором нужно отобразить.</param>
        private void SetDriverStatusImage(Staff _stDriver)
        {
            // The order-state cell is tried first. A 1×1 image in that cell makes the method use
            // the driver's general state cell instead. A cell with no image clears the picture,
            // but its tooltip is still applied.
            Cell cell = _stDriver.getCell_OrderState();
            if (cell.Image != null)
            {
                if (cell.Image.Height == 1 && cell.Image.Width == 1)
                {
                    cell = _stDriver.getCell_State();
                }
                pB_DriverStatus.Image = cell.Image.Image;
            }
            else
            {
                pB_DriverStatus.Image = null;
            }
            toolTip1.SetToolTip(pB_DriverStatus, cell.sToolTip);
            pB_DriverStatus.Invalidate();
        }
        #endregion

        /// <summary> Обработчик события нажатия клавиш на клавиатуре.</summary>
        private void form_OrderClose_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // KeyPreview lets the form see keys before the focused control. Down moves to the
                // next control, and Shift reverses the direction.
                case Keys.Down:
                    e.Handled = true;
                    ((Form)sender).SelectNextControl(ActiveControl, !e.Shift, true, false, true);
                    break;
                // Up moves to the previous control; with Shift it moves forward instead.
                case Keys.Up:
                    e.Handled = true;
                    ((Form)sender).SelectNextControl(ActiveControl, e.Shift, true, false, true);
                    break;
                // Enter is swallowed and works as a "next field" key, except while the transfer
                // box is waiting for a choice.
                case Keys.Enter:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    //не перескакиваем дальше т.к. ввод не завершен на элементе
                    if(ActiveControl == textBox_ClientTransferSum &&
                       button_zero.ForeColor != Color.ForestGreen &&
                       button_sum.ForeColor != Color.ForestGreen) break;
                    // From an empty distance box on an order without a transfer sum, or from
                    // either transfer button, focus jumps straight to the confirm button.
                    if ((ActiveControl == cyvadexTB_Distance && cyvadexTB_Distance.Text == "" && !_order.ClientTransferSum.HasValue) ||
                        ActiveControl == button_sum || ActiveControl == button_zero)
                    {
                        bYes.Focus();
                    }
                    else
                    {
                        SelectNextControl(ActiveControl, !e.Shift, true, true, true);
                    }
                    // The comment box is skipped when both trip times are still MinValue.
                    if (ActiveControl == cyvadexTB_StartFinishInfo && DateTime.MinValue == TripBegin && DateTime.MinValue == TripEnd)
                    {
                        SelectNextControl(ActiveControl, !e.Shift, true, true, true);
                    }
                    // Reaching the confirm button by Enter also runs its checks, which may close
                    // the dialog with Yes.
                    if (ActiveControl == bYes)
                    {
                        bYes_Click(sender, EventArgs.Empty);
                    }
                    break;

                case Keys.Escape:
                    // Escape sets DialogResult to Cancel, which closes the modal dialog without
                    // running bYes_Click.
                    DialogResult = DialogResult.Cancel;
                    break;

                // F1 and F2 jump to the start and end pickers; F3 and F4 are swallowed without any
                // action.
                case Keys.F1: cyvadexDP_DateBegin.Focus(); break;
                case Keys.F2: cyvadexDP_DateEnd.Focus(); break;
                case Keys.F3:
                case Keys.F4: break;
            }
        }

        /// <summary>
        /// Every editor wired to Leave removes the focus frame and then re-checks all fields.
        /// </summary>
        private void Control_Leave(object sender, EventArgs e)
        {
            App._T_BorderPanel.setBorderPanel(null);
            _Validated(this, e);
        }

        /// <summary>
        /// Moves the focus frame to the control entered. Text boxes of type EST_TextBox also get
        /// their text fully selected, so typing replaces it.
        /// </summary>
        private void Control_Enter(object sender, EventArgs e)
        {
            App._T_BorderPanel.setBorderPanel(sender);
            if (sender is EST_TextBox)
            {
                ((EST_TextBox)sender).SelectAll();
            }
        }

        internal enum EnumControl
        {
            TimeBegin,
            TimeEnd,
            IdleTime,
            DownTimeDuringTheWay,
            DriverEndShift,
            Distance,
            Price,
            // -выбор суммы для списания с ДС клиента.
            ClientTransferSum
        }

        private void form_OrderClose_Shown(object sender, EventArgs e)
        {
            // The first field to get focus depends on the contractor tariff's cost type: distance
            // for distance and mixed tariffs, and for default tariffs distance on cashless orders
            // and the price on all others. Other types keep the default focus.
            switch (_order.Tariff.Contractor.TariffCostType)
            {
                case EnumTariffCostType.Distance:
                    cyvadexTB_Distance.Focus();
                    cyvadexTB_Distance.SelectAll();
                    break;
                case EnumTariffCostType.Mixed:
                    cyvadexTB_Distance.Focus();
                    cyvadexTB_Distance.SelectAll();
                    break;
                case EnumTariffCostType.Default:
                    if (_order.IsCashless)
                    {
                        cyvadexTB_Distance.Focus();
                        cyvadexTB_Distance.SelectAll();
                    }
                    else
                    {
                        cyvadexTB_Price.Focus();
                        cyvadexTB_Price.SelectAll();
                    }
                    break;
            }
        }



        /// <summary>
        /// Runs the closing checks in order; each failed check highlights a field, focuses it and
        /// returns, leaving the dialog open.
        /// </summary>
        private void bYes_Click(object sender, EventArgs e)
        {
            //сошлемся на подтвержденное значение
            if (_order.ClientTransferSum != null &&
                button_zero.ForeColor != Color.ForestGreen &&
                button_sum.ForeColor != Color.ForestGreen)
            {
                // While an order with a transfer sum has no choice made yet, focus goes back to
                // the panel.
                textBox_ClientTransferSum.Focus();
                return;
            }

            //Обновление связной графы ExecuteOfficeId
            if(_order.OfficeCall != null)
            {
                // Reloads the office-call data held by the office list and by the order before the
                // checks.
                ListMainOffice.Refresh(_order.OfficeCall.Id);
                _order.OfficeCall.Refresh();
            }


            //поля введены
            if (((int)_order.OrderFlag & ((int)EnumOrderFlag.MandatoryDistance)) == (int)EnumOrderFlag.MandatoryDistance &&
                Distance == 0)
            {
                // Reached when the order carries the MandatoryDistance flag and Distance is still
                // 0.
                cyvadexTB_Distance.BackColor = Color.Yellow;
                cyvadexTB_Distance.Focus();
                return;
            }
            if ((((int)_order.OrderFlag & ((int)EnumOrderFlag.MandatorySum)) == ((int)EnumOrderFlag.MandatorySum) || _order.IsInterCity) &&
                    !get_Price().HasValue)
            {
                // A price is required when the order has the MandatorySum flag or is intercity.
                // get_Price can return null even when the box holds text, in which case this check
                // also fails.
                cyvadexTB_Price.BackColor = Color.Yellow;
                cyvadexTB_Price.Focus();
                return;
            }

            //---
            try
            {
                // The upper limits are checked only when config 1151 is enabled or the order is a
                // trade order. Each limit is read for the current organization, takes the first
                // match, and applies only when it parses to a positive number.
                if (ListOrgConfParam.IsEnableConfig("1151") || _order.IsTradeOrder)
                {
                    OrgConfParam conf1148 = ListOrgConfParam.Get()
                        .GetByConfig(null, "1148", Global.CurrentOrganizationId)
                        .FirstOrDefault();
                    OrgConfParam conf1149 = ListOrgConfParam.Get()
                        .GetByConfig(null, "1149", Global.CurrentOrganizationId)
                        .FirstOrDefault();
                    OrgConfParam conf1150 = ListOrgConfParam.Get()
                        .GetByConfig(null, "1150", Global.CurrentOrganizationId)
                        .FirstOrDefault();


                    // Dots are replaced with commas before parsing with the current culture, so a
                    // value such as "500.5" parses correctly where the decimal separator is a
                    // comma.
                    decimal maxPrice;
                    if (conf1150 != null &&
                        decimal.TryParse(conf1150.ConfigValue.Replace(".", ","), out maxPrice)
                        && maxPrice > 0)
                    {
                        //нет стоимости -выводим информацию о стоимости
                        if (get_Price() == null || get_Price() > maxPrice &&
                                MessageBox.Show("Указанная стоимость завершения заказа является подозрительно большой\nВсе равно продолжить?", "Внимание",
                                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button3) != DialogResult.Yes)
                        {
                            // Because && binds tighter than ||, a missing price fails the check
                            // without asking. A price above the limit asks the user, and the
                            // message box defaults to its third button, so only an explicit Yes
                            // lets it pass.
                            cyvadexTB_Price.BackColor = Color.Yellow;
                            cyvadexTB_Price.Focus();
                            return;
                        }
                    }
                    decimal maxDistance;
                    if (conf1148 != null &&
                        decimal.TryParse(conf1148.ConfigValue.Replace(".", ","), out maxDistance) &&
                        maxDistance > 0)
                    {
                        // Both sides are multiplied by 1000, so the comparison gives the same
                        // result as comparing kilometres directly.
                        if ((Distance * 1000) > (maxDistance * 1000) &&
                            MessageBox.Show("Указанное расстояние по заказу является подозрительно большим\nВсе равно продолжить?",
                                "Внимание", MessageBoxButtons.YesNoCancel,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button3) != DialogResult.Yes)
                        {
                            cyvadexTB_Distance.BackColor = Color.Yellow;
                            cyvadexTB_Distance.Focus();
                            return;
                        }
                    }
                    double maxTime;
                    if (conf1149 != null &&
                        double.TryParse(conf1149.ConfigValue.Replace(".", ","), out maxTime) && maxTime > 0)
                    {
                        // The limit is set in hours and compared in minutes. For example, a limit
                        // of 2 allows 120 minutes, so a 150-minute trip asks for confirmation.
                        if (GetTime().TotalMinutes > maxTime * 60 &&
                            MessageBox.Show("Указанное время по заказу является подозрительно большим\nВсе равно продолжить?",
                                "Внимание", MessageBoxButtons.YesNoCancel,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button3) != DialogResult.Yes)
                        {
                            cyvadexDP_DateEnd.BackColor = Color.Yellow;
                            cyvadexDP_DateEnd.Focus();
                            return;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // An exception during the limit checks is logged and does not block closing;
                // execution continues to the Yes result below.
                Global.Logger.MessageException(EnumLogType.Error, exp);
            }
            // Setting DialogResult closes the modal form. The caller then reads the public
            // properties.
            DialogResult = DialogResult.Yes;
        }

        /// <summary> Подготовка результата расчета стоимости поездки по тарифу.</summary>
        private static TripCostCalculationResult PreparePreviewResult(Order stOrder, DateTime tripBegin, DateTime tripEnd,
            decimal dDist, //км
            decimal dDownTime, // минут
            decimal dDownTimeDuringTheWay, // минут
             decimal totalCost) {



            // Builds a fallback breakdown from the tariff's basic rates. The prepay sum is taken
            // off both the time cost and the distance cost, so that each of them holds only what
            // exceeds the minimum.
            decimal prepay = ListContractorTariff.get_Prepay(stOrder);
            decimal amountByTime = ListContractorTariff.get_CostByTime(stOrder, tripBegin, tripEnd) - prepay;
            string meters;
            decimal amountByDistance = ListContractorTariff.get_CostByDistance(stOrder, dDist * 1000, out meters) - prepay;
            decimal amountByIdleTime = ListContractorTariff.get_CostByIdleTime(stOrder, dDownTime, dDownTimeDuringTheWay);

            decimal prepaidDistance = ListContractorTariff.get_PrepaidDistance(stOrder);
            decimal prepaidTime = ListContractorTariff.get_PrepaidTime(stOrder);

            // Uses whichever of time or distance is larger, and a tie uses the distance layout.
            // For example, prepay 200, cost by time 500 and by distance 450 give 300 against 250,
            // so the time layout is chosen, with a time entry of 300.
            if (amountByTime > amountByDistance)
            {
                return new TripCostCalculationResult()
                {
                    TripDetails = new TripDetails()
                    {
                        TripDetailArray = new[]
                        {
                            //time - Стоимость времени
                            new TripDetail(amountByTime, (decimal)(tripEnd - tripBegin).TotalMinutes - prepaidTime, "time"),
                            //prepaid_time - доплата за часы минимальной оплаты
                            new TripDetail(0, prepaidTime, "prepaid-time"),
                            //total_distance - пробег в км
                            new TripDetail(0, dDist , "total-distance"),
                            //total_time - продолжительность всего заказа в минутах
                            new TripDetail(0, (decimal)(tripEnd - tripBegin).TotalMinutes, "total-time"),
                            //downtime - время простоя в пути и внутри МКАД (не считая подачи)
                            new TripDetail(amountByIdleTime, dDownTime + dDownTimeDuringTheWay, "downtime"),
                            //prepay - Доплата до минимальной стоимости заказа
                            new TripDetail(prepay, 0, "prepay")
                        },
                        TotalCost = totalCost
                    }
                };
            }


            // The distance layout mirrors the time layout: the distance units are the kilometres
            // beyond the prepaid ones. TotalCost is always the total the caller passed in.
            return new TripCostCalculationResult()
            {
                TripDetails = new TripDetails()
                {
                    TripDetailArray = new[]
                    {
                        //distance - Стоимость пробега
                        new TripDetail(amountByDistance, dDist - prepaidDistance, "distance"),
                        //prepaid_distance - доплата за км минимальной оплаты
                        new TripDetail(0, prepaidDistance, "prepaid-distance"),
                        //total_distance - пробег в км
                        new TripDetail(0, dDist, "total-distance"),
                        //total_time - продолжительность всего заказа в минутах
                        new TripDetail(0, (decimal)(tripEnd - tripBegin).TotalMinutes, "total-time"),
                        //downtime - время простоя в пути и внутри МКАД (не считая подачи)
                        new TripDetail(amountByIdleTime, dDownTime + dDownTimeDuringTheWay, "downtime"),
                        //prepay - Доплата до минимальной стоимости заказа
                        new TripDetail(prepay, 0, "prepay")
                    },
                    TotalCost = totalCost
                }
            };
        }

        /// <summary>
        /// Returns the priced breakdown for any order, or null when pricing throws before a result
        /// exists.
        /// </summary>
        public static TripCostCalculationResult CalculateTripResult(Order order, string _tariffId, DateTime tripBegin, DateTime tripEnd,
            decimal dDist, //км
            decimal dDownTime, // минут
            decimal dDownTimeDuringTheWay // минут
            )
        {
            TripCostCalculationResult PreviewResult = null;
            try
            {
                // Organizations without tariff-two-zero, unless the tariff id is "1", use the old
                // calculation and fall back to PreparePreviewResult with a total of 0.
                if (!TariffTwoZeroHelper.IsEnabled(order.OrganizationId) && _tariffId != "1")
                {
                    PreviewResult = ListContractorTariff.CalculateOldTripCost(order, tripBegin, tripEnd, dDist, dDownTime, dDownTimeDuringTheWay) ??
                    PreparePreviewResult(order, tripBegin, tripEnd, dDist, dDownTime, dDownTimeDuringTheWay, 0);
                }
                else
                {
                    // The given order is modified: its distance is written in metres, and its
                    // downtimes as passed, before pricing it.
                    order.Distance = dDist * 1000;
                    order.DownTime = dDownTime;
                    order.DownTimeDuringTheWay = dDownTimeDuringTheWay;

                    // A missing start is treated as equal to the end, which gives a trip of zero
                    // length.
                    if (tripBegin == DateTime.MinValue) tripBegin = tripEnd;

                    string message;
                    var cost = ListContractorTariff.get_Cost(order, tripBegin, tripEnd, out message, out PreviewResult, null);

                    if (PreviewResult == null)
                    {
                        PreviewResult = PreparePreviewResult(order, tripBegin, tripEnd, dDist, dDownTime, dDownTimeDuringTheWay, cost);
                    }

                    // The total from get_Cost replaces whatever total the returned breakdown held.
                    PreviewResult.TripDetails.TotalCost = cost;
                }
            }
            catch (Exception e)
            {
                // Errors are written only to the console; the caller receives null or a partly
                // filled result.
                Console.WriteLine(@"CYVADEX.form_OrderClose::CalculateTripResult[" + e.Message + @"]");
            }

            return PreviewResult;
        }

        //Отображение продолжительности заказа
        private void FormatPeriod()
        {
            // Writes the trip length as days, hours and minutes, leaving out zero parts. For
            // example, 26 h 5 min gives "1 <day>. 2 <hour>. 5 <minute>.", and a negative span
            // gives an empty box.
            TimeSpan time = GetTime();

            String returnValue = "";

            if (time.Days > 0)
            {
                returnValue += time.Days + " " + LocalizationStrings.CommonStrings.DAY + ". ";
            }
            if (time.Hours > 0)
            {
                returnValue += time.Hours + " " + LocalizationStrings.CommonStrings.HOUR + ". ";
            }
            else if (returnValue.Trim().Length > 0)
            {
                // Zero hours are written only when days come before them, so the unit is not left
                // out between days and minutes.
                returnValue += " 0 " + LocalizationStrings.CommonStrings.HOUR + ". ";
            }
            if (time.Minutes > 0)
            {
                returnValue += time.Minutes + " " + LocalizationStrings.CommonStrings.MINUTE + ".";
            }
            cyvadexTB_Time.Text = returnValue.Trim();
        }

        public TimeSpan GetTime()
        {
            // Uses the picker values, which include the offset; the offset cancels out in the
            // difference. Downtime on the way is then subtracted: 10:00 to 11:30 with 20 minutes
            // gives 70 minutes.
            TimeSpan t = cyvadexDP_DateEnd.Value.Subtract(cyvadexDP_DateBegin.Value);
            t = t.Subtract(TimeSpan.FromMinutes((double)DowntimeDuringTheWay));
            return t;
        }

        public decimal? get_Price()
        {
            try
            {
                // For cashless, non-intercity orders with the price locked and no MandatorySum
                // flag, no price is reported even when the box shows one.
                if (!_order.IsInterCity && _order.IsCashless && buttonSumLock.ImageIndex == 0 &&
                    ((int)_order.OrderFlag & (int)EnumOrderFlag.MandatorySum) != (int)EnumOrderFlag.MandatorySum
                    )
                {
                    // был бесстоимост - >возможно.. тогда не надо отображать цену
                    return null;
                }
                decimal return_value;
                // Parsed with Global.Provider; an empty or malformed box gives null.
                return decimal.TryParse(cyvadexTB_Price.Text, NumberStyles.Number, Global.Provider, out return_value) ? return_value : (decimal?)null;
            }
            catch
            {
                return null;
            }
        }





        public DateTime TripBegin
        {
            get { return _tripBegin; }
            // The field keeps the time without the offset, while the picker shows it with the
            // offset and rounded. Assigning the picker raises ValueChanged and thus _Validated.
            private set
            {
                _tripBegin = value;
                cyvadexDP_DateBegin.Value = RoundDateToMinutes(ApplyTimeZoneOffset(value, _order.City));
            }
        }

        public DateTime TripEnd
        {
            get { return _tripEnd; }
            private set
            {
                _tripEnd = value;
                cyvadexDP_DateEnd.Value = RoundDateToMinutes(ApplyTimeZoneOffset(value, _order.City));
            }
        }

        public decimal DownTime
        {
            get { return _downTime; }
            private set
            {
                _downTime = value;
                // Decimal.ToInt32 truncates, so 12.7 minutes is shown as 12; 0 is shown as an
                // empty box.
                cyvadexTB_IdleTime.Text = value != 0 ? Decimal.ToInt32(value).ToString(Global.Provider) : "";
                // For orders not yet closed or cancelled, a zero downtime is replaced in the box
                // by the waiting time when getWaitingTime_minut is negative, for example -7 shows
                // 7. The field stays 0, so the next _Validated pass reads 7 and treats it as a
                // change.
                if (value == 0 && _order.Status != EnumOrderStatus.Close && _order.Status != EnumOrderStatus.Cancel)
                {
                    TimeSpan t = new TimeSpan();
                    t = t.Add(TimeSpan.FromMinutes((double)_order.getWaitingTime_minut(_dtNow)));
                    double hours = t.TotalMinutes;
                    if (hours < 0)
                    {
                        cyvadexTB_IdleTime.Text = Decimal.ToInt32((decimal)(-hours)).ToString(Global.Provider);
                    }
                }


            }
        }

        private bool IsOrderContextChanged()
        {
            // Reports a change when any of start, end, distance, the two downtimes or the transfer
            // sum differs from the value the form opened with. UpdateOrderCost uses this to decide
            // whether to add a "dispatcher-specified" entry.
            if (
                _orderStartTime.Equals(_tripBegin) &&
                _orderEndTime.Equals(_tripEnd) &&
                _orderDistance.GetValueOrDefault().Equals(_distance) &&
                _orderDownTimeDuringTheWay.GetValueOrDefault().Equals(_downTimeDuringTheWay) &&
                _orderDownTime.GetValueOrDefault().Equals(_downTime) &&
                _orderClientTransferSum.GetValueOrDefault().Equals(_order.ClientTransferSum.GetValueOrDefault())
            )
            {
                return false;
            }

            return true;
        }
        public decimal DowntimeDuringTheWay
        {
            get { return _downTimeDuringTheWay; }
            private set
            {
                _downTimeDuringTheWay = value;
                cyvadexTB_DownTimeDuringTheWay.Text = value != 0 ? Decimal.ToInt32(value).ToString(Global.Provider) : "";
            }
        }

        public decimal Distance
        {
            get { return _distance; }
            private set
            {
                _distance = value;
                // The distance is shown with its stored scale, for example 12.50 as "12.50"; 0
                // shows an empty box.
                cyvadexTB_Distance.Text = value != 0 ? value.ToString(Global.Provider) : "";
            }
        }

        public decimal TotalCost
        {
            get { return _totalCost; }
            private set
            {
                _totalCost = value;
                // The price is shown with at most two decimals, for example 123.456 as "123.46"
                // and 400.00 as "400".
                cyvadexTB_Price.Text = value != 0 ? value.ToString("#.##", Global.Provider) : "";
            }
        }

        public decimal TotalCostContractor
        {
            get { return _totalCostContractor; }
            private set
            {
                _totalCostContractor = value;
                cyvaDex_PriceContractor.Text = value != 0 ? value.ToString("#.##", Global.Provider) : "";
            }
        }

        public bool EndDriverShift
        {
            // Read by the caller after the dialog closes; it reflects the checkbox state.
            get { return cB_EndDriverShift.Checked; }
        }

        /// <summary>
        /// The breakdowns returned to the caller. Both are replaced rather than edited when a lock
        /// opens, or when a recalculation gives a result.
        /// </summary>
        public TripDetails TripDetails { get; private set; }
        public TripDetails ContractorTripDetails { get; private set; }
        //--

        public string StartFinishInfo
        {
            // Trimmed so that a comment of only spaces is returned as empty.
            get { return cyvadexTB_StartFinishInfo.Text.Trim(); }
        }

        private void bYes_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks every key on either button as handled. The form-level handler has already seen
            // it because KeyPreview is on.
            e.Handled = true;
        }

        private void bNo_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        private void _Validated(object sender, EventArgs e)
        {
            try
            {
                // The pickers are compared with the stored times after the same offset and
                // rounding the setters apply, so only a real edit counts as a change; a changed
                // time is then read back by TimeUpdate.
                bool flagChanged = (cyvadexDP_DateBegin.Value != RoundDateToMinutes(ApplyTimeZoneOffset(TripBegin, _order.City)) ||
                                    cyvadexDP_DateEnd.Value != RoundDateToMinutes(ApplyTimeZoneOffset(TripEnd, _order.City)));
                if (flagChanged) TimeUpdate();
                decimal buffer;
                // Each later field is read only when nothing before it changed, so one pass picks
                // up at most the first changed group; the others are read on the next Leave or
                // Validated. Reading a field also rewrites its box in the setter's format.
                if (!flagChanged)
                {
                    // The downtime boxes are parsed with the current culture. A failed parse
                    // leaves 0, which clears the box and may count as a change.
                    decimal.TryParse(cyvadexTB_IdleTime.Text, out buffer);
                    if (DownTime != buffer)
                    {
                        flagChanged = true;
                    }
                    DownTime = buffer;
                }

                if (!flagChanged)
                {
                    decimal.TryParse(cyvadexTB_DownTimeDuringTheWay.Text, out buffer);
                    if (DowntimeDuringTheWay != buffer)
                    {
                        flagChanged = true;
                    }
                    DowntimeDuringTheWay = buffer;
                }

                if (!flagChanged)
                {
                    // Distance and the two prices allow a decimal point with Global.Provider but
                    // no sign or group separators, so "1,200" fails to parse and becomes 0.
                    decimal.TryParse(cyvadexTB_Distance.Text, NumberStyles.AllowDecimalPoint, Global.Provider, out buffer);
                    if (Distance != buffer)
                    {
                        flagChanged = true;
                    }
                    Distance = buffer;
                }
                if (!flagChanged)
                {
                    decimal.TryParse(cyvadexTB_Price.Text, NumberStyles.AllowDecimalPoint, Global.Provider, out buffer);
                    if (TotalCost != buffer)
                    {
                        flagChanged = true;
                    }
                    TotalCost = buffer;
                }
                if (!flagChanged)
                {
                    decimal.TryParse(cyvaDex_PriceContractor.Text, NumberStyles.AllowDecimalPoint, Global.Provider, out buffer);
                    if (TotalCostContractor != buffer)
                    {
                        flagChanged = true;
                    }
                    TotalCostContractor = buffer;
                }
                // Only sums whose lock is closed are recalculated; a sum with its lock open keeps
                // the typed value.
                if (flagChanged && !_isInitProcess)
                {
                    UpdateOrderCost(buttonSumLock.ImageIndex==0,buttonContractorSumLock.ImageIndex == 0);
                }
                
                //Пользовательская оценка - создаёт свою детализацию
                if (flagChanged && !_isInitProcess && buttonSumLock.ImageIndex == 1)
                {
                    // With the client lock open, any change replaces the client breakdown with the
                    // typed price as a "dispatcher-specified" entry, plus the discount entry when
                    // a transfer sum is set.
                    decimal tota;
                    decimal.TryParse(cyvadexTB_Price.Text, NumberStyles.AllowDecimalPoint, Global.Provider, out tota);
                    var detailsList = new List<TripDetail> { new TripDetail(tota, null, "dispatcher-specified") };
                    if (_order.ClientTransferSum != null)   //40341
                    {
                        if (_order.ClientTransferSum > 0.00001)
                        {
                            detailsList.Add(new TripDetail((decimal)_order.ClientTransferSum, null, "discount"));
                        }
                    }
                    TripDetails = new TripDetails
                    {
                        TripDetailArray = detailsList.ToArray(),
                        TotalCost = tota
                    };
                    SetupDetalization(TripDetails);
                }
                
                // The same happens for the contractor sum while its lock is open, but no discount
                // entry is added.
                if (flagChanged && !_isInitProcess && buttonContractorSumLock.ImageIndex == 1)
                {
                    decimal tota;
                    decimal.TryParse(cyvaDex_PriceContractor.Text, NumberStyles.AllowDecimalPoint, Global.Provider, out tota);
                    ContractorTripDetails = new TripDetails
                    {
                        TripDetailArray = new[] { new TripDetail(tota, null, "dispatcher-specified") },
                        TotalCost = tota
                    };
                    SetupCdontractorDetalization(ContractorTripDetails);
                }
                
            }
            catch (Exception ex)
            {
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }
        }

        private void TimeUpdate()
        {
            // Stores the picker values with the city offset removed, so after this TripBegin and
            // TripEnd hold rounded times without the offset.
            _tripBegin = _order.City == null ? cyvadexDP_DateBegin.Value : cyvadexDP_DateBegin.Value.AddHours(-(double)_order.City.TimeZoneOffset);
            _tripEnd = _order.City == null ? cyvadexDP_DateEnd.Value : cyvadexDP_DateEnd.Value.AddHours(-(double)_order.City.TimeZoneOffset);
            FormatPeriod();
        }


        /// <summary> Свойство, возвращающее информацию о сумме списания с ДС клиента.</summary>
        public float? ClientTransferSum
        {
            // After the dialog closes, this reflects the integer sum picked on the panel, or the
            // original value when nothing was picked.
            get { return _order.ClientTransferSum; }
        }

        private void buttonSumLock_Click(object sender, EventArgs e)
        {
            // Switches between locked (image 0) and open (image 1), and updates the tooltip,
            // read-only state and colour to match.
            buttonSumLock.ImageIndex = buttonSumLock.ImageIndex == 0 ? 1 : 0;
            toolTip1.SetToolTip(buttonSumLock, buttonSumLock.ImageIndex == 0 ? "Ручное изменение значения в этом поле влечет нарушение алгоритма расчета стоимости заказа по тарифу" : "Блокировка поля повлечет сброс введенного значения и пересчет стоимости по тарифу");
            cyvadexTB_Price.ReadOnly = buttonSumLock.ImageIndex == 0;
            cyvadexTB_Price.BackColor = buttonSumLock.ImageIndex == 0 ? Color.PaleTurquoise : SystemColors.Window;
            if (buttonSumLock.ImageIndex == 0)
            {                //Если замочек рассматриваемой суммы закрыт, то досчитываем её
                // Closing the lock recalculates only the client sum, dropping the typed value.
                UpdateOrderCost(true, false);
            }
            else
            {                //Если он открывается, то устанавливаем его значения не рассчитанному значению
                // Opening the lock keeps the current price as a manual "dispatcher-specified"
                // breakdown, with the discount entry when a transfer sum is set. An unparsable box
                // gives 0.
                decimal price;
                decimal.TryParse(cyvadexTB_Price.Text, NumberStyles.Number, Global.Provider, out price);
                var detailsList = new List<TripDetail> { new TripDetail(price, null, "dispatcher-specified") };
                if (_order.ClientTransferSum != null)   //40341
                {
                    if (_order.ClientTransferSum > 0.00001)
                    {
                        detailsList.Add(new TripDetail((decimal)_order.ClientTransferSum, null, "discount"));
                    }
                }
                TripDetails = new TripDetails
                {
                    TripDetailArray = detailsList.ToArray(),
                    TotalCost = price
                };
                SetupDetalization(TripDetails);
            }
        }
        //Контрагентская 
        private void buttonContractorSumLock_Click(object sender, EventArgs e)
        {
            // The contractor lock works like the client lock: closing it recalculates only the
            // contractor sum.
            buttonContractorSumLock.ImageIndex = buttonContractorSumLock.ImageIndex == 0 ? 1 : 0;
            cyvaDex_PriceContractor.ReadOnly = buttonContractorSumLock.ImageIndex == 0;
            cyvaDex_PriceContractor.BackColor = buttonContractorSumLock.ImageIndex == 0 ? Color.PaleTurquoise : SystemColors.Window;
            if (buttonContractorSumLock.ImageIndex == 0)
            {
                UpdateOrderCost(false);
            }
            else
            {                //Если он открывается, то устанавливаем его значения не рассчитанному значению
                decimal c;
                // Unlike the other price fields, this one is parsed with the current culture and
                // default number style, and a failed parse gives 0.
                decimal.TryParse(cyvaDex_PriceContractor.Text, out c);

                ContractorTripDetails = new TripDetails
                {
                    TripDetailArray = new[] { new TripDetail(c, null, "dispatcher-specified") },
                    TotalCost = c
                };
                SetupCdontractorDetalization(ContractorTripDetails);
            }
        }
    }
}
