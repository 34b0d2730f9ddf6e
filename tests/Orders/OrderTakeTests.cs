using System;
using System.IO;
using System.Linq;
using cyvadex.core.Interfaces;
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

        // Job 3: a call office chosen in the panel makes its order list due at once (ObjectRefreshNow), which wakes the
        // scheduler's handler; the handler sorts the subscriptions (thread_Handler) while they are walked.
        [Fact]
        public void AListMadeDueWhileTheSchedulerSortsItsSubscriptions()
        {
            var subscriptions = (System.Collections.Generic.List<_ST_RefreshObject>)typeof(_T_ORACLE_CON).GetField("listObj", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            var wake = (System.Threading.AutoResetEvent)typeof(_T_ORACLE_CON).GetField("aeQuery", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            var list = new object();
            for (int i = 0; i < 2000; i++)
                subscriptions.Add(new _ST_RefreshObject { obj = list, period = TimeSpan.FromMinutes(1) });
            bool end = false;
            var handler = new System.Threading.Thread(() => { while (!end) if (wake.WaitOne(10)) subscriptions.Sort((a, b) => a.dtNextRefresh.CompareTo(b.dtNextRefresh)); });
            handler.Start();
            try { _T_ORACLE_CON.ObjectRefreshNow(list); }
            finally { end = true; handler.Join(); subscriptions.RemoveAll(r => r.obj == list); }
        }

        // Job 3: a list made due (ObjectRefreshNow) while the scheduler's handler refreshes another, and then a
        // subscription (which sorts the lists): the list made due is refreshed next, not put off by its period.
        [Fact]
        public void AListMadeDueWhileAnotherRefreshesIsRefreshedNext()
        {
            Refreshed refreshing = new Refreshed(true), due = new Refreshed(false), later = new Refreshed(false);
            WithTheseListsAlone(() =>
            {
                try
                {
                    _T_ORACLE_CON.Subscribe(due, TimeSpan.FromHours(1), false);
                    _T_ORACLE_CON.Subscribe(refreshing, TimeSpan.FromHours(1));
                    Assert.True(refreshing.Started.WaitOne(10000));
                    _T_ORACLE_CON.ObjectRefreshNow(due);
                    _T_ORACLE_CON.Subscribe(later, TimeSpan.FromHours(1), false);
                    refreshing.Go.Set();
                    Assert.True(due.Started.WaitOne(5000));
                }
                finally { refreshing.Go.Set(); }
            });
        }

        /// <summary>Runs _body with the scheduler holding only the lists it subscribes, its handler running as the
        /// program starts it (a test before may have ended it, as the program's end does); the scheduler is put back after.</summary>
        static void WithTheseListsAlone(Action _body)
        {
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
            var type = typeof(_T_ORACLE_CON);
            var field = type.GetField("listObj", flags);
            object lists = field.GetValue(null), period = type.GetField("tsPeriod", flags).GetValue(null);
            field.SetValue(null, new System.Collections.Generic.List<_ST_RefreshObject>());
            System.Threading.Thread handler = null;
            if (!((System.Threading.Thread)type.GetField("thHandler", flags).GetValue(null)).IsAlive)
            {
                type.GetField("bStopNow", flags).SetValue(null, false);
                handler = new System.Threading.Thread((System.Threading.ThreadStart)Delegate.CreateDelegate(typeof(System.Threading.ThreadStart), type.GetMethod("thread_Handler", flags)));
                type.GetField("thHandler", flags).SetValue(null, handler);
                handler.Start();
            }
            try { _body(); }
            finally
            {
                if (handler != null)
                {
                    type.GetField("bStopNow", flags).SetValue(null, true);
                    ((System.Threading.AutoResetEvent)type.GetField("aeQuery", flags).GetValue(null)).Set();
                    handler.Join(5000);
                }
                field.SetValue(null, lists);
                type.GetField("tsPeriod", flags).SetValue(null, period);
            }
        }

        // Job 3: a list subscribed (not forced) after many refreshes that each took a while is refreshed one period
        // on, not put off by the time all the refreshes before it took.
        [Fact]
        public void AListSubscribedAfterManyRefreshesIsRefreshedAfterItsPeriod()
        {
            var parent = _T_ORACLE_CON.parent;
            _T_ORACLE_CON.parent = null; // no main window: every due list is refreshed
            var slow = new Slow();
            var later = new Refreshed(false);
            try
            {
                WithTheseListsAlone(() =>
                {
                    for (int i = 0; i < 10; i++)
                        _T_ORACLE_CON.Subscribe(slow, TimeSpan.FromHours(1)); // each refreshed at once, 3 s in all
                    Tests.Server.ServerTests.WaitFor(() => slow.Count == 10);
                    Assert.Equal(10, slow.Count);
                    _T_ORACLE_CON.Subscribe(later, TimeSpan.FromSeconds(1), false);
                    Assert.True(later.Started.WaitOne(3000));
                });
            }
            finally { _T_ORACLE_CON.parent = parent; }
        }

        /// <summary>A list whose refresh takes 300 ms; its refreshes are counted.</summary>
        class Slow : IRefreshObject
        {
            public int Count;
            public void _Refresh() { System.Threading.Thread.Sleep(300); System.Threading.Interlocked.Increment(ref Count); }
        }

        /// <summary>A list the scheduler refreshes: a refresh is told, and waits for Go when asked to.</summary>
        class Refreshed : IRefreshObject
        {
            public readonly System.Threading.ManualResetEvent Started = new System.Threading.ManualResetEvent(false);
            public readonly System.Threading.ManualResetEvent Go;
            public Refreshed(bool _wait) { Go = new System.Threading.ManualResetEvent(!_wait); }
            public void _Refresh() { Started.Set(); Go.WaitOne(10000); }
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

        /// <summary>Passes every command to the stand-in server and keeps the ones sent.</summary>
        class Recording : ICommander
        {
            public readonly System.Collections.Generic.List<BaseCommand> Sent = new System.Collections.Generic.List<BaseCommand>();
            public int action(BaseCommand _c, bool _f) { Sent.Add(_c); return Commander.Instance.action(_c, _f); }
            public int action(BaseCommand _c, bool _f, out JsonCommandResult _r) { Sent.Add(_c); return Commander.Instance.action(_c, _f, out _r); }
            public int action(BaseCommand _c, bool _f, delegate_JSON_ActionResult _cb) { Sent.Add(_c); return Commander.Instance.action(_c, _f, _cb); }
            public int action(BaseCommand _c, bool _f, delegate_JSON_ActionResult _cb, out JsonCommandResult _r) { Sent.Add(_c); return Commander.Instance.action(_c, _f, _cb, out _r); }
            public JavaServerInfo ServerInfo => Commander.Instance.ServerInfo;
            public string LocalSchema { get { return Commander.Instance.LocalSchema; } set { Commander.Instance.LocalSchema = value; } }
            public System.Threading.Tasks.Task<CommanderResult> AsyncAction(BaseCommand _c, delegate_JSON_ActionResult _cb = null) { return Commander.Instance.AsyncAction(_c, _cb); }
        }

        // Job 3: of the extra destinations, an empty one left before a filled one is not sent, and the filled one is.
        [Fact]
        public void AnExtraDestinationAfterAnEmptyOneIsTaken()
        {
            var order = new Order { CityId = "1", OfficeCallId = "1" };
            order.Phone.Number = "4957778811";
            order.AddressFrom.ParentId = "1";
            order.AddressFrom.AddressType = EnumAddressType.Base;
            order.OrderAddressList.Add(new OrderAddress { AddressType = EnumAddressType.Other });
            order.OrderAddressList.Add(new OrderAddress { AddressType = EnumAddressType.Other, Street = "Park", House = "3" });
            var recording = new Recording();
            Global.Commander = recording;
            try { Assert.True(_List_Orders.action_Take(order).IsEmpty); }
            finally { Global.Commander = Commander.Instance; }
            PhoneAddress sent = Assert.Single(recording.Sent.OfType<PCTakeOrder>().Single().AddressToExt);
            Assert.Equal("Park", sent.StreetName);
            Assert.Equal("3", sent.House);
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

        // Job 3: a pickup street typed that matches none (drawn red, kept as Other) is not ready, as no address is:
        // F9 sends nothing (the take cannot send it) and puts the focus on the street.
        [Fact]
        public void APickupStreetThatMatchesNoneIsNotReady()
        {
            var order = new Order { CityId = "1", OfficeCallId = "1" };
            order.Phone.Number = "4957770044";
            order.AddressFrom.Street = "x";
            order.AddressFrom.AddressType = EnumAddressType.Other;
            Assert.True(_List_Orders.IsReadyToTake(order).IsSetFlag(ChangeOrderFlag.ALERT_FLAG_STREET_FROM));
        }

        [Fact]
        public void TheUnsetDriverFormsReasonsAreLoaded()
        {
            // FOrderUnsetDriver lists them and its OK reads the chosen one; it names the driver it removes, no second one
            _List_UnsetDriverType.RefreshList();
            Assert.Equal("Other reason", _List_UnsetDriverType.Find("3").ToString());
            using (var form = new CYVADEX.Forms.FOrderUnsetDriver("101"))
            {
                form.Show();
                Assert.Contains("101", form.Controls["l_Text1"].Text);
                Assert.False(form.Controls["l_Text2"].Visible);
            }
        }

        // Job 3: a multiple service unchecked and checked again in the additional services dialog is
        // chosen at the count its box still shows.
        [Fact]
        public void AServiceCheckedAgainKeepsTheCountItShows()
        {
            ListAdditionalService.Get().Add(new AdditionalService { Id = "porter", ServiceName = "Porter", IsMultiple = true });
            ListServiceLevelElement.Get().Add(new ServiceLevelElement { Id = "9", AddServiceAcronym = "porter", IdServiceLevel = "9" });
            try
            {
                using (var form = new CYVADEX.Forms.FormChooseAdditionalService("9", false, new[] { new AdditionalServiceWithNumber { AddServiceAcronym = "porter", Nmbr = 2, Name = "Porter" } }))
                {
                    var check = form.Controls.OfType<DevComponents.DotNetBar.Controls.CheckBoxX>().Single();
                    check.Checked = false;
                    check.Checked = true;
                    Assert.Equal(2, form.AdditionalServicesWithNumbers.Single().Nmbr);
                }
            }
            finally
            {
                ListServiceLevelElement.Get().Remove("9");
                ListAdditionalService.Get().Remove("porter");
            }
        }
    }
}
