/*
 * A command that carries the tariff modification to be created under "tariff-mod". Both
 * constructors set the result type to String after the base constructor has run, so it replaces
 * any value the base assigned.
 */
using System;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pc-create-client-tariff-mod", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCreateClientTariffMod: BaseCommand
    {
        /// <summary>
        /// тариф с измененнми параметрами
        /// </summary>
        [JsonProperty("tariff-mod")]
        public DBJsonNewClientTariffMod TariffMod { get; set; }
        
        public PCCreateClientTariffMod()
            : base()
        {
            ResultType = Enums.EnumCommandResultType.String;
        }

        /// <summary>
        /// конструктор с десериализацией 
        /// </summary>
        public PCCreateClientTariffMod(string json)
            : base(json)
        {
            // Set again here because this path does not pass through the parameterless
            // constructor.
            ResultType = Enums.EnumCommandResultType.String;
        }

    }//! class PCCreateClientTariffMod
}
