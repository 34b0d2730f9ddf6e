/*
 * Holds one rate record: the item being rated, the driver, the car and the user involved, the
 * value and its maximum, comments, an active flag and an optional checkup date. The fields are
 * plain, and JSON maps them through opt-in properties with hyphenated names. The checkup date
 * travels as text through the base class conversion helpers. CopyOf copies every data field after
 * the base copy, and Clone builds a fresh instance from it.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "rate", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_Rate : EST_BASE
    {
        private bool bDisposed = false;

        private string sUserId;

        private string sValueComments;

        private bool bIsActive;

        private int iItemValue;

        private string sDriverId;

        /// <summary>
        /// Copied by CopyOf but not exposed through any property or JSON name.
        /// </summary>
        private int iMaxItemValue;

        /// <summary>
        /// Nullable, so a missing checkup date is null rather than a sentinel value.
        /// </summary>
        private DateTime? dtCheckupDate;

        private string sRateItemId;

        private string sComments;

        private string sCarId;



        public _ST_Rate()
            : base()
        {
        }


        public _ST_Rate(string json)
            : base(json)
        {
        }


        public void CopyOf(_ST_Rate _stRate)
        {




            // The base part is copied first, and then the fields are copied straight from the
            // other object's private fields, bypassing the property setters.
            base.CopyOf(_stRate);


            sUserId = _stRate.sUserId;


            sValueComments = _stRate.sValueComments;


            bIsActive = _stRate.bIsActive;


            iItemValue = _stRate.iItemValue;


            sDriverId = _stRate.sDriverId;


            iMaxItemValue = _stRate.iMaxItemValue;


            dtCheckupDate = _stRate.dtCheckupDate;


            sRateItemId = _stRate.sRateItemId;


            sComments = _stRate.sComments;


            sCarId = _stRate.sCarId;
        }


        public _ST_Rate Clone()
        {
            // A new instance filled through CopyOf, so the clone gets the same field values as the
            // original.
            _ST_Rate stRate = new _ST_Rate();
            stRate.CopyOf(this);
            return stRate;
        }




        public string CheckupDateToString()
        {
            if (this.CheckupDate.HasValue)
            {
                // Uses the current thread culture, for example a short date followed by the long
                // time. With no checkup date it returns an empty string.
                return this.CheckupDate.Value.ToShortDateString() + " " + this.CheckupDate.Value.ToLongTimeString();
            }
            else
            {
                return "";
            }
        }


        [JsonProperty("user-id")]
        public string UserId
        {
            get
            {
                return this.sUserId;
            }
            set
            {
                this.sUserId = value;
            }
        }


        [JsonProperty("value-comments")]
        public string ValueComments
        {
            get
            {
                return this.sValueComments;
            }
            set
            {
                this.sValueComments = value;
            }
        }


        [JsonProperty("is-active")]
        public bool IsActive
        {
            get
            {
                return this.bIsActive;
            }
            set
            {
                this.bIsActive = value;
            }
        }


        [JsonProperty("item-value")]
        public int ItemValue
        {
            get
            {
                return this.iItemValue;
            }
            set
            {
                this.iItemValue = value;
            }
        }


        [JsonProperty("driver-id")]
        public string DriverId
        {
            get
            {
                return this.sDriverId;
            }
            set
            {
                this.sDriverId = value;
            }
        }




        /// <summary>
        /// Not serialized on its own; JSON goes through CheckupDateString.
        /// </summary>
        public DateTime? CheckupDate
        {
            get
            {
                return this.dtCheckupDate;
            }
            set
            {
                this.dtCheckupDate = value;
            }
        }


        [JsonProperty("checkup-dt")]
        public string CheckupDateString
        {
            get
            {
                return this.datetime_to_string(this.dtCheckupDate);
            }
            set
            {
                // Uses the nullable conversion, so the parsed text can leave CheckupDate null.
                this.dtCheckupDate = this.string_to_datetime_nullable(value);
            }
        }


        [JsonProperty("rate-item-id")]
        public string RateItemId
        {
            get
            {
                return this.sRateItemId;
            }
            set
            {
                this.sRateItemId = value;
            }
        }


        [JsonProperty("comments")]
        public string Comments
        {
            get
            {
                return this.sComments;
            }
            set
            {
                this.sComments = value;
            }
        }


        [JsonProperty("car-id")]
        public string CarId
        {
            get
            {
                return this.sCarId;
            }
            set
            {
                this.sCarId = value;
            }
        }
    }
}
