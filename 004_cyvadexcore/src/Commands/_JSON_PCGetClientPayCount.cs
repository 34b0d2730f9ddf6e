/*
 * Query command with a date range, an organization, a country and a storno flag. The range and the
 * flag are kept in private fields in their JSON form and exposed through typed properties.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-get-client-pay-count",
		MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCGetClientPayCount : BaseCommand {
		/// <summary>
		/// These private fields are still serialized because they carry JsonProperty; the flag
		/// travels as an int.
		/// </summary>
		[JsonProperty("with-storno")] private int _isWithStorno;
		[JsonProperty("date-begin")] private string _dateBegin;
		[JsonProperty("date-end")] private string _dateEnd;

		/// <summary>
		/// DateBegin and DateEnd are not serialized themselves; they convert on every access
		/// through the non-nullable string_to_datetime.
		/// </summary>
		public DateTime DateBegin {
			get { return string_to_datetime(_dateBegin); }
			set { _dateBegin = datetime_to_string(value); }
		}
		public DateTime DateEnd {
			get { return string_to_datetime(_dateEnd); }
			set { _dateEnd = datetime_to_string(value); }
		}
		[JsonProperty("organization-id")] public string OrganizationId { get; set; } //организация
		[JsonProperty("country-id")] public string CountryId { get; set; } //страна
		/// <summary>
		/// True only when the stored int is exactly 1, so JSON carrying 2 reads as false; the
		/// setter writes back 1 or 0.
		/// </summary>
		public bool IsWithStorno { get { return _isWithStorno == 1; } set { _isWithStorno = value ? 1 : 0; } }

		public _JSON_PCGetClientPayCount() { }
		public _JSON_PCGetClientPayCount(string json) : base(json) { }
	}
}
