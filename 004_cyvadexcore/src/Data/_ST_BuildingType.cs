/*
 * A building type read from or written to JSON: an id under "building-type-id" and a name, with
 * Type always reporting BuildingType. Refresh reloads the record from _List_BuildingType by Id.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using cyvadex.core.Commands;
using System;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using cyvadex.core.Enums;

namespace cyvadex.core.Data {
	[JsonObject(Id = "building-type", MemberSerialization = MemberSerialization.OptIn)]
	public class _ST_BuildingType : EST_BASE {
		string sName = "";

		public _ST_BuildingType() {}

		public _ST_BuildingType(string json) : base(json) { }

		public _ST_BuildingType CopyOf(_ST_BuildingType _stBuildingType) {
			base.CopyOf(_stBuildingType);
			sName = _stBuildingType.sName;
			return this;
		}

		public override BaseObject CopyOf()
		{
			_ST_BuildingType building = new _ST_BuildingType();
			return building.CopyOf(this);
		}

		public override void Refresh()
		{
			// An empty Id has nothing to look up, so the refresh stops before calling the base.
			if (Id.Length == 0)
				return;
			base.Refresh();
			// Reads the entry with this Id from a new _List_BuildingType instance and copies its
			// id and name into this object.
			CopyOf(new _List_BuildingType()[Id]);
		}

		[JsonProperty("building-type-id")]
		new public string Id
		{
			get { return base.Id; }
			set { base.Id = value; }
		}

		[JsonProperty("building-type-name")]
		public string Name
		{
			get { return sName; }
			set { sName = value; }
		}

		public override EnumDBObjectType Type
		{
			get { return EnumDBObjectType.BuildingType; }
		}
	}
}
