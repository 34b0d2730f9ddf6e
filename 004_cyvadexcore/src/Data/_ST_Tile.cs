using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "tile", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_Tile : EST_BASE
    {
        [JsonProperty("tile-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public _ST_Tile() { }
        public _ST_Tile(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_Tile)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_Tile();
            st.CopyOf(this);
            return st;
        }
    }
}
