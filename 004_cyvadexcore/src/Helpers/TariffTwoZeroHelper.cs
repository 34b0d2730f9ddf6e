/*
 * Checks whether an organization uses tariff 2.0 and asks the server for a trip cost under it.
 * CalculateTripCost builds a PCCalculateTripCost command from the order, the tariff id and the
 * trip measurements, then sends it through the global commander. It returns the
 * TripCostCalculationResult that the callback wrote into the static tripDetails field. Errors are
 * logged rather than thrown, except for a null order.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using cyvadex.core.Storages;

namespace cyvadex.core.Helpers
{
    public static class TariffTwoZeroHelper
    {
        /// <summary>
        /// Shared between CalculateTripCost and its callback, carrying the result from the reply
        /// back to the caller.
        /// </summary>
        private static TripCostCalculationResult tripDetails;

        #region Изпользуется ли в организации тариф 2.0
        public static bool IsEnabled(string _sOrganization)
        {
            // An unknown organization counts as not enabled.
            var organization = ListOrganization.Get().Find(_sOrganization);
            return organization != null && organization.TariffTwoZeroEnabled;
        }
        #endregion

        #region Расчитать стоимость поездки с использованием тарифа 2.0
        public static TripCostCalculationResult CalculateTripCost(Order _order,
                                                                  string _sClientTariffId,
                                                                  decimal _dDistance, decimal _dWaytime, decimal _dDowntime,
                                                                  decimal _dDistanceTotal, decimal _dTimeTotal)
        {
            // A null order throws, while an empty organization id or tariff id just returns null
            // without a server call.
            if (_order == null)
                throw new NullReferenceException();

            string sOrganizationId = _order.OrganizationId;
            if (String.IsNullOrEmpty(sOrganizationId))
                return null;

            if (String.IsNullOrEmpty(_sClientTariffId))
                return null;            

            try
            {
                var cmd = new PCCalculateTripCost
                {
                    IdOrganization = sOrganizationId,
                    OfficeId = _order.OfficeCall.Id,
                    IdClientTariff = _sClientTariffId,
                    Distance = _dDistance,
                    Waytime = _dWaytime,
                    Downtime = _dDowntime,
                    DistanceTotal = _dDistanceTotal,
                    TimeTotal = _dTimeTotal,
                    IdServiceLevel = _order.IdServiceLevel,
                    AdditionalServiceWithNumbers = _order.AdditionalServicesWithNumbers,
                    CityId = _order.CityId
                };

                // The order owner is the seller organization when one is set, otherwise the
                // order's own organization.
                if (!String.IsNullOrEmpty(_order.OrganizationSellerId))
                    cmd.IdOrgOrderOwner = _order.OrganizationSellerId;
                else
                    cmd.IdOrgOrderOwner = sOrganizationId;

                // Addresses are sent in a fixed order: AddressFrom, AddressTo, then each entry of
                // OrderAddressList in list order.
                cmd.AllAddresses.Add(_order.AddressFrom.ToPhoneAddress());
                cmd.AllAddresses.Add(_order.AddressTo.ToPhoneAddress());

                foreach (OrderAddress rt in _order.OrderAddressList)
                {
                    cmd.AllAddresses.Add(rt.ToPhoneAddress());
                }

                // Reset just before the call so that a reply with no result does not return an
                // earlier trip's cost.
                tripDetails = null;
                JsonCommandResult jsonActionResult;
                var iReturn = Global.Commander.action(cmd, true, PCCalculateTripCost_CallBack, out jsonActionResult);
                if (iReturn != 0)
                    throw new InternalException(-iReturn, jsonActionResult);
            }
            catch (InternalException ex)
            {
                Global.Logger.MessageError(Global.get_OracleErrorText(ex));
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError(ex.Message);
            }

            return tripDetails;
        }

        private static void PCCalculateTripCost_CallBack(object _obj)
        {
            if (!(_obj is List<object>))
                return;

            var collection = (List<object>)_obj;

            foreach (object item in collection)
            {
                // Items of other types are skipped, and if the reply holds several results the
                // last one wins.
                if (!(item is TripCostCalculationResult))
                {
                    continue;
                }

                tripDetails = (TripCostCalculationResult)item;
            }
        }
        #endregion
    }
}
