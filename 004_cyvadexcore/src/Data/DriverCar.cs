/*
 * Models a driver-to-car link that Json.NET serializes with the keys driver-id, car-id and
 * is-default. The driver identifier lives in the base Id, which both Id and DriverId read and
 * write.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace cyvadex.core.Data
{
    /// <summary>
    /// With opt-in serialization only members marked JsonProperty are written, so DriverId never
    /// appears separately in the JSON.
    /// </summary>
    [JsonObject(
        Id = "driver-car",
        MemberSerialization = MemberSerialization.OptIn)]
    public class DriverCar : EST_BASE
    {
        /// <summary>
        /// Hides the base Id so the same value serializes under driver-id.
        /// </summary>
        [JsonProperty("driver-id")]
        public new string
        Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        private string sCarId = "";

        [JsonProperty("car-id")]
        public string
        CarId
        {
            get { return sCarId; }
            set { sCarId = value; }
        }

        private bool bIsDefault;
        [JsonProperty("is-default")]
        public bool
        IsDefault
        {
            get { return bIsDefault; }
            set { bIsDefault = value; }
        }

        public
        DriverCar()
        {
        }

        public
        DriverCar( string json ) : base( json )
        {
        }

        public string
        DriverId
        {
            get { return Id; }
            set { Id = value; }
        }


        public new DriverCar
        CopyOf( DriverCar _stDriverCar )
        {
            // The base copy runs first, and then DriverId is set from the source.
            base.CopyOf( _stDriverCar );

            IsDefault = _stDriverCar.IsDefault;
            CarId = _stDriverCar.CarId;
            DriverId = _stDriverCar.DriverId;

            return this;
        }

        public static bool operator ==( DriverCar _obj1, DriverCar _obj2 )
        {
            if ( Object.ReferenceEquals( _obj1, _obj2 ) ) return true;
            // The casts to object stop these null checks from calling this operator again.
            if ( ( (object)_obj1 == null ) || ( (object)_obj2 == null ) ) return false;

            // IsDefault is ignored, so two links that differ only in their default flag compare
            // equal.
            return ( ( _obj1.DriverId == _obj2.DriverId ) && ( _obj1.CarId == _obj2.CarId ) );
        }

        public static bool operator !=( DriverCar obj1, DriverCar obj2 )
        {
            return !( obj1 == obj2 );
        }
    }
}
