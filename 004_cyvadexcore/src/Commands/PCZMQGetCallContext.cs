using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.ZeroMQ;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Asks the server, through the ZeroMQ proxy, who is calling a phone line: the client's phone,
    /// city, country, office and organization, the client's orders and the phone patterns and
    /// services that apply. The answer or the error goes to the callback given.
    /// </summary>
    [JsonObject(Id = "pc-zmq-get-call-context", MemberSerialization = MemberSerialization.OptIn)]
    public class PCZMQGetCallContext : BaseCommand
    {
        /// <summary>
        /// What the server knows of the call.
        /// </summary>
        public class Answer
        {
            public PhoneNumber PhoneNumber { get; set; }
            public City City { get; set; }
            public Country Country { get; set; }
            public Office Office { get; set; }
            public Organization Organization { get; set; }
            public List<Order> Orders { get; } = new List<Order>();
            public List<PhoneNumberPattern> PhoneNumberPatternList { get; } = new List<PhoneNumberPattern>();
            public List<OfficeService> AllowableOfficeServiceList { get; } = new List<OfficeService>();
        }

        private static readonly TimeSpan timeout = TimeSpan.FromSeconds(30);
        private readonly Action<Answer> fnAnswer;
        private readonly Action<Exception> fnException;

        [JsonProperty("schema-name")]
        public string SchemaName { get; set; }

        [JsonProperty("phone-prefix")]
        public string PhonePrefix { get; set; }

        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; }

        public PCZMQGetCallContext() { }
        public PCZMQGetCallContext(string json) : base(json) { }

        public PCZMQGetCallContext(Action<Answer> _fnAnswer, Action<Exception> _fnException, string _sSchemaName)
        {
            fnAnswer = _fnAnswer;
            fnException = _fnException;
            SchemaName = _sSchemaName;
        }

        /// <summary>
        /// Sends the request through ProxyDealer.Default and hands the answer (or the error) to the
        /// callbacks; with _bCatch the error is handed on instead of thrown.
        /// </summary>
        public void invoke(bool _bCatch)
        {
            try
            {
                var answer = Read(ProxyDealer.Default.Request(Serialize(), timeout));
                fnAnswer?.Invoke(answer);
            }
            catch (Exception ex)
            {
                if (!_bCatch) throw;
                fnException?.Invoke(ex);
            }
        }

        /// <summary>
        /// Reads the answer: one-key objects as the server writes them.
        /// </summary>
        public static Answer Read(string _sAnswer)
        {
            var data = new ListData(_sAnswer);
            if (!data.initialize) throw new FormatException("The call context is not JSON: " + _sAnswer);
            var st = new Answer();
            foreach (var item in data)
            {
                switch (item.key)
                {
                    case "phone-number": st.PhoneNumber = new PhoneNumber(item.val); break;
                    case "allowable-city": st.City = new City(item.val); break;
                    case "country": st.Country = new Country(item.val); break;
                    case "office": st.Office = new Office(item.val); break;
                    case "organization": st.Organization = new Organization(item.val); break;
                    case "order": st.Orders.Add(new Order(item.val)); break;
                    case "phone-mask": st.PhoneNumberPatternList.Add(new PhoneNumberPattern(item.val)); break;
                    case "allowable-service": st.AllowableOfficeServiceList.Add(new OfficeService(item.val)); break;
                    case "cmd-result":
                        var res = new JsonCommandResult(item.val);
                        if (!res.Ok) throw new Exception(res.Error);
                        break;
                }
            }
            return st;
        }
    }
}
