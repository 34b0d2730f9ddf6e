/*
 * Keeps office service levels in the shared ListBase collection reached through ListCollection,
 * plus a secondary index from "OfficeId:ClientTariffId" to item Id so that Find can look one up by
 * office and tariff. Add and Remove keep that index in step with the base collection. Set sends
 * set and unset arrays to the server, and a callback gathers the returned levels into a static
 * buffer. The local collection is then updated: unset Ids are removed, and each returned level
 * replaces local levels with the same ServiceLevelId before being added.
 */
using System.Collections.Generic;
using cyvadex.core.Data;
using System.Linq;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using System;

namespace cyvadex.core.Storages
{
    public class ListOfficeServiceLevel : ListBase<OfficeServiceLevel>
    {
        /// <summary>
        /// Maps "OfficeId:ClientTariffId" to an Id. A later Add with the same pair overwrites the
        /// earlier Id.
        /// </summary>
        private readonly SortedList<string, string> _listByOfficeAndClientTariff = new SortedList<string, string>();

        public static ListOfficeServiceLevel Get()
        {
            return ListCollection.Instance.Get().OfficeServiceLevelList;
        }

        public override OfficeServiceLevel Add(OfficeServiceLevel item)
        {
            _listByOfficeAndClientTariff[string.Format("{0}:{1}", item.OfficeId, item.ClientTariffId)] = item.Id;

            return base.Add(item);
        }

        public override void Remove(string _id)
        {
            // Looks the item up before the base removal, so its office and tariff are still known
            // for building the index key.
            OfficeServiceLevel officeServiceLevel = Find(_id);

            if (officeServiceLevel != null)
            {
                string key = string.Format("{0}:{1}", officeServiceLevel.OfficeId, officeServiceLevel.ClientTariffId);
                string indexedId;
                // The index entry is dropped only if it still points to this Id. If levels A and
                // then B were added for office 5 and tariff 9, the key "5:9" holds B, so removing
                // A leaves B findable.
                if (_listByOfficeAndClientTariff.TryGetValue(key, out indexedId) && indexedId == officeServiceLevel.Id)
                    _listByOfficeAndClientTariff.Remove(key);
            }

            base.Remove(_id);
        }

        public static List<OfficeServiceLevel> FindAll(string _sOrganizationId, string _sOfficeId, string cityId = null)
        {
            // An empty cityId only causes a logged warning; the city filter is then skipped.
            if (string.IsNullOrEmpty(cityId))
                Global.Logger.MessageWarning("<ListOfficeServiceLevel::FindAll> не выбран город для уровней сервиса. Фильтрацию по городу необходимо сделать извне.");

            // Null or empty filters match any value. The result is a new list, so Set can remove
            // items from the collection while iterating it.
            return new List<OfficeServiceLevel>(
                Get().Where(officeServiceLevel =>
                    (string.IsNullOrEmpty(_sOrganizationId) || officeServiceLevel.OrganizationId == _sOrganizationId)
                    && (string.IsNullOrEmpty(_sOfficeId) || officeServiceLevel.OfficeId == _sOfficeId)
                    && (string.IsNullOrEmpty(cityId) || officeServiceLevel.CityId == cityId)
                )
            );
        }

        public OfficeServiceLevel Find(string _idOfficeId, string _idClientTariff2)
        {
            // Both ids are required; if either is empty, the result is null.
            if (string.IsNullOrEmpty(_idOfficeId) || string.IsNullOrEmpty(_idClientTariff2))
                return null;

            string officeServiceLevelId;
            if (!_listByOfficeAndClientTariff.TryGetValue(string.Format("{0}:{1}", _idOfficeId, _idClientTariff2), out officeServiceLevelId) || string.IsNullOrEmpty(officeServiceLevelId))
                return null;

            return Find(officeServiceLevelId);
        }

        #region Работа со списком с сервера

        /// <summary>
        /// Buffer that is cleared at the start of Set and filled by
        /// pcSetOfficeServiceLevel_CallBack while the command runs.
        /// </summary>
        private static readonly List<OfficeServiceLevel> listOfficeServiceLevel = new List<OfficeServiceLevel>();

        public static string Set(OfficeServiceLevel[] _setOfficeServiceLevelArray, string[] _unsetOfficeServiceLevelArray)
        {
            try
            {
                listOfficeServiceLevel.Clear();
                PCSetOfficeServiceLevel PCSetOfficeServiceLevel = new PCSetOfficeServiceLevel();
                PCSetOfficeServiceLevel.SetOfficeServiceLevelArray = _setOfficeServiceLevelArray;
                PCSetOfficeServiceLevel.UnsetOfficeServiceLevelArray = _unsetOfficeServiceLevelArray;

                // The serialized command is written to the console before it is sent.
                Console.WriteLine(PCSetOfficeServiceLevel.Serialize());

                JsonCommandResult PCResult_PCSetOfficeServiceLevel;
                int iResult = Global.Commander.action(PCSetOfficeServiceLevel, true, pcSetOfficeServiceLevel_CallBack, out PCResult_PCSetOfficeServiceLevel);
                if (iResult != 0)
                    throw new InternalException(-iResult, PCResult_PCSetOfficeServiceLevel);

                // Unset Ids are removed locally only after the server has accepted the command.
                if (_unsetOfficeServiceLevelArray != null)
                {
                    foreach (string sId in _unsetOfficeServiceLevelArray)
                    {
                        Get().Remove(sId);
                    }
                }

                foreach (OfficeServiceLevel officeServiceLevel in listOfficeServiceLevel)
                {
                    // Compares each returned level against the local levels of the same
                    // organization, office and city.
                    foreach (OfficeServiceLevel localOfficeServiceLevel in FindAll(officeServiceLevel.OrganizationId, officeServiceLevel.OfficeId, officeServiceLevel.CityId))
                    {
                        // A local entry with the same ServiceLevelId is removed, and the returned
                        // level takes its place.
                        if (officeServiceLevel.ServiceLevelId == localOfficeServiceLevel.ServiceLevelId)
                        {
                            Get().Remove(localOfficeServiceLevel.Id);
                        }
                        else if (officeServiceLevel.IsDefault == true && localOfficeServiceLevel.IsDefault == true)
                        {
                            // Only one default per organization, office and city is kept. When the
                            // returned level is the default, any other local default loses the
                            // flag by having it set to null.
                            localOfficeServiceLevel.IsDefault = null;
                        }
                    }

                    Get().Add(officeServiceLevel);
                }
            }
            catch (InternalException ex)
            {
                // Both catches wrap the message in a plain Exception with the same prefix, so
                // callers see one exception type.
                throw new Exception("ListOfficeServiceLevel::Set/Unset " + ex.Message);
            }
            catch (Exception ex)
            {
                throw new Exception("ListOfficeServiceLevel::Set/Unset " + ex.Message);
            }
            // Returns the Id of the first returned level, or an empty string when the reply held
            // none.
            return
                listOfficeServiceLevel.Count != 0
                    && listOfficeServiceLevel[0] != null
                    && !string.IsNullOrEmpty(listOfficeServiceLevel[0].Id)
                ? listOfficeServiceLevel[0].Id
                : "";
        }

        public static string Set(OfficeServiceLevel _officeServiceLevel)
        {
            // Wraps a single level, with nothing to unset.
            return Set(new[] { _officeServiceLevel }, null);
        }

        /// <summary>
        /// Keeps every OfficeServiceLevel in the reply; Set stores all of them and returns the first Id.
        /// </summary>
        private static void pcSetOfficeServiceLevel_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
            List<object> stResult = (List<object>)_obj;
            foreach (object item in stResult)
            {
                if (item == null) continue;
                if (!(item is OfficeServiceLevel)) continue;
                listOfficeServiceLevel.Add(item as OfficeServiceLevel);
            }
        }

        public static void Unset(string _sId)
        {
            // Passes a null set array and one Id to unset; the returned Id is discarded.
            Set(null, new[] { _sId });
        }

        #endregion
    }
}
