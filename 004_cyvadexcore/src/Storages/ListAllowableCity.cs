/*
 * Exposes the shared allowable-city list that ListCollection holds, and adds lookups over it by
 * name, by office flags and by country. Country lookups are kept in a static cache. Subscribe
 * empties both the list and that cache before it requests the city reference again.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using LocalizationStrings;

namespace cyvadex.core.Storages
{
    /// <summary>
    ///     Список городов.
    /// </summary>
    public class ListAllowableCity : ListBase<City>, IReference
    {
        /// <summary>
        ///     Возвращает список городов.
        /// </summary>
        /// <returns>Список городов.</returns>
        public static ListAllowableCity Get()
        {
            // Every static helper here reads through this call, so they all work on whatever list
            // the current ListCollection holds.
            return ListCollection.Instance.Get().AllowableCityList;
        }

        #region external methods

        /// <summary>
        /// Per-country cache filled lazily and cleared when the city list is reloaded.
        /// </summary>
        private static Dictionary<string, List<City>> countryCityDictionary = new Dictionary<string, List<City>>();

        static ListAllowableCity()
        {
            // Runs once, before the class is first used, and sets the culture only on the thread
            // that triggers it. That culture is what FindByName's current-culture comparison uses
            // on that thread.
            CultureManager.SetCurrentThreadCulture();
        }

        /// <summary>
        /// </summary>
        /// <param name="cityName"></param>
        /// <returns></returns>
        public static City FindByName(string cityName)
        {
            if (string.IsNullOrEmpty(cityName)) return null;
            foreach (var city in Get())
            {
                // The comparison is culture-aware and ignores case. The first match in list order
                // wins, so later cities with the same name are never returned.
                if (string.Equals(city.CityName, cityName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return city;
                }
            }
            return null;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static List<EST_BASE> FindAll(bool _bIsOffice, bool _bIsOfficeCall)
        {
            return Get()._FindAll(_bIsOffice, _bIsOfficeCall);
        }

        protected List<EST_BASE> _FindAll(bool _bIsOffice, bool _bIsOfficeCall)
        {
            List<EST_BASE> list1 = new List<EST_BASE>();
            foreach (City city in Get())
            {
                // A city is kept if either requested flag matches it. With both arguments false
                // the result is always empty.
                if ((_bIsOffice && city.IsOffice) || (_bIsOfficeCall && city.IsOfficeCall)) list1.Add(city);
            }
            return list1;
        }

        public static List<City> GetCountrysCities(string countryId)
        {
            List<City> cities = null;
            // A null id skips the dictionary, whose TryGetValue throws on a null key. A cached
            // list is returned as the same instance, so changing it changes the cache.
            if (countryId != null && countryCityDictionary.TryGetValue(countryId, out cities)) return cities;
            cities = new List<City>();
            // A blank id gets a new empty list each time and is never cached.
            if (String.IsNullOrWhiteSpace(countryId)) return cities;
            foreach (var city in Get())
            {
                if (city.CountryId == countryId) cities.Add(city);
            }
            // This is reached only after a cache miss, so the key is not yet present.
            countryCityDictionary.Add(countryId, cities);
            return cities;
        }

        #endregion external methods

        #region IReference:

        public void Subscribe()
        {
            Get().RemoveAll();
            // Clearing the cache together with the list keeps stale per-country lists from
            // surviving a reload.
            countryCityDictionary.Clear();
            var resultCommand = new PCGetReference(JsonReferenceType.AllowableCity).Send();
            if (resultCommand.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        #endregion IReference:
    }
}
