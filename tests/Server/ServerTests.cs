using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using CYVADEX.Core;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.net;
using TelteRioServer;
using Xunit;

namespace Tests.Server
{
    /// <summary>Changes the server pushes reach 002's Commander (the program's server client) and its order storage.</summary>
    [Collection("Global")]
    public class ServerTests : IDisposable
    {
        private readonly TelteRioServer.Server server = new TelteRioServer.Server(new Dispatcher(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json"))));
        private readonly int port;

        public ServerTests()
        {
            port = server.Start(0);
            cyvadex.core.Utils.Global.Commander = Commander.Instance;
            Assert.True(Commander.Instance.Connect("127.0.0.1", port));
            _T_ORACLE_CON.sPassword = "demo";
            Assert.Equal(0, Commander.Instance.action(new PCGetSalt { Login = "dispatcher" }, true));
            Assert.Equal(0, Commander.Instance.action_Login("dispatcher", _T_ORACLE_CON.sPasswordHash, "1", out JsonCommandResult r));
        }

        public void Dispose()
        {
            Commander.Instance.close();
            server.Stop();
        }

        [Fact]
        public void AnOrderClosedAtAnotherDesktopIsPushedIntoTheOrderStorage()
        {
            Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.Order), true));
            Assert.Equal(EnumOrderStatus.Accepted, _List_Orders.Find("1").Status);

            var other = new Net(new TcpSocket(new TcpClient("127.0.0.1", port)));
            other.sendAndWaitAnswer(PacketDataType.Text, new PCCloseOrder { OrderId = "1", cid = 1 }.Serialize(), 10000);
            other.socketClose();
            var sw = Stopwatch.StartNew();
            while (_List_Orders.Find("1").Status != EnumOrderStatus.Close && sw.ElapsedMilliseconds < 10000)
                Thread.Sleep(50);
            Assert.Equal(EnumOrderStatus.Close, _List_Orders.Find("1").Status);
        }

        [Fact]
        public void ATakenOrderKeepsItsAddressesCoordinates()
        {
            var take = new PCTakeOrder { CityId = "1", ServiceId = "1", AddressFrom = new PhoneAddress { AddressId = "1" }, AddressTo = new PhoneAddress { StreetId = "2", House = "1" } };
            Assert.Equal(0, Commander.Instance.action(take, true));
            Order order = _List_Orders.Find("1000");
            Assert.Equal(55.025, order.LatitudeFrom);
            Assert.Equal(82.94, order.LongitudeTo);
            Assert.NotEqual("", order.AddressFrom.Id); // kept as one of the phone's addresses, as a copy of the order needs
        }

        [Fact]
        public void AnEditedOrderComesBackWithTheEdit()
        {
            Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.Order), true));
            var change = new PCStructuredChangeOrder { OrderId = "1", ChangeOrder = new PCChangeOrder { OrderInfo = "edited" }, SetPhoneAddressFrom = new PCSetPhoneAddress { AddressId = "2" } };
            Assert.Equal(0, Commander.Instance.action(change, true));
            Assert.Equal("edited", _List_Orders.Find("1").Info);
            Assert.Equal("12", _List_Orders.Find("1").AddressFrom.House);
        }

        [Fact]
        public void AChangedPasswordIsTheOneTheNextLoginNeeds()
        {
            string hash = cyvadex.core.Utils.Security.getMd5Hash("secret" + _T_ORACLE_CON.sSalt, System.Text.Encoding.UTF8).ToUpper();
            var change = new ChangeUserPasswordSub { PassHash = hash, Salt = _T_ORACLE_CON.sSalt, UserId = "11" };
            Assert.Equal(0, Commander.Instance.action(new PCUpdateStaff { StaffId = "11", ChangeUserPasswordSub = change }, true));
            foreach (string password in new[] { "secret", "demo" })
            {
                _T_ORACLE_CON.sPassword = password;
                Assert.Equal(0, Commander.Instance.action(new PCGetSalt { Login = "dispatcher" }, true));
                int res = Commander.Instance.action_Login("dispatcher", _T_ORACLE_CON.sPasswordHash, "1", out JsonCommandResult r);
                Assert.Equal(password == "secret", res == 0);
            }
        }

        [Fact]
        public void AClientPhoneSavedGetsItsNewId()
        {
            OrderPhone phone = _List_Orders.CreateOrUpdatePhone(new OrderPhone { Number = "79001112233" }, false);
            Assert.False(string.IsNullOrEmpty(phone.Id));
        }

        [Fact]
        public void ANewContractorPhoneGetsThePhoneOfItsNumber()
        {
            var phone = new ContractorPhone { ContractorId = "1", Number = "74951234567", LastName = "Petrov", FirstName = "Petr" };
            try
            {
                ListContractorPhone.Update(phone);
                Assert.NotEqual("", phone.PhoneId);
                Assert.Equal("74951234567", ListContractorPhone.Find("1", phone.PhoneId).Number);
            }
            finally { ListContractorPhone.RemoveAll(); } // the list is the program's: other tests start without it
        }

        [Fact]
        public void ANewOfficePhoneIsListedOnce()
        {
            Access.Refresh();
            var phone = new OfficePhone { OfficeId = "1", IdCity = "1", Number = "74957778899" };
            try
            {
                ListOfficePhone.Update(phone, UpdateListOfficePhoneType.Add);
                Thread.Sleep(300); // what the server pushes is read on the link's own thread
                Assert.Single(ListOfficePhone.FindAll(), p => p.Id == phone.Id);
            }
            finally { ListOfficePhone.RemoveAll(); }
        }

        [Fact]
        public void ADismissedDriverAcceptedBackIsNoLongerDismissed()
        {
            try
            {
                ListStaff.Accept(new Staff { Id = "14" }, DateTime.Today, "1", "104");
                Assert.False(ListStaff.Get().Find("14").IsDismissed);
                Assert.Null(ListStaff.Get().Find("14").DismissDate);
            }
            finally { ListStaff.Get().Remove("14"); }
        }

        [Fact]
        public void TheDriverOrderCountReportCountsTheStoredOrdersOfItsPeriod()
        {
            var rows = new System.Collections.Generic.List<object>();
            var report = new _JSON_PCGetDriverOrderCount { BeginDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1), OrganizationId = "1" };
            Assert.Equal(0, Commander.Instance.action(report, true, o => rows.AddRange((System.Collections.Generic.List<object>)o), out JsonCommandResult r));
            object row = Assert.Single(rows);
            Assert.Equal("12", row.GetType().GetProperty("DriverId").GetValue(row));
            Assert.Equal(1, row.GetType().GetProperty("OrderCount").GetValue(row));
        }
    }
}
