/*
 * Gives JSON-mapped objects one shared serializer, built once by the static constructor, to write
 * themselves to a string and to fill themselves from one. Serialize writes the runtime type,
 * Deserialize populates the existing instance in place, and MethodName reads the method from a
 * JsonRpcObjectAttribute on the type.
 */
using Newtonsoft.Json;
using cyvadex.core.Utils;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace cyvadex.core.Data
{
	public class JsonRpcBase
	{
		private static readonly JsonSerializer Serializer;

		public JsonRpcBase()
		{
		}

		public JsonRpcBase(string _json)
		{
			// Derived-class field initializers run before this, so JSON values replace those
			// defaults; a derived constructor body runs later and can still overwrite them.
			Deserialize(_json);
		}

		public virtual string Serialize()
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				using (StringWriter stringWriter = new StringWriter(sb))
				{
					using (JsonWriter jsonWriter = new JsonTextWriter(stringWriter))
					{
						Serializer.Serialize(jsonWriter, this);
						return sb.ToString();
					}
				}                    
			}
			catch (Exception ex)
			{
				// Errors are only printed; the caller gets an empty string instead of an
				// exception.
				Console.WriteLine(ex.Message);
			}
			return "";
		}

        public virtual void Deserialize(string _json)
        {
			// Null or empty input changes nothing, and keys absent from the JSON keep their
			// current values too.
			if (string.IsNullOrEmpty(_json))
                return;

            Serializer.Populate(new JsonTextReader(new StringReader(_json)), this);
        }

		public string MethodName
		{
			get
			{
				// Inherited attributes count, so a subclass without its own attribute reports its
				// base's method; null when there is none.
				var attr = GetType().GetCustomAttributes(typeof(JsonRpcObjectAttribute), true).FirstOrDefault() as JsonRpcObjectAttribute;
				return attr == null ? null : attr.Method;
			}
		}

        static JsonRpcBase()
        {
            Serializer = new JsonSerializer
            {
				ContractResolver = new JsonRpcContractResolver(),
                NullValueHandling = NullValueHandling.Ignore
            };
            Serializer.Converters.Add(new BoolJsonConverter());
            Serializer.Converters.Add(new NullableBoolJsonConverter());
        }
    }
}
