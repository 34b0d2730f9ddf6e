/*
 * Requests an organization by its code as a BaseCommand with one serialized string.
 */
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using Newtonsoft.Json;
using cyvadex.core.Enums;



namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-multicash-org", MemberSerialization = MemberSerialization.OptIn)]    
    public class _JSON_PCGetMulticashOrg :BaseCommand
    {
        #region Параметры запроса

        #region Код организации
        /// <summary>
        /// Sent under doc-place-code, a key unlike the property name, so incoming JSON must use
        /// that key for MulticashOrgCode to be filled.
        /// </summary>
        private string sMulticashOrgCode;
        /// <summary>
        /// Код организации
        /// </summary>
        [JsonProperty("doc-place-code")]
        public string MulticashOrgCode
        {
            get { return sMulticashOrgCode; }
            set { sMulticashOrgCode = value; }
        }
        #endregion

        #endregion

        public _JSON_PCGetMulticashOrg()
            : base()
        {
        }

        public _JSON_PCGetMulticashOrg(string json)
            : base(json)
        {
        }

    }
}
