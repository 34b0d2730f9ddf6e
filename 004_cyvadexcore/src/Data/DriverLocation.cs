/*
 * Holds one GPS fix for a driver shift: longitude, latitude, altitude, velocity, azimuth and the
 * fix time, serialized under the shift id. The time travels through LocDateString, converted by
 * base helpers, while LocDate holds the parsed value outside JSON.
 */
using Newtonsoft.Json;
using System;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "driver-location", MemberSerialization = MemberSerialization.OptIn)]
    public class DriverLocation : EST_BASE
    {
        private double dLatitude;
        private double dLongitude;
        private double dAltitude;
        private double dVelocity;
        private DateTime? dtLoc;

        /// <summary>
        /// Written as driver-shift-id, reusing the base Id as the shift key.
        /// </summary>
        [JsonProperty(PropertyName = "driver-shift-id")]
        new public string Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        [JsonProperty(PropertyName = "loc-longitude")]
        public double Longitude
        {
            get { return this.dLongitude; }
            set { this.dLongitude = value; }
        }

        [JsonProperty(PropertyName = "loc-latitude")]
        public double Latitude
        {
            get { return this.dLatitude; }
            set { this.dLatitude = value; }
        }

        [JsonProperty(PropertyName = "loc-altitude")]
        public double Altitude
        {
            get { return this.dAltitude; }
            set { this.dAltitude = value; }
        }

        [JsonProperty(PropertyName = "velocity")]
        public double Velocity
        {
            get { return this.dVelocity; }
            set { this.dVelocity = value; }
        }

        [JsonProperty(PropertyName = "loc-date")]
        public string LocDateString
        {
            get { return this.datetime_to_string(this.LocDate); }
            set { this.LocDate = this.string_to_datetime_nullable(value); }
        }
        public DateTime? LocDate
        {
            get { return this.dtLoc; }
            set { this.dtLoc = value; }
        }

        /// <summary>
        /// Nullable, so a fix without a heading keeps null rather than 0.
        /// </summary>
        [JsonProperty(PropertyName = "azimuth")]
        public double? Azimuth { get; set; }

        public DriverLocation() : base() { }

        public DriverLocation(string json) : base(json) { }

        /// <summary>
        /// Takes longitude first, then latitude; passing them in the other order swaps the
        /// coordinates. All other fields stay at their defaults.
        /// </summary>
        public DriverLocation(double _dLongitude, double _dLatitude)
        {
            this.dLongitude = _dLongitude;
            this.dLatitude = _dLatitude;
        }

        /// <summary>
        /// Copies latitude, longitude, altitude, time and azimuth after the base copy, writing the
        /// backing fields directly. It returns nothing, so it cannot be chained the way the other
        /// CopyOf methods can.
        /// </summary>
        public void CopyOf(DriverLocation _stLocation)
        {
            base.CopyOf(_stLocation);

            this.dLatitude = _stLocation.dLatitude;
            this.dLongitude = _stLocation.dLongitude;
            this.dAltitude = _stLocation.dAltitude;
            this.dtLoc = _stLocation.dtLoc;
            this.Azimuth = _stLocation.Azimuth;
        }
    }
}
