using System;
using System.Linq;
using cyvadex.core.Commands;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Core
{
    public class CommandTests
    {
        [Fact]
        public void ACommandSerializesUnderItsIdWithBoolsAsOneAndZero()
        {
            var cmd = new _JSON_PCFindOrder
            {
                OrderTimeBegin = new DateTime(2026, 12, 13, 8, 30, 0),
                PhoneNumber = "79001234567",
                IsCancelOrder = false,
                cid = 5
            };

            var root = JObject.Parse(cmd.Serialize());

            var body = (JObject)root["pc-find-order"];
            Assert.Single(root.Properties());
            Assert.Equal(5, (int)body["_CID_"]);
            Assert.Equal(JTokenType.Integer, body["close-order"].Type);
            Assert.Equal(1, (int)body["close-order"]);
            Assert.Equal(0, (int)body["cancel-order"]);
            Assert.Equal("2026-12-13 08:30:00", (string)body["order-time-begin"]);
            Assert.Equal("79001234567", (string)body["phone-number"]);
            // only the members marked JsonProperty travel, whatever the class's MemberSerialization
            Assert.Empty(body.Properties().Select(p => p.Name).Intersect(new[] { "TimeOut", "Epsilon", "ObjectId", "ResultType", "AuthenticationRequired" }));
        }

        [Fact]
        public void ATripCostCommandReadFromItsJsonKeepsItsRoute()
        {
            var cmd = new PCCalculateTripCost("{\"pc-calculate-trip-cost\":{\"city-id\":\"1\",\"all-addresses\":[{\"addr-id\":\"1\"},{\"addr-id\":\"2\"}]}}");
            Assert.Equal(new[] { "1", "2" }, cmd.AllAddresses.Select(a => a.AddressId));
            Assert.Empty(new PCCalculateTripCost("{\"pc-calculate-trip-cost\":{\"city-id\":\"1\"}}").AllAddresses);
        }
    }
}
