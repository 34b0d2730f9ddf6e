/*
 * Describes one modification of a client tariff: the tariff and condition rule it belongs to, a
 * priority, three unit costs and a preliminary-calculation flag, written to JSON under the listed
 * keys only, because of OptIn. CopyOf(other) copies the base state and then each field and returns
 * this, so the parameterless CopyOf can build a new object and fill it in one expression. Equals
 * and ToString read these same fields.
 */
using System;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "client-tariff-2.0-mod", MemberSerialization = MemberSerialization.OptIn)]
    public class DBJsonNewClientTariffMod : EST_BASE
    {
        [JsonProperty("client-tariff-mod-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }
        [JsonProperty("client-tariff-id")]
        public string ClientTariffId { get; set; }
        [JsonProperty("condition-rule-id")]
        public string ConditionRuleId { get; set; }
        [JsonProperty("priority")]
        public int Priority { get; set; }
        [JsonProperty("cost-per-distance-unit")]
        public double CostPerDistanceUnit { get; set; }
        [JsonProperty("cost-per-time-unit")]
        public double CostPerTimeUnit { get; set; }
        [JsonProperty("cost-per-downtime-unit")]
        public double CostPerDowntimeUnit { get; set; }
        [JsonProperty("prelim-cost-calc")]
        public bool PrelimСostСalc { get; set; }

        public DBJsonNewClientTariffMod()
        {
        }

        public DBJsonNewClientTariffMod(string json)
            : base(json)
        {
        }

        public DBJsonNewClientTariffMod CopyOf(DBJsonNewClientTariffMod _newClientTariffMod)
        {
            // The base part is copied first, so any state held by the base class arrives before
            // the fields of this class.
            base.CopyOf(_newClientTariffMod);
            ClientTariffId = _newClientTariffMod.ClientTariffId;
            ConditionRuleId = _newClientTariffMod.ConditionRuleId;
            Priority = _newClientTariffMod.Priority;
            CostPerDistanceUnit = _newClientTariffMod.CostPerDistanceUnit;
            CostPerTimeUnit = _newClientTariffMod.CostPerTimeUnit;
            CostPerDowntimeUnit = _newClientTariffMod.CostPerDowntimeUnit;
            PrelimСostСalc = _newClientTariffMod.PrelimСostСalc;

            // Returning this is what lets CopyOf() return nCTM.CopyOf(this) directly.
            return this;
        }

        public override BaseObject CopyOf()
        {
            DBJsonNewClientTariffMod nCTM = new DBJsonNewClientTariffMod();

            return nCTM.CopyOf(this);
        }

        /// <summary>
        /// функция определяет равенство значений полей данного DBJsonNewClientTariffMod 
        /// с полями переданного в параметрах
        /// </summary>
        public override bool Equals(object _obj)
        {
            if (this == _obj)
                return true;
            if (_obj == null || _obj is DBNull)
                return false;

            DBJsonNewClientTariffMod nCTM = _obj as DBJsonNewClientTariffMod;
            // Costs match within 0.001, so 1.0004 and 1.0 are equal while 1.002 and 1.0 are not;
            // Id and PrelimСostСalc take no part in the comparison.
            bool bRes = nCTM != null
                                    && (ClientTariffId == nCTM.ClientTariffId)
                                    && (ConditionRuleId == nCTM.ConditionRuleId)
                                    && (Priority == nCTM.Priority)
                                    && (Math.Abs(CostPerDistanceUnit - nCTM.CostPerDistanceUnit) < 0.001)
                                    && (Math.Abs(CostPerTimeUnit - nCTM.CostPerTimeUnit) < 0.001)
                                    && (Math.Abs(CostPerDowntimeUnit - nCTM.CostPerDowntimeUnit) < 0.001);
            return bRes;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// переопределение ToString
        /// </summary>
        public override String ToString()
        {
            // Falls back to Id when ClientTariffId is null or empty.
            return String.IsNullOrEmpty(ClientTariffId) ? Id : ClientTariffId;
        }

    }//! class DBJsonNewClientTariffMod
}
