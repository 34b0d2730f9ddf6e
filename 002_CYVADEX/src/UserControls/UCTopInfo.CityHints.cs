/*
 * Fills and selects the order's city in the top info panel, switches the client-properties row
 * between a wide and a narrow layout, sets input hints, and builds the price hint and tooltip from
 * the order's cost data. Most methods read the stOrder field, while RefreshCity also takes an
 * order parameter and reads both. The city combo's ViewType links them:
 * SetClientPropsLayoutExpanded and SetClientPropsLayoutLimited set it, and RefreshCity later uses
 * it to decide whether to gather cities from every supervised call office. RefreshCity can also
 * change the order it shows, writing CityId, OfficeCallId and PhonePrefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using cyvadex.core.Helpers;
using CYVADEX.App;
using CYVADEX.ESTControls;
using CYVADEX.Forms;
using Storages = cyvadex.core.Storages;

namespace CYVADEX.UserControls
{
    public partial class UCTopInfo : UserControl
    {
        void RefreshCity(Order _stOrder)
        {
            // With a single allowable city there is nothing to choose, so the combo is hidden and
            // its column 9 collapsed to zero width before any list is built.
            if (Storages.ListAllowableCity.FindAll(false, true).Count == 1)
            {
                CYVADEX_cb_City.Visible = false;
                tlp_client_properties.ColumnStyles[9].Width = 0;
                return;
            }
            // Column 9 takes the width of column 4, which restores it if an earlier call collapsed
            // it.
            tlp_client_properties.ColumnStyles[9].Width = tlp_client_properties.ColumnStyles[4].Width;
            CYVADEX_cb_City.Visible = true;
            // The old binding is dropped and the items are cleared, so whichever fill path runs
            // below starts from an empty combo.
            CYVADEX_cb_City.DataSource = null;
            CYVADEX_cb_City.Items.Clear();
            List<string> cityIds = new List<string>();
            List<City> cities = new List<City>();

            // An order with an empty Id forces the Standart view, so the wide city gathering in
            // the block below runs even in the limited layout.
            if (_stOrder != null && _stOrder.Id.Length == 0)
            {
                CYVADEX_cb_City.ViewType = _ET_BralaFenViewType.Standart;
            }

            // The order's CityId always goes into cityIds. Its City object is added only when not
            // null, so the id can be matched again later.
            if (_stOrder != null &&  !string.IsNullOrEmpty(_stOrder.CityId))
            {
                // The City object and the CityId added next both come from the same order.
                if (_stOrder.City != null)cities.Add(_stOrder.City);
                cityIds.Add(_stOrder.CityId);
            }

            // The call office is looked up through the stOrder field's OfficeCallId, not through
            // the parameter.
            Office callOffice = stOrder == null ? null : Storages.ListOffice.Get().Find(stOrder.OfficeCallId);
            
            if (callOffice != null)
            {
                // Every city of the call office's organization is appended without a duplicate
                // check, so the same city can appear more than once in cities.
                foreach (City city in Storages.ListOrganizationCity.GetCityOrg(callOffice.OrganizationId))
                {
                    cities.Add(city);
                    cityIds.Add(city.Id);
                }
            }

            // Runs only in the Standart view. Ids from the service dictionaries of supervised call
            // offices join cityIds, and then each allowable city whose id is in cityIds is added.
            // Example: order city A, organization city B, service key C, allowable cities A, C and
            // D: cities ends up as A, B, A, C.
            if (CYVADEX_cb_City.ViewType == _ET_BralaFenViewType.Standart)
            {
                foreach (var office in Storages.ListOffice.Get())
                {
                    if (office.IsCallOffice && ListOrganization.IsSupervised(office.OrganizationId) && office.AllowableServiceDictionary != null)
                    {
                        foreach (string serviceCityId in office.AllowableServiceDictionary.Keys)
                        {
                            if (!cityIds.Contains(serviceCityId))
                            {
                                cityIds.Add(serviceCityId);
                            }
                        }
                    }
                }

                foreach (City city in Storages.ListAllowableCity.FindAll(false, true))
                {
                    if (cityIds.Contains(city.Id))
                    {
                        cities.Add(city);
                    }
                }
            }


           
            // The cities are sorted by name, so the order they were gathered in does not decide
            // the display order.
            cities.Sort(City.CompareByName);
            // With more than one city, cbCitiesList is rebuilt from the cities found this time.
            if (cities.Count > 1)
            {
                // With two or more cities, the cbCitiesList field is refilled and bound as the
                // data source. Each item carries the city's Id so it can be selected by id later.
                cbCitiesList.Clear();
                {
                    foreach(var city in cities)
                    {
                        var cbei = new _ST_BralaFenItem(city?.ToString(),city) { Id = city.Id };
                        cbCitiesList.Add(cbei);
                    }
                }

                CYVADEX_cb_City.DataSource = cbCitiesList;
            }
            else
            {
                // With zero or one city, the items are added directly without a binding, and null
                // entries are skipped.
                foreach (City city in cities)
                {
                    if(city==null)continue;;

                        var cbei = new _ST_BralaFenItem((city != null ? city.ToString() : ""), city);
                    cbei.Id = city.Id;
                    CYVADEX_cb_City.Items.Add(cbei);
                }

            }

            string cityId = null;

            // The text is blanked before the selection at the end, so text from the previous order
            // is not left behind.
            CYVADEX_cb_City.Text = "";
            if (_stOrder != null)
            {
                // The city is worked out from phone data only when the order has no destination
                // street and has either an office phone number or a phone prefix other than
                // "HAND*". Otherwise the order's own CityId is kept.
                if (string.IsNullOrEmpty(_stOrder.AddressTo?.Street))
                {
                    if (!string.IsNullOrEmpty(_stOrder.XOfficePhoneNumber)
                        || (!string.IsNullOrEmpty(_stOrder.PhonePrefix) && _stOrder.PhonePrefix != "HAND*"))
                    {
                        // An order set from a driver with no prefix is marked with "HAND*", which
                        // also keeps the check at 172 from logging an error when there is no phone
                        // number.
                        if (_stOrder.Status == EnumOrderStatus.SetFromDrive && string.IsNullOrEmpty(stOrder.PhonePrefix))
                        {
                            stOrder.PhonePrefix = "HAND*";
                            Global.Logger.MessageWarning("Не указан префикс телефонной линии. Разрешим выбирать службу такси");
                        }
                        if (!string.IsNullOrEmpty(stOrder.XOfficePhoneNumber))
                        {
                            // The first office phone whose number exactly equals the order's
                            // number decides the city: its own IdCity if set, otherwise its
                            // office's city. The break stops at that first match.
                            foreach (OfficePhone officePhone in Storages.ListOfficePhone.FindAll())
                            {
                                Global.Logger.MessageDebug(2, "officePhone.Number = " + officePhone.Number + " • stOrder.XOfficePhoneNumber = " + stOrder.XOfficePhoneNumber);
                                if (officePhone.Number.Equals(stOrder.XOfficePhoneNumber))
                                {
                                    if (!string.IsNullOrEmpty(officePhone.IdCity))
                                    {
                                        cityId = officePhone.IdCity;
                                    }
                                    else
                                    {
                                        cityId = officePhone.Office?.CityId;
                                    }
                                    // When the phone belongs to another office than the order's
                                    // call office, the order is moved to the phone's office and
                                    // its prefix set to "HAND*", and both offices are logged.
                                    if (!string.IsNullOrEmpty(officePhone.OfficeId) && _stOrder.OfficeCallId != officePhone.OfficeId)
                                    {
                                        Office WasCallOffice = Storages.ListOffice.Get().Find(_stOrder.OfficeCallId);
                                        Office GotCallOffice = Storages.ListOffice.Get().Find(officePhone.OfficeId);
                                        stOrder.PhonePrefix = "HAND*";
                                        Global.Logger.MessageWarning("Найдено разногласие: Служба такси определена как '" + WasCallOffice + "', а по номеру телефона определена как '" + GotCallOffice + "'; -> Заменяем на службу такси по номеру телефона");
                                        _stOrder.OfficeCallId = officePhone.OfficeId;
                                    }
                                    break;
                                }
                            }                            
                        }

                        // First fallback: the city of the call office found by phone prefix. An
                        // error is logged when a phone number was present, since the phone lookup
                        // above then found no city.
                        if (string.IsNullOrEmpty(cityId))
                        {
                            Office office = Storages.ListOffice.GetOfficeCallByPhonePrefix(stOrder.PhonePrefix);
                            if (office != null)
                            {
                                cityId = office?.CityId;
                                if (!string.IsNullOrEmpty(stOrder.XOfficePhoneNumber))
                                {
                                    Global.Logger.MessageError("Не распознан город заказа по номеру телефона. Взят основной город службы такси, в которую совершен звонок. Проверьте на какой номер звонят");
                                }
                            }
                        }

                        // Last fallback: the current dispatch office's city, or an empty string
                        // when there is no current office, so cityId is never null past this
                        // point.
                        if (string.IsNullOrEmpty(cityId))
                        {
                            cityId = Storages.ListOffice.CurrentOffice == null ? "" : Storages.ListOffice.CurrentOffice.CityId;
                            if (!string.IsNullOrEmpty(stOrder.XOfficePhoneNumber ) || stOrder.PhonePrefix != "HAND*")
                            {
                                Global.Logger.MessageError("Не распознан город заказа по номеру телефона. Взят город текущей диспетчерской. Проверьте на какой номер звонят");
                            }
                        }


                        // The resolved id is written back to the order, so this refresh changes
                        // the order's CityId.
                        _stOrder.CityId = cityId;
                    }
                    else
                    {
                        cityId = _stOrder?.CityId;
                    }
                }
                else
                {
                    cityId = _stOrder?.CityId;
                }
            }
            else
            {
                // There is no order here, so cityId stays null.
                cityId = _stOrder?.CityId; ;
            }
            CYVADEX_cb_City.SelectByObjectId(cityId);
            // Listeners are told the order changed, using a fixed flag value, after the city and
            // any office or prefix changes are done.
            this.OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(0x800000000000000));
        }

        /// <summary>
        /// Shows email, birth date and gender. Column 8 takes column 4's width and columns 6 and 7
        /// get fixed widths of 131 and 61. Suspend and resume apply all widths in one layout pass.
        /// The Standart view set at the end makes the next RefreshCity gather cities from all
        /// supervised call offices.
        /// </summary>
        public void SetClientPropsLayoutExpanded()
        {
            tlp_client_properties.SuspendLayout();
            tlp_client_properties.ColumnStyles[8].Width = tlp_client_properties.ColumnStyles[4].Width;
            CYVADEX_tb_Email.Visible = true;
            tlp_client_properties.ColumnStyles[6].Width = 131;
            CYVADEX_dp_ClientBirthDate.Visible = true;
            tlp_client_properties.ColumnStyles[7].Width = 61;
            CYVADEX_cb_Gender.Visible = true;
            tlp_client_properties.ResumeLayout();
            tlp_client_properties.Refresh();
            CYVADEX_cb_City.ViewType = _ET_BralaFenViewType.Standart;
        }

        /// <summary>
        /// Hides the same three fields and collapses columns 6 to 8 to zero. The AsTextBox view
        /// makes RefreshCity skip the wide gathering unless the order is new.
        /// </summary>
        public void SetClientPropsLayoutLimited()
        {
            tlp_client_properties.SuspendLayout();
            CYVADEX_tb_Email.Visible = false;
            CYVADEX_dp_ClientBirthDate.Visible = false;
            CYVADEX_cb_Gender.Visible = false;
            tlp_client_properties.ColumnStyles[8].Width = 0;
            tlp_client_properties.ColumnStyles[6].Width = 0;
            tlp_client_properties.ColumnStyles[7].Width = 0;
            tlp_client_properties.ResumeLayout();
            tlp_client_properties.Refresh();
            CYVADEX_cb_City.ViewType = _ET_BralaFenViewType.AsTextBox;
        }

        /// <summary>
        /// With hotkeys on, each hint gets its key. The first, middle and last name boxes all show
        /// F3.
        /// </summary>
        public void SetTextHits(bool WithHotkeys = false)
        {
            if (WithHotkeys)
            {
                CYVADEX_cb_Organization.TextHint = LocalizationStrings.CommonStrings.ORGANIZATION + " [F2]";
                CYVADEX_tb_CustomerFirstName.TextHint = LocalizationStrings.CommonStrings.FIRSTNAME + " [F3]";
                CYVADEX_tb_CustomerMiddleName.TextHint = LocalizationStrings.CommonStrings.MIDDLENAME + " [F3]";
                CYVADEX_tb_CustomerLastName.TextHint = LocalizationStrings.CommonStrings.LASTNAME + " [F3]";
                CYVADEX_cb_City.TextHint = LocalizationStrings.CommonStrings.CITY + " [F11]";
            }
            else
            {
                CYVADEX_cb_Organization.TextHint = LocalizationStrings.CommonStrings.ORGANIZATION;
                CYVADEX_tb_CustomerFirstName.TextHint = LocalizationStrings.CommonStrings.FIRSTNAME;
                CYVADEX_tb_CustomerMiddleName.TextHint = LocalizationStrings.CommonStrings.MIDDLENAME;
                CYVADEX_tb_CustomerLastName.TextHint = LocalizationStrings.CommonStrings.LASTNAME;
                CYVADEX_cb_City.TextHint = LocalizationStrings.CommonStrings.CITY;
            }
        }

        public void SetPriceTextHint()
        {
            if (stOrder != null)
            {
                // PaySumClose wins over PaySum, and the localized fare word is used when both are
                // zero. With "#.##", 150 shows as "150" and 150.456 as "150.46".
                CYVADEX_tb_Price.TextHint = stOrder.PaySumClose != 0 ? stOrder.PaySumClose.ToString("#.##") : (stOrder.PaySum != 0 ? stOrder.PaySum.ToString("#.##") : LocalizationStrings.CommonStrings.FARE);
            }
            else
            {
                CYVADEX_tb_Price.TextHint = LocalizationStrings.CommonStrings.FARE;
            }
            // The cost tooltip is built only for an order not set from the server whose
            // organization has the tariff 2.0 helper enabled. Otherwise the tooltip is cleared.
            if (stOrder != null && stOrder.Status != EnumOrderStatus.SetFromServer && TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId))
            {
                if (stOrder.TripCostCalculationResult != null)
                {
                    toolTipMgr.SetToolTip(CYVADEX_tb_Price, stOrder.TripCostCalculationResult.ToString());
                    // A dispatcher-specified trip overwrites PaySum from the trip details and puts
                    // it in the price box. A zero sum formats as an empty string with "#.##".
                    if (stOrder.TripCostCalculationResult.TripDetails?.DispatcherSpecified ?? false)
                    {
                        stOrder.PaySum = stOrder.TripCostCalculationResult.TripDetails.GetValueSum("dispatcher-specified");
                        CYVADEX_tb_Price.Text = stOrder.PaySum.ToString("#.##");
                    }
                }
                else
                {
                    decimal distance = default;
                    DateTime dbStartDate = default;

                    // Meters become kilometres, with the closing distance taking precedence. After
                    // truncation at 304, 12345 m becomes 12.345 and then 12.3.
                    if (stOrder.DistanceClose != 0)
                    {
                        distance = stOrder.DistanceClose / 1000.0M;
                    }
                    else if (stOrder.Distance != 0)
                    {
                        distance = stOrder.Distance / 1000.0M;
                    }

                    // With no StartDate, the stored start time is read only for an order that has
                    // an Id. Otherwise the start stays at DateTime's default.
                    if (!stOrder.StartDate.HasValue)
                    {
                        if (!string.IsNullOrEmpty(stOrder.Id))
                        {
                            dbStartDate = FormOrderClose.RoundDateToMinutes(Storages._List_Orders.get_OrderStartTime(stOrder));
                        }
                    }
                    else
                    {
                        dbStartDate = FormOrderClose.RoundDateToMinutes(stOrder.StartDate.Value);
                    }
                    DateTime dbFinishDate;

                    // An open order is priced up to the current database time, rounded to minutes
                    // like the start.
                    if (!stOrder.FinishDate.HasValue)
                    {
                        dbFinishDate = FormOrderClose.RoundDateToMinutes(Clock.DBDateTime);
                    }
                    else
                    {
                        dbFinishDate = FormOrderClose.RoundDateToMinutes(stOrder.FinishDate.Value);
                    }

                    distance = (Math.Truncate(distance * 10)) / 10;
                    decimal wait = (stOrder.DownTime ?? 0);
                    decimal idleRun = (stOrder.DownTimeDuringTheWay ?? 0);
                    // A contractor tariff, when set, is used instead of the order's own tariff.
                    string tariffId = string.IsNullOrEmpty(stOrder.ContractorTariffId) ? stOrder.Tariff.Id : stOrder.ContractorTariffId;

                    // The recomputed result only sets the tooltip. PaySum and the price text are
                    // left as they are in this branch.
                    var costCalculationResult = FormOrderClose.CalculateTripResult(this.stOrder, tariffId, dbStartDate, dbFinishDate, distance, wait, idleRun);
                    toolTipMgr.SetToolTip(CYVADEX_tb_Price, costCalculationResult.ToString());
                }
            }
            else
            {
                toolTipMgr.SetToolTip(CYVADEX_tb_Price, "");
            }
            // Repaints the price box so the new hint shows.
            CYVADEX_tb_Price.Invalidate();
        }

        /// <summary>
        /// An empty staff id leaves the panel unchanged. A shift with a last order loads it in view
        /// mode first and only then assigns it to stOrder. Without one, the order is dropped and
        /// the panel cleared.
        /// </summary>
        public void InitOrderByDriverShift(string _sStaffId)
        {
            if (string.IsNullOrEmpty(_sStaffId))
            {
                return;
            }

            var driverShift = ListDriverShift.GetDriverShiftInfoByDriverId(_sStaffId);
            if (driverShift != null && driverShift.stLastOrder != null)
            {
                init_forExistOrder(driverShift.stLastOrder, Forms._ET_MainFormMode.ViewOrders);
                stOrder = driverShift.stLastOrder;
                return;
            }

            stOrder = null;
            this.Clear();

        }


        /// <summary>
        /// Whether the tab is shown depends on the stOrder field, but the rows come from the order
        /// parameter. The tab is re-inserted at index 1 when missing, and the rows are cleared
        /// before being refilled.
        /// </summary>
        public void RefreshAdditionalServiceLevel(Order order)
        {
            if (stOrder == null || stOrder.AdditionalServicesWithNumbers == null || stOrder.AdditionalServicesWithNumbers.Count() <= 0)
            {
                tabControl_Right.TabPages.Remove(tp_AdditionalServices);
                return;
            }
            if (!tabControl_Right.TabPages.Contains(tp_AdditionalServices))
            {
                tabControl_Right.TabPages.Insert(1, tp_AdditionalServices);
            }
            dGV_AdditionalServices.Rows.Clear();
            if (order == null || order.AdditionalServicesWithNumbers == null)
            {
                return;
            }
            foreach (var serv in order.AdditionalServicesWithNumbers)
            {
                dGV_AdditionalServices.Rows.Add(
                    serv.Name,
                    serv.Nmbr
                    );
            }

        }

        /// <summary>
        /// The staff id is stored even when no refresh runs. Driver data is reloaded only while the
        /// driver or auto tab is the selected one.
        /// </summary>
        public void RefreshDriverInfoAsync(string _sStaffId)
        {
            sStaffId = _sStaffId;
            if (tabControl_Right.SelectedTab != tp_DriverInfo && tabControl_Right.SelectedTab != tp_Auto)
            {
                return;
            }
            RefreshDriverInfo(_sStaffId, false);
        }
    }
}
