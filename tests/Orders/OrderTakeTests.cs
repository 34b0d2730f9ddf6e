using System;
using System.IO;
using CYVADEX.Core;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using TelteRioServer;
using Xunit;

namespace Tests.Orders
{
    /// <summary>The order jobs through 004's _List_Orders as the take panel and the order lists call it,
    /// against the stand-in server.</summary>
    [Collection("Global")]
    public class OrderTakeTests : IDisposable
    {
        private readonly TelteRioServer.Server server = new TelteRioServer.Server(new Dispatcher(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json"))));

        public OrderTakeTests()
        {
            Assert.True(Commander.Instance.Connect("127.0.0.1", server.Start(0)));
            Global.Commander = Commander.Instance;
            _T_ORACLE_CON.sLogin = "dispatcher";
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
        public void ANewOrderIsTakenWithItsPhoneAndChosenHouseAndListed()
        {
            // as the panel fills it: a new order (its tariff has the default contractor), the phone, the house chosen
            var order = new Order { CityId = "1", OfficeCallId = "1" };
            Assert.Equal(15, order.Tariff.DefaultArriveMinute);
            order.Phone.Number = "4957778899";
            order.AddressFrom.ParentId = "1";
            order.AddressFrom.AddressType = EnumAddressType.Base;

            Assert.True(_List_Orders.action_Take(order).IsEmpty);
            // the server pushes the taken order after its answer, and the link rewrites the listed order in
            // place as it reads the push: one more answer comes after the push is read
            Assert.Equal(0, Commander.Instance.action(new PCGetSalt { Login = "dispatcher" }, true));
            Order taken = _List_Orders.Find(order.Id);
            Assert.Equal(EnumOrderStatus.Accepted, taken.Status);
            Assert.Equal("4957778899", taken.Phone.Number);
            Assert.Equal("10", taken.AddressFrom.House);
        }

        [Fact]
        public void ACallersStoredAddressIsTakenAsTheAddressItHolds()
        {
            // as the panel lists the caller's stored addresses (pc-find-address) and copies the chosen one
            var order = new Order { CityId = "1", OfficeCallId = "1" };
            order.Phone.CopyOf(ListContractorPhone.get_OrderPhoneByNumber("74951112233", "1", "1"));
            PhoneAddress stored = null;
            foreach (var o in new PCFindAddress { CityId = "1", PhoneNumber = "74951112233", Pattern = "Main" }.Send(null).ObjectAsList)
                stored = o as PhoneAddress ?? stored;
            order.AddressFrom.CopyOf(new _ST_AddressFilter(stored) { FilterType = _ET_AddressFilterType.Phone, PhoneId = stored.PhoneId });
            order.AddressFrom.PhoneId = null; // leaving the address note unlinks it: it goes out by its fields

            Assert.True(_List_Orders.action_Take(order).IsEmpty);
            Assert.Equal("10", _List_Orders.Find(order.Id).AddressFrom.House);
        }

        [Fact]
        public void TheUnsetDriverFormsReasonsAreLoaded()
        {
            // FOrderUnsetDriver lists them and its OK reads the chosen one
            _List_UnsetDriverType.RefreshList();
            Assert.Equal("Other reason", _List_UnsetDriverType.Find("3").ToString());
        }
    }
}
