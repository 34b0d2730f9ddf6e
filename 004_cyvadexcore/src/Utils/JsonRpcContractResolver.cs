using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace cyvadex.core.Utils
{
    /// <summary>
    /// Only the members marked JsonProperty travel on the wire; the others (Epsilon, ObjectId,
    /// TimeOut, client-side fields) stay out whatever the class's MemberSerialization. A class
    /// marked MemberSerialization.Fields (the report rows) marks its properties too, so they are
    /// among its members.
    /// </summary>
    public class JsonRpcContractResolver : DefaultContractResolver
    {
        protected override List<MemberInfo> GetSerializableMembers(Type objectType)
        {
            var members = base.GetSerializableMembers(objectType);
            var jsonObject = objectType.GetCustomAttribute<JsonObjectAttribute>(true);
            if (jsonObject != null && jsonObject.MemberSerialization == MemberSerialization.Fields)
                members.AddRange(objectType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.GetCustomAttribute<JsonPropertyAttribute>(true) != null));
            return members;
        }

        protected override Newtonsoft.Json.Serialization.JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            if (member.GetCustomAttribute<JsonPropertyAttribute>(true) == null)
                property.Ignored = true;
            return property;
        }
    }
}
