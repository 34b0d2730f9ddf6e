/*
 * A unit record read from JSON, with a string Id and short and full names; _List_Unit caches these
 * by Id.
 */
using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
	[JsonObject(Id = JsonCommands.ST.UNIT, MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_Unit : BaseObject
    {
		[JsonProperty("unit-id")]
		public string Id { get; set; } = "";

		[JsonProperty("short-name")]
		public string ShortName { get; set; } = "";

		[JsonProperty("unit-name")]
		public string Name { get; set; } = "";

		/// <summary>
		/// Formatting shows ShortName, not the full Name.
		/// </summary>
		public override string ToString()
		{
			return ShortName;
		}

		public _ST_Unit() { }
		public _ST_Unit(string json) : base(json)
		{
		}
	}
}
