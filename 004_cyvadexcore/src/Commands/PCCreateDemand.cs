/*
 * A command that creates a demand. It carries an amount and an optional pay direction between two
 * organizations, with optional links to an order, a comment and a previous demand. Both
 * constructors set ResultType to EnumCommandResultType.String, and opt-in serialization sends only
 * the JsonProperty members.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// create demand
    /// </summary>
    [JsonObject(Id = "pc-create-demand", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCreateDemand : BaseCommand
    {
        /// <summary>
        /// Decimal, so the amount is held in base ten without binary rounding, and it starts at 0.
        /// </summary>
        private decimal dPaySum = 0.0M;
        /// <summary>
        /// amount
        /// </summary>
        [JsonProperty("pay-sum")]
        public decimal PaySum
        {
            get
            {
                return dPaySum;
            }

            set
            {
                dPaySum = value;
            }
        }

        /// <summary>
        /// Nullable, so null means no direction has been chosen, which is distinct from every
        /// member of _ET_DemandPayDirection.
        /// </summary>
        private _ET_DemandPayDirection? etPayDirection = null;
        /// <summary>
        /// pay direction
        /// </summary>
        [JsonProperty("pay-direction")]
        public _ET_DemandPayDirection? PayDirection
        {
            get
            {
                return etPayDirection;
            }

            set
            {
                etPayDirection = value;
            }
        }

        /// <summary>
        /// The organization and order ids start as empty strings, while Comments and
        /// PreviousDemandId start null, so code that tests for absence must tell the two apart.
        /// </summary>
        private string sOrgSrcId = "";
        /// <summary>
        /// initiator organization identifier
        /// </summary>
        [JsonProperty("org-src-id")]
        public string OrgSrcId
        {
            get
            {
                return sOrgSrcId;
            }

            set
            {
                sOrgSrcId = value;
            }
        }

        private string sOrgDstId = "";
        /// <summary>
        /// destination organization identifier
        /// </summary>
        [JsonProperty("org-dst-id")]
        public string OrgDstId
        {
            get
            {
                return sOrgDstId;
            }

            set
            {
                sOrgDstId = value;
            }
        }

        private string sOrderId = "";
        /// <summary>
        /// order identifier
        /// </summary>
        [JsonProperty("order-id")]
        public string OrderId
        {
            get
            {
                return sOrderId;
            }

            set
            {
                sOrderId = value;
            }
        }

        private string sComments = null;
        /// <summary>
        /// comments
        /// </summary>
        [JsonProperty("comments")]
        public string Comments
        {
            get
            {
                return sComments;
            }

            set
            {
                sComments = value;
            }
        }

        private string sPreviousDemandId = null;
        /// <summary>
        /// previous request Id
        /// </summary>
        [JsonProperty("prev-demand-id")]
        public string PreviousDemandId
        {
            get
            {
                return sPreviousDemandId;
            }

            set
            {
                sPreviousDemandId = value;
            }
        }

        public PCCreateDemand()
        {
            ResultType = cyvadex.core.Enums.EnumCommandResultType.String;
        }

        public PCCreateDemand(string json)
            : base(json)
        {
            // Runs after the BaseCommand constructor, so the String result type holds whichever
            // constructor is used.
            ResultType = cyvadex.core.Enums.EnumCommandResultType.String;
        }
    }
}
