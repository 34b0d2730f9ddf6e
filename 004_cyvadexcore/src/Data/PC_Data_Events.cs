/*
 * Holds the data of a recorded driver route. _ST_PCPointOfTrack stores a time, a longitude and
 * latitude, and the order status when the point was recorded; _ST_PCDriverTrack holds an array of
 * such points. Both classes use opt-in JSON serialization, so only members marked JsonProperty
 * travel in JSON, and the json constructors pass their text to BaseObject.
 */
using System;
using cyvadex.core.Interfaces;
using Newtonsoft.Json;
using cyvadex.core.Enums;

namespace cyvadex.core.Data
{
    /// <summary>
    /// Точка пути
    /// </summary>
    [JsonObject(Id = "pc-point-of-track", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_PCPointOfTrack : BaseObject
    {
        /// <summary>
        /// Дата и время точки пути
        /// </summary>
        public DateTime Date
        {
            get
            {
                return dtDate;
            }
            set
            {
                dtDate = value;
            }
        }
        /// <summary>
        /// Stays DateTime.MinValue until it is set. Date itself has no JSON name, so a JSON value
        /// reaches this field only through DateString.
        /// </summary>
        DateTime dtDate = DateTime.MinValue;
        /// <summary>
        /// Дата и время точки пути
        /// </summary>
        [JsonProperty("rowdate")]
        public string DateString
        {
            get
            {
                // Converts through the base helpers on every read and write, so Date and
                // DateString always reflect the same stored value.
                return datetime_to_string(dtDate);
            }
            set
            {
                dtDate = string_to_datetime(value);
            }
        }
        /// <summary>
        /// Longitude and latitude are plain doubles that stay 0 until set or read from JSON.
        /// </summary>
        double dLongitude;
        [JsonProperty("longitude")]
        public double Longitude
       {
            get
            {
                return dLongitude;
            }
            set
            {
                dLongitude = value;
            }
        }
        double dLatitude;
        [JsonProperty("latitude")]
        public double Latitude
        {
            get
            {
                return dLatitude;
            }
            set
            {
                dLatitude = value;
            }
        }
        /// <summary>
        /// Remains None when the JSON carries no order-status.
        /// </summary>
        EnumOrderStatus etOrderStatus = EnumOrderStatus.None;
        /// <summary>
        /// Статус заказа в момент записи точки
        /// </summary>
        [JsonProperty("order-status")]
        public EnumOrderStatus OrderStatus
        {
            get
            {
                return etOrderStatus;
            }
            set
            {
                etOrderStatus = value;
            }
        }
        
        public _ST_PCPointOfTrack()
        {
        }
        public _ST_PCPointOfTrack(string json)
            : base(json)
        {
        }
    }
    /// <summary>
    /// Путь
    /// </summary>
    [JsonObject(Id = "pc-driver-track", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_PCDriverTrack : BaseObject
    {
        /// <summary>
        /// Null until it is assigned or filled from the track array in JSON; there is no empty
        /// default array.
        /// </summary>
        _ST_PCPointOfTrack[] stPointsOfTrack;

        [JsonProperty("track")]
        public _ST_PCPointOfTrack[] PointsOfTrack
        {
            get
            {
                return stPointsOfTrack;
            }
            set
            {
                stPointsOfTrack = value;
            }
        }
        public _ST_PCDriverTrack()
        {
        }
        public _ST_PCDriverTrack(string json)
            : base(json)
        {
        }
    }
}
