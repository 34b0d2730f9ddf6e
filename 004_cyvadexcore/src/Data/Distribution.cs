/*
 * Holds a message distribution record: its type code, text, start, end and cancel times, SMS
 * signature, total and successful counts, and delay, all read from and written to JSON. Opt-in
 * serialization writes only members that carry JsonProperty. The three dates therefore travel
 * through private string properties converted by base helpers, while the DateTime? properties stay
 * out of JSON. CopyOf(Distribution) fills an existing instance after the base copy, and the
 * parameterless CopyOf builds a fresh instance through it.
 */
using System;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "distribution", MemberSerialization = MemberSerialization.OptIn)]
    public class Distribution : EST_BASE
    {
        /// <summary>
        /// Redeclares Id only so it is written under the key distribution-id; the value itself
        /// stays in the base Id.
        /// </summary>
        [JsonProperty(PropertyName = "distribution-id")]
        new public string Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        [JsonProperty(PropertyName = "distribution-type-id")]
        public int DistributionTypeId { get; set; }

        /// <summary>
        /// Not serialized. It turns the type code into a Russian label: 0 for drivers, 1 for staff
        /// who are not drivers, 2 for clients, and 3 for invitations asking clients to download the
        /// client app. Any other code is returned as its digits, e.g. 7 gives "7".
        /// </summary>
        public string DistributionType
        {
            get
            {
                switch (DistributionTypeId)
                {
                    case 0:
                        return "По водителям";
                    case 1:
                        return "По сотрудникам (не водителям)";
                    case 2:
                        return "По клиентам";
                    case 3:
                        return "Приглашения для клиентов на скачивание клиентского приложения";
                    default:
                        return DistributionTypeId.ToString();
                }
            }
        }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        public DateTime? BeginDate { get; set; }

        /// <summary>
        /// Private, yet Json.NET reads and writes it because it carries JsonProperty; end-dt and
        /// cancel-dt below follow the same pattern.
        /// </summary>
        [JsonProperty(PropertyName = "begin-dt")]
        private string BeginDateString
        {
            get { return this.datetime_to_string(this.BeginDate); }
            set { this.BeginDate = this.string_to_datetime_nullable(value); }
        }

        public DateTime? EndDate { get; set; }

        [JsonProperty(PropertyName = "end-dt")]
        private string EndDateString
        {
            get { return this.datetime_to_string(this.EndDate); }
            set { this.EndDate = this.string_to_datetime_nullable(value); }
        }

        public DateTime? CancelDate { get; set; }

        [JsonProperty(PropertyName = "cancel-dt")]
        private string CancelDateString
        {
            get { return this.datetime_to_string(this.CancelDate); }
            set { this.CancelDate = this.string_to_datetime_nullable(value); }
        }

        [JsonProperty(PropertyName = "sms-signature")]
        public string SMSSignature { get; set; }

        [JsonProperty(PropertyName = "cnt-all")]
        public int CountAll { get; set; }

        [JsonProperty(PropertyName = "cnt-successfuly")]
        public int CountSuccessfuly { get; set; }

        [JsonProperty(PropertyName = "delay")]
        public long Delay { get; set; }

        public Distribution() { }

        public Distribution(string json) : base(json) { }

        /// <summary>
        /// Copies onto this instance and returns it, so it can be chained after a constructor.
        /// Id beyond what the base copy sets is not copied here.
        /// </summary>
        public Distribution CopyOf(Distribution _distribution)
        {
            base.CopyOf(_distribution);

            this.DistributionTypeId = _distribution.DistributionTypeId;
            this.Text = _distribution.Text;
            this.BeginDate = _distribution.BeginDate;
            this.EndDate = _distribution.EndDate;
            this.CancelDate = _distribution.CancelDate;
            this.SMSSignature = _distribution.SMSSignature;
            this.CountAll = _distribution.CountAll;
            this.CountSuccessfuly = _distribution.CountSuccessfuly;
            this.Delay = _distribution.Delay;

            return this;
        }

        /// <summary>
        /// Returns a new Distribution filled through CopyOf(Distribution), typed as BaseObject to
        /// match the base override.
        /// </summary>
        public override BaseObject CopyOf()
        {
            Distribution _item = new Distribution();
            return _item.CopyOf(this);
        }
    }
}
