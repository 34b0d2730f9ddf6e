/*
 * Caches area tariffs in the shared ListCollection instance and sends tariff changes to the
 * server. Tariffs can be looked up by office, or by office, city and a from/to area pair. Set
 * sends one command that carries both the tariffs to store and the ids to remove, and it leaves
 * the local list unchanged. Subscribe empties the local list before it requests the AreaTariff
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using LocalizationStrings;

namespace cyvadex.core.Storages
{
    public class ListAreaTariff : ListBase<AreaTariff>, IReference
    {
        public new static ListAreaTariff Get()
        {
            return ListCollection.Instance.Get().ListAreaTariff;
        }

        public static List<AreaTariff> FindAll(string officeId)
        {
            // The result is a new list, so callers can add to it or remove from it without
            // changing the cached collection.
            return new List<AreaTariff>(Get().Where(areaTariff => areaTariff.OfficeId.Equals(officeId)));
        }

        public static AreaTariff Find(string officeId, string cityId, string areaFromId, string areaToId)
        {
            return
                Get().FirstOrDefault(
                    areaTariff =>
                        areaTariff.OfficeId == officeId && areaTariff.CityId == cityId &&
                        areaTariff.AreaFromId == areaFromId && areaTariff.AreaToId == areaToId &&
                        !string.IsNullOrEmpty(areaTariff.Id));
        }

        public static void Set(AreaTariff[] setArray, string[] unsetArray)
        {
            var cmdSetAreaTariff = new PCSetAreaTariff();
            JsonCommandResult cmdResult;

            // The objects in setArray are changed in place. Their Id and IsEditable are cleared
            // before sending, so the caller's objects keep these nulls afterwards.
            foreach (var areaTariff in setArray)
            {
                areaTariff.IsEditable = null;
                areaTariff.Id = null;
            }

            cmdSetAreaTariff.AreaTariffs = setArray;
            cmdSetAreaTariff.UnsetAreaTariffIds = unsetArray;

            // A nonzero result is negated into the exception code. For example, a result of -3
            // throws InternalException with code 3.
            var result = Global.Commander.action(cmdSetAreaTariff, true, out cmdResult);

            if (result != 0)
                throw new InternalException(-result, cmdResult);
        }


        public void Subscribe()
        {
            // The local entries are removed before the request. A nonzero status then throws the
            // localized connection error, and the list stays empty.
            Get().RemoveAll();
            var result = new PCGetReference(JsonReferenceType.AreaTariff).Send();
            if (result.ResultStatusCode != 0) throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

    }
}
