using Newtonsoft.Json;
using System.Linq;

namespace cyvadex.core.Data
{
  //Обертка возвращаемого события результата дополнительной услуги
  //getProxyAddresses	return	{
  //	from: [“from_add1”, “from_add2”, ...”from_addN”],
  //	to: [“to_add1”, “to_add2”, ...”to_addN”]
  //}
  public class ProxyAddresses : JsonRpcBase
  {

    /// <summary>
    /// Either array may be null if the server omits the key.
    /// </summary>
    [JsonProperty("to")]
    public string[] To { get; set; }
    [JsonProperty("from")]
    public string[] From { get; set; }
  }
}
