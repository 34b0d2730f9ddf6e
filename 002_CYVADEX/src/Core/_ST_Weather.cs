/*
 * Weather record for one city and date, exchanged as JSON in which only members marked
 * JsonProperty are written, under dash-separated names. Its key in base.Id is rebuilt from city
 * id, date string and weather type id whenever one of those three is set, in the form
 * city:date:type. Dates cross to and from JSON through the base class string converters, and
 * CopyOf copies every field through the properties, which rebuilds the key on the way.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;

using cyvadex.core.Data;

using cyvadex.core.Utils;

namespace CYVADEX.Core
{
    [
    JsonObject(MemberSerialization.OptIn, Id = "weather"),
    ]
    public class _ST_Weather: EST_BASE
    {
        /// <summary>
        /// Hides the base Id but stores into it; a value set here is replaced the next time Date,
        /// CityId or WeatherTypeId is set.
        /// </summary>
        public  new string Id 
        {
            get {   return base.Id;   }
            set {   base.Id = value;    }
        }

        private bool bDisposed = false;
        /// <summary>
        /// Stays at DateTime.MinValue until a date is set.
        /// </summary>
        private DateTime dtDate = DateTime.MinValue;

        public DateTime Date
        {
            get { return dtDate; }
            set
            {
                dtDate = value;
                // Example: city C1 with type 3 gives C1, the date string and 3 joined by colons; a
                // null type leaves a trailing colon.
                base.Id = sCityId + ":" + datetime_to_string(dtDate) + ":" + (WeatherTypeId == null ? "": iWeatherTypeId.Value.ToString());
            }
        }

        [JsonProperty("dto")]
        public string DateString
        {
            // Reading the dto field through this setter sets Date, and so rebuilds the key as
            // well.
            get { return datetime_to_string(Date); }
            set { Date = string_to_datetime(value); }
        }

        private DateTime? dtDelete;

        private int?    iTemperatureMin;
        private int?    iTemperatureMax;
        private int?    iComfortTemp;
        private int?    iPressure;

        private int?    iWind;
        private int?    iHumid;

        private int?    iWeatherTypeId;
        private int?    iPictureNumber;

        private string  sCityId;
        private string  sWindDirection = "";

        [JsonProperty("temperature-min")]
        public  int?    TemperatureMin
        {
            get { return iTemperatureMin; }
            set { iTemperatureMin = value; }
        }

        [JsonProperty("temperature-max")]
        public int?    TemperatureMax
        {
            get { return iTemperatureMax; }
            set { iTemperatureMax = value; }
        }

        [JsonProperty("comfort-temp")]
        public int?    ComfortTemp
        {
            get { return iComfortTemp; }
            set { iComfortTemp = value; }
        }

        [JsonProperty("pressure")]
        public int?    Pressure
        {
            get { return iPressure; }
            set { iPressure = value; }
        }

        [JsonProperty("wind-direction")]
        public string  WindDirection
        {
            get { return sWindDirection; }
            set { sWindDirection = value; }
        }

        [JsonProperty("wind")]
        public int?    Wind
        {
            get { return iWind; }
            set { iWind = value; }
        }

        [JsonProperty("humid")]
        public int?    Humid
        {
            get { return iHumid; }
            set { iHumid = value; }
        }

        [JsonProperty("weather-type-id")]
        public int?    WeatherTypeId
        {
            get 
            { 
                return iWeatherTypeId; 
            }
            set 
            {
                iWeatherTypeId = value;
                // Each of the three key setters rebuilds the key from all current values, so the
                // final key is the same whatever order the JSON fields arrive in.
                base.Id = sCityId + ":" + datetime_to_string(dtDate) + ":" + (WeatherTypeId == null ? "" : iWeatherTypeId.Value.ToString());
            }
        }

        [JsonProperty("picture-number")]
        public int?    PictureNumber
        {
            get { return iPictureNumber; }
            set { iPictureNumber = value; }
        }

        [JsonProperty("city-id")]
        public string   CityId
        {
            get { return sCityId; }
            set 
            {
                sCityId = value;
                base.Id = sCityId + ":" + datetime_to_string(dtDate) + ":" + (WeatherTypeId == null ? "" : iWeatherTypeId.Value.ToString());
            }
        }

        public DateTime? DeleteDate
        {
            get { return dtDelete; }
            set { dtDelete = value; }
        }

        [JsonProperty("delete-dt")]
        public string   DeleteDateString
        {
            // The nullable converters let delete-dt round-trip a missing delete date.
            get { return datetime_to_string(dtDelete); }
            set { dtDelete = string_to_datetime_nullable(value); }
        }

        #region Constructors

        public  _ST_Weather()
        {
        }

        public  _ST_Weather(string json)
            : base(json)
        {
        }
        #endregion constructor

        public  void    CopyOf(_ST_Weather _stWeather)
        {
            // The base copy runs first; CityId is set last, so the key ends up built from the
            // copied city, date and type.
            base.CopyOf(_stWeather);

            Date            = _stWeather.Date;
            TemperatureMin  = _stWeather.TemperatureMin;
            TemperatureMax  = _stWeather.TemperatureMax;
            ComfortTemp     = _stWeather.ComfortTemp;
            Pressure        = _stWeather.Pressure;
            WindDirection   = _stWeather.WindDirection;
            Wind            = _stWeather.Wind;
            Humid           = _stWeather.Humid;
            WeatherTypeId   = _stWeather.WeatherTypeId;
            PictureNumber   = _stWeather.PictureNumber;
            CityId          = _stWeather.CityId;
            DeleteDate      = _stWeather.DeleteDate;
        }
    }
}
