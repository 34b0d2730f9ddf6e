/*
 * Keeps the in-memory list of ClientTariff2 tariffs in step with the server. Each write method
 * builds a command, sends it through Global.Commander.action, turns a non-zero result into an
 * exception, and then updates the shared list returned by Get. Create, Change, Complete and
 * Publish pass pcCreateClientTariff_CallBack, which stores the first ClientTariff2 found in the
 * command result in the static jsonTariff field; each of them clears that field before sending and
 * reads it afterwards to decide what goes into the list. Subscribe empties the list and requests
 * the whole reference again, and AcceptedTariff checks ids against the current list.
 */
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Helpers;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using LocalizationStrings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace cyvadex.core.Storages
{
    public class ListClientTariff2 : ListBase<ClientTariff2>, IReference
    {
        /// <summary>
        /// Tariff taken from the last command result by pcCreateClientTariff_CallBack. It is
        /// static, so every instance and all four write methods share it; each method sets it to
        /// null before sending so that a tariff left over from an earlier call is not added again.
        /// </summary>
        private static ClientTariff2 jsonTariff = null;

        /// <summary>
        /// Returns the list held by the ListCollection registered in Utils.Global rather than this
        /// instance, so the static methods below always work on that shared list.
        /// </summary>
        public static ListClientTariff2 Get()
        {
            return ListCollection.Instance.Get().ClientTariff2List;
        }


        #region FindAll (by organizationId)

        /// <summary>
        /// Возвращает список всех тарифов в организации 
        /// </summary>
        /// <param name="_sOrganizationId"> Id организации</param>
        public static List<ClientTariff2> FindAll(string _sOrganizationId)
        {
            // A null or empty id returns every tariff. Both branches build a new list, so callers
            // can add or remove items in the result without changing the stored list.
            if (string.IsNullOrEmpty(_sOrganizationId)) return new List<ClientTariff2>(Get());
            else return new List<ClientTariff2>(Get().Where(_clientTariff2 => _clientTariff2.OrganizationId == _sOrganizationId));
        }
        #endregion


        #region Create, Change
        public static string Create(ClientTariff2 _clientTariff)
        {
            try
            {
                jsonTariff = null;

                // The id is cleared before sending so the server assigns one; this changes the
                // caller's object in place.
                _clientTariff.Id = null;

                PCCreateClientTariff cmd = new PCCreateClientTariff { Tariff = _clientTariff };
                JsonCommandResult commandResult;
                // Zero means success; any other code is negated and wrapped with commandResult, so
                // nRes = 5 becomes InternalException(-5, commandResult).
                int nRes = Global.Commander.action(cmd, true, pcCreateClientTariff_CallBack, out commandResult);
                if (nRes != 0) throw new InternalException(-nRes, commandResult);
                // Only the tariff returned by the server is added, not the argument. If the result
                // held no ClientTariff2, nothing is added and the method returns "".
                if (jsonTariff != null) Get().Add(jsonTariff);
            }
            catch (InternalException ex)
            {
                // Both handlers rethrow a plain Exception whose message is prefixed with the class
                // and method name; the InternalException number is not carried into it.
                throw new Exception("ListClientTariff2::Create " + ex.Message);
            }
            catch (Exception ex)
            {
                throw new Exception("ListClientTariff2::Create " + ex.Message);
            }

            // Returns an empty string when the server returned no tariff, otherwise the id the
            // server assigned.
            return jsonTariff == null ? "" : jsonTariff.Id;
        }


        public static void Change(ClientTariff2 _clientTariff)
        {
            try
            {
                jsonTariff = null;

                PCChangeClientTariff cmd = new PCChangeClientTariff { Tariff = _clientTariff };
                JsonCommandResult commandResult;
                // This uses the same callback as Create, so the tariff sent back by the server
                // lands in jsonTariff and is added to the list; the argument itself is never
                // written into the list here.
                int nRes = Global.Commander.action(cmd, true, pcCreateClientTariff_CallBack, out commandResult);
                if (nRes != 0) throw new InternalException(-nRes, commandResult);
                if (jsonTariff != null) Get().Add(jsonTariff);
            }
            catch (InternalException ex)
            {
                throw new Exception("ListClientTariff2::Change " + ex.Message);
            }
            catch (Exception ex)
            {
                throw new Exception("ListClientTariff2::Change " + ex.Message);
            }
        }


        /// <summary>
        /// Only an object whose exact runtime type is List&lt;object&gt; is accepted, because the
        /// check compares GetType rather than using is. Null entries and entries that are not
        /// ClientTariff2 are skipped, and the first match wins, so later tariffs in the same result
        /// are ignored. If nothing matches, jsonTariff keeps the null the caller set.
        /// </summary>
        static void pcCreateClientTariff_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
            List<object> results = (List<object>)_obj;

            foreach (object item in results)
            {
                if (item == null) continue;
                if (!(item is ClientTariff2)) continue;

                jsonTariff = item as ClientTariff2;
                break;
            }
        }
        #endregion



        public override void Delete(string _sId)
        {
            try
            {
                PCDeleteClientTariff cmd = new PCDeleteClientTariff { TariffId = _sId };
                JsonCommandResult commandResult;
                // This overload takes no callback. base.Delete runs only after a zero result, so a
                // failed server call leaves the local list unchanged.
                int nRes = Global.Commander.action(cmd, true, out commandResult);
                if (nRes != 0) throw new InternalException(-nRes, commandResult);
                base.Delete(_sId);
            }
            catch (InternalException ex)
            {
                throw new Exception("ListClientTariff2::Delete " + ex.Message);
            }
            catch (Exception ex)
            {
                throw new Exception("ListClientTariff2::Delete " + ex.Message);
            }
        }

        #region Complete
        public static void Complete(string _sId)
        {
            try
            {
                jsonTariff = null;

                PCCompleteClientTariff cmd = new PCCompleteClientTariff { TariffId = _sId };
                JsonCommandResult commandResult;
                int nRes = Global.Commander.action(cmd, true, pcCreateClientTariff_CallBack, out commandResult);
                if (nRes != 0) throw new InternalException(-nRes, commandResult);
                // As in Create, the tariff returned by the server is added to the list.
                if(jsonTariff != null) Get().Add(jsonTariff);
            }
            catch (InternalException ex)
            {
                throw new Exception("ListClientTariff2::Complete " + ex.Message);
            }
            catch (Exception ex)
            {
                throw new Exception("ListClientTariff2::Complete " + ex.Message);
            }
        }
        #endregion


        #region Publish
        public static string Publish(string _sId)
        {
            try
            {
                jsonTariff = null;

                PCPublishClientTariff cmd = new PCPublishClientTariff { TariffId = _sId };
                JsonCommandResult commandResult;
                int nRes = Global.Commander.action(cmd, true, pcCreateClientTariff_CallBack, out commandResult);
                if (nRes != 0) throw new InternalException(-nRes, commandResult);
                // The list changes only when the server returned a tariff with a different id: the
                // entry for _sId is removed and the new tariff added. When the ids match or no
                // tariff came back, the list is left as it was.
                if (jsonTariff != null && jsonTariff.Id != _sId)
                {
                    Get().Remove(_sId);
                    Get().Add(jsonTariff);
                }
            }
            catch (InternalException ex)
            {
                // The number from InternalException is written into the logged message before the
                // rethrow; the general branch below also sends the exception to the remote logger.
                string error = "ListClientTariff2::Publish <ORA-" + ex.Number + ">  " + ex.Message;

                Console.WriteLine(error + "\n" + ex.StackTrace);
                Global.Logger.MessageError(error);

                throw new Exception("ListClientTariff2::Publish " + ex.Message);
            }
            catch (Exception ex)
            {
                string error = "ListClientTariff2::Publish " + ex.Message;

                Console.WriteLine(error + "\n" + ex.StackTrace);
                Global.Logger.MessageExceptionToRemoteServer(ex, "<ListClientTariff2::Publish> ");
                Global.Logger.MessageError(error);

                throw new Exception("ListClientTariff2::Publish " + ex.Message);
            }

            // Publishing "A" with a returned tariff "B" yields "B", and the list now holds B
            // instead of A; with no returned tariff, "A" comes back unchanged.
            return jsonTariff == null ? _sId : jsonTariff.Id;
        }
        #endregion

        #region AcceptedTariff
        /// <summary>
        /// Проверка на наличие выбранных тарифов в справочнике тарифов.
        /// </summary>
        /// <param name="_organizationId">Организация</param>
        /// <param name="_idContractorClientTariff">Тариф подрядчика</param>
        /// <param name="_idClientTariff">Тариф клиента</param>
        /// <returns>true: tariff is valid<br/>false: tariff not found</returns>
        public static bool AcceptedTariff(string _organizationId, string _idContractorClientTariff, string _idClientTariff)
        {
            // With tariffs 2.0 enabled for the organization, each non-empty id must be found in
            // the list, and empty ids are not checked. Contractor "" with client "X" returns
            // whether X is in the list; both ids empty returns true.
            if (TariffTwoZeroHelper.IsEnabled(_organizationId))
            {
                if (!string.IsNullOrEmpty(_idContractorClientTariff))
                {
                    ClientTariff2 contractorTariff = Get().Find(_idContractorClientTariff);
                    if (contractorTariff == null) return false;
                }

                if (!string.IsNullOrEmpty(_idClientTariff))
                {
                    ClientTariff2 clientTariff = Get().Find(_idClientTariff);
                    return clientTariff != null;
                }

                return true;
            }

            // Reached only when tariffs 2.0 are off; this line requires both ids to be empty.
            return string.IsNullOrEmpty(_idContractorClientTariff) && string.IsNullOrEmpty(_idClientTariff);
        }
        #endregion


        public void Subscribe()
        {
            // The list is emptied before the request, so it stays empty if the send fails and the
            // exception below is thrown.
            Get().RemoveAll();
            CommanderResult result = new PCGetReference(JsonReferenceType.ClientTariff).Send(null);
            // Any non-zero status is reported with the same connection-error text, whatever the
            // actual code was.
            if (result.ResultStatusCode != 0) throw new Exception(CommonStrings.ERROR_CONNECTION);
        }
    }
}
