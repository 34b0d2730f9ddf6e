using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using System.Linq;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pay-config", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_PayConfig : EST_BASE
    {
        [JsonProperty("pay-config-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("class-flag")]
        public int ClassFlag { get; set; }

        [JsonProperty("config-level-flag")]
        public int ConfigLevelFlag { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        public _ST_PayConfig() { }
        public _ST_PayConfig(string json) : base(json) { }

        /// <summary>
        /// True when bit _iBit of the level flag is set; the bits are the ones PayConfigByOrg reads
        /// (0 system, 1 country, 2 server, 9 city).
        /// </summary>
        private bool LevelBit(int _iBit)
        {
            return (ConfigLevelFlag & (1 << _iBit)) != 0;
        }

        public bool IsSystemSetByLevel => LevelBit(0);

        public bool IsServerSetByLevel => LevelBit(2);

        public bool IsCountryOrCitySet => LevelBit(1) || LevelBit(9);

        /// <summary>
        /// True when the setting may be set at the level: the level's bit (ConfigLevel.Bit) is in
        /// the level flag.
        /// </summary>
        public bool IsEnableByLevel(ConfigLevelType _etLevel)
        {
            var level = ListConfigLevel.Get().FirstOrDefault(l => l.Type == _etLevel);
            return level != null && (ConfigLevelFlag & level.Bit) != 0;
        }

        public override void CopyOf(BaseObject _obj)
        {
            // ConfigValue.PayConfig fills it from the setting of the organization (PayConfigByOrg)
            var org = _obj as PayConfigByOrg;
            if (org != null)
            {
                base.CopyOf(org);
                Id = org.Id;
                ClassFlag = org.ClassFlag;
                ConfigLevelFlag = org.ConfigLevelFlag;
                Name = org.Name;
                return;
            }
            var st = (_ST_PayConfig)_obj;
            base.CopyOf(st);
            ClassFlag = st.ClassFlag;
            ConfigLevelFlag = st.ConfigLevelFlag;
            Name = st.Name;
        }

        public override string ToString()
        {
            return Name;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_PayConfig();
            st.CopyOf(this);
            return st;
        }
    }
}
