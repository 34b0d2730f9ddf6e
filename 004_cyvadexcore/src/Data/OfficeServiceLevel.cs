/*
 * Links an office, its organization and city to a service level and a client tariff, with an
 * optional default flag; only the ids are serialized. The ServiceLevel and ClientTariff getters
 * resolve those ids through the storage lists and cache the found object in a private field. They
 * look it up again only when nothing is cached or the cached Id no longer matches, and an empty id
 * clears the cache. ToString goes through these getters, so formatting an object can trigger
 * lookups.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Enums;


namespace cyvadex.core.Data
{
    /// <summary>
    /// Уровень обслуживания и тариф в офисе
    /// </summary>
    [JsonObject(Id = "office-service-level", MemberSerialization = MemberSerialization.OptIn)]
    public class OfficeServiceLevel : BaseObject
    {
        [JsonProperty("office-service-level-id")]
        public override string Id { get { return base.Id; } set { base.Id = value; } }
        /// <summary>
        /// Has no JsonProperty, so with OptIn it is not serialized; CopyOf and Equals also leave it
        /// out.
        /// </summary>
        public string Name { get; set; }
        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }
        [JsonProperty("office-id")]
        public string OfficeId { get; set; }
        /// <summary>
        /// город офиса
        /// </summary>
        [JsonProperty("city-id")]
        public string CityId { get; set; }
        [JsonProperty("service-level-id")]
        public string ServiceLevelId { get; set; }

        /// <summary>
        /// These caches are neither serialized nor copied by CopyOf, so a copy performs its own
        /// lookup on first access.
        /// </summary>
        private ServiceLevel serviceLevel = null;
        private ClientTariff2 clientTariff = null;
        public ServiceLevel ServiceLevel
        {
            get
            {
                // With ServiceLevelId "S1", the first read finds and caches "S1"; after the id
                // changes to "S2" the cached Id differs and a new lookup runs; if Find returns
                // null, the cache stays null and every read repeats the lookup.
                if(string.IsNullOrEmpty(ServiceLevelId))
                    serviceLevel = null;
                else if(serviceLevel == null || serviceLevel.Id != ServiceLevelId)
                    serviceLevel = cyvadex.core.Storages.ListServiceLevel.Get().Find(ServiceLevelId);

                return serviceLevel;
            }
        }

        [JsonProperty("client-tariff-id")]
        public string ClientTariffId { get; set; }
        public ClientTariff2 ClientTariff
        {
            get
            {
                // Same caching rule as ServiceLevel, applied to ClientTariffId and the client
                // tariff list.
                if(string.IsNullOrEmpty(ClientTariffId))
                    clientTariff = null;
                else if(clientTariff == null || clientTariff.Id != ClientTariffId)
                    clientTariff = cyvadex.core.Storages.ListClientTariff2.Get().Find(ClientTariffId);

                return clientTariff;
            }
        }
        /// <summary>
        /// признак Default для уровня обслуживания в офисе
        /// </summary>
        [JsonProperty("is-default")]
        public bool? IsDefault { get; set; }

        public OfficeServiceLevel()
        {
        }
        public OfficeServiceLevel(string json)
            : base(json)
        {
        }

        public override void CopyOf(BaseObject _officeServiceLevel)
        {
            // The explicit cast throws InvalidCastException if a BaseObject of another type is
            // passed in.
            OfficeServiceLevel nSL = (OfficeServiceLevel)_officeServiceLevel;
            base.CopyOf(nSL);

            OrganizationId = nSL.OrganizationId;
            OfficeId = nSL.OfficeId;
            CityId = nSL.CityId;
            ServiceLevelId = nSL.ServiceLevelId;
            ClientTariffId = nSL.ClientTariffId;
            IsDefault = nSL.IsDefault;
        }

        public override  BaseObject CopyOf()
        {
            OfficeServiceLevel nSL = new OfficeServiceLevel();
            nSL.CopyOf(this);

            return nSL;
        }

        /// <summary>
        /// функция определяет равенство значений полей данного объекта<see cref="OfficeServiceLevel"/> с полями переданного объекта
        /// </summary>
        /// <param name="_obj">объект для сравнения с данным</param>
        /// <returns><c>true</c> если значения полей равны; иначе <c>false</c></returns>
        public override bool Equals(object _obj)
        {
            if (this == _obj)
                return true;
            if (_obj == null || _obj is DBNull)
                return false;

            OfficeServiceLevel nSL = _obj as OfficeServiceLevel;
            // Compares only the id fields and IsDefault; the cached objects and Name have no
            // effect on the result.
            bool bRes = nSL != null
                                    && OrganizationId == nSL.OrganizationId
                                    && OfficeId == nSL.OfficeId
                                    && CityId == nSL.CityId
                                    && ServiceLevelId == nSL.ServiceLevelId
                                    && ClientTariffId == nSL.ClientTariffId
                                    && IsDefault == nSL.IsDefault;

            return bRes;
        }

        /// <summary>
        /// переопределение ToString
        /// </summary>
        public override String ToString()
        {
            // Uses the names of the found objects and falls back to the raw ids when a lookup
            // gives null, e.g. "S1 (T1)".
            return String.Format("{0} ({1})",
                                this.ServiceLevel == null ? ServiceLevelId : this.ServiceLevel.ServiceLevelName,
                                this.ClientTariff == null ? ClientTariffId : this.ClientTariff.ClientTariffName);
        }
    }//! class OfficeServiceLevel
}
