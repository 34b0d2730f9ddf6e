using System;

namespace cyvadex.core.Utils
{
    /// <summary>
    /// Names the JSON-RPC method of a JsonRpcBase message.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class JsonRpcObjectAttribute : Attribute
    {
        public string Method { get; set; }
    }
}
