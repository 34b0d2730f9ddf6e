/*
 * Serializes nullable booleans as 1 or 0 and reads them back, treating only a value whose text is
 * "1" as true.
 */
using System;

namespace cyvadex.core.Utils
{
    using Newtonsoft.Json;

    using cyvadex.core.Data;

    public class NullableBoolJsonConverter : JsonConverter
    {

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Both null and false write 0, so null does not survive a round trip and reads back as
            // false.
            writer.WriteValue(((bool?)value).HasValue && ((bool?)value).Value ? 1 : 0);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.Value == null)
                return false;

            string tmp = reader.Value.ToString();
            return tmp == "1";

        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Nullable<Boolean>);
        }

    }

}
