using System;

namespace cyvadex.core.Utils
{
    using Newtonsoft.Json;

    /// <summary>
    /// Bools travel as 1/0.
    /// </summary>
    public class BoolJsonConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue((bool)value ? 1 : 0);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.Value == null)
                return false;

            string tmp = reader.Value.ToString();
            return tmp == "1" || tmp.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(bool);
        }
    }
}
