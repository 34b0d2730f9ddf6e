/*
 * Builds the short list of parking-queue drivers shown on the top info panel for the current
 * order, and prepares the panel for a new, copied, edited or taken order.
 * RefreshDriverParkingList_Sync reads the shared stOrder and Mode fields and filters the source
 * list listDriverParkingJSON through a chain of checks. It keeps cloned matches in
 * listDriverParking, sorted by CompareDriverParkingByOrdinal, and writes at most five of them into
 * five labels with colors and tooltips. init_forNewOrder stores the order in stOrder first, then
 * resets the control, selects the contractor and fills the client fields, and refreshes the side
 * tabs. CompareDriverParking is a second ordering: by session status, then GPS zone, then start
 * time, then ordinal.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.ESTControls;
using CYVADEX.Forms;

namespace CYVADEX.UserControls
{
    public partial class UCTopInfo : UserControl
    {
        #region Водительская стоянка
        /// <summary>
        /// Rebuilds listDriverParking for the current stOrder and shows up to five entries in
        /// label_DriverParking1 to label_DriverParking5. Each candidate passes a chain of filters
        /// that end in continue, so a failed check drops only that driver. Exceptions are logged
        /// and not rethrown.
        /// </summary>
        private void RefreshDriverParkingList_Sync()
        {
            try
            {
                // Delay settings of the driver's office. They are looked up per driver inside the
                // loop, and only when _List_Orders.OwnOffice is false.
                OfficeDelay stOfficeDelay = null;

                // The labels and the list are both cleared first, so every early return below
                // leaves the panel empty instead of showing drivers left over from a previous
                // order.
                ClearDriverParkingList();
                listDriverParking.Clear();

                if(stOrder == null)
                {
                    return;
                }

                // Only orders whose parent service type is Taxi get a driver list. Any other
                // service returns with the list empty.
                if (stOrder.ServiceParentType != EnumServiceType.Taxi)
                {
                    Global.Logger.MessageDebug((int)EnumLogType.Debug,"RefreshDriverParkingList_Sync услуга не такси");

                    return;
                }

                // When an existing order is copied, edited or taken, a pickup address without an
                // AreaId ends the refresh with an empty list.
                if (Mode == _ET_MainFormMode.CopyOrder || Mode == _ET_MainFormMode.EditOrder || Mode == _ET_MainFormMode.TakeOrder)
                {
                    if (string.IsNullOrEmpty(stOrder.AddressFrom.AreaId))
                    {
                        Global.Logger.MessageDebug((int)EnumLogType.Debug,"RefreshDriverParkingList_Sync редактирование заказа, но нет стоянки");
                        return;
                    }
                }
                // The list is built only for a new order (empty Id) or when the order's status
                // allows the driver-assign or driver-arrive action. Otherwise only a debug message
                // is written.
                if (stOrder.Id.Length == 0 || _List_OrderAction.check_Action(stOrder.Status, EnumDBAction.ORDER_CALL_DRIVER_ASSIGN) || _List_OrderAction.check_Action(stOrder.Status, EnumDBAction.ORDER_CALL_DRIVER_ARRIVE))
                {
                    // Statuses DriverAccessAsked and DriverAccessGetted are excluded even when the
                    // actions above are allowed.
                    if (stOrder.Status != EnumOrderStatus.DriverAccessAsked && stOrder.Status != EnumOrderStatus.DriverAccessGetted)
                    {
                        foreach (_ST_DriverParking stDriverParking in listDriverParkingJSON)
                        {
                            #region фильтры

                            Organization stOrganizationSeller = null;

                            Order stOrderSale = null;

                            // A seller organization on the order makes the order itself the sale
                            // order. A non-null stOrderSale lets drivers of other organizations
                            // pass the organization check further below and selects the sale
                            // branch of the delay check.
                            if (!string.IsNullOrEmpty(stOrder.OrganizationSellerId))
                            {
                                stOrganizationSeller = ListOrganization.Get().Find(stOrder.OrganizationSellerId);
                                stOrderSale = stOrder;
                            }

                            // Interaction parameters are checked only when there is a seller and
                            // the driver has staff whose organization has at least one parameter.
                            // Any matching rule sets IsOff and drops the driver.
                            if (stOrganizationSeller != null && stDriverParking.Staff != null && stDriverParking.Staff.Organization != null && stDriverParking.Staff.Organization.InterParamAll.Count > 0)
                            {
                                bool IsOff = false;
                                // Parameter "2" matches a row owned by the driver's organization
                                // that points at the seller. Parameter "4" matches the reverse, a
                                // row owned by the seller that points at the driver's
                                // organization. Both rules need ParamValue "false", compared after
                                // lowering case.
                                for (int i = 0; i < stDriverParking.Staff.Organization.InterParamAll.Count; i++)
                                {
                                    // запрет торговли
                                    if (stDriverParking.Staff.Organization.InterParamAll[i].ParamId == "2" &&
                                        stDriverParking.Staff.Organization.InterParamAll[i].ParamValue.ToLower() == "false" &&
                                        stDriverParking.Staff.Organization.InterParamAll[i].OrganizationInteractId == stOrganizationSeller.Id && stDriverParking.Staff.Organization.InterParamAll[i].OrganizationId == stDriverParking.Staff.Organization.Id)
                                    {
                                        IsOff = true;
                                        break;
                                    }

                                    // This check does not depend on the parameter row. If the
                                    // tariff id is neither empty nor "1" and
                                    // ShowTradeContractorOrder is false, the first iteration
                                    // already drops the driver.
                                    if(!string.IsNullOrEmpty(stOrder.TariffId) && stOrder.TariffId != "1" && stDriverParking.Staff.Organization.ShowTradeContractorOrder == false)
                                    {
                                        IsOff = true;
                                        break;
                                    }

                                    // запрет торговли VIP
                                    if (stDriverParking.Staff.Organization.InterParamAll[i].ParamId == "4" &&
                                        stDriverParking.Staff.Organization.InterParamAll[i].ParamValue.ToLower() == "false" &&
                                        stDriverParking.Staff.Organization.InterParamAll[i].OrganizationInteractId == stDriverParking.Staff.Organization.Id && stDriverParking.Staff.Organization.InterParamAll[i].OrganizationId == stOrganizationSeller.Id)
                                    {
                                        IsOff = true;
                                        break;
                                    }
                                }
                                if (IsOff)
                                {
                                    Global.Logger.MessageDebug((int)EnumLogType.Debug,"RefreshDriverParkingList_Sync foreach запрещена торговля");
                                    continue;
                                }
                            }

                            // etDriverParkingFilter is a flag set, and both flags may be on at
                            // once. NotOffline keeps only drivers with a shift whose
                            // PDASessionStatusId is "1". NotWorking keeps only drivers whose
                            // IsFree is true.
                            if ((etDriverParkingFilter & EnumDriverParkingFilter.NotOffline) == EnumDriverParkingFilter.NotOffline)
                            {
                                if (stDriverParking.DriverShift == null || stDriverParking.DriverShift.PDASessionStatusId != "1")
                                {
                                    Global.Logger.MessageDebug((int)EnumLogType.Debug,"RefreshDriverParkingList_Sync foreach фильтр 'только онлайн'");
                                    continue;
                                }
                            }
                            if ((etDriverParkingFilter & EnumDriverParkingFilter.NotWorking) == EnumDriverParkingFilter.NotWorking)
                            {
                                if (!stDriverParking.IsFree)
                                {
                                    Global.Logger.MessageDebug((int)EnumLogType.Debug,"RefreshDriverParkingList_Sync foreach фильтр 'только свободные'");
                                    continue;
                                }
                            }

                            // Drivers with no office, or with an office that has no organization,
                            // are logged and skipped. The log shows the staff's OfficeId or the
                            // office Id. Later checks read Office.OrganizationId and Office.Id.
                            if (stDriverParking.Office == null || stDriverParking.Office.Organization == null)
                            {
                                Global.Logger.MessageDebug("У водителя на стоянке не указан " +
                                                                   (stDriverParking.Office == null ?
                                                                        "диспетчерская" + (stDriverParking.Staff == null ? "" : "'" + stDriverParking.Staff.OfficeId + "'") :
                                                                        "id организации у диспетчерской" + " " + "idOffice: '" + stDriverParking.Office.Id + "'")
                                                               + "\t DriverParking = " + stDriverParking.Id);

                                continue;
                            }

                            // Only drivers whose office organization is accepted by
                            // ListOrganization.IsSupervised remain.
                            if (!ListOrganization.IsSupervised(stDriverParking.Office.OrganizationId))
                            {
                                Global.Logger.MessageDebug((int)EnumLogType.Debug,"RefreshDriverParkingList_Sync foreach чужая организация");
                                continue;
                            }

                            // A driver from another organization's office stays only when the
                            // order is ParkingFree or a sale order exists. Example: order
                            // organization A, office organization B, status not ParkingFree, no
                            // seller gives a skip.
                            if (stOrder.OrganizationId != stDriverParking.Office.OrganizationId &&
                                stOrder.Status != EnumOrderStatus.ParkingFree &&
                                stOrderSale == null)
                            {
                                Global.Logger.MessageDebug((int)EnumLogType.Debug,"RefreshDriverParkingList_Sync foreach чужой заказ и несоответствующий статус");
                                continue;
                            }

                            // A class or kind constraint needs the driver's shift to find the car.
                            // A driver without a shift is skipped.
                            if ((stOrder.CarClassId_() != 0 || !string.IsNullOrEmpty(stOrder.CarKindId)))
                            {
                                DriverShift stDriverShift = stDriverParking.DriverShift;

                                if (stDriverShift == null)
                                {
                                    Global.Logger.MessageDebug((int)EnumLogType.Debug,"RefreshDriverParkingList_Sync foreach класс или вид автомобиля не найдена смена");
                                    continue;
                                }

                                Car stCar = ListCar.Get().Find(stDriverShift.CarId);

                                // Because && binds tighter than ||, the driver is skipped in three
                                // cases. The car is unknown, or the order's class has bits missing
                                // from the car's class, or the order sets a kind the car does not
                                // have. Example: order class 6, car class 7: 7 & 6 = 6, kept. Car
                                // class 4: 4 & 6 = 4, skipped.
                                if (stCar == null || stOrder.CarClassId_() != 0 && (stCar.CarClassId_() & stOrder.CarClassId_()) != stOrder.CarClassId_() || !string.IsNullOrEmpty(stOrder.CarKindId) && stOrder.CarKindId != stCar.CarKindId)
                                {
                                    Global.Logger.MessageDebug((int)EnumLogType.Debug, "RefreshDriverParkingList_Sync foreach класс или вид автомобиля не соответсвует");
                                    continue;
                                }
                            }

                            // OnlyWoman requires a shift with a known Driver whose Gender is
                            // Female. A missing shift or driver also drops the candidate.
                            if (stOrder.OnlyWoman)
                            {
                                DriverShift stDriverShift = stDriverParking.DriverShift;

                                if (stDriverShift == null || stDriverShift.Driver == null)
                                {
                                    Global.Logger.MessageDebug((int)EnumLogType.Debug, "RefreshDriverParkingList_Sync foreach водитель женщина не найдена смена");
                                    continue;
                                }

                                if (stDriverShift.Driver.Gender != EnumStaffGender.Female)
                                {
                                    Global.Logger.MessageDebug((int)EnumLogType.Debug, "RefreshDriverParkingList_Sync foreach водитель женщина не соответствует");
                                    continue;
                                }
                            }

                            // The sale lookup and all delay checks run only when
                            // _List_Orders.OwnOffice is false. In own-office mode a driver that
                            // passed the filters above is added at once.
                            if (!_List_Orders.OwnOffice)
                            {
                                // Without a seller, a driver whose staff belongs to an
                                // organization other than the order's needs a sale record for this
                                // order from _List_Orders.FindSale. With no record the driver is
                                // skipped. Otherwise the order's own organization becomes the
                                // seller.
                                if (stOrganizationSeller == null && stDriverParking.Staff != null && stDriverParking.Staff.OrganizationId != stOrder.OrganizationId)
                                {
                                    stOrderSale = _List_Orders.FindSale(stOrder.Id);
                                    if (stOrderSale == null)
                                    {
                                        continue;
                                    }

                                    stOrganizationSeller = ListOrganization.Get().Find(stOrder.OrganizationId);
                                }

                                // The delay is looked up by the driver's office id and the order's
                                // service type as a number string. When nothing is found, an empty
                                // OfficeDelay is used so the checks below still run with its
                                // default OrderDelay.
                                stOfficeDelay = _List_Orders.GetAdvanceOrderDelay(stDriverParking.Office.Id, ((int)stOrder.ServiceType).ToString(), stOrder) ?? new OfficeDelay{ };

                                // Each branch takes a start time, adds GoldDelay as milliseconds
                                // and OrderDelay as seconds, and hides the driver until
                                // Clock.DBDateTimeLast passes that moment. Example: start
                                // 12:00:00, GoldDelay 30000, OrderDelay 60 gives 12:01:30. Before
                                // then the driver is skipped.
                                if (stOrderSale != null)
                                {
                                    // For a sale order the start time is its TimeToBuy for the
                                    // driver's organization.
                                    DateTime dtB = stOrderSale.TimeToBuy(stDriverParking.Staff.Organization.Id).AddMilliseconds(stOrderSale.GoldDelay);
                                    if (dtB.AddSeconds(stOfficeDelay.OrderDelay) > Clock.DBDateTimeLast)
                                    {
                                        Global.Logger.MessageDebug((int)EnumLogType.Debug,"RefreshDriverParkingList_Sync foreach задержка на торговый заказ");

                                        continue;
                                    }
                                }
                                else
                                {
                                    // A ParkingFree order also starts from TimeToBuy for the
                                    // driver's organization. Any other status starts from the
                                    // order's TimeAccept.
                                    if (stOrder.Status == EnumOrderStatus.ParkingFree)
                                    {
                                        DateTime dtB = stOrder.TimeToBuy(stDriverParking.Staff.Organization.Id).AddMilliseconds(stOrder.GoldDelay);
                                        if (dtB.AddSeconds(stOfficeDelay.OrderDelay) > Clock.DBDateTimeLast)
                                        {
                                            Global.Logger.MessageDebug((int)EnumLogType.Debug,"RefreshDriverParkingList_Sync foreach задержка на торговый заказ");

                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        DateTime dtB = stOrder.TimeAccept;
                                        dtB = dtB.AddMilliseconds(stOrder.GoldDelay);

                                        if (dtB.AddSeconds(stOfficeDelay.OrderDelay) > Clock.DBDateTimeLast)
                                        {
                                            Global.Logger.MessageDebug((int)EnumLogType.Debug,"RefreshDriverParkingList_Sync foreach задержка на свой заказ");

                                            continue;
                                        }
                                    }
                                }
                            }

                            #endregion

                            //Yandex
                            if(stOrder.OrderSource != EnumOrderSource.Yandex || (stDriverParking.Staff.Organization.ShowTradeYandexOrder == true && stDriverParking.Staff.HideYandexOrder_ == false))
                                listDriverParking.Add((_ST_DriverParking)stDriverParking.Clone());
                        }

                        // Matches are added as clones. An order from the Yandex source is added
                        // only when the driver's organization shows Yandex orders and the staff
                        // does not hide them. Sorting then follows DriverOrdinal, then Zone, then
                        // Id.
                        listDriverParking.Sort(CompareDriverParkingByOrdinal);
                    }
                    else
                    {
                        Global.Logger.MessageDebug((int)EnumLogType.Debug,"RefreshDriverParkingList_Sync пустой id заказ, нет прав или несоответствующий статус заказа");
                    }
                }
                else
                {
                    Global.Logger.MessageDebug((int)EnumLogType.Debug,"RefreshDriverParkingList_Sync пустой id заказ, нет прав или несоответствующий статус заказа");
                }

                // Only the first five sorted entries are shown, with index i mapped to labels 1 to
                // 5. Labels past the list count are not touched in this loop.
                for (int i = 0; i < listDriverParking.Count; i++)
                {
                    if (i == 5)
                    {
                        break;
                    }
                    var stDriverParking = listDriverParking[i];

                    System.Windows.Forms.Control labelDriverParking = null;

                    switch (i)
                    {
                        case 0: labelDriverParking = label_DriverParking1; break;
                        case 1: labelDriverParking = label_DriverParking2; break;
                        case 2: labelDriverParking = label_DriverParking3; break;
                        case 3: labelDriverParking = label_DriverParking4; break;
                        case 4: labelDriverParking = label_DriverParking5; break;
                    }
                    if (labelDriverParking != null)
                    {
                        // Tag holds the cloned entry shown in this label, not the object from
                        // listDriverParkingJSON.
                        labelDriverParking.Tag = stDriverParking;

                        labelDriverParking.Text = "";
                        // Outside own-office mode the text is the office short name, a dash, then
                        // the call sign. In own-office mode it is the call sign alone.
                        if (!_List_Orders.OwnOffice)
                        {
                            labelDriverParking.Text = stDriverParking.Office.ShortName + "-";
                        }
                        labelDriverParking.Text += stDriverParking.CallsignName;
                        // The font is recomputed by Global.FontToFitText only after the text is
                        // final, so the office prefix counts toward the fit.
                        labelDriverParking.Font = Global.FontToFitText(12, labelDriverParking.Font, labelDriverParking.Text, labelDriverParking.Size);

                        // Zone values 1 to 4 each have their own fore color. Any other value, 0
                        // included, gets a reddish one. A driver that is not free then overrides
                        // this with a light red.
                        switch (stDriverParking.Zone)
                        {
                            case 1:
                                labelDriverParking.ForeColor = System.Drawing.Color.Black;
                                break;
                            case 2:
                                labelDriverParking.ForeColor = System.Drawing.Color.FromArgb(90, 215, 90);
                                break;
                            case 3:
                                labelDriverParking.ForeColor = System.Drawing.Color.FromArgb(90, 90, 215);
                                break;
                            case 4:
                                labelDriverParking.ForeColor = System.Drawing.Color.FromArgb(215, 215, 215);
                                break;
                            default:
                                labelDriverParking.ForeColor = System.Drawing.Color.FromArgb(215, 90, 90);
                                break;
                        }
                        if (!stDriverParking.IsFree)
                        {
                            labelDriverParking.ForeColor = System.Drawing.Color.FromArgb(255, 130, 130);
                        }

                        // Tooltip lines are joined with "\n", and the separator is added only when
                        // text already exists. So the first line that is actually present starts
                        // the tooltip without a blank line.
                        string sTooltip = "";
                        // When Global.UserId is "1", the tooltip gets an extra first line with the
                        // driver and shift ids.
                        if (Global.UserId == "1")
                        {
                            sTooltip +=
                                (sTooltip.Length == 0 ? "" : "\n") +
                                    "DriverId = " + stDriverParking.DriverId + " DriverShiftId = " + stDriverParking.DriverShiftId;
                        }
                        if (stDriverParking.Staff != null)
                        {
                            sTooltip +=
                                (sTooltip.Length == 0 ? "" : "\n") +
                                    stDriverParking.Staff.prpCallsignNameFull + "  " + stDriverParking.Staff.prpFullName;
                        }
                        // The car line holds the model short name (empty when Model is null), the
                        // color short name and the registration number.
                        if (stDriverParking.DriverShift != null && stDriverParking.DriverShift.CarId.Length != 0)
                        {
                            Car stCar = ListCar.Get().Find(stDriverParking.DriverShift.CarId);

                            if (stCar == null || stCar.CarModelId.Length == 0)
                            {
                                //Мистика какая-то
                                return;
                            }

                            sTooltip +=
                                (sTooltip.Length == 0 ? "" : "\n") +
                                    (stCar.Model == null ? "" : stCar.Model.ShortName) + " " + stCar.CarColorShortName + " № " + stCar.RegnumSimple;
                        }
                        if (!stDriverParking.IsFree)
                        {
                            sTooltip +=
                                (sTooltip.Length == 0 ? "" : "\n") +
                                    LocalizationStrings.CommonStrings.NOT_IS_FREE;
                        }
                        string sPDAProfile = "";
                        // The BackColor set here is always replaced by the session-status switch
                        // below. That switch runs whenever DriverShift is non-null, the same
                        // condition this block needs, and assigns BackColor in every case.
                        if (stDriverParking.DriverShift != null && stDriverParking.DriverShift.PDAProfile != null)
                        {
                            if(stDriverParking.DriverShift.PDAProfile.PDAPhoneTypeId != null)
                            {
                                labelDriverParking.BackColor = System.Drawing.Color.FromArgb(220, 255, 220);
                            }
                            sPDAProfile = stDriverParking.DriverShift.PDAProfile.PDAPhoneType;
                        }
                        if (sPDAProfile.Length != 0)
                        {
                            sTooltip +=
                                (sTooltip.Length == 0 ? "" : "\n") +
                                    sPDAProfile;
                        }
                        string sPDAShift = "";
                        if (stDriverParking.DriverShift != null)
                        {
                            // An empty status and "0" both give a pale yellow background, and "0"
                            // also adds the OFF text. Any other value counts as ON, with a pale
                            // green background.
                            switch (stDriverParking.DriverShift.PDASessionStatusId)
                            {
                                case "": labelDriverParking.BackColor = System.Drawing.Color.FromArgb(255, 255, 220); break;
                                case "0": sPDAShift = LocalizationStrings.CommonStrings.OFF; labelDriverParking.BackColor = System.Drawing.Color.FromArgb(255, 255, 220); break;
                                default: sPDAShift = LocalizationStrings.CommonStrings.ON; labelDriverParking.BackColor = System.Drawing.Color.FromArgb(220, 255, 220); break;
                            }
                        }
                        // The session state is appended to the current last tooltip line after ":
                        // " instead of starting a new line.
                        if (sPDAShift.Length != 0)
                        {
                            sTooltip +=
                                ": " + sPDAShift;
                        }
                        // The parking line shows the area name, or WITH_NO_PARKING when the
                        // staff's shift has no AreaId. The start time follows. The date is
                        // included only when BeginDate is not on the same day as
                        // Clock.DBDateTimeLast.
                        if (stDriverParking.Staff != null && stDriverParking.Staff.DriverShift != null)
                        {
                            sTooltip +=
                                (sTooltip.Length == 0 ? "" : "\n") +
                                (stDriverParking.Staff.DriverShift.AreaId.Length == 0 ?
                                    LocalizationStrings.CommonStrings.WITH_NO_PARKING :
                                    stDriverParking.Staff.DriverShift.Area.NameFull);

                            if (stDriverParking.BeginDate != null)
                            {
                                sTooltip +=
                                    ": " +
                                    (stDriverParking.BeginDate.Value.Date == Clock.DBDateTimeLast.Date ?
                                        "" :
                                        stDriverParking.BeginDate.Value.ToShortDateString() + " ") +
                                    stDriverParking.BeginDate.Value.ToShortTimeString();
                            }
                        }
                        // Distance and GPS group lines appear only when a distance is set and Zone
                        // is not 0.
                        if (stDriverParking.Distance != null)
                        {
                            sTooltip +=
                                (sTooltip.Length == 0 ? "" : "\n") +
                                    LocalizationStrings.CommonStrings.DISTANCE_TO_ORDER + ": " +
                                    stDriverParking.Distance.Value.ToString();
                        }
                        if (stDriverParking.Zone != 0)
                        {
                            sTooltip +=
                                (sTooltip.Length == 0 ? "" : "\n") +
                                    LocalizationStrings.CommonStrings.GPS_GROUP_OF_DRIVER + ": " +
                                    stDriverParking.Zone;
                        }
                        // The ordinal line is always added, so even a driver without staff, shift
                        // or car has a non-empty tooltip.
                        sTooltip +=
                            (sTooltip.Length == 0 ? "" : "\n") +
                                "# " + stDriverParking.DriverOrdinal;

                        toolTipMgr.SetToolTip(labelDriverParking, sTooltip);
                    }
                }
            }
            catch (InternalException ex)
            {
                // An InternalException only updates the last-action log. Any other exception is
                // also written through Global.Logger. Both messages include the order status, or
                // "null" when there is no order.
                App._T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::RefreshDriverParkingList_Sync::" + (stOrder == null ? "null" : stOrder.Status.ToString()) + "::<" + ex.Message + ">");
            }
            catch(Exception ex)
            {
                Global.Logger.MessageException(EnumLogType.Error,ex);
                App._T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::RefreshDriverParkingList_Sync::" + (stOrder == null ? "null" : stOrder.Status.ToString()) + "::<" + ex.Message + ">");
            }

            // After a normal finish or a caught exception, the shared list is cut to its first
            // five entries, the same ones shown in the labels. Example: 8 matches gives
            // RemoveRange(5, 3), which keeps indices 0 to 4.
            if (listDriverParking.Count > 5)
            {
                listDriverParking.RemoveRange(5, listDriverParking.Count - 5);
            }
        }

        /// <summary>
        /// Сравнение водителей из очереди водителей
        /// </summary>
        /// <param name="stDriverParking1"></param>
        /// <param name="stDriverParking2"></param>
        /// <returns></returns>
        private static int CompareDriverParking(_ST_DriverParking stDriverParking1, _ST_DriverParking stDriverParking2)
        {
            // Nulls sort first. Two nulls are equal, a null first argument is smaller, and a null
            // second argument makes the first one larger.
            if (stDriverParking1 == null)
            {
                if (stDriverParking2 == null)
                {
                    return 0;
                }
                return -1;
            }

            try
            {
                if (stDriverParking2 == null)
                {
                    return 1;
                }

                //По состоянию сессии - включенные вверх
                if (stDriverParking1.DriverShift != null && stDriverParking2.DriverShift != null)
                {
                    // Differing session statuses are compared with the arguments swapped, which
                    // gives descending string order. Example: "1" against "0" returns
                    // "0".CompareTo("1") < 0, so the "1" driver comes first. A pair where either
                    // driver lacks a shift skips this step.
                    if (stDriverParking1.DriverShift.PDASessionStatusId != stDriverParking2.DriverShift.PDASessionStatusId)
                    {
                        return stDriverParking2.DriverShift.PDASessionStatusId.CompareTo(stDriverParking1.DriverShift.PDASessionStatusId);
                    }
                }
                //По группе GPS
                if (stDriverParking1.Zone != stDriverParking2.Zone)
                {
                    // Lower Zone values come first.
                    return stDriverParking1.Zone.CompareTo(stDriverParking2.Zone);
                }
                //По дате подключения
                if (stDriverParking1.BeginDate != null)
                {
                    // An earlier BeginDate comes first, but only when both dates are set.
                    // Otherwise the comparison falls through to the ordinal, converted to int.
                    if (stDriverParking2.BeginDate != null)
                    {
                        return stDriverParking1.BeginDate.Value.CompareTo(stDriverParking2.BeginDate.Value);
                    }
                }
                //По порядку
                return Convert.ToInt32(stDriverParking1.DriverOrdinal).CompareTo(Convert.ToInt32(stDriverParking2.DriverOrdinal));
            }
            catch
            {
                // Any exception thrown by the comparisons, for example by Convert.ToInt32, makes
                // the pair compare as equal.
                return 0;
            }
        }

        /// <summary>
        /// Сравнение водителей из входящего вызова
        /// </summary>
        /// <param name="stDriverParking1"></param>
        /// <param name="stDriverParking2"></param>
        /// <returns></returns>
        private static int CompareDriverParkingByOrdinal(_ST_DriverParking stDriverParking1, _ST_DriverParking stDriverParking2)
        {
            // Uses the same null ordering as CompareDriverParking. This is the comparer used by
            // RefreshDriverParkingList_Sync.
            if (stDriverParking1 == null)
            {
                if (stDriverParking2 == null)
                {
                    return 0;
                }
                return -1;
            }

            try
            {
                if (stDriverParking2 == null)
                {
                    return 1;
                }
                //По порядку
                if (stDriverParking1.DriverOrdinal != stDriverParking2.DriverOrdinal)
                {
                    // DriverOrdinal ascending is the primary key, compared with its own CompareTo.
                    // Equal ordinals fall to Zone ascending, then to Id as the last tie-breaker.
                    return stDriverParking1.DriverOrdinal.CompareTo(stDriverParking2.DriverOrdinal);
                }
                //По группе GPS
                if (stDriverParking1.Zone != stDriverParking2.Zone)
                {
                    return stDriverParking1.Zone.CompareTo(stDriverParking2.Zone);
                }
                return stDriverParking1.Id.CompareTo(stDriverParking2.Id);
            }
            catch
            {
                // Any exception makes the pair compare as equal instead of failing the sort call.
                return 0;
            }
        }

        #endregion

        /// <summary>
        /// Prepares the panel for the order _stOrder in mode _etMode.
        /// </summary>
        private void init_forNewOrder(Order _stOrder, _ET_MainFormMode _etMode)
        {
            // The field is assigned before any other call, so every helper and refresh below sees
            // the new order.
            stOrder = _stOrder;

            this.Clear();


            init_Service();

            RefreshCity(stOrder);


            if (_etMode == CYVADEX.Forms._ET_MainFormMode.CopyOrder ||
                _etMode == CYVADEX.Forms._ET_MainFormMode.EditOrder ||
                _etMode == CYVADEX.Forms._ET_MainFormMode.TakeOrder)
            {
                // Copy, edit and take modes get the expanded client layout. All other modes get
                // the limited one.
                this.SetClientPropsLayoutExpanded();
            }
            else
            {
                this.SetClientPropsLayoutLimited();
            }

            Init_OfficeCall(stOrder);

            // The organization combo is enabled with AutoShow off while Init_Tariff fills it.
            // Init_Tariff gets the phone and the office-call organization id, which is empty when
            // OfficeCall is null. AutoShow is turned back on afterwards.
            CYVADEX_cb_Organization.Enabled = true;
            CYVADEX_cb_Organization.AutoShow = false;
            Init_Tariff(stOrder.Phone, "", stOrder.OfficeCall == null ? "" : stOrder.OfficeCall.OrganizationId);
            CYVADEX_cb_Organization.AutoShow = true;
            // Records whether a contractor row was selected. The three blocks below run in order,
            // and each later one acts only when no earlier one succeeded.
            bool bPhoneNameOk = false;
            // For a copied order, the contractor of the copied tariff is reselected and the client
            // fields are restored. Gender is stored one below its combo index, as in the fallback
            // branch.
            if (_etMode == CYVADEX.Forms._ET_MainFormMode.CopyOrder)
            {
                for (int i = 0; i < CYVADEX_cb_Organization.Items.Count; i++)
                {
                    if (((ContractorTariff)CYVADEX_cb_Organization.Items[i].oTag).Id == stOrder.Tariff.ContractorId)
                    {
                        CYVADEX_cb_Organization.SelectedIndex = i;
                        CYVADEX_tb_CustomerFirstName.Text = stOrder.Phone.ClientFirstName;
                        CYVADEX_tb_CustomerMiddleName.Text = stOrder.Phone.ClientMiddleName;
                        CYVADEX_tb_CustomerLastName.Text = stOrder.Phone.ClientLastName;
                        if (stOrder.ClientBirthDate.HasValue)
                        {
                            CYVADEX_dp_ClientBirthDate.Value = stOrder.ClientBirthDate.Value;
                        }
                        else
                        {
                            CYVADEX_dp_ClientBirthDate.Value = DateTime.MinValue;
                        }
                        CYVADEX_tb_Email.Text = stOrder.Phone.ClientEmail;
                        CYVADEX_cb_Gender.SelectedIndex = stOrder.Phone.ClientGender + 1;
                        stOrder.IsCashless = stOrder.Tariff.PayType == EnumTariffPayType.Cashless || stOrder.Tariff.PayType == EnumTariffPayType.CASHLESS_PREPAID;
                        bPhoneNameOk = true;
                        break;
                    }
                }
            }
            if (!bPhoneNameOk)
            {
                if (stOrder.Phone.Id.Length != 0 && CYVADEX_cb_Organization.Items.Count > 0)
                {
                    // A known phone id selects the first contractor whose ListPhone contains it.
                    // The client fields come from that contractor and gender is disabled. The
                    // order takes a copy of the contractor's tariff and derives cashless from its
                    // PayType.
                    for (int i = 0; i < CYVADEX_cb_Organization.Items.Count; i++)
                    {
                        if (((ContractorTariff)CYVADEX_cb_Organization.Items[i].oTag).Contractor.ListPhone.Contains(stOrder.Phone.Id))
                        {
                            CYVADEX_cb_Organization.SelectedIndex = i;
                            CYVADEX_tb_CustomerFirstName.Text = ((ContractorTariff)CYVADEX_cb_Organization.Items[i].oTag).CustomerFirstName;
                            CYVADEX_tb_CustomerMiddleName.Text = ((ContractorTariff)CYVADEX_cb_Organization.Items[i].oTag).CustomerMiddleName;
                            CYVADEX_tb_CustomerLastName.Text = ((ContractorTariff)CYVADEX_cb_Organization.Items[i].oTag).CustomerLastName;
                            if (((ContractorTariff)CYVADEX_cb_Organization.Items[i].oTag).CustomerBirthDate.HasValue)
                            {
                                CYVADEX_dp_ClientBirthDate.Value = ((ContractorTariff)CYVADEX_cb_Organization.Items[i].oTag).CustomerBirthDate.Value;
                            }
                            else
                            {
                                CYVADEX_dp_ClientBirthDate.Value = DateTime.MinValue;
                            }
                            CYVADEX_cb_Gender.Enabled = false;
                            stOrder.Tariff.CopyOf((ContractorTariff)CYVADEX_cb_Organization.Items[i].oTag);
                            stOrder.IsCashless = stOrder.Tariff.PayType == EnumTariffPayType.Cashless || stOrder.Tariff.PayType == EnumTariffPayType.CASHLESS_PREPAID;
                            stOrder.ContractorTariffId = stOrder.Tariff.ContractorId;
                            // Runs the combo's choice-complete handling for the selected row.
                            cyvadex_Control_ChoiceComplete(CYVADEX_cb_Organization, true);
                            bPhoneNameOk = true;
                            break;
                        }
                    }
                }
            }
            // Fallback when nothing matched. Without IdContractorClientTariff, the combo shows the
            // phone's organization name with no row selected, and the client fields come from the
            // phone. The tariff with id "1" is copied, cashless is off and there is no contractor
            // tariff id. With IdContractorClientTariff set, only the phone's OrganizationName is
            // cleared.
            if (!bPhoneNameOk)
            {
                if (string.IsNullOrEmpty(stOrder.IdContractorClientTariff))
                {
                    CYVADEX_cb_Organization.SelectedIndex = -1;
                    CYVADEX_cb_Organization.Text = stOrder.Phone.OrganizationName;
                    CYVADEX_tb_CustomerFirstName.Text = stOrder.Phone.ClientFirstName;
                    CYVADEX_tb_CustomerMiddleName.Text = stOrder.Phone.ClientMiddleName;
                    CYVADEX_tb_CustomerLastName.Text = stOrder.Phone.ClientLastName;
                    if (stOrder.ClientBirthDate.HasValue)
                    {
                        CYVADEX_dp_ClientBirthDate.Value = stOrder.ClientBirthDate.Value;
                    }
                    else
                    {
                        CYVADEX_dp_ClientBirthDate.Value = DateTime.MinValue;
                    }
                    CYVADEX_tb_Email.Text = stOrder.Phone.ClientEmail;
                    CYVADEX_cb_Gender.SelectedIndex = stOrder.Phone.ClientGender + 1;

                    stOrder.Tariff.CopyOf(ListContractorTariff.get_TariffById("1"));
                    stOrder.IsCashless = false;
                    stOrder.ContractorTariffId = "";
                }
                else
                {
                    stOrder.Phone.OrganizationName = "";
                }
            }
            CYVADEX_cb_Organization.ReadOnly = false;
            CYVADEX_cb_Organization.ViewType = CYVADEX.ESTControls._ET_BralaFenViewType.Standart;

            CYVADEX_tb_PhoneNum.Text = _stOrder.Phone.NumberFrendly;
            // The phone box becomes read-only only when all four conditions hold: the prefix is
            // not "HAND*", the CAN_GLOBALE_PHONE flag is off, the text is not empty, and
            // TakeOrderAllowChangeCityAndPhone is false. Example: an empty number alone leaves the
            // box editable.
            CYVADEX_tb_PhoneNum.ReadOnly = !(stOrder.PhonePrefix == "HAND*") && (stOrder.OrderFlag & EnumOrderFlag.CAN_GLOBALE_PHONE) != EnumOrderFlag.CAN_GLOBALE_PHONE
                && CYVADEX_tb_PhoneNum.Text.Length != 0 && !CYVADEX.Core._T_ORACLE_CON.TakeOrderAllowChangeCityAndPhone;
            // The incoming-phone box shows the same friendly number as the phone box.
            CYVADEX_tb_PhoneIncome.Text = stOrder.Phone.NumberFrendly;
            toolTipMgr.SetToolTip(CYVADEX_tb_PhoneNum, CreatePhoneTooltip(false));

            cB_FreezPage_Right.Checked = false;
            Left_FreezPage = false;

            RightSelectedTab = _ET_OrderInfoPageType_Right.Addition;

            tcLeft_Show(EnumOrderInfoPageTypeLeft.OrderList);
            tcLeft_Hide(EnumOrderInfoPageTypeLeft.BadStory);

            // Bad-story data is refreshed only when the order has a client phone id or a pickup
            // address parent id.
            if (stOrder.PhoneClient.Id.Length != 0 || stOrder.AddressFrom.ParentId.Length != 0)
            {
                RefreshBadStory(stOrder.PhoneClient, stOrder.AddressFrom.ParentId, false);
            }

            // Both list ids are set to "-1" before the tab selection below, where the selection
            // handler may be called directly.
            sOrderListPhoneId = "-1";
            sOrderListOfficeCallId = "-1";

            // When BadStory is not already selected, an attached tp_BadStory page (non-null
            // Parent) wins. Otherwise OrderList is selected. If OrderList is already current, its
            // selection handler is invoked directly instead of reassigning the tab.
            if (LeftSelectedTab != EnumOrderInfoPageTypeLeft.BadStory)
            {
                if (tp_BadStory.Parent != null)
                {
                    LeftSelectedTab = EnumOrderInfoPageTypeLeft.BadStory;
                }
                else if (LeftSelectedTab == EnumOrderInfoPageTypeLeft.OrderList)
                {
                    tabControl_Left_SelectedIndexChanged(this, new EventArgs());
                }
                else
                {
                    LeftSelectedTab = EnumOrderInfoPageTypeLeft.OrderList;
                }
            }

            // Pay and history views are refreshed with null, and the additional service levels are
            // refreshed from the order.
            RefreshOrderPay(null);
            RefreshOrderHistory(null);
            RefreshAdditionalServiceLevel(stOrder);
        }
    }
}
