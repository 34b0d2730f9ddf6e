using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace cyvadex.core
{
    /// <summary>
    /// One object of a server answer: its wrapper key, the whole one-key object as JSON text and
    /// the _CID_ of the command it answers (0 = pushed by the server).
    /// </summary>
    public class ListDataItem
    {
        public string key;
        public string val;
        public int cid;

        public ListDataItem(string _key, string _val, int _cid)
        {
            key = _key;
            val = _val;
            cid = _cid;
        }
    }

    /// <summary>
    /// Parser of a server answer: a sequence of one-key JSON objects such as
    /// {"order":{...,"_CID_":3}} {"cmd-result":{...,"_CID_":3}}.
    /// </summary>
    public class ListData : List<ListDataItem>
    {
        public bool initialize { get; private set; }

        public ListData() { }

        public ListData(string _text)
        {
            if (string.IsNullOrEmpty(_text)) return;
            try
            {
                var reader = new JsonTextReader(new StringReader(_text.TrimEnd('\0', ' ', '\r', '\n', '\t')))
                {
                    SupportMultipleContent = true,
                    DateParseHandling = DateParseHandling.None,
                    FloatParseHandling = FloatParseHandling.Decimal
                };
                while (reader.Read())
                {
                    var token = JToken.Load(reader);
                    if (token is JArray)
                        foreach (var o in token) add(o as JObject);
                    else
                        add(token as JObject);
                }
                initialize = true;
            }
            catch (JsonException e)
            {
                log.Log.error("ListData: " + e.Message);
            }
        }

        private void add(JObject _obj)
        {
            if (_obj == null) return;
            foreach (var prop in _obj.Properties())
            {
                var body = prop.Value as JObject;
                var cid = body?["_CID_"];
                int iCid = 0;
                if (cid != null && cid.Type != JTokenType.Null) int.TryParse(cid.ToString(), out iCid);
                Add(new ListDataItem(prop.Name, new JObject(new JProperty(prop.Name, prop.Value)).ToString(Formatting.None), iCid));
            }
        }

        /// <summary>
        /// The JSON texts of the objects under _key that answer the command _cid.
        /// </summary>
        public List<string> getValues(string _key, int _cid)
        {
            var res = new List<string>();
            foreach (var item in this)
                if (item.key == _key && item.cid == _cid) res.Add(item.val);
            return res;
        }

        /// <summary>
        /// The objects that answer the command _cid (0: the pushed ones).
        /// </summary>
        public ListData getValues(int _cid)
        {
            var res = new ListData { initialize = initialize };
            foreach (var item in this)
                if (item.cid == _cid) res.Add(item);
            return res;
        }
    }
}
