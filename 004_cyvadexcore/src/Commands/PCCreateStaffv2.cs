/*
 * Declares version 2.0 of the staff-creation command (JSON id pc-create-staff-2.0), which inherits
 * every field and all parsing from PCCreateStaff and differs only in reporting a string result.
 */
namespace cyvadex.core.Commands
{
    using System;
    using System.Net.Sockets;
    using cyvadex.core.Data;
    using cyvadex.core.Enums;
    using Newtonsoft.Json;            
    using Newtonsoft.Json.Converters;    

    /// <summary>
    /// Двухсторонняя команда
    /// Обмен геоданными  
    /// Версия 2.0 
    /// Результат выполнения - строковое значение - ID создаваемого объекта.
    /// </summary>
    [JsonObject(Id = "pc-create-staff-2.0", MemberSerialization = MemberSerialization.OptOut)]
    public class PCCreateStaffv2 : PCCreateStaff
    {        
        public PCCreateStaffv2()
        {
            ResultType = EnumCommandResultType.String;
        }

        public PCCreateStaffv2(string json)
            : base(json)
        {
            // Assigned after base(json) has run, so it replaces any result type the base
            // constructor sets.
            ResultType = EnumCommandResultType.String;
        }
    }
}
