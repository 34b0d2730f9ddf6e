/*
 * Both classes are plain JSON data holders for an event with message, level, culprit, and arrays
 * of key-value tags and extras. Neither class has a JsonObject attribute, so ObjectId is null and
 * Deserialize populates the given text without unwrapping it.
 */
using Newtonsoft.Json;

namespace cyvadex.core.Data {
    public class SentryEvent : BaseObject {

		[JsonProperty("message")]
		public string Message { get; set; }

		[JsonProperty("level")]
		public string Level {
			get; set;
		}

		[JsonProperty("culprit")]
		public string Culprit { get; set; }

		[JsonProperty("tags")]
		public StringKeyValue[] Tags { get; set; }

		[JsonProperty("extras")]
		public StringKeyValue[] Extras { get; set; }

		public SentryEvent() { }

		public SentryEvent(string json) : base(json) { }
	}

	public class StringKeyValue : BaseObject {

		[JsonProperty("key")]
		public string Key { get; set; }

		[JsonProperty("value")]
		public string Value { get; set; }

		public StringKeyValue() { }

		public StringKeyValue(string json) : base(json) { }

	}
}
