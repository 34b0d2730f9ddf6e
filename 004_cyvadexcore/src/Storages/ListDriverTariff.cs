/*
 * Caches driver tariffs in the shared ListBase list and sends tariff changes to the server in one
 * synchronous command, bringing the cache into line with the outcome.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using LocalizationStrings;
using Newtonsoft.Json;
using cyvadex.core.Utils;


namespace cyvadex.core.Storages
{
    public class ListDriverTariff : ListBase<DriverTariff>
    {
        public static ListDriverTariff Get()
        {
            return ListCollection.Instance.Get().DriverTariffList;
        }

        /// <summary>
        /// Sends the tariffs to set and the ids to unset in one PCSetDriverTariff command. Cached
        /// tariffs with the same ids are taken out first and put back if the command fails. Ids in
        /// _unsetIdDriverTariffs leave the cache only after success. Every failure is rethrown as a
        /// plain Exception whose message starts with ListDriverTariff::Create.
        /// </summary>
        public static void SetDriverTariff(IEnumerable<DriverTariff> _driverTariffs, string[] _unsetIdDriverTariffs)
        {
            try
            {
                //Удаляю драйверам тарифы

                List<DriverTariff> driverTariffs = new List<DriverTariff>();
                if (_driverTariffs != null)
                    foreach (DriverTariff driverTariff in _driverTariffs)
                    {
                        if (!String.IsNullOrEmpty(driverTariff.Id))
                        {
                            // Find returns null for an id that is not cached; such nulls are
                            // skipped on rollback.
                            driverTariffs.Add(ListDriverTariff.Get().Find(driverTariff.Id));
                            ListDriverTariff.Get().Remove(driverTariff.Id);
                        }
                        // Every incoming tariff is sent without an id, and this changes the
                        // caller's objects.
                        driverTariff.Id = null;
                    }

                PCSetDriverTariff setDriverTariffCommand = new PCSetDriverTariff()
                {
                    DriverTariff = _driverTariffs,
                    UnsetIdDriverTariff = _unsetIdDriverTariffs
                };
                Console.WriteLine(setDriverTariffCommand.Serialize());
                JsonCommandResult _jsonResult;
                int iResult = Global.Commander.action(setDriverTariffCommand, true, out _jsonResult);
                // On failure the saved cached tariffs are added back before the exception is
                // thrown.
                if (iResult != 0)
                {
                    foreach (DriverTariff driverTariff in driverTariffs)
                    {
                        if (driverTariff == null) continue;
                        ListDriverTariff.Get().Add(driverTariff);
                    }
                    throw new InternalException(-iResult, _jsonResult);
                }
                driverTariffs.Clear();

                if (_unsetIdDriverTariffs != null)
                {
                    foreach (string sUnsetId in _unsetIdDriverTariffs)
                    {
                        ListDriverTariff.Get().Remove(sUnsetId);
                    }
                }
            }
            catch (InternalException ie)
            {
                throw new Exception("ListDriverTariff::Create " + ie.Message);
            }
            catch (Exception e)
            {
                throw new Exception("ListDriverTariff::Create " + e.Message);
            }
        }
    }
}
