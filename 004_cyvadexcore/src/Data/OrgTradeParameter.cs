/*
 * Holds an organization's trade parameter, mapped to JSON under the "org-trade-param" key on top
 * of InterParameter. It stores the interaction id, organization, partner interaction, city,
 * parameter id and a string value. ParamValueFrendly turns "true" and "false" into localized yes
 * and no text. The typed CopyOf returns the instance itself, so CopyOf() can create and fill a new
 * object in one expression.
 */
#region

using Newtonsoft.Json;

#endregion

namespace cyvadex.core.Data
{
    [JsonObject(Id = "org-trade-param", MemberSerialization = MemberSerialization.OptIn)]
    public class OrgTradeParameter : InterParameter
    {
        private bool bDisposed;
        private string sParamId = "";
        private string sParamValue = "";
        private string sOrganizationId = "";
        private string sOrganizationInteractId = "";
        private string sCityId = "";

        [JsonProperty("interaction-id")]
        public new string Id
        {
            get { return base.Id; }
            set
            {
                base.Id = value;
            }
        }

        [JsonProperty("org-id")]
        public string OrganizationId
        {
            get { return sOrganizationId; }
            set
            {
                sOrganizationId = value;
            }
        }

        [JsonProperty("city-id")]
        public string CityId
        {
            get { return sCityId; }
            set
            {
                sCityId = value;
            }
        }

        [JsonProperty("org-2-interact-id")]
        public string OrganizationInteractId
        {
            get { return sOrganizationInteractId; }
            set
            {
                sOrganizationInteractId = value;
            }
        }

        [JsonProperty("param-id")]
        public string ParamId
        {
            get { return sParamId; }
            set
            {
                sParamId = value;
            }
        }

        [JsonProperty("value")]
        public string ParamValue
        {
            get { return sParamValue; }
            set
            {
                sParamValue = value;
            }
        }

        /// <summary>
        /// Значение, удобочитаемое для пользователя
        /// </summary>
        public string ParamValueFrendly
        {
            get
            {
                // Matching is exact and case-sensitive. "true" and "false" become the localized
                // yes and no strings, while "True" or any other value is returned unchanged.
                return sParamValue == "true" ?
                        LocalizationStrings.CommonStrings.YES : sParamValue == "false" ?
                        LocalizationStrings.CommonStrings.NO : sParamValue;
            }
        }

        public OrgTradeParameter()
        {
        }

        public OrgTradeParameter(string json) : base(json)
        {
        }

        /// <summary>
        /// Copies through InterParameter's CopyOf, so the fields declared in this class are not set
        /// here.
        /// </summary>
        public OrgTradeParameter(InterParameter _stInterParameter)
        {
            base.CopyOf(_stInterParameter);
        }

        public OrgTradeParameter(string _sInteractionId, long _lSCN)
        {
            Id = _sInteractionId;
            lSCN = _lSCN;
        }

        /// <summary>
        /// An overload, not an override; it returns this so CopyOf() can chain it.
        /// </summary>
        public OrgTradeParameter CopyOf(OrgTradeParameter _stInterParamValue)
        {
            base.CopyOf(_stInterParamValue);

            Id = _stInterParamValue.Id;
            sParamId = _stInterParamValue.ParamId;
            sParamValue = _stInterParamValue.ParamValue;
            sOrganizationId = _stInterParamValue.OrganizationId;
            sOrganizationInteractId = _stInterParamValue.OrganizationInteractId;
            // Reads the source's private field directly, which holds the same value CityId
            // returns.
            sCityId = _stInterParamValue.sCityId;

            return this;
        }

        public override BaseObject CopyOf()
        {
            var stOrgInParValue = new OrgTradeParameter();
            return stOrgInParValue.CopyOf(this);
        }

    }

}
