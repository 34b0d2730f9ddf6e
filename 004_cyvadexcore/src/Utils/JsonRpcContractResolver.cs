using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace cyvadex.core.Utils
{
    /// <summary>
    /// Only the members marked JsonProperty travel on the wire; the others (Epsilon, ObjectId,
    /// TimeOut, client-side fields) stay out whatever the class's MemberSerialization.
    /// </summary>
    public class JsonRpcContractResolver : DefaultContractResolver
    {
        protected override Newtonsoft.Json.Serialization.JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            if (member.GetCustomAttribute<JsonPropertyAttribute>(true) == null)
                property.Ignored = true;
            return property;
        }
    }
}
