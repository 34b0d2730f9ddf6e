/*
 * Describes one disabled shift for an office, with its begin date. The Id is derived from the
 * office and shift ids joined by a colon, and that key is what _List_DisabledShift stores and
 * looks up. JSON uses opt-in serialization, so only the three marked members travel: shift-id,
 * office-id and begin-dt as text, with the DateTime itself kept in a private field.
 */
using System;

using cyvadex.core.Storages;
using cyvadex.core.Enums;

using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "disabled-shift", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_DisabledShift: EST_BASE
    {
        private string sShiftId = "";
        [JsonProperty("shift-id")]
        public string ShiftId
        {
            get
            {
                return this.sShiftId;
            }
            set
            {
                this.sShiftId = value;
                // Either setter rebuilds Id from both parts. With office "7" and shift "3",
                // setting OfficeId first gives "7:" and then "7:3", so the key is complete only
                // after both are set.
                base.Id = this.sOfficeId + ":" + this.sShiftId;
            }
        }



        private string sOfficeId = "";
        [JsonProperty("office-id")]
        public string OfficeId
        {
            get
            {
                return this.sOfficeId;
            }
            set
            {
                this.sOfficeId = value;
                base.Id = this.sOfficeId + ":" + this.sShiftId;
            }
        }



        /// <summary>
        /// MinValue stands for no begin date, because the field is not nullable.
        /// </summary>
        private DateTime dtBeginDate = DateTime.MinValue;
        /// <summary>
        /// JSON reads and writes the date through the base class conversion helpers, not through
        /// the BeginDate property.
        /// </summary>
        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get
            {
                return this.datetime_to_string(this.dtBeginDate);
            }
            set
            {
                this.dtBeginDate = this.string_to_datetime(value);
            }
        }


        public DateTime BeginDate
        {
            get
            {
                return this.dtBeginDate;
            }
            set
            {
                this.dtBeginDate = value;
            }
        }



        public _ST_DisabledShift()
            : base()
        {
        }


        public _ST_DisabledShift(string json)
            : base(json)
        {
        }



        public _ST_DisabledShift CopyOf(_ST_DisabledShift _stDisabledShift)
        {
            // The office and shift are set after the base copy, so the derived Id ends up as
            // "office:shift" whatever the base copy put there.
            base.CopyOf(_stDisabledShift);

            this.OfficeId = _stDisabledShift.OfficeId;
            this.ShiftId = _stDisabledShift.ShiftId;

            this.BeginDate = _stDisabledShift.BeginDate;
            // Returning this allows a call such as new _ST_DisabledShift().CopyOf(other).
            return this;
        }
    }
}
