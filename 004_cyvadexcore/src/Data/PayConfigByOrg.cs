/*
 * Describes pay configurations. Each PayConfigByOrg carries two integer flags, class and level,
 * and each setter unpacks its flag into a 32-element bool array that the Is* properties index by
 * bit position. ConfigLevel and ConfigClass are lookup records whose Id is the decimal text of
 * their bit value. ConfigLevel maps that bit to a ConfigLevelType. ConfigClass turns its level
 * flag into the list of allowed level bit values.
 */
using cyvadex.core.Storages;
using Newtonsoft.Json;
using System.Collections;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
    [JsonObject("pay-config-by-organization", MemberSerialization = MemberSerialization.OptIn)]
    public class PayConfigByOrg: EST_BASE
    {
        private bool bDisposed;
        /// <summary>
        /// Looked up from the organization list on every read; nothing is cached.
        /// </summary>
        public Organization Organization { get { ListOrganization listOrg = ListOrganization.Get(); Organization _org = listOrg.Find(OrgId); return _org; } }
        #region class-flag
        /// <summary>
        /// Null until ClassFlag is set, through JSON or CopyOf, so the Is* properties below need
        /// that to have happened first. Index n is bit n: ClassFlag 24 (8 + 16) sets indexes 3 and
        /// 4, so IsDriverSet and IsStaffSet are true.
        /// </summary>
        private bool[] _classFlagBits;
        public bool IsDriverSet { get { return _classFlagBits[3]; } }
        public bool IsStaffSet { get { return _classFlagBits[4]; } }
        public bool IsPayClientSet { get { return _classFlagBits[7]; } }
        public bool IsPayOrgSet { get { return _classFlagBits[8]; } }
        #endregion
        #region config-level
        /// <summary>
        /// Index n matches ConfigLevel bit value 2^n: index 1 is value 2 (Country), index 2 is 4
        /// (Server) and index 9 is 512 (City).
        /// </summary>
        private bool[] _levelFlagBits;
        public bool IsSystemSet { get { return _levelFlagBits[0]; } }
        public bool IsServerSet { get { return _levelFlagBits[2]; } }
        /// <summary>
        /// When the version check holds, the result comes from the country and city level bits;
        /// otherwise it comes from class-flag bit 11. IsCountrySet defers here only when IsNotValid
        /// holds, and this property calls IsCountrySet only when IsValid holds.
        /// </summary>
        public bool IsCountryOrCitySet { get { if (VersionControl.CYVADEX_6171.IsValid()) return (IsCountrySet || IsCitySet); else return _classFlagBits[11]; } }
        public bool IsCountrySet { get { if (VersionControl.CYVADEX_6171.IsNotValid()) return IsCountryOrCitySet; else return _levelFlagBits[1]; } }
        public bool IsCitySet { get { if (VersionControl.CYVADEX_6171.IsNotValid()) return false; else return _levelFlagBits[9]; } }
        #endregion
        #region PROPERTIES
        [JsonProperty("config-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }
        [JsonProperty("config-name")]
        public string Name { get; set; }
        [JsonProperty("organization-id")]
        public string OrgId { get;set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        private int _classFlag;
        [JsonProperty("config-class-flag")]
        public int ClassFlag { get { return _classFlag; }
            set
            {
                _classFlag = value;
                // BitArray over one int yields 32 bools with the lowest bit at index 0; a negative
                // value sets index 31.
                System.Collections.BitArray _b = new System.Collections.BitArray(new int[1] { value });
                _classFlagBits = new bool[_b.Count];
                _b.CopyTo(_classFlagBits, 0);
            }
        }
        [JsonProperty("config-data-type")]
        public string ConfigDataType { get; set; }
        private int _levelFlag;
        [JsonProperty("config-level-flag")]
        public int ConfigLevelFlag
        {
            get { return _levelFlag; }
            set
            {
                _levelFlag = value;
                System.Collections.BitArray _b = new System.Collections.BitArray(new int[1] { value });
                _levelFlagBits = new bool[_b.Count];
                _b.CopyTo(_levelFlagBits, 0);
            }
        }
        #endregion

        public PayConfigByOrg() : base() { }

        public PayConfigByOrg(string json) : base(json) { }

        #region PUBLIC METHODS
        public override void CopyOf(BaseObject _payConfByOrg)
        {
            // The cast throws if the argument is another type. Assigning the flags through their
            // setters rebuilds new bool arrays rather than sharing the source's arrays.
            PayConfigByOrg _c = (PayConfigByOrg)_payConfByOrg;
            base.CopyOf(_c);
            Id = _c.Id;
            Name = _c.Name;
            OrgId = _c.OrgId;
            Description = _c.Description;
            ClassFlag = _c.ClassFlag;
            ConfigDataType = _c.ConfigDataType;
            ConfigLevelFlag = _c.ConfigLevelFlag;
        }

        public override BaseObject CopyOf()
        {
            PayConfigByOrg c = new PayConfigByOrg();
            c.CopyOf(this);
            return c;
        }
        #endregion

        #region OVERRIDE OBJECT METHODS
        public override string ToString()
        {
            return Name;
        }
        #endregion

    }

    [JsonObject("config-level", MemberSerialization = MemberSerialization.OptIn)]
    public class ConfigLevel : BaseObject
    {
        #region PROPERTIES
        private int _bit = 0;
        [JsonProperty("config-level-bit")]
        public int Bit { get { return _bit; } set { base.Id = value.ToString(); _bit = value; } }
        [JsonProperty("config-level-name")]
        public string Name { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("config-level-color")]
        public string HtmlColor { get; set; }
        public System.Drawing.Color Color { get => System.Drawing.ColorTranslator.FromHtml(HtmlColor); }
        public ConfigLevelType Type
        {
            get
            {
                // Only single powers of two from 1 to 512 are mapped. Any other value, such as
                // 1024, is logged and returns None.
                switch (Bit)
                {
                    case 1: return ConfigLevelType.None;
                    case 2: return ConfigLevelType.Country;
                    case 4: return ConfigLevelType.Server;
                    case 8: return ConfigLevelType.Organization;
                    case 16: return ConfigLevelType.Office;
                    case 32: return ConfigLevelType.CallOffice;
                    case 64: return ConfigLevelType.Role;
                    case 128: return ConfigLevelType.Staff;
                    case 256: return ConfigLevelType.Driver;
                    case 512: return ConfigLevelType.City;
                    default:
                        Global.Logger.MessageError("<ConfigLevel::Type> Неизвестный Bit = " + Bit);
                        break;
                }
                return ConfigLevelType.None;
            }
        }
        #endregion

        #region CONSTRUCTORS --------------------------------
        public ConfigLevel() : base() { }

        public ConfigLevel(string json) : base(json) { }
        #endregion

        #region OVERRIDE OBJECT METHODS
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }

    [JsonObject("config-class", MemberSerialization = MemberSerialization.OptIn)]
    public class ConfigClass : BaseObject
    {
        #region PROPERTIES
        private int _bit = 0;
        [JsonProperty("config-class-bit")]
        public int Bit { get { return _bit; } set { base.Id = value.ToString(); _bit = value; } }
        [JsonProperty("config-class-capture")]
        public string Capture { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        private int _configLevelFlag;
        /// <summary>
        /// Unpacked from ConfigLevelFlag, not from a class flag; it stays null until
        /// ConfigLevelFlag is set.
        /// </summary>
        private bool[] _classFlagBits;
        [JsonProperty("config-level-flag")]
        public int ConfigLevelFlag
        {
            get { return _configLevelFlag; }
            set
            {
                _configLevelFlag = value;
                System.Collections.BitArray _b = new System.Collections.BitArray(new int[1] { value });
                _classFlagBits = new bool[_b.Count];
                _b.CopyTo(_classFlagBits, 0);
            }
        }
        [JsonProperty("is-hidden")]
        public bool IsHidden { get; set; }
        /// <summary>
        /// Returns the bit values of the set bits. For example, a flag of 26 (2 + 8 + 16) gives [2,
        /// 8, 16]. With unchecked arithmetic, bit 31 contributes int.MinValue.
        /// </summary>
        public System.Collections.Generic.List<int> GetAllowedConfigLevels()
        {
            System.Collections.Generic.List<int> _cl = new System.Collections.Generic.List<int>();
            int iVal = 1;
            foreach (bool bl in _classFlagBits)
            {
                if (bl)
                    _cl.Add(iVal);
                iVal *= 2;
            }
            return _cl;
        }
        #endregion

        #region CONSTRUCTORS --------------------------------
        public ConfigClass() : base() { }

        public ConfigClass(string json) : base(json) { }
        #endregion

        #region OVERRIDE OBJECT METHODS
        public override string ToString()
        {
            // Without a Capture, shows Description up to its first ". ". For example, "Driver fee.
            // Applied daily" gives "Driver fee".
            int iDot = Description.IndexOf(". ", System.StringComparison.Ordinal);
            string sDescript = iDot < 0 ? Description : Description.Substring(0, iDot);
            return (string.IsNullOrEmpty(Capture) ? sDescript : Capture);
        }
        #endregion

    }
}
