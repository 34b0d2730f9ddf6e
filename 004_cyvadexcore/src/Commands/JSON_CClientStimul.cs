/*
 * Three JSON command payloads that carry a bonus, one for a staff member and two for a client
 * account. Each class derives from BaseCommand and opts in to Newtonsoft serialization, so only
 * members marked JsonProperty are read or written, under the hyphenated keys in their attributes.
 * The parameterless constructors build an empty command to fill in property by property, and the
 * string constructors pass raw JSON text to the BaseCommand constructor. The version 2.0 client
 * class adds no members and differs from its parent only by the Id in its JsonObject attribute.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// driver's bonus
    /// </summary>
    [JsonObject(Id = "pc-staff-stimul", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCStaffStimul : BaseCommand
    {
        /// <summary>
        /// Starts empty rather than null, so a freshly built command reads back an empty identifier
        /// until one is set.
        /// </summary>
        private string sStaffId = "";
        /// <summary>
        /// driver identifier
        /// </summary>
        [JsonProperty("staff-id")]
        public string StaffId 
        {
            get
            {
                return sStaffId;
            }

            set
            {
                sStaffId = value;
            }
        }

        /// <summary>
        /// Held as a long here, while the client-account bonus keeps its type id as an int, so a
        /// value above int range fits this command but not that one.
        /// </summary>
        private long iPayTypeId = 0L;
        /// <summary>
        /// bonus type identifier
        /// </summary>
        [JsonProperty("pay-type-id")]
        public long PayTypeId 
        {
            get
            {
                return iPayTypeId;
            }

            set
            {
                iPayTypeId = value;
            }
        }

        /// <summary>
        /// A double, unlike the decimal used for the client-account sum, so an amount such as 0.1
        /// is stored as a binary approximation.
        /// </summary>
        private double fPaySum = 0.0;
        /// <summary>
        /// bonus sum
        /// </summary>
        [JsonProperty("sum")]
        public double PaySum 
        {
            get
            {
                return fPaySum;
            }

            set
            {
                fPaySum = value;
            }
        }

        /// <summary>
        /// Starts null, unlike StaffId, so code reading PayText must allow for no comment having
        /// been given.
        /// </summary>
        private string sPayText = null;
        /// <summary>
        /// comment
        /// </summary>
        [JsonProperty("text")]
        public string PayText 
        {
            get
            {
                return sPayText;
            }

            set
            {
                sPayText = value;
            }
        }

        public _JSON_PCStaffStimul()
        {
        }

        /// <summary>
        /// The text goes to the BaseCommand constructor unchanged, and this class does nothing
        /// further with it.
        /// </summary>
        public _JSON_PCStaffStimul(string json)
            : base(json)
        {
        }
    }

    /// <summary>
    /// bonus to client account
    /// </summary>
    [JsonObject(Id = "pc-client-stimul", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCClientStimul : BaseCommand
    {
        /// <summary>
        /// Every identifier of this class starts null, ClientAccountId included, unlike the empty
        /// strings used by the staff bonus.
        /// </summary>
        private string sPhoneId = null;
        /// <summary>
        /// phone line identifier
        /// </summary>
        [JsonProperty("phone-id")]
        public string PhoneId
        {
            get
            {
                return sPhoneId;
            }

            set
            {
                sPhoneId = value;
            }
        }

        /// <summary>
        /// The property below is bound to the key exactly as spelled in its attribute, so senders
        /// must use that spelling, and renaming the key would change the wire format.
        /// </summary>
        private string sPhoneNumber = null;
        /// <summary>
        /// phone number
        /// </summary>
        [JsonProperty("phone-numbe")]
        public string PhoneNumber
        {
            get
            {
                return sPhoneNumber;
            }

            set
            {
                sPhoneNumber = value;
            }
        }

        private string sClientOfficeId = null;
        /// <summary>
        /// client office identifier
        /// </summary>
        [JsonProperty("client-office-id")]
        public string ClientOfficeId
        {
            get
            {
                return sClientOfficeId;
            }

            set
            {
                sClientOfficeId = value;
            }
        }

        /// <summary>
        /// client account identifier
        /// </summary>
        [JsonProperty("client-account-id")]
        public string ClientAccountId { get; set; }

        /// <summary>
        /// An int here, so a pay type id beyond int range cannot be held in this command.
        /// </summary>
        private int iPayTypeId = 0;
        /// <summary>
        /// bonus type identifier
        /// </summary>
        [JsonProperty("pay-type-id")]
        public int PayTypeId
        {
            get
            {
                return iPayTypeId;
            }

            set
            {
                iPayTypeId = value;
            }
        }
        
        /// <summary>
        /// Decimal keeps base-ten amounts exact, so a sum such as 0.1 is held without rounding.
        /// </summary>
        private decimal dSum = 0;
        /// <summary>
        /// bonus sum
        /// </summary>
        [JsonProperty("sum")]
        public decimal Sum
        {
            get
            {
                return dSum;
            }

            set
            {
                dSum = value;
            }
        }

        private string sText = null;
        /// <summary>
        /// comment
        /// </summary>
        [JsonProperty("text")]
        public string Text
        {
            get
            {
                return sText;
            }

            set
            {
                sText = value;
            }
        }

        public _JSON_PCClientStimul()
        {
        }

        public _JSON_PCClientStimul(string json)
            : base(json)
        {
        }
    }

    /// <summary>
    /// bonus to client account
    /// </summary>
    [JsonObject(Id = "pc-client-stimul-2.0", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCClientStimulv2 : _JSON_PCClientStimul
    {
        public _JSON_PCClientStimulv2()
        {
        }

        /// <summary>
        /// Chains through the parent's string constructor to BaseCommand, so JSON text takes the
        /// same path as for the first client bonus.
        /// </summary>
        public _JSON_PCClientStimulv2(string json)
            : base(json)
        {
        }
    }

}
