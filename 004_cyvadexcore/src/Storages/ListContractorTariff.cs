/*
 * Keeps a process-wide cache of contractor tariffs keyed by Id and prices orders with them. The
 * cache is loaded from the server by a command whose callback fills a static staging list; Refresh
 * then moves that list into the dictionary. Find and get_TariffById read the cache, refresh it on
 * a miss, and fall back to a built-in default tariff with Id "1". get_Cost sends an order to the
 * client-tariff calculator when a client tariff id is known. Otherwise it uses the old tariff: the
 * larger of the distance and time costs, plus idle time. Server results always reach the methods
 * through static fields set by callbacks, so every caller shares that state.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Helpers;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using LocalizationStrings;

namespace cyvadex.core.Storages
{
    public class ListContractorTariff : ListBaseOld
    {
        // Фields
        protected static ConcurrentDictionary<string, EST_BASE> list = new ConcurrentDictionary<string, EST_BASE>();
        /// <summary>
        /// Staging list filled by PCGetContractorTariff_CallBack during Refresh and emptied once
        /// its items are moved into the cache.
        /// </summary>
        protected static List<EST_BASE> listJSON = new List<EST_BASE>();
        /// <summary>
        /// Staging list filled by PCGetPhoneCustomer_CallBack; get_list_TariffByPhoneId reads it
        /// after the server command returns.
        /// </summary>
        protected static List<PhoneCustomer> listPhoneCustomer = new List<PhoneCustomer>();
        /// <summary>
        /// Built-in default tariff. It is never stored in the dictionary; Find returns it for Id
        /// "1", and get_TariffById returns it when no other tariff is found.
        /// </summary>
        private static ContractorTariff stTariffCurrent = new ContractorTariff();
        /// <summary>
        /// Result slot written by PCGetTariffPaySum_CallBack and read by get_TariffPaySum once the
        /// command returns.
        /// </summary>
        private static decimal dTariffPaySumJSON;

        // Methods
        static ListContractorTariff()
        {
            // The default is a cash, distance-priced contractor with a 15-minute default arrival
            // time. The Id "1" set here is the value Find checks before it looks at the
            // dictionary.
            stTariffCurrent.Id = "1";
            stTariffCurrent.Name = "";
            stTariffCurrent.Contractor = new Contractor();
            stTariffCurrent.Contractor.NoSell = false;
            stTariffCurrent.Contractor.DefaultArriveMinute = 15.0;
            stTariffCurrent.Contractor.TariffCostType = EnumTariffCostType.Distance;
            stTariffCurrent.Contractor.TariffPayType = EnumTariffPayType.Cash;
            stTariffCurrent.Contractor.IsCashless = null;
            // Loads the whole cache when the type is first used, so Find works without an explicit
            // Refresh call. Without CONTRACTOR_GET access the cache stays empty.
            Refresh();
        }

        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            // Enumerates the live dictionary values, not a snapshot.
            return list.Values.GetEnumerator();
        }

        public List<EST_BASE> GetList()
        {
            // Returns a copy, so the caller may change the list without touching the cache.
            return FindAll();
        }

        public override void _Add(EST_BASE _stBase)
        {
            // TryAdd leaves an entry that already has the same Id in place, so a duplicate Id is
            // ignored rather than replaced.
            list.TryAdd(_stBase.Id, _stBase);
        }

        public override void _Remove(EST_BASE _stBase)
        {
            EST_BASE est_base;
            // Removing an Id that is not cached does nothing.
            list.TryRemove(_stBase.Id, out est_base);
        }

        public override void _Delete(EST_BASE _stBase)
        {
            // Delete only drops the entry from the local cache; no server command is sent here.
            _Remove(_stBase);
        }

        public static ContractorTariff Find(string _sTariffId, bool forceRefresh = false)
        {
            // Id "1" never reaches the dictionary lookup, so a server tariff with that Id would be
            // hidden behind the default.
            if (_sTariffId == "1")
                return stTariffCurrent;
            else
            {
                EST_BASE value;
                // Plain cache hit. A miss returns null unless forceRefresh asks for a reload.
                if (list.TryGetValue(_sTariffId, out value))
                    return (ContractorTariff)value;
                else if (!forceRefresh)
                    return null;
                else
                {
                    // A refresh for the contractor of this tariff (all contractors when the tariff's
                    // contractor is not known), and the cache is then checked again.
                    Refresh(ListContractor.get_ContractorByTariffId(_sTariffId)?.Id ?? "");

                    // A second miss after the refresh still yields null; callers such as
                    // get_TariffById supply the fallback.
                    if (list.TryGetValue(_sTariffId, out value))
                        return (ContractorTariff)value;
                    else
                        return null;
                }
            }
        }

        public static List<EST_BASE> FindAll()
        {
            // Snapshot of the current values; entries added or removed later do not show up in it.
            return new List<EST_BASE>(list.Values);
        }

        public static ContractorTariff get_TariffById(string _sTariffId)
        {
            // forceRefresh is set, so an unknown Id costs one server round trip before the default
            // is returned. The result is therefore never null.
            ContractorTariff stContractorTariff = Find(_sTariffId, true);
            if (stContractorTariff == null)
                return stTariffCurrent;
            else
                return stContractorTariff;
        }

        private static void PCGetPhoneCustomer_CallBack(object _obj)
        {
            // The list is cleared first, so a null or wrongly typed payload leaves it empty rather
            // than holding the previous phone's customers.
            listPhoneCustomer.Clear();
            // Only an exact List<object> is accepted; a subclass or any other collection type is
            // ignored.
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            List<object> listSM3 = (List<object>)_obj;
            foreach (object item in listSM3)
            {
                // Null items and items of any other type are skipped silently.
                if (item == null || item.GetType() != typeof(PhoneCustomer))
                    continue;
                listPhoneCustomer.Add((PhoneCustomer)item);
            }
            return;
        }

        /// <summary>
        /// Builds the tariffs a caller with this phone can use in an organization. Customer-linked
        /// tariffs come first, from the server lookup. Then come default tariffs of contractors
        /// that accept unbound phones, added for each such contractor not already in the result.
        /// Only InternalException is caught; it is logged, and whatever was collected before it is
        /// returned.
        /// </summary>
        public static List<ContractorTariff> get_list_TariffByPhoneId(string _sPhoneId, string _sOrganizationId, Order _order)
        {
            List<ContractorTariff> listResult = new List<ContractorTariff>();
            try
            {
                // A blank phone id skips the customer lookup, so the result holds only the
                // unbound-phone defaults.
                if ((_sPhoneId.Trim().Length > 0))
                {
                    listPhoneCustomer.Clear();
                    PCGetPhoneCustomer cmdPCGetPhoneCustomer = new PCGetPhoneCustomer();
                    cmdPCGetPhoneCustomer.PhoneId = _sPhoneId;
                    if (!String.IsNullOrEmpty(_sOrganizationId))
                        cmdPCGetPhoneCustomer.OrganizationId = _sOrganizationId;
                    JsonCommandResult jsonCommandResult;
                    // The callback refills listPhoneCustomer; the loop below reads that static
                    // list only after action returns.
                    int iResult = Global.Commander.action((BaseCommand)cmdPCGetPhoneCustomer, true, new delegate_JSON_ActionResult(PCGetPhoneCustomer_CallBack), out jsonCommandResult);

                    if (iResult != 0)
                        throw new InternalException(-iResult, jsonCommandResult);

                    var listPC = listPhoneCustomer;
                    foreach (var pc in listPC)
                    {
                        ContractorTariff stTariff;
                        // Under the client-tariff scheme, each entry is a new tariff object built
                        // from the customer's contractor, not a cached tariff.
                        if (TariffTwoZeroHelper.IsEnabled(_sOrganizationId))
                        {
                            stTariff = new ContractorTariff
                            {
                                ContractorId = pc.IdContractor
                            };
                            // A contractor lacking any of the three client-tariff ids is left out.
                            // Without a contractor the entry is still added, with empty names.
                            if (stTariff.Contractor != null)
                            {
                                stTariff.ContractorName = stTariff.Contractor.Name;
                                stTariff.Name = stTariff.Contractor.Name;
                                if (String.IsNullOrEmpty(stTariff.Contractor.IdServiceLevel)
                                    || String.IsNullOrEmpty(stTariff.Contractor.IdDriverClientTariff)
                                    || String.IsNullOrEmpty(stTariff.Contractor.IdContractorClientTariff))
                                    continue;
                            }
                        }
                        else
                        {
                            // On the old scheme a customer with no tariff id gives no entry.
                            if (String.IsNullOrEmpty(pc.TariffId))
                                continue;

                            stTariff = Find(pc.TariffId, true);
                            if (stTariff == null)
                            {
                                // The forced Find only reloads this tariff's contractor. A full
                                // Refresh is the last attempt before the customer is skipped.
                                Refresh();
                                stTariff = Find(pc.TariffId, true);
                                if (stTariff == null)
                                    continue;
                            }
                            // Cloned so the per-customer fields set below stay off the cached
                            // tariff.
                            stTariff = stTariff.Clone();
                        }

                        // Customer and lock fields are written onto this phone's own tariff object
                        // (a copy of the cached one), so they stay off the cache.
                        stTariff.CustomerLastName = pc.CustomerLastName;
                        stTariff.CustomerFirstName = pc.CustomerFirstName;
                        stTariff.CustomerMiddleName = pc.CustomerMiddleName;
                        stTariff.CustomerBirthDate = pc.CustomerBirthDate;
                        stTariff.LockDate = pc.LockDate;
                        stTariff.LockUserId = pc.LockUserId;
                        stTariff.LockDescription = pc.LockDescription;
                        // Entries from the customer lookup are marked as bound; the defaults added
                        // below do not set this field.
                        stTariff.IsUnbound = false;

                        listResult.Add(stTariff);
                    }
                }

                /* Добавление тарифа по умолчанию */
                var listContractor = ListContractor.Get();
                // Only contractors that accept unbound phones and that belong to the requested
                // organization are candidates.
                foreach (var contractor in listContractor)
                {
                    if (!contractor.UnboundPhone_())
                        continue;
                    if (contractor.OrganizationId != _sOrganizationId)
                        continue;

                    Boolean bSkip = false;
                    if (TariffTwoZeroHelper.IsEnabled(contractor.OrganizationId))
                    {
                        // The three ids are required only for a new order (empty Id) or one
                        // already priced by the client-tariff scheme. Other orders keep
                        // contractors that lack them.
                        if (String.IsNullOrEmpty(_order.Id) || _order.IsTariffTwoZero)
                        {
                            if (String.IsNullOrEmpty(contractor.IdServiceLevel)
                                    || String.IsNullOrEmpty(contractor.IdDriverClientTariff)
                                    || String.IsNullOrEmpty(contractor.IdContractorClientTariff))
                                continue;
                        }
                    }

                    // A contractor already in the result from the customer lookup does not get a
                    // second, default entry.
                    foreach (var stContractorTariff in listResult)
                    {
                        if (stContractorTariff.ContractorId != contractor.Id)
                            continue;
                        bSkip = true;
                        break;
                    }
                    if (!bSkip)
                    {
                        // The default entry takes the contractor's own TariffId and lock data and
                        // carries no customer names.
                        ContractorTariff stContractorTariff = new ContractorTariff()
                        {
                            Id = contractor.TariffId,
                            ContractorId = contractor.Id,
                            ContractorName = contractor.Name,
                            Name = contractor.Name,
                            LockDate = contractor.LockDate,
                            LockUserId = contractor.LockUserId,
                            LockDescription = contractor.LockDescription
                        };
                        listResult.Add(stContractorTariff);
                    }
                }

            }
            catch (InternalException ex)
            {
                // The error is logged and the partial result is still returned, so callers cannot
                // tell a failure from an empty list.
                Global.Logger.SetLastAction(EnumLogType.InternalError, Global.get_OracleErrorText(ex));
            }

            return listResult;
        }

        /// <summary>
        /// Convenience form that discards the description and the calculator details.
        /// </summary>
        public static decimal get_Cost(Order _stOrder)
        {
            string sSumDescription;
            TripCostCalculationResult tripDetails;
            return get_Cost(_stOrder, out sSumDescription, out tripDetails);
        }

        public static decimal get_Cost(Order _stOrder, out string _sSumDescription, out TripCostCalculationResult _tripDetails, string _idClientTariff = null)
        {
            // Passes a null start, so the main overload works out the start and stop from the
            // order, with the last database clock time as the default stop.
            return get_Cost(_stOrder, null, Clock.DBDateTimeLast, out _sSumDescription, out _tripDetails, _idClientTariff);
        }

        /// <summary>
        /// Prices one order. It first settles the start and stop times, then picks the calculator.
        /// The client-tariff calculator is used when a client tariff id is known; otherwise the old
        /// per-service tariff is used. _sSumDescription is filled only by the old distance path and
        /// stays empty on the other path.
        /// </summary>
        public static decimal get_Cost(Order _stOrder,
                                        DateTime? _dtStart, DateTime _dtStop,
                                        out string _sSumDescription, out TripCostCalculationResult _tripDetails, string _idClientTariff = null)
        {
            _tripDetails = null;

            DateTime dtStart;
            // A caller-supplied start time is used as given, and the stop time is not touched.
            if (_dtStart.HasValue)
            {
                dtStart = _dtStart.Value;
            }
            else
            {
                // A finished order is priced up to its finish time, whatever stop was passed in.
                if (_stOrder.FinishDate.HasValue)
                    _dtStop = _stOrder.FinishDate.Value;

                // A new order (empty Id) or one still in an accepted state has not started, so
                // start equals stop and the elapsed time is zero.
                if (_stOrder.Id.Length == 0 || _stOrder.Status == EnumOrderStatus.Accepted || _stOrder.Status == EnumOrderStatus.AcceptedAdvance
                    || _stOrder.Status == EnumOrderStatus.AcceptedToSale || _stOrder.Status == EnumOrderStatus.AcceptedToBuy)
                    dtStart = _dtStop;
                else
                {
                    dtStart = _List_Orders.get_OrderStartTime(_stOrder);
                    // With no recorded start time, the start is placed before the stop by the
                    // downtime on the way. For example, stop 12:30 with 5 minutes of downtime
                    // gives 12:25.
                    if (dtStart == DateTime.MinValue)
                        dtStart = _dtStop.Subtract(TimeSpan.FromMinutes((double)_stOrder.DownTimeDuringTheWay.GetValueOrDefault()));
                }
            }

            _sSumDescription = "";
            // Order distance is held in metres; the client-tariff calculator receives kilometres.
            // 4500 gives 4.5.
            decimal distance = _stOrder.Distance / 1000m;

            // Precedence of the client tariff: the explicit argument first, then the order's
            // contractor client tariff, then the order's client tariff.
            if (String.IsNullOrEmpty(_idClientTariff))
                _idClientTariff = _stOrder.IdContractorClientTariff;

            if (String.IsNullOrEmpty(_idClientTariff))
                _idClientTariff = _stOrder.IdClientTariff;

            if (!String.IsNullOrEmpty(_idClientTariff))
            {
                // Driving minutes exclude downtime on the way. For example, a 30-minute span with
                // 5 minutes stopped en route gives 25.
                decimal dTimeWithoutDowntimes = (decimal)_dtStop.Subtract(dtStart).TotalMinutes - _stOrder.DownTimeDuringTheWay.GetValueOrDefault();
                _tripDetails = TariffTwoZeroHelper.CalculateTripCost(_stOrder, _idClientTariff,
                    distance, dTimeWithoutDowntimes,
                    _stOrder.DownTime.GetValueOrDefault() + _stOrder.DownTimeDuringTheWay.GetValueOrDefault(), distance, dTimeWithoutDowntimes);

                if (_tripDetails != null
                    && _tripDetails.TripDetails != null)
                {
                    _tripDetails.OrganizationCurrency = _List_Orders.getOrderCurrency(_stOrder);
                    // The transfer sum is only recorded as the discount on the details; the value
                    // returned is TotalCost as the helper computed it.
                    _tripDetails.TripDetails.Discount = _stOrder.ClientTransferSum.HasValue ? (decimal)_stOrder.ClientTransferSum.Value : Decimal.Zero;
                    return _tripDetails.TripDetails.TotalCost.GetValueOrDefault();
                }
                else
                    return Decimal.Zero;
            }
            else
            {
                decimal dSumDis, dSumTime, dSumDownTime;
                // The raw distance in metres goes in here; get_CostByDistance divides by 1000
                // itself.
                dSumDis = get_CostByDistance(_stOrder, _stOrder.Distance, out _sSumDescription);
                dSumTime = get_CostByTime(_stOrder, dtStart, _dtStop);
                dSumDownTime = get_CostByIdleTime(_stOrder, _stOrder.DownTime, _stOrder.DownTimeDuringTheWay);
                // The larger of the distance and time costs is charged, then idle cost is added.
                // For example, distance 150, time 120 and idle 30 give 180.
                return (dSumDis > dSumTime ? dSumDis : dSumTime) + dSumDownTime;
            }
        }

        /// <summary>
        /// Same client-tariff pricing as get_Cost, but with every input given by the caller: no
        /// order-derived times, no fallback tariff id and no currency or discount. _distance goes
        /// to the helper unchanged, so its unit is the caller's choice.
        /// </summary>
        public static decimal get_Cost2(Order _stOrder,
                                        DateTime _dtStart, DateTime _dtStop,
                                        decimal _distance, decimal _diwntime, decimal _downtimeaway,
                                        out TripCostCalculationResult _tripDetails, string _idClientTariff)
        {
            _tripDetails = null;

            // The span in minutes less the downtime on the way. The idle total passed to the
            // helper is standing downtime plus downtime on the way.
            decimal dTimeWithoutDowntimes = ((decimal)_dtStop.Subtract(_dtStart).TotalMinutes) - _downtimeaway;

            _tripDetails = TariffTwoZeroHelper.CalculateTripCost(_stOrder, _idClientTariff,
                _distance, dTimeWithoutDowntimes,
                _diwntime + _downtimeaway, _distance, dTimeWithoutDowntimes);

            if (_tripDetails != null
                && _tripDetails.TripDetails != null)
            {
                return _tripDetails.TripDetails.TotalCost.GetValueOrDefault(decimal.Zero);
            }
            else
                return Decimal.Zero;
        }
        /// <summary>
        /// Builds a breakdown for an order priced by a contractor tariff on the old scheme. The
        /// total comes from the server via get_TariffPaySum; the detail lines are computed locally
        /// from the order's contractor settings. Any InternalException from the server call
        /// propagates to the caller.
        /// </summary>
        public static TripCostCalculationResult CalculateOldTripCost(Order _stOrder, DateTime tripBegin, DateTime tripEnd, decimal dDist, decimal dDownTime, decimal dDownTimeDuringTheWay)
        {
            decimal dTime = (decimal)(tripEnd - tripBegin).TotalMinutes;
            // The order's own contractor tariff id wins; otherwise the id of the tariff attached
            // to the order is used.
            string tariffId = string.IsNullOrEmpty(_stOrder.ContractorTariffId) ? _stOrder.Tariff.Id : _stOrder.ContractorTariffId;

            if (TariffTwoZeroHelper.IsEnabled(_stOrder.OrganizationId) || tariffId == "1")
                return null;

            decimal totalCost = ListContractorTariff.get_TariffPaySum(tariffId, dTime, dDist, dDownTime, dDownTimeDuringTheWay);
            decimal prepay = 0;
            decimal sumPaySum = 0;
            decimal sumDist = 0;

            // Idle cost covers both kinds of downtime at one rate. For example, 4 + 2 minutes at 3
            // per minute gives 18.
            decimal sumDown = _stOrder.Tariff.Contractor.PaySumIdleTime.GetValueOrDefault() * (dDownTime + dDownTimeDuringTheWay);
            decimal roundSum = _stOrder.Tariff.Contractor.RoundSum.GetValueOrDefault();

            // The cost type decides which lines are filled; any line it does not set stays zero.
            if (_stOrder.Tariff.Contractor.TariffCostType == EnumTariffCostType.Distance)
            {
                decimal dSumForKm = _stOrder.Tariff.Contractor.PaySumKM.GetValueOrDefault();
                prepay = _stOrder.Tariff.Contractor.PaySumMinKM.GetValueOrDefault();

                // Distance is charged per started kilometre. For example, 4.2 km at 25 per km
                // gives 5 × 25 = 125.
                sumDist = Math.Round(dSumForKm * Math.Ceiling(dDist), 2);
            }

            if (_stOrder.Tariff.Contractor.TariffCostType == EnumTariffCostType.Time)
            {
                decimal dSumForHour = _stOrder.Tariff.Contractor.PaySumHour.GetValueOrDefault();
                decimal dMinMinute = (decimal)_stOrder.Tariff.Contractor.MinMinute.GetValueOrDefault();
                decimal dAddMinute = Math.Ceiling(dTime);
                // Minutes are rounded up, then the included minutes are taken off, flooring at
                // zero. For example, 25.3 minutes with 10 included gives 26 − 10 = 16.
                decimal dFinalDur = dAddMinute - dMinMinute < 0 ? 0 : dAddMinute - dMinMinute;

                prepay = _stOrder.Tariff.Contractor.PaySumMinMinute.GetValueOrDefault();
                // The rate is per hour, so 16 minutes at 600 per hour gives 160.
                sumPaySum = Math.Round(dFinalDur * dSumForHour / 60, 2);
            }

            if (_stOrder.Tariff.Contractor.TariffCostType == EnumTariffCostType.Mixed)
            {
                decimal dSumForKm = _stOrder.Tariff.Contractor.PaySumKM.GetValueOrDefault();
                prepay = _stOrder.Tariff.Contractor.PaySumMinKM.GetValueOrDefault();

                sumDist = Math.Round(dSumForKm * Math.Ceiling(dDist), 2);

                decimal dSumForHour = _stOrder.Tariff.Contractor.PaySumHour.GetValueOrDefault();
                decimal dMinMinute = (decimal)_stOrder.Tariff.Contractor.MinMinute.GetValueOrDefault();
                decimal dAddMinute = Math.Ceiling(dTime);
                decimal dFinalDur = dAddMinute - dMinMinute < 0 ? 0 : dAddMinute - dMinMinute;

                // On the mixed type, prepay is assigned a second time here, so the minimum-minute
                // sum is the value that remains.
                prepay = _stOrder.Tariff.Contractor.PaySumMinMinute.GetValueOrDefault();
                sumPaySum = Math.Round(dFinalDur * dSumForHour / 60, 2);
            }

            // Six lines are returned in a fixed order. Distance appears twice, under "distance"
            // and "total-distance", with the same values.
            return new TripCostCalculationResult()
            {
                TripDetails = new TripDetails()
                {
                    TripDetailArray = new TripDetail[6]
                {
                            new TripDetail(sumPaySum, dTime, "time"),
                            new TripDetail(sumDist, dDist, "distance"),
                            new TripDetail(sumDist, dDist, "total-distance"),
                            new TripDetail(sumDown, dDownTime + dDownTimeDuringTheWay, "downtime"),
                            new TripDetail(prepay, 0, "prepay"),
                            new TripDetail(roundSum, 0, "total-cost-precision")
                },
                    TotalCost = totalCost
                }
            };
        }

        public static decimal get_RoundDistance(Order _stOrder, decimal _distance)
        {
            // Any non-zero distance is returned unchanged; only zero maps to zero.
            if (_distance == decimal.Zero)
                return Decimal.Zero;
            else
                return _distance;
        }

        public static decimal get_RoundSum(decimal _dSum, Order _stOrder, TariffClient_old _stTariffClientOld)
        {
            // A new Rounding object is made per call; the rounding rule itself comes from the
            // tariff passed in.
            Rounding rounding = new Rounding();
            return rounding.get_RoundSum(_dSum, _stOrder, _stTariffClientOld);
        }

        /// <summary>
        /// Distance cost on the old per-service tariff. It is built from the base
        /// minimum-plus-per-kilometre sum, a per-address charge, and quick-address charges. It also
        /// builds a readable breakdown in _sSumDescription from localized labels.
        /// </summary>
        public static decimal get_CostByDistance(Order _stOrder, decimal _iDistance, out string _sSumDescription)
        {
            bool isTariffTwoZeroEnabled = TariffTwoZeroHelper.IsEnabled(_stOrder.OrganizationId);

            _sSumDescription = "";
            TariffClient_old stTariffClientOld;
            // Orders with no office call use the shared tariff for the service type (empty
            // organization and city). Others use the organization's tariff for their city.
            if (_stOrder.OfficeCall == null)
                stTariffClientOld = ListTariffClient.Find("", _stOrder.ServiceType, "");
            else
                stTariffClientOld = ListTariffClient.Find(_stOrder.OrganizationId, _stOrder.ServiceType, _stOrder.CityId);

            if (stTariffClientOld == null
                && !isTariffTwoZeroEnabled)
            {
                // A miss on the old scheme reloads the tariff list and looks once more with the
                // same keys.
                ListTariffClient.RefreshList();
                stTariffClientOld = ListTariffClient.Find(_stOrder.OfficeCall == null ? "" : _stOrder.OrganizationId, _stOrder.ServiceType, _stOrder.OfficeCall == null ? "" : _stOrder.CityId);
            }

            // Рассчет по прямой дистанции
            decimal dSum = 0;
            decimal dDistance = _iDistance;
            if (stTariffClientOld != null)
            {
                decimal dMinKM = (decimal)stTariffClientOld.MinimumKM.GetValueOrDefault();
                decimal dMinSum = stTariffClientOld.MinimumSum.GetValueOrDefault();
                decimal dCostKM = stTariffClientOld.CostKM.GetValueOrDefault();
                decimal dAdditionalAddress = stTariffClientOld.CostAdditionalAddress.GetValueOrDefault();

                if (_stOrder.Organization.IsDoubleTariff)
                {
                    dMinSum *= 2;
                    dCostKM *= 2;
                    dAdditionalAddress *= 2;
                }

                // Distance arrives in metres. For example, 5500 m with 3 km included, a minimum of
                // 100 and 20 per km gives 100 + 2.5 × 20 = 150; below 3 km only the minimum is
                // charged.
                if ((dDistance / 1000.0m) < dMinKM)
                {
                    dSum = dMinSum;
                }
                else
                {
                    dSum = dMinSum + (((dDistance / 1000.0m) - dMinKM) * dCostKM);
                }

                // The per-address charge applies to every entry in the extra address list.
                dSum += (dAdditionalAddress * _stOrder.OrderAddressList.Count);
            }
            else if (!isTariffTwoZeroEnabled)
            {
                // Without a tariff on the old scheme, the base sum stays zero. The miss is logged
                // and the list reloaded for later calls.
                Global.Logger.MessageError("Тариф для услуги '" + _stOrder.ServiceType + "' не найден. Возможно не настроен тариф. Проверьте справочник");
                Global.Logger.MessageDebug("Additional info: OfficeCall = "
                    + (_stOrder.OfficeCall == null ? _stOrder.OfficeCallId : "Has")
                    + "\tCity = " + _stOrder.CityId);
                ListTariffClient.RefreshList();
            }

            decimal dSumQuickAddress = 0;
            // Быстрый адрес "ОТКУДА" 
            if (!String.IsNullOrEmpty(_stOrder.AddressFrom.QuickId))
            {
                TariffQuickAddress stTariffQuickAddress = ListTariffQuickAddress.Find(_stOrder.OrganizationId, _stOrder.AddressFrom.QuickId);
                if (stTariffQuickAddress != null
                    && stTariffQuickAddress.CostProviding.HasValue)
                {
                    dSumQuickAddress += stTariffQuickAddress.CostProviding.Value;
                    _sSumDescription += LocalizationStrings.CommonStrings.ORDER_MINIMUM_FEE + ": " + stTariffQuickAddress.CostProviding.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + " + ";
                }
            }

            // Быстрый адрес "КУДА" 
            if (!String.IsNullOrEmpty(_stOrder.AddressTo.QuickId))
            {
                TariffQuickAddress sto = ListTariffQuickAddress.Find(_stOrder.OrganizationId, _stOrder.AddressTo.QuickId);
                if (sto != null)
                {
                    // With extra stops, the first destination is a transit point and adds its
                    // transit cost; with no extra stops it is the last point and adds its release
                    // cost.
                    if (_stOrder.OrderAddressList.Count > 0)
                    {
                        if (sto.CostTransit.HasValue)
                        {
                            dSumQuickAddress += sto.CostTransit.Value;
                            // The stop label is written only before the first transit amount;
                            // later amounts follow it without repeating the label.
                            _sSumDescription += (_sSumDescription.Contains(LocalizationStrings.CommonStrings.BUS_STOP + ": ") ? "" : LocalizationStrings.CommonStrings.BUS_STOP + ": ") +
                                sto.CostTransit.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + " + ";
                        }
                    }
                    else
                    {
                        if (sto.CostRelease.HasValue)
                        {
                            dSumQuickAddress += sto.CostRelease.Value;
                            _sSumDescription += LocalizationStrings.CommonStrings.RELEASE + ": " +
                                    sto.CostRelease.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + " + ";
                        }
                    }
                }
            }

            // Быстрые адреса "КУДА"
            for (int i = 0; i < _stOrder.OrderAddressList.Count; i++)
            {
                if (String.IsNullOrEmpty(_stOrder.OrderAddressList[i].QuickId))
                    continue;

                TariffQuickAddress sto2 = ListTariffQuickAddress.Find(_stOrder.OrganizationId, _stOrder.OrderAddressList[i].QuickId);
                if (sto2 == null)
                    continue;

                // Every extra address except the last is charged as transit, and the last as
                // release.
                if (i < _stOrder.OrderAddressList.Count - 1)
                {
                    if (sto2.CostTransit.HasValue)
                    {
                        dSumQuickAddress += sto2.CostTransit.Value;
                        _sSumDescription += (_sSumDescription.Contains(LocalizationStrings.CommonStrings.BUS_STOP + ": ") ? "" : LocalizationStrings.CommonStrings.BUS_STOP + ": ") +
                            sto2.CostTransit.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + " + ";
                    }
                }
                else
                {
                    if (sto2.CostRelease.HasValue)
                    {
                        dSumQuickAddress += sto2.CostRelease.Value;
                        _sSumDescription += LocalizationStrings.CommonStrings.RELEASE + ": " +
                            sto2.CostRelease.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + " + ";
                    }
                }
            }

            if (_sSumDescription.Length > 0)
            {
                // Drops the trailing " + " left by the last fragment.
                _sSumDescription = _sSumDescription.Substring(0, _sSumDescription.Length - 3);
                if (dSum != 0)
                {
                    _sSumDescription = LocalizationStrings.CommonStrings.ORDER_FEE + ": " + dSum.ToString(System.Globalization.CultureInfo.InvariantCulture) + " + " + _sSumDescription;
                    // Quick-address charges join dSum only in this branch, when there was both a
                    // description and a non-zero base. For example, base 150 with charges 20 and
                    // 30 reads "fee: 150 + … = total: 200" and returns 200 before rounding.
                    dSum += dSumQuickAddress;
                    _sSumDescription = _sSumDescription + " = " + LocalizationStrings.CommonStrings.TOTAL.ToLower() + ": " + dSum.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    // With a zero base, the charges stay out of dSum and only appear in the text.
                    _sSumDescription = LocalizationStrings.CommonStrings.ORDER_FEE + " + " + _sSumDescription;
                }
            }

            /* Округляем по существующему тарифу */
            if (stTariffClientOld != null)
            {
                // Without a tariff no rounding rule exists, so the raw sum is returned.
                dSum = get_RoundSum(dSum, _stOrder, stTariffClientOld);
            }

            return dSum;
        }

        public static decimal get_CostByTime(Order _stOrder, DateTime _dtStart, DateTime _dtStop)
        {
            // Chargeable time is the span less the downtime on the way, which get_CostByIdleTime
            // charges separately.
            TimeSpan stTimeSpan = _dtStop.Subtract(_dtStart);
            if (_stOrder.DownTimeDuringTheWay.HasValue)
                stTimeSpan = stTimeSpan.Subtract(TimeSpan.FromMinutes((double)_stOrder.DownTimeDuringTheWay.Value));

            // A negative span is logged and priced at zero.
            if (stTimeSpan.TotalMinutes < 0)
            {
                Global.Logger.MessageError("ListContractorTariff::get_CostByTime::(start=" + _dtStart + " stop=" + _dtStop + ")");
                return (decimal)0.0;
            }

            TariffClient_old stTariffClientOld;
            if (_stOrder.OfficeCall == null)
                stTariffClientOld = ListTariffClient.Find("", _stOrder.ServiceType, "");
            else
                stTariffClientOld = ListTariffClient.Find(_stOrder.OrganizationId, _stOrder.ServiceType, _stOrder.CityId);

            decimal dSum = 0;
            if (stTariffClientOld != null)
            {
                decimal dCostTime = stTariffClientOld.CostTime.GetValueOrDefault();
                decimal dMinTime = (decimal)stTariffClientOld.MinimumTime.GetValueOrDefault();
                decimal dMinSum = stTariffClientOld.MinimumSum.GetValueOrDefault();
                decimal dTime = (decimal)stTimeSpan.TotalMinutes;

                // A double tariff doubles only the per-minute cost here; the minimum sum is not
                // doubled.
                if (_stOrder.Organization.IsDoubleTariff)
                {
                    dCostTime *= 2;
                }

                decimal dRoundAlg = 1.0m; // Увеличиваем до следующей минуты, если сверх 6 сек. 
                // Minutes are rounded up from 0.1 of a minute. For example, 5.08 has fraction 0.08
                // and becomes 5, while 5.25 becomes 6.
                if ((Math.Truncate(dTime * 100) % (dRoundAlg * 100)) / 100 < (dRoundAlg / 10))
                    dTime = Math.Truncate(dTime / dRoundAlg) * dRoundAlg;
                else
                    dTime = (Math.Truncate(dTime / dRoundAlg) * dRoundAlg) + dRoundAlg;

                if (dTime < dMinTime)
                {
                    dSum = dMinSum;
                }
                else
                {
                    // For example, 12 minutes with 5 included, a minimum of 100 and 10 per minute
                    // gives 100 + 7 × 10 = 170.
                    dSum = dMinSum + ((dTime - dMinTime) * dCostTime);
                }

                dSum = get_RoundSum(dSum, _stOrder, stTariffClientOld);
            }

            return dSum;
        }

        public static decimal get_CostByIdleTime(Order _stOrder, decimal? _dIdleTime, decimal? _dDownTimeDuringTheWay)
        {
            decimal dSum = 0;
            decimal dMinutes = 0;
            TariffClient_old stTariffClientOld;

            if (_stOrder.OfficeCall == null)
                stTariffClientOld = ListTariffClient.Find("", _stOrder.ServiceType, "");
            else
                stTariffClientOld = ListTariffClient.Find(_stOrder.OrganizationId, _stOrder.ServiceType, _stOrder.CityId);

            // Without a tariff, idle time costs nothing.
            if (stTariffClientOld != null)
            {
                // Idle minutes use the same per-minute rate as trip time.
                decimal dCostTime = stTariffClientOld.CostTime.HasValue ? stTariffClientOld.CostTime.Value : 0;

                if (_stOrder.Organization.IsDoubleTariff)
                {
                    dCostTime *= 2;
                }

                if (_dIdleTime.HasValue)
                    dMinutes += _dIdleTime.Value;
                if (_dDownTimeDuringTheWay.HasValue)
                    dMinutes += _dDownTimeDuringTheWay.Value;

                decimal dRoundAlg = 1.0m; // Увеличиваем до следующей минуты, если сверх 6 сек. 
                // Same tenth-of-a-minute rounding as get_CostByTime. For example, 3.05 + 2 = 5.05
                // becomes 5, and 5.2 becomes 6.
                if ((Math.Truncate(dMinutes * 100) % (dRoundAlg * 100)) / 100 < (dRoundAlg / 10))
                    dMinutes = Math.Truncate(dMinutes / dRoundAlg) * dRoundAlg;
                else
                    dMinutes = (Math.Truncate(dMinutes / dRoundAlg) * dRoundAlg) + dRoundAlg;

                // No minimum applies: zero idle minutes cost zero before rounding.
                dSum = dMinutes * dCostTime;
                dSum = get_RoundSum(dSum, _stOrder, stTariffClientOld);
            }

            return dSum;
        }

        /// <summary>
        /// The prepay is the tariff's minimum sum, or zero when the tariff or the value is missing.
        /// It is not doubled for double tariffs.
        /// </summary>
        public static decimal get_Prepay(Order _stOrder)
        {
            TariffClient_old stTariffClientOld;
            if (_stOrder.OfficeCall == null)
                stTariffClientOld = ListTariffClient.Find("", _stOrder.ServiceType, "");
            else
                stTariffClientOld = ListTariffClient.Find(_stOrder.OrganizationId, _stOrder.ServiceType, _stOrder.CityId);

            if (stTariffClientOld == null)
                return Decimal.Zero;

            return stTariffClientOld.MinimumSum.HasValue ? stTariffClientOld.MinimumSum.Value : decimal.Zero;
        }

        /// <summary>
        /// Included kilometres of the old tariff, or zero when none is found.
        /// </summary>
        public static decimal get_PrepaidDistance(Order _stOrder)
        {
            TariffClient_old stTariffClientOld;

            if (_stOrder.OfficeCall == null)
                stTariffClientOld = ListTariffClient.Find("", _stOrder.ServiceType, "");
            else
                stTariffClientOld = ListTariffClient.Find(_stOrder.OrganizationId, _stOrder.ServiceType, _stOrder.CityId);

            decimal dDistance = 0;
            if (stTariffClientOld != null)
            {
                dDistance = (decimal)stTariffClientOld.MinimumKM.GetValueOrDefault();
            }

            return dDistance;
        }

        /// <summary>
        /// Included minutes of the old tariff, or zero when none is found.
        /// </summary>
        public static decimal get_PrepaidTime(Order _stOrder)
        {
            decimal dTime = 0;
            TariffClient_old stTariffClientOld;

            if (_stOrder.OfficeCall == null)
                stTariffClientOld = ListTariffClient.Find("", _stOrder.ServiceType, "");
            else
                stTariffClientOld = ListTariffClient.Find(_stOrder.OrganizationId, _stOrder.ServiceType, _stOrder.CityId);

            if (stTariffClientOld != null)
            {
                dTime = (decimal)stTariffClientOld.MinimumTime.GetValueOrDefault();
            }

            return dTime;
        }

        /// <summary>
        /// Asks the server for a contractor tariff's total for the given minutes, kilometres and
        /// downtimes. A non-zero command code is thrown as InternalException.
        /// </summary>
        public static decimal get_TariffPaySum(string _sTariffId, decimal? _dPathMinute, decimal? _dPathKM, decimal? _dDownTime, decimal? _dDownTimeWay)
        {
            // Reset first, so a reply without a decimal yields zero rather than the previous
            // call's total.
            dTariffPaySumJSON = 0;
            PCGetTariffPaySum cmd = new PCGetTariffPaySum();
            cmd.TariffId = _sTariffId;
            cmd.PathMinute = _dPathMinute;
            if (_dPathKM.HasValue)
            {
                decimal dP = _dPathKM.Value;

                // Kilometres are rounded up from 0.1 of a kilometre. For example, 3.15 becomes 4,
                // while 3.05 becomes 3.
                if ((dP / 1) - Math.Truncate(dP / 1) >= 0.1m)
                    dP = (Math.Truncate(dP / 1) * 1) + 1;
                else
                    dP = (Math.Truncate(dP / 1) * 1);

                _dPathKM = dP;
            }
            cmd.PathKM = _dPathKM;
            cmd.DownTime = _dDownTime;
            cmd.DownTimeWay = _dDownTimeWay;
            JsonCommandResult jsonCmdResult;
            int iResult = Global.Commander.action((BaseCommand)cmd, true, new delegate_JSON_ActionResult(PCGetTariffPaySum_CallBack), out jsonCmdResult);

            if (iResult != 0)
                throw new InternalException(-iResult, jsonCmdResult);

            return dTariffPaySumJSON;
        }

        private static void PCGetTariffPaySum_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            List<object> listSM3 = (List<object>)_obj;
            if (listSM3.Count > 0)
            {
                // Only the first item counts, and it must be exactly a decimal; anything else
                // leaves the reset zero in place.
                if (listSM3[0] == null || listSM3[0].GetType() != typeof(decimal))
                    return;
                dTariffPaySumJSON = (decimal)listSM3[0];
            }
        }

        /// <summary>
        /// Counts dictionary entries only; the built-in default tariff is not among them.
        /// </summary>
        public static int Count
        {
            get
            {
                return list.Count;
            }
        }

        private static void PCGetContractorTariff_CallBack(object _obj)
        {
            // Cleared before the type checks, so a bad payload leaves nothing staged.
            listJSON.Clear();
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            List<object> listSM3 = (List<object>)_obj;
            foreach (object item in listSM3)
            {
                if (item == null || item.GetType() != typeof(ContractorTariff))
                    continue;
                // Only exact ContractorTariff items are staged; others are skipped.
                listJSON.Add((EST_BASE)((ContractorTariff)item));
            }
            return;
        }

        public static void Refresh()
        {
            Refresh("");
        }

        /// <summary>
        /// Loads tariffs from the server. An empty contractor id rebuilds the whole cache; any
        /// other id merges that contractor's tariffs into it. Every exception is caught and logged,
        /// leaving the cache as far as it got.
        /// </summary>
        public static void Refresh(string _sContractorId)
        {
            // Without CONTRACTOR_GET access, nothing is loaded and the cache keeps its current
            // content.
            if (!Access.CheckAction(EnumDBAction.CONTRACTOR_GET))
                return;

            try
            {
                listJSON.Clear();
                PCGetContractorTariff cmd = new PCGetContractorTariff();
                // An empty id sends no contractor filter, so all tariffs are fetched.
                if (_sContractorId.Length != 0)
                    cmd.ContractorId = _sContractorId;

                JsonCommandResult jsonCmdResult;
                int iResult = Global.Commander.action((BaseCommand)cmd, true, new delegate_JSON_ActionResult(PCGetContractorTariff_CallBack), out jsonCmdResult);

                if (iResult != 0)
                    throw new InternalException(-iResult, jsonCmdResult);

                if (String.IsNullOrEmpty(_sContractorId))
                {
                    // A full refresh fills a new dictionary, and the old object is cleared after
                    // the swap. Tariffs missing from the reply disappear from the cache.
                    var tempRefList = list;
                    list = new ConcurrentDictionary<string, EST_BASE>();
                    foreach (EST_BASE item in listJSON)
                    {
                        if (item is ContractorTariff)
                            list.TryAdd(item.Id, item);
                    }
                    tempRefList.Clear();
                }
                else
                {
                    foreach (ContractorTariff stContractorTariff in listJSON)
                    {
                        // forceRefresh is false here; a true value would call Refresh again from
                        // inside this loop.
                        ContractorTariff stTirrifOld = Find(stContractorTariff.Id, false);
                        if (stTirrifOld == null)
                            list.TryAdd(stContractorTariff.Id, stContractorTariff);
                        else
                            stTirrifOld.CopyOf(stContractorTariff);
                    }
                }

                // Emptied after use, so the staging list holds no tariffs between refreshes.
                listJSON.Clear();
            }
            catch (Exception ex)
            {
                Global.Logger.SetLastAction(EnumLogType.InternalError, "ListContractorTariff::RefreshList::" + ex.Message);
            }
        }

        /// <summary>
        /// Instance entry point for the base class; it always performs a full refresh of the shared
        /// cache.
        /// </summary>
        public void _Refresh()
        {
            Refresh();
        }

    }  
}
