/*
 * Defines the house use type record: an Id and a Name, serialized opt-in as house-use-type-id and
 * house-use-type-name. It has two copy helpers and a Refresh that reloads its fields from the
 * entry the _List_HouseUseType indexer returns for the same Id.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;

namespace cyvadex.core.Data
{
    /// <summary>
    /// Вид пользования
    /// </summary>
    [JsonObject(Id = "house-use-type", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_HouseUseType : EST_BASE
    {
        // Фери имя
        public string sName = "";
        public _ST_HouseUseType()
            : base()
        {
        }
        public _ST_HouseUseType(string json)
            : base(json)
        {
        }
        /// <summary>
        /// Copies the base state and then the name, and returns this for chaining. sName is a
        /// public field here, so code can also change it without going through Name.
        /// </summary>
        public _ST_HouseUseType CopyOf(_ST_HouseUseType _stHouseUseType)
        {
            base.CopyOf(_stHouseUseType);
            sName = _stHouseUseType.sName;
            return this;
        }
        public override BaseObject CopyOf()
        {
            _ST_HouseUseType stHouseUseType = new _ST_HouseUseType();
            return stHouseUseType.CopyOf(this);
        }
        public override void Refresh()
        {
            // An empty Id returns early, because there is nothing to look up.
            if (Id.Length == 0) return;
            base.Refresh();
            CopyOf(new _List_HouseUseType()[Id]);
        }

        /// <summary>
        /// Ключ - идентификатор - guid -его гененирирует сервер, используется для ссылки на него
        /// </summary>
        [JsonProperty("house-use-type-id")]
        public new string Id
        {
            // Both accessors use base.Id, so hiding the base property only attaches the JSON name;
            // the value is stored in one place.
            get
            {
                return base.Id;
            }
            set
            {
                base.Id = value;
            }
        }
        /// <summary>
        /// Фери имя
        /// </summary>
        [JsonProperty("house-use-type-name")]
        public string Name
        {
            get
            {
                return sName;
            }
            set
            {
                sName = value;
            }
        }

        public override EnumDBObjectType Type
        {
            get { return EnumDBObjectType.HouseUseType; }
        }
    }
}
