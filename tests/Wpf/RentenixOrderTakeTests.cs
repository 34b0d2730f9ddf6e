using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using Newtonsoft.Json.Linq;
using rentenix.Data.Connect;
using rentenix.Data.Entity;
using rentenix.UI.ViewModel;
using Xunit;

namespace Tests.Wpf
{
    /// <summary>rentenix (003) logged in to the stand-in server's office as its start does (Program, TryConnect).</summary>
    [Collection("Global")]
    public class RentenixOrderTakeTests : IDisposable
    {
        private readonly TelteRioServer.Server server = new TelteRioServer.Server(new TelteRioServer.Dispatcher(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json"))));

        public RentenixOrderTakeTests()
        {
            var office = new AlleRixDispatcherOffice { Id = "1", IdOrg = "1", IdCity = "1", Server = new rentenix.Data.Entity.Server { Ip = "127.0.0.1", Port = server.Start(0) } };
            Global.Commander = ConnectManager.Commander;
            Global.OfficeId = null;
            ListOffice.Get().RemoveAll();
            ListOrganization.Get().RemoveAll();
            ConnectManager.Init("operator", "password", "password", null);
            ConnectManager.CurrentIdCity = office.IdCity;
            Assert.True(ConnectManager.TryConnect(office));
            // the lists load in the background after the login; the office's services come last
            var sw = Stopwatch.StartNew();
            while (ConnectManager.OfficeReference.Find("1")?.AllowableServiceDictionary == null && sw.ElapsedMilliseconds < 10000)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            ConnectManager.Commander.close();
            server.Stop();
        }

        /// <summary>A house as the address search lists it for the street (SearchAddressModel.FindHouse).</summary>
        private static _ST_AddressFilter House(string _streetId, string _house)
        {
            var found = (FindAddress)new PCFindBuilding { StreetId = _streetId, House = _house }.Send(ConnectManager.Commander).ObjectAsList.Single();
            return new _ST_AddressFilter(found) { FilterType = _ET_AddressFilterType.Street, StreetId = _streetId };
        }

        [Fact]
        public void AFilledOrderIsTakenWithTheOfficesDefaultServiceAndStored()
        {
            var vm = new OrderTakeViewModel(null) { Phone = "89161112233" };
            vm.AddressFrom.SelectedHouse = House("1", "10");
            vm.AddressTo.SelectedHouse = House("3", "3");
            vm.TakeCommand.Execute(null);
            Assert.Null(vm.Message);

            var stored = (Order)new PCGetOrderInfo { OrderId = vm.Order.Id }.Send(ConnectManager.Commander).ObjectAsList.Single();
            Assert.Equal(EnumServiceType.Taxi, stored.ServiceType);
            Assert.Equal("89161112233", stored.Phone.Number);
            Assert.Equal("10", stored.AddressFrom.House);
            Assert.Equal("3", stored.AddressTo.House);
        }

        /// <summary>A reference list the server fails every time is asked again after a pause (the background load after TryConnect).</summary>
        [Fact]
        public void AListTheServerFailsIsAskedAgainAfterAPause()
        {
            // the services hold an entry the server cannot read: it fails their request (pc-get-service) each time
            var demo = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json")));
            ((JArray)demo["references"]["service"]).Add(new JObject());
            var own = new TelteRioServer.Server(new TelteRioServer.Dispatcher(demo.ToString()));
            var office = ConnectManager.CurrentDispatcherOffice;
            var text = new StringWriter();
            var printed = TextWriter.Synchronized(text);
            int Printed(Func<string, bool> _which) { lock (printed) return text.ToString().Split('\n').Count(_which); }
            var console = Console.Out;
            int asked;
            try
            {
                // the servers print each command they receive
                Console.SetOut(printed);
                Assert.True(ConnectManager.TryConnect(new AlleRixDispatcherOffice { Id = "1", IdOrg = "1", IdCity = "1", Server = new rentenix.Data.Entity.Server { Ip = "127.0.0.1", Port = own.Start(0) } }));
                Thread.Sleep(2500);
                asked = Printed(l => l.StartsWith("<< pc-get-service "));
                // back on the demo server the list loads: both loads (that one and this login's) go on to the last list and end
                Assert.True(ConnectManager.TryConnect(office));
                var sw = Stopwatch.StartNew();
                while (Printed(l => l.StartsWith("<< get-reference") && l.Contains("\"allowable-service\"")) < 2 && sw.ElapsedMilliseconds < 10000)
                    Thread.Sleep(50);
            }
            finally
            {
                Console.SetOut(console);
                own.Stop();
            }
            Assert.InRange(asked, 2, 3);
        }
    }
}
