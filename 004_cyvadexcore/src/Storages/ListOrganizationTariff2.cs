/*
 * Keeps three static lists: tariff items, allowable levels per tariff and country, and tariffs
 * assigned to organizations. The Add overloads fill these lists, and two of them depend on another
 * list. A level entry copies data from its tariff item through Find. An organization tariff looks
 * up its level entry by tariff, level and country. Refresh clears all three lists and then sends
 * the loading commands in a fixed order. GetCurrentListByOrg and GetPreviewTariffs build
 * per-organization views from the lists, and Set sends chosen levels back through the commander.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Base;
using cyvadex.core.Data;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using Newtonsoft.Json.Linq;
using System.Windows;

namespace cyvadex.core.Storages
{
    public class ListOrganizationTariff2 : ListBase<OrganizationTariff2Item>
    {
        /// <summary>
        /// Not readonly, because the items callback replaces it with a sorted copy; any reference
        /// taken to the old list stops seeing later additions.
        /// </summary>
        private static List<OrganizationTariff2Item> _listItems = new List<OrganizationTariff2Item>();
        private static readonly List<OrganizationTariff2> ListOrgCurItems = new List<OrganizationTariff2>();
        /// <summary>
        /// Each entry carries TariffId, Level and CountryId, which are the fields the lookups below
        /// select on.
        /// </summary>
        private static readonly List<OrganizationTariff2AllowableItem> ListLevels = new List<OrganizationTariff2AllowableItem>();

        /// <summary>
        /// Добавление записей в эту.
        /// </summary>
        /// <param name="item"></param>
        public static void Add(OrganizationTariff2Item item)
        {
            // There is no duplicate check, so Find returns the first of any items with the same
            // TariffId.
            _listItems.Add(item);
        }

        public static void Add(OrganizationTariff2 item)
        {
            // The organization's country is needed to choose level entries, so a tariff for an
            // organization that GetAllowableOrganization does not return is dropped without
            // notice.
            AllowableOrganization org = ListOrganization.GetAllowableOrganization(item.OrganizationId);
            if (org == null) return;
            // DisplayOrder is copied from the matching level entry so that GetCurrentListByOrg can
            // sort by it.
            var parent = ListLevels.Find(_tariff => _tariff.TariffId.Equals(item.TariffId) && _tariff.Level == item.Level && _tariff.CountryId == org.CountryId);
            item.Tariff = parent;
            item.DisplayOrder = parent.DisplayOrder;
            // As in the preview, these levels are filtered by the organization's country and
            // sorted by level.
            item.AllowableLevels = ListLevels.FindAll(_level => _level.TariffId.Equals(item.TariffId)
                && _level.CountryId.Equals(org.CountryId)).OrderBy(q => q.Level).ToList();
            ListOrgCurItems.Add(item);
        }

        public static void Add(OrganizationTariff2AllowableItem item)
        {
            // Find searches _listItems, so a level entry must be added after its tariff item. The
            // name, admin flag, display order and pay unit are copied from that item.
            var tariff = Find(item.TariffId);
            item.TariffName = tariff.TariffName;
            item.IsAdmin = tariff.IsAdmin;
            item.DisplayOrder = tariff.DisplayOrder;
            item.PayUnit = tariff.PayUnit;
            ListLevels.Add(item);
        }

        public static List<OrganizationTariff2Item> FindAll()
        {
            // The list is copied, but the items inside it are the same objects.
            return new List<OrganizationTariff2Item>(_listItems);
        }

        /// <summary>
        /// Возвращает список действующих тарифов организации
        /// </summary>
        /// <param name="orgId"></param>
        /// <returns></returns>
        public static List<OrganizationTariff2> GetCurrentListByOrg(string orgId)
        {
            List<OrganizationTariff2> ret = new List<OrganizationTariff2>();
            foreach (var tariff in ListOrgCurItems)
            {
                // string.Equals returns false for a null orgId, so a null id matches nothing.
                if (!tariff.OrganizationId.Equals(orgId)) continue;
                ret.Add(tariff);
            }
            // OrderBy is stable, so tariffs with equal DisplayOrder keep the order in which they
            // were added.
            var orderedEnumerable = ret.OrderBy(tariff => tariff.DisplayOrder);
            return orderedEnumerable.ToList();
        }

        /// <summary>
        /// Формирует список всех тарифов для данной организации,
        /// устанавливая каждому тарифу наименьший допустимый уровень
        /// для страны организации.
        /// </summary>
        /// <param name="orgId"></param>
        /// <returns></returns>
        public static List<OrganizationTariff2> GetPreviewTariffs(string orgId)
        {
            List<OrganizationTariff2> list = new List<OrganizationTariff2>();
            if (_listItems.Count < 1) return list;
            AllowableOrganization org = ListOrganization.GetAllowableOrganization(orgId);
            foreach (OrganizationTariff2Item tariff in _listItems)
            {   // формируем список всех тарифов.
                OrganizationTariff2 orgTariff2 = new OrganizationTariff2();
                orgTariff2.OrganizationId = orgId;
                orgTariff2.TariffId = tariff.TariffId;
                orgTariff2.TariffName = tariff.TariffName;
                orgTariff2.IsAdmin = tariff.IsAdmin;
                    // Levels are sorted in ascending order before First, so the lowest level for
                    // the tariff in the organization's country becomes the default. For levels 3,
                    // 1 and 2 the preview gets level 1. First throws if that country has no level
                    // for the tariff.
                    var alloweble = ListLevels.OrderBy(tariff2 => tariff2.Level).First(_tariff => _tariff.TariffId.Equals(orgTariff2.TariffId)
                        && _tariff.CountryId == org.CountryId);
                orgTariff2.Tariff = alloweble;
                orgTariff2.Level = alloweble.Level;
                orgTariff2.AllowableLevels = ListLevels.FindAll(_level => _level.TariffId.Equals(orgTariff2.TariffId)
                    && _level.CountryId.Equals(org.CountryId)).OrderBy(q => q.Level).ToList();
                list.Add(orgTariff2);
            }
            return list;
        }

        public static List<OrganizationTariff2AllowableItem> GetAllowableTariffs()
        {
            return new List<OrganizationTariff2AllowableItem>(ListLevels);
        }

        public static OrganizationTariff2Item Find(String id)
        {
            return _listItems.Find(_item => _item.TariffId.Equals(id));
        }

        private static void PCGetOrganizationTariff2Items_CallBack(Object obj)
        {
            // Passed as the callback of the items command in Refresh. It rebuilds _listItems
            // sorted by DisplayOrder, and FindAll and GetPreviewTariffs then follow that order.
            _listItems = _listItems.OrderBy(item => item.DisplayOrder).ToList();
        }

        /// <summary>
        /// Устанавливает тарифы организациям
        /// </summary>
        /// <param name="orgTariffs"></param>
        public static void Set(List<OrganizationTariff2> orgTariffs)
        {
            // One command is sent per tariff, with the level as a string. The first failure ends
            // the loop, so earlier tariffs stay sent and later ones are never sent.
            foreach (OrganizationTariff2 orgTariff in orgTariffs)
            {
                try
                {
                    PCSetOrganizationTariff2Item cmd = new PCSetOrganizationTariff2Item
                    {
                        OrganizationId = orgTariff.OrganizationId,
                        TariffItemId = orgTariff.TariffId,
                        TariffItemLevel = orgTariff.Level.ToString()
                    };

                    JsonCommandResult jResult;
                    int actionResult = Global.Commander.action(cmd, true, out jResult);
                    // A non-OK code is negated into an InternalException. Both handlers then
                    // rethrow a plain Exception whose message starts with the method name.
                    if (actionResult != EST_ERROR.OK)
                        throw new InternalException(-actionResult, jResult);
                }

                catch (InternalException exception)
                {
                    throw new Exception("ListOrganizationTariff2::Set " + exception.Message);
                }

                catch (Exception exception)
                {
                    throw new Exception("ListOrganizationTariff2::Set " + exception.Message);
                }
            }
        }

        public static void Refresh(List<string> orgIds)
        {
            // All lists are emptied before any command runs, so a failed refresh leaves them empty
            // or partly filled.
            ListOrgCurItems.Clear();
            _listItems.Clear();
            ListLevels.Clear();

            try
            {
                JsonCommandResult jResult;
                int actionResult;

                PCGetOrganizationTariff2Items cmdItems = new PCGetOrganizationTariff2Items();
                actionResult = Global.Commander.action(cmdItems, true, PCGetOrganizationTariff2Items_CallBack, out jResult);
                if (actionResult != EST_ERROR.OK)
                    throw new InternalException(-actionResult, jResult);

                PCGetOrganizationTariff2ItemsCost cmdItemsCost = new PCGetOrganizationTariff2ItemsCost();
                actionResult = Global.Commander.action(cmdItemsCost, true, out jResult);
                if (actionResult != EST_ERROR.OK)
                    throw new InternalException(-actionResult, jResult);

                // One request is made per organization id, and the first failure stops the rest.
                foreach (string orgId in orgIds)
                {
                    PCGetOrganizationTariff2 cmdOrgTariff = new PCGetOrganizationTariff2 { OrganizationId = orgId };
                    actionResult = Global.Commander.action(cmdOrgTariff, true, out jResult);
                    if (actionResult != EST_ERROR.OK)
                        throw new InternalException(-actionResult, jResult);
                }
            }

            catch (InternalException exception)
            {
                throw new Exception("ListOrganizationTariff2::RefreshList " + exception.Message);
            }

            catch (Exception exception)
            {
                throw new Exception("ListOrganizationTariff2::RefreshList " + exception.Message);
            }
        }
    }
}
