using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "rate-item", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_RateItem : EST_BASE
    {
        [JsonProperty("rate-item-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("object-type")]
        public string ObjectType { get; set; } = "";

        [JsonProperty("number")]
        public string Number { get; set; } = "";

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        public string RateItemId { get { return Id; } set { Id = value; } }

        [JsonProperty("item-type-id")]
        public string ItemTypeId { get; set; } = "";

        [JsonProperty("item-name")]
        public string ItemName { get; set; } = "";

        [JsonProperty("max-item-value")]
        public string MaxItemValue { get; set; } = "";

        [JsonProperty("rate-object-id")]
        public string RateObjectId { get; set; } = "";

        [JsonProperty("is-active")]
        public bool IsActive { get; set; }

        public _ST_RateItem() { }
        public _ST_RateItem(string json) : base(json) { }

        /// <summary>
        /// By object type, then by number.
        /// </summary>
        public static int CompareByObjectTypeNumber(EST_BASE _st1, EST_BASE _st2)
        {
            var st1 = (_ST_RateItem)_st1;
            var st2 = (_ST_RateItem)_st2;
            int i = string.Compare(st1.ObjectType, st2.ObjectType, StringComparison.Ordinal);
            return i != 0 ? i : string.Compare(st1.Number, st2.Number, StringComparison.Ordinal);
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_RateItem)_obj;
            base.CopyOf(st);
            ObjectType = st.ObjectType;
            Number = st.Number;
            OrganizationId = st.OrganizationId;
            ItemTypeId = st.ItemTypeId;
            ItemName = st.ItemName;
            MaxItemValue = st.MaxItemValue;
            RateObjectId = st.RateObjectId;
            IsActive = st.IsActive;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_RateItem();
            st.CopyOf(this);
            return st;
        }
    }
}
