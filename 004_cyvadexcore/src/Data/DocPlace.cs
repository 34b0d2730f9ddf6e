/*
 * Holds a document place as a code and a name, serialized under doc-place-code and doc-place.
 */
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "doc-place", MemberSerialization = MemberSerialization.OptIn)]
    public class DocPlace : BaseObject
    {
        /// <summary>
        /// Both backing fields start as empty strings, so an unset place reads as "" rather than
        /// null unless null is assigned or deserialized.
        /// </summary>
        private string sDocPlaceCode = "";
        private string sDocPlace = "";

        public DocPlace()
            : base()
        {
        }

        public DocPlace(string json) : base(json)
        {
        }

        [JsonProperty(PropertyName = "doc-place-code")]
        public string DocPlaceCode
        {
            get { return this.sDocPlaceCode; }
            set { this.sDocPlaceCode = value; }
        }

        [JsonProperty(PropertyName = "doc-place")]
        public string DocPlaceName
        {
            get { return this.sDocPlace; }
            set { this.sDocPlace = value; }
        }
    }
}
