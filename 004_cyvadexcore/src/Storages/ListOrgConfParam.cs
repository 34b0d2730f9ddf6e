/*
 * Stores organization configuration parameters in the shared list collection and answers lookups
 * over them. Adding a parameter first calls ClearOrgConfParam on the item's organization.
 * FindByConfig and GetByConfig both read the instance returned by Get(), not the instance they are
 * called on. IsEnableConfig builds a yes/no flag on top of GetByConfig.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Data;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using Newtonsoft.Json.Linq;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    public class ListOrgConfParam : ListBase<OrgConfParam>
    {
        public static ListOrgConfParam Get()
        {
            return ListCollection.Instance.Get().OrgConfParamList;
        }

        /// <summary>
        /// An item with no Organization is stored without the ClearOrgConfParam call.
        /// </summary>
        public override OrgConfParam Add(OrgConfParam item)
        {
            Organization organization = item.Organization;
            if (organization != null)
                organization.ClearOrgConfParam();
            return base.Add(item);                    
        }

        static ListOrgConfParam()
        {
            CultureManager.SetCurrentThreadCulture();
        }

        #region Дополнительные функции
        
        /// <summary>
        /// поиск по конфигурационному параметру
        /// </summary>
        /// <param name="configClassBit"></param>
        /// <param name="idConfig"></param>
        /// <param name="idOrganization"></param>
        /// <returns>List</returns>
        public OrgConfParam FindByConfig(long configClassBit, string idConfig, string idOrganization)
        {
            // Every bit of configClassBit must be set in ConfigClassFlag. For example, a bit of 4
            // matches flags 4, 5 or 12 but not 8, and a bit of 0 matches any flag. Returns null
            // when nothing matches.
            return Get().FirstOrDefault(configParameters =>
                ((configParameters.ConfigClassFlag & configClassBit) == configClassBit)
                && (configParameters.ConfigId == idConfig) && (configParameters.OrganizationId == idOrganization));
        }

        /// <summary>
        /// Получить по классу, идентификатору и организации
        /// </summary>
        /// <param name="configClassBit">null - не учитывать</param>
        /// <param name="idConfig">пустая строка - не учитывать</param>
        /// <param name="idOrganization">пустая строка - не учитывать</param>
        /// <returns></returns>
        public List<OrgConfParam> GetByConfig(long? configClassBit, string idConfig, string idOrganization)
        {
            // Each filter is skipped when its argument is null or empty, so passing (null, "", "")
            // returns every parameter. The result is a new list sorted by ConfigName.
            return new List<OrgConfParam>(Get().Where(configParameters =>
                ((!configClassBit.HasValue) || ((configParameters.ConfigClassFlag & configClassBit.Value) == configClassBit.Value))
                && ((string.IsNullOrEmpty(idConfig)) || (configParameters.ConfigId == idConfig))
                && ((string.IsNullOrEmpty(idOrganization)) || (configParameters.OrganizationId == idOrganization))
            ).OrderBy(configParameters => configParameters.ConfigName));
        }

        /// <summary>
        /// Возвращает значение параметра конфигурации. По умолчанию, для текущей организации
        /// </summary>
        /// <param name="idConfig"></param>
        /// <param name="orgId"></param>
        /// <returns></returns>
        public static bool IsEnableConfig(string idConfig, string orgId = null)
        {
            bool ret = false;

            if (string.IsNullOrEmpty(orgId))
            {
                orgId = Global.CurrentOrganizationId;
            }

            try
            {
                // The class filter is skipped. If several parameters share idConfig for the
                // organization, the first one by ConfigName decides the result, which is true only
                // for the value "1".
                List<OrgConfParam> list = Get().GetByConfig(null, idConfig, orgId);
                ret = list.Count > 0 && list[0] != null && list[0].ConfigValue == "1";
            }
            catch (Exception exception)
            {
                // The error is logged with its stack trace and not rethrown, so callers get false
                // instead of an exception.
                string error = "<ListOrgConfParam::IsEnableConfig> Ошибка с конфигурационными параметрами " + exception.Message + "\n" + exception.StackTrace;
                Global.Logger.MessageError(error);
            }

            return ret;
        }

        #endregion
    }
}
