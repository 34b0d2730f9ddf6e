/*
 * Relates organizations to cities through OrgCity records, where Id is the organization id and
 * IdCity is the city id. The records are collected in a static list through AddOrganizationCity.
 * Cities are resolved through ListAllowableCity, and organizations through ListOrganization.
 * GetCityOrg builds the sorted, de-duplicated city list for one organization, and GetWorkingCities
 * and GetUsableCityOrg build on it. GetWorkingCities stores its first non-empty result in a static
 * dictionary and returns that from then on, so records added later are not reflected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    public class ListOrganizationCity : ListBase<OrgCity>
    {
        /// <summary>
        /// Never cleared here and may hold duplicate pairs. The readers below remove duplicates.
        /// </summary>
        private static readonly List<OrgCity> _organizationCity = new List<OrgCity>();

        /// <summary>
        /// Once filled, this is returned without being rebuilt.
        /// </summary>
        private static Dictionary<Country, List<City>> _workingCities =
            new Dictionary<Country, List<City>>();

        public new static ListOrganizationCity Get()
        {
            return ListCollection.Instance.Get().OrganizationCity;
        }

        public static void AddOrganizationCity(OrgCity orgCity)
        {
            _organizationCity.Add(orgCity);
        }

        public static Dictionary<AllowableOrganization, List<City>> GetOrgCity()
        {
            // One list is built per organization and replaced with a fresh one after it is stored.
            var cityList = new List<City>();
            var cities = ListAllowableCity.Get();
            var orgCityDic = new Dictionary<AllowableOrganization, List<City>>();

            foreach (var orgCity in _organizationCity)
            {
                var organization = ListOrganization.GetAllowableOrganization(orgCity.Id);
                if (organization == null)
                {
                    continue;
                }

                // Each organization is grouped once, on its first record. Later records for it are
                // skipped.
                if (orgCityDic.ContainsKey(organization))
                {
                    continue;
                }

                // Rescans every record to gather this organization's cities without repeats. For
                // example, records (A,1),(B,2),(A,1),(A,3) give A: [1,3] and B: [2].
                foreach (var item in _organizationCity)
                {
                    var city = cities.Find(item.IdCity);
                    if (item.Id.Equals(organization.Id) && !cityList.Contains(city))
                    {
                        cityList.Add(city);
                    }
                }

                orgCityDic.Add(organization, cityList);
                cityList = new List<City>();
            }
            return orgCityDic;
        }

        public static Dictionary<Country, List<City>> GetWorkingCities()
        {
            // Only an empty cache is rebuilt, so an empty result is recomputed on every call.
            if (_workingCities.Count != 0) return _workingCities;

            foreach (var organization in ListOrganization.Get())
            {
                List<City> cities = null;
                foreach (var city in GetCityOrg(organization.Id))
                {
                    var country = city.Country;
                    // The list stored for a country is extended in place and re-sorted after each
                    // new city, using City's default ordering.
                    if (_workingCities.TryGetValue(country, out cities))
                    {
                        if (!cities.Contains(city))
                        {
                            cities.Add(city);
                            cities.Sort();
                            _workingCities[country] = cities;
                        }
                    }
                    else
                    {
                        cities = new List<City> {city};
                        _workingCities.Add(country, cities);
                    }
                }
            }
            // The dictionary is rebuilt ordered by its Country keys, using their default
            // comparison.
            _workingCities = _workingCities.OrderBy(x => x.Key).ToDictionary(x => x.Key, y => y.Value);
            return _workingCities;
        }

        public static List<City> GetCityOrg(string orgId, string countryId = null)
        {
            var city = new List<City>();
            try
            {
                // A null or empty organization id gives an empty list.
                if (string.IsNullOrEmpty(orgId)) return city;

                foreach (var orgCity in _organizationCity.Where(x => x.Id.Equals(orgId)))
                {
                    var realCity = ListAllowableCity.Get().Find(orgCity.IdCity);
                    if (realCity == null)
                    {
                        continue;
                    }
                    // The country filter applies only when countryId is given.
                    if (!string.IsNullOrEmpty(countryId) && realCity.CountryId != countryId)
                    {
                        continue;
                    }
                    if (city.Contains(realCity))
                    {
                        continue;
                    }
                    city.Add(realCity);
                }
                city.Sort();
                return city;
            }
            catch (InvalidOperationException)
            {
            }
            return city;
        }

        //Отобразить только те города, в которых есть клиенты, сотруднки и т.д. 
        //  Именно отбразить, а не отсеить!!! Контрагенты с2 должны сохраняться
        public static List<City> GetUsableCityOrg(string orgId, EnumDBObjectType enumDbObjectType)
        {
            var cityList = GetCityOrg(orgId);
            var ret = new List<City>();
            foreach (var city in cityList)
            {
                // Only Driver filters cities: a city is kept when some staff member has this
                // organization and city. Any other type logs an error and returns the unfiltered
                // list on the first city. If there are no cities, nothing is logged and an empty
                // list is returned.
                switch (enumDbObjectType)
                {
                    case EnumDBObjectType.Driver:
                        if (ListStaff.Get().Any(driver => driver.OrganizationId == orgId && driver.CityId == city.Id))
                        {
                            ret.Add(city);
                        }
                        break;

                    default:
                        Global.Logger.MessageError("<ListOrganizationCity::GetUsableCityOrg> Не указан фильтр для типа: " +
                                                   enumDbObjectType);
                        return cityList;
                }
            }
            ret.Sort();
            return ret;
        }
    }
}
