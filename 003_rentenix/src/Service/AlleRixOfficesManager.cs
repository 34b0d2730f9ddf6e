using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using rentenix.Data.Entity;

namespace rentenix.Service
{
    /// <summary>
    /// The offices the client can log into, read from the file Call-exchange.offices (a JSON list
    /// of offices with their servers) beside the settings.
    /// </summary>
    public static class AlleRixOfficesManager
    {
        private static List<AlleRixDispatcherOffice> _offices;

        public static string FileName { get; set; } = "Call-exchange.offices";

        public static List<AlleRixDispatcherOffice> Offices
        {
            get
            {
                if (_offices == null)
                    _offices = File.Exists(FileName)
                        ? JsonConvert.DeserializeObject<List<AlleRixDispatcherOffice>>(File.ReadAllText(FileName)) ?? new List<AlleRixDispatcherOffice>()
                        : new List<AlleRixDispatcherOffice>();
                return _offices;
            }
        }

        public static AlleRixDispatcherOffice GetOfficeById(string officeId)
        {
            return Offices.FirstOrDefault(office => office.Id == officeId);
        }
    }
}
