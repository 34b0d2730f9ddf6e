/*
 * Sets a user parameter as a BaseCommand holding the parameter identifier and its value, both
 * strings sent as parameter-id and parameter-value.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-user-parameter", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCSetUserParameter : BaseCommand
    {
        #region Идентификатор параметра
        private string sParameterId;
        /// <summary>
        /// Идентификатор параметра
        /// </summary>
        [JsonProperty("parameter-id")]
        public string ParameterId
        {
            get { return sParameterId; }
            set { sParameterId = value; }
        }
        #endregion

        #region Значение параметра
        /// <summary>
        /// Kept as a string whatever the parameter's type. Any conversion happens outside this
        /// class, and null is carried as given.
        /// </summary>
        private string sParameterValue;
        /// <summary>
        /// Значение параметра
        /// </summary>
        [JsonProperty("parameter-value")]
        public string ParameterValue
        {
            get { return sParameterValue; }
            set { sParameterValue = value; }
        }
        #endregion

        public _JSON_PCSetUserParameter() : base()
        {

        }

        /// <summary>
        /// Forwards the JSON to BaseCommand only.
        /// </summary>
        public _JSON_PCSetUserParameter(string json) : base(json)
        {
        }
    }

}
