using System;
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace CYVADEX.Forms
{
    /// <summary>
    /// Хранилище конфигурационных параметров на основании выбранных конфигов.
    /// Key - конфигурационный параметр (Id параметра:страна:город:агент:организация)
    /// Value - bool (true - конфигурационный параметр уже задан, false - конфигурационный параметр доступен)
    /// </summary>
    public class PayConfigParamStorage
    {
        /// <summary>
        /// Holds only the values that arrive as ConfigValue; the constructor casts each element, so
        /// any other EST_BASE type throws InvalidCastException.
        /// </summary>
        private readonly List<ConfigValue> _confValuesList;
        private readonly List<string> _agentsList;
        private readonly List<string> _organizationsList;
        private readonly List<Country> _countries;
        private readonly List<City> _cities;
        private ConfigLevelType _selectedConfigLevel;
        private readonly List<_ST_PayConfig> _configTypeList = new List<_ST_PayConfig>();
        /// <summary>
        /// Key layout is configId:countryId:cityId:agentId:orgId, with a null part written as empty
        /// text; a value of true means already set and false means still free. Example: "7::15:A1:"
        /// is setting 7 for city 15, agent A1, with no organization.
        /// </summary>
        private Dictionary<string, bool> _contextParamsStorage = new Dictionary<string, bool>();
        private readonly string _selectedCityid;

        public PayConfigParamStorage(List<EST_BASE> confValuesList, List<_ST_PayConfig> configTypeList, List<string> agentsList, List<string> organizationsList, string selectedCityid, ConfigLevelType selectedConfigLevel, List<Country> countries = null, List<City> cities = null)
        {
            // Отбросим параметры настроек которые никогда не будут использоваться для выбранного уровня
            foreach (var confType in configTypeList)
                if (confType != null && confType.IsEnableByLevel(selectedConfigLevel))
                    _configTypeList.Add(confType);

            _confValuesList = new List<ConfigValue>(confValuesList.Count);
            foreach (ConfigValue value in confValuesList)
                _confValuesList.Add(value);

            _selectedConfigLevel = selectedConfigLevel;
            _agentsList = agentsList;
            _countries = countries ?? new List<Country>();
            _cities = cities ?? new List<City>();
            _organizationsList = organizationsList;
            _selectedCityid = selectedCityid;

            // With no agents the storage stays empty, so IsAllowableConfig returns null for every
            // key and GetAllowablePayConfigs returns an empty list.
            if (agentsList.Count > 0)
                PrepareData();
        }

        /// <summary>
        /// Подготовка хранилища конфигурационных параметров
        /// </summary>
        private void PrepareData()
        {
            string key = null;
            try
            {
                foreach (var confValue in _confValuesList)
                {
                    // The country or city goes into the key only when the setting is flagged as
                    // set by country or by city, so stored values line up with the keys built in
                    // the loops below.
                    var countryId = confValue.PayConfigByOrg.IsCountrySet ? confValue.IdCountry : null;
                    var cityId = confValue.PayConfigByOrg.IsCitySet ? confValue.IdCity : null;
                    key = $"{confValue.ConfigId}:{countryId}:{cityId}:{confValue.AgentId}:{confValue.OrganizationId}";
                    // Two values can give one key (their country or city is not part of it); the
                    // key is then marked set once.
                    _contextParamsStorage[key] = true;
                }

                switch (_selectedConfigLevel)
                {
                    case ConfigLevelType.Driver:
                    case ConfigLevelType.Staff:
                    case ConfigLevelType.AgentTmp:
                    case ConfigLevelType.UserTmp:
                        // На этих уровнях конфигурирования невозможно задать настройки для физической организации
                        _organizationsList.Clear();
                        // A single null entry keeps the organization loop running once and
                        // produces keys that end in an empty organization part.
                        _organizationsList.Add(null);
                        break;
                }
                
                for (int i = _configTypeList.Count - 1; i >= 0; i--)
                {
                    foreach (string agentId in _agentsList)
                    {
                        foreach (string orgId in _organizationsList)
                        {
                            // A setting that is not set by country or city gets one key with no
                            // country and no city. A system or server setting also gets that key
                            // when there is more than one country.
                            if (!_configTypeList[i].IsCountryOrCitySet || ((_configTypeList[i].IsSystemSetByLevel || _configTypeList[i].IsServerSetByLevel) && _countries.Count > 1))
                            {
                                key = $"{_configTypeList[i].Id}:{null}:{null}:{agentId}:{orgId}";
                                // The ContainsKey check keeps the true marks from existing values
                                // and also skips repeated agents or organizations.
                                if (!_contextParamsStorage.ContainsKey(key))
                                    _contextParamsStorage.Add(key, false);
                            }

                            if (_configTypeList[i].IsCountryOrCitySet)
                            {
                                // _countries and _cities are optional in the constructor, which
                                // stores empty lists in their place when they are omitted.
                                foreach (Country country in _countries)
                                {
                                    key = $"{_configTypeList[i].Id}:{country.Id}:{null}:{agentId}:{orgId}";
                                    if (!_contextParamsStorage.ContainsKey(key))
                                        _contextParamsStorage.Add(key, false);
                                }
                                foreach (City city in _cities)
                                {
                                    key = $"{_configTypeList[i].Id}:{null}:{city.Id}:{agentId}:{orgId}";
                                    if (!_contextParamsStorage.ContainsKey(key))
                                        _contextParamsStorage.Add(key, false);
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Global.Logger.MessageDebug("key = " + key);
                Global.Logger.MessageException(EnumLogType.Debug, ex);
            }
        }

        /// <summary>
        /// Возвращает значение, показывающее доступен ли конфигурационный параметр для выбранного контекста 
        /// </summary>
        /// <param name="configId">id конфигурационного параметра</param>
        /// <param name="agentId">id Агента</param>
        /// <param name="orgId">id физической организации</param>
        /// <param name="countryId">Код страны. Использовать для параметров, настраиваемых по стране</param>
        /// <param name="cityId">Id города. Использовать для параметров, настраиваемых по городу</param>
        /// <returns>
        /// null - конфигурационный параметр, отсутствует в настройках
        /// true - конфигурационный параметр доступен
        /// false - конфигурационный параметр недоступен
        /// </returns>
        public bool? IsAllowableConfig(string configId, string agentId, string orgId, string countryId = null, string cityId = null)
        {
            var key = $"{configId}:{countryId}:{cityId}:{agentId}:{orgId}";
            if (!_contextParamsStorage.ContainsKey(key))
                return null;
            // The stored flag is inverted, because storage true means already set while this
            // method returns true for still free.
            return !_contextParamsStorage[key];
        }

        /// <summary>
        /// Возвращает коллекцию типов конфигурационных параметров, доступных в текущем контексте для выбранного базового уровня конфигурирования
        /// </summary>
        /// <returns>Список типов конфигурационных параметров</returns>
        public List<_ST_PayConfig> GetAllowablePayConfigs()
        {
            var configTypes = new List<_ST_PayConfig>();
            if (_agentsList.Count == 0)
                return configTypes;

            foreach (var configType in _configTypeList)
            {
                // Matching is by prefix, so "1:" also matches keys for setting 1 but never for 10
                // or 11.
                string key = configType.Id + ":";
                bool haveFalse = false;
                foreach (var item in _contextParamsStorage)
                {
                    // Only keys that are still free (false) count toward making a setting
                    // available.
                    if (item.Value || !item.Key.StartsWith(key))
                        continue;

                    if (!configType.IsCountryOrCitySet)
                    {
                        haveFalse = true;
                        break;
                    }

                    // With no selected city, a free key counts when it names any known country or
                    // city. The test is a substring match on ":id:", so an id that equals an agent
                    // or organization part can also match.
                    if (_selectedCityid == null)
                    {
                        foreach (var country in _countries)
                        {
                            if (item.Key.Contains(":" + country.Id + ":"))
                            {
                                haveFalse = true;
                                break;
                            }
                        }
                        if (haveFalse) break;

                        foreach (var city in _cities)
                        {
                            if (item.Key.Contains(":" + city.Id + ":"))
                                haveFalse = true;
                        }
                        if (!haveFalse) continue;

                        // A city match has already set haveFalse, so the scan can stop here.
                        break;
                    }

                    // With a selected city, only a free key that contains that city id makes the
                    // setting available.
                    if (item.Key.Contains(":" + _selectedCityid + ":"))
                    {
                        haveFalse = true;
                        break;
                    }
                }

                if (haveFalse)
                    configTypes.Add(configType);
            }

            return configTypes;
        }

        /// <summary>
        /// Возвращает список допустимых стран для выбранного провайдера и типа конфигурационного параметра
        /// </summary>
        /// <param name="agentId">Код провайдера</param>
        /// <param name="configId">Код конфигурационного параметра</param>
        /// <returns>Список допустимых стран</returns>
        public List<Country> GetAllowableCountries(string agentId, string configId)
        {
            var result = new List<Country>();
            if (string.IsNullOrEmpty(agentId))
                return result;

            foreach (var item in _contextParamsStorage)
            {
                if (item.Value)
                    continue;

                string[] arKey = item.Key.Split(':');
                // Organization is not compared, so free keys for every organization count.
                if (arKey[0] != configId || arKey[3] != agentId)
                    continue;

                // A key without a country is a city key; its country is looked up in
                // ListAllowableCity, and the key is skipped when the city or its country is
                // unknown.
                if (string.IsNullOrEmpty(arKey[1]))
                {
                    City city = ListAllowableCity.Get().Find(arKey[2]);
                    if (city == null || city.CountryId == null) continue;
                    arKey[1] = city.CountryId;
                }

                var filterCountryId = arKey[1];
                foreach (var country in _countries)
                {
                    if (country.Id == filterCountryId)
                    {
                        // Each country is added at most once, however many free keys point to it.
                        if (result.Contains(country))
                            break;

                        result.Add(country);
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Возвращает список допустимых городов для выбранного провайдера, страны и типа конфигурационного параметра
        /// </summary>
        /// <param name="configId">Код конфигурационного параметра</param>
        /// <param name="countryId">Код страны</param>
        /// <param name="agentId">Код провайдера</param>
        /// <param name="selectedCityId">Id выбранного города</param>
        /// <returns>Возвращает список допустимых городов</returns>
        public List<City> GetAllowableCities(string configId, string countryId, string agentId, out string selectedCityId)
        {
            var result = new List<City>();
            // The out value is always the city fixed in the constructor, even when the method
            // returns early.
            selectedCityId = _selectedCityid;

            if (string.IsNullOrEmpty(agentId) || string.IsNullOrEmpty(countryId))
                return result;

            foreach (var item in _contextParamsStorage)
            {
                if (item.Value)
                    continue;

                string[] arKey = item.Key.Split(':');
                // Keys without a city part, meaning country-only or general keys, never yield a
                // city.
                if (arKey[0] != configId || arKey[3] != agentId || string.IsNullOrEmpty(arKey[2]))
                    continue;

                var filterCityId = arKey[2];
                // When a city was selected in the constructor, every other city is filtered out.
                if (!string.IsNullOrEmpty(_selectedCityid) && _selectedCityid != filterCityId)
                    continue;

                foreach (var city in _cities)
                {
                    if (city.Id == filterCityId &&
                        city.CountryId == countryId)
                    {
                        if (result.Contains(city)) break;
                        result.Add(city);
                        break;
                    }
                }
            }

            return result;
        }

    }
}
