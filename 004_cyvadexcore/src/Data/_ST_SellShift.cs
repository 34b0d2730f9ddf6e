/*
 * Records one shift sale: which shift, which driver, which user, the shift date, the sale date and
 * a status code, all serialized through opt-in JSON names. The dates are stored as DateTime,
 * default to MinValue, and travel as text through the base class conversion helpers. Driver and
 * User are not serialized and are resolved from ListStaff by id when read, with the looked-up
 * Staff cached while its Id still matches. ShiftStatus turns the numeric status into display text.
 */
using System;

using cyvadex.core.Storages;
using cyvadex.core.Enums;

using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "sell-shift", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_SellShift: BaseObject
    {
        private string sSellShiftId = "";
        [JsonProperty("sell-shift-id")]
        public string SellShiftId
        {
            get
            {
                return this.sSellShiftId;
            }
            set
            {
                this.sSellShiftId = value;
            }
        }


        private string sDriverId = "";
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


        private Staff stDriver;
        /// <summary>
        /// An empty DriverId clears the cache and returns null. Otherwise the cached Staff is
        /// reused only while its Id equals DriverId, and a null result is looked up again on the
        /// next read.
        /// </summary>
        public Staff Driver
        {
            get
            {
                if (this.DriverId.Length == 0)
                {
                    this.stDriver = null;
                }
                else
                if (this.stDriver == null || this.stDriver.Id != this.DriverId)
                {
                    this.stDriver = ListStaff.Get().Find(this.DriverId);
                }
                return this.stDriver;
            }
        }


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
            }
        }


        /// <summary>
        /// MinValue stands for an unset shift date, because the field is not nullable.
        /// </summary>
        private DateTime dtShiftDate = DateTime.MinValue;
        [JsonProperty("shift-dt")]
        public string ShiftDateString
        {
            get
            {
                return this.datetime_to_string(this.dtShiftDate);
            }
            set
            {
                this.dtShiftDate = this.string_to_datetime(value);
            }
        }


        public DateTime ShiftDate
        {
            get
            {
                return this.dtShiftDate;
            }
            set
            {
                this.dtShiftDate = value;
            }
        }


        private int iShiftStatusId;
        
        [JsonProperty("shift-status-id")]
        public int ShiftStatusId
        {
            get
            {
                return this.iShiftStatusId;
            }
            set
            {
                this.iShiftStatusId = value;
            }
        }


        /// <summary>
        /// Status 1 and status 2 map to localized strings. Any other code is shown as its number,
        /// for example 3 gives "3".
        /// </summary>
        public string ShiftStatus
        {
            get
            {
                switch (this.ShiftStatusId)
                {
                    case 1: return LocalizationStrings.CommonStrings.SELL_SHIFT_STATUS_1;
                    case 2: return LocalizationStrings.CommonStrings.SELL_SHIFT_STATUS_2;
                    default: return this.ShiftStatusId.ToString();
                }
            }
        }


        /// <summary>
        /// MinValue stands for an unset sale date.
        /// </summary>
        private DateTime dtSellDate = DateTime.MinValue;
        [JsonProperty("sell-dt")]
        public string SellDateString
        {
            get
            {
                return this.datetime_to_string(this.dtSellDate);
            }
            set
            {
                this.dtSellDate = this.string_to_datetime(value);
            }
        }


        public DateTime SellDate
        {
            get
            {
                return this.dtSellDate;
            }
            set
            {
                this.dtSellDate = value;
            }
        }


        private string sUserId = "";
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


        private Staff stUser;
        /// <summary>
        /// Resolved and cached the same way as Driver, but keyed by UserId. An empty UserId yields
        /// null.
        /// </summary>
        public Staff User
        {
            get
            {
                if (this.UserId.Length == 0)
                {
                    this.stUser = null;
                }
                else
                if (this.stUser == null || this.stUser.Id != this.UserId)
                {
                    this.stUser = ListStaff.Get().Find(this.UserId);
                }
                return this.stUser;
            }
        }



        public _ST_SellShift()
            : base()
        {
        }


        public _ST_SellShift(string json)
            : base(json)
        {
        }
    }
}
