/*
 * Serves as the base for data objects that are read from and written to JSON. Serialize writes the
 * object through a shared serializer and wraps it as {"<ObjectId>": {...}}. Deserialize removes
 * that same wrapper and then fills the current instance in place. ObjectId comes from the
 * JsonObjectAttribute Id on the runtime type and is cached per instance. The class also holds the
 * common Id, a deletion flag, two optional integers, a virtual copy pair that derived types
 * override to return their own type, and date helpers for string and epoch-millisecond conversion.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using Newtonsoft.Json.Serialization;

namespace cyvadex.core.Data {
    public class BaseObject {
        /// <summary>
        /// Fixed at 0.01 for every instance and cannot be set.
        /// </summary>
        public double Epsilon
        {
            get
            {
                return 0.01;
            }
        }

        /// <summary>
        /// Built once in the static constructor and shared by all instances. Only this serializer
        /// has the two bool converters; Deserializer does not have them.
        /// </summary>
        private static readonly JsonSerializer Serializer;

        private static readonly JsonSerializer Deserializer;

        static BaseObject() {
            var serializer = new JsonSerializer {
                ContractResolver = new JsonRpcContractResolver(),
                NullValueHandling = NullValueHandling.Ignore,
            };
            serializer.Converters.Add(new BoolJsonConverter());
            serializer.Converters.Add(new NullableBoolJsonConverter());
            Serializer = serializer;
            Deserializer = new JsonSerializer {
                ContractResolver = new JsonRpcContractResolver(),
                NullValueHandling = NullValueHandling.Ignore
            };
        }

        public BaseObject() { }

        /// <summary>
        /// Calls the virtual Deserialize, so a derived override runs before the derived constructor
        /// body.
        /// </summary>
        public BaseObject(string _json) {
            Deserialize(_json);
        }

        public virtual string Id { get; set; } = "";

        [JsonProperty("is-deleted")]
        public bool? IsDeleted { get; set; }

        /// <summary>
        /// A missing flag (null) counts as not deleted.
        /// </summary>
        public bool IsDeleted_() {
            return IsDeleted.HasValue && IsDeleted.Value;
        }

        public virtual string Serialize() {
            try {
                var stringBuilder = new StringBuilder();
                using (var stringWriter = new StringWriter(stringBuilder)) {
                    using (JsonWriter jsonWriter = new JsonTextWriter(stringWriter)) {

                        Serializer.Serialize(jsonWriter, this);
                        // Wraps the body under the type's ObjectId. For a type marked
                        // JsonObject(Id = "country") the output is {"country":{...}}.
                        return
                            $"{{\"{ObjectId}\":{stringBuilder}}}";
                    }
                }
            } catch (Exception e) {
                // On any failure the message is written to the console and an empty string is
                // returned instead of an exception.
                Console.WriteLine(e.Message);
            }
            return "";
        }

        public virtual void Deserialize(string _json) {
            if (string.IsNullOrEmpty(_json)) {
                return;
            }

            // Unwrapping happens only when the wrapper key is found; otherwise the whole text is
            // populated as it is.
            if (!string.IsNullOrEmpty(ObjectId)) {
                var index = _json.IndexOf("{\"" + ObjectId + "\":{", StringComparison.Ordinal);
                if (index != -1) {
                    // Skips the quote before the name and the quote and colon after it, so the
                    // text starts at the inner brace. With ObjectId "country", the text
                    // {"country":{ puts that brace at offset 7 + 4 = 11.
                    _json = _json.Substring(index + ObjectId.Length + 4);
                    index = _json.LastIndexOf("}}", StringComparison.Ordinal);
                    // Cuts at the last "}}" but keeps one brace, which drops the wrapper's closing
                    // brace and anything after it.
                    _json = _json.Substring(0, index + 1);
                }
            }

            using (var stringReader = new StringReader(_json)) {
                // Populate sets only the members present in the JSON; all other properties keep
                // their current values.
                Deserializer.Populate(new JsonTextReader(stringReader), this);
            }
        }

        public virtual void CopyOf(BaseObject _baseObject) {
            if (_baseObject == null) {
                Global.Logger.MessageError("<BaseObject::CopyOf> Невозможно скопировать объект");
                return;
            }

            // Only these two base fields are copied; cid and async are not.
            Id = _baseObject.Id;
            IsDeleted = _baseObject.IsDeleted;
        }

        public virtual BaseObject CopyOf() {
            var stBaseObject = new BaseObject();
            stBaseObject.CopyOf(this);
            return stBaseObject;
        }

        /// <summary>
        /// Parses with a clone of the current culture's format, so the shared culture object is not
        /// changed. Unparseable text gives DateTime.MinValue rather than null.
        /// </summary>
        protected DateTime string_to_datetime(string _string) {
            DateTime stDateTime;
            var stDtfi = (System.Globalization.DateTimeFormatInfo) System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.Clone();
            stDtfi.FullDateTimePattern = "yyyy-MM-dd";
            return DateTime.TryParse(_string, stDtfi, System.Globalization.DateTimeStyles.None, out stDateTime) ? stDateTime : DateTime.MinValue;
        }

        protected DateTime? string_to_datetime_nullable(string _string) {
            DateTime stDateTime;
            DateTime? ret;
            if (DateTime.TryParse(_string, out stDateTime)) {
                ret = stDateTime;
            } else ret = null;
            return ret;
        }

        /// <summary>
        /// A null input gives null; other values use a fixed 24-hour pattern.
        /// </summary>
        protected string datetime_to_string(DateTime? _dt) {
            return _dt.HasValue ? _dt.Value.ToString("yyyy-MM-dd HH:mm:ss") : null;
        }

        protected string datetime_to_string(DateTime? _dt,string _format) {
            return _dt.HasValue ? _dt.Value.ToString(_format) : null;
        }

        protected long? datetime_to_long_nullable(DateTime? _dt) {
            long? ret;
            if (!_dt.HasValue) {
                ret = null;
            } else {
                // Counts milliseconds since 1970-01-01 00:00 and ignores the value's Kind:
                // 1970-01-02 00:00 gives 86400000.
                ret = (long) Math.Round(_dt.Value.Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);
            }
            return ret;
        }

        protected DateTime? long_to_datetime_nullable(long? _long) {
            DateTime? ret;
            if (!_long.HasValue) {
                ret = null;
            } else {
                // Reverses datetime_to_long_nullable: 86400000 gives 1970-01-02 00:00 with Kind
                // Unspecified.
                ret = new DateTime(1970, 1, 1).AddMilliseconds(_long.Value);
            }
            return ret;
        }

        [JsonProperty("_CID_")]
        public int? cid { get; set; }
        /// <summary>
        /// cid_ and async_ turn a missing value into 0.
        /// </summary>
        public int cid_() {
            return cid.HasValue ? cid.Value : 0;
        }

        [JsonProperty("_ASYNC_")]
        public int? async { get; set; }
        public int async_() {
            return async.HasValue ? async.Value : 0;
        }

        // Имя объекта
        private string sObjectId;
        public string ObjectId {
            get {
                if (string.IsNullOrEmpty(sObjectId)) {
                    // Inherited attributes count too. A type without the attribute leaves the
                    // cache null, repeats this lookup on every read, and Deserialize then skips
                    // unwrapping.
                    var jsonObject = GetType().GetCustomAttributes(typeof(JsonObjectAttribute), true).FirstOrDefault() as JsonObjectAttribute;
                    if (jsonObject != null) sObjectId = jsonObject.Id;
                }
                return sObjectId;
            }
        }
    }
}
