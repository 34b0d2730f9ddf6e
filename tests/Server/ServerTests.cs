using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using CYVADEX.Core;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Helpers;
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
            Assert.Equal("1", order.AddressFrom.SettlementId); // its street's, which an on-sale list checks against the trade zone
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

        /// <summary>Waits for what the server pushes (read on the link's own thread) to come true.</summary>
        internal static void WaitFor(Func<bool> _done)
        {
            var sw = Stopwatch.StartNew();
            while (!_done() && sw.ElapsedMilliseconds < 5000)
                Thread.Sleep(50);
        }

        private static System.Collections.Generic.List<object> Answer(BaseCommand _cmd)
        {
            var items = new System.Collections.Generic.List<object>();
            Assert.Equal(0, Commander.Instance.action(_cmd, true, o => items.AddRange((System.Collections.Generic.List<object>)o), out JsonCommandResult r));
            return items;
        }

        [Fact]
        public void ARouteComesInTheMetresAnOrdersDistanceHolds()
        {
            // Main 10 to Station 1, as the take panel asks it
            var route = Answer(new PCGetDistance { CityId = "1", NeedRoute = 1, Coords = new[] { new GeoCoordinate { Latitude = 55.025, Longitude = 82.908 }, new GeoCoordinate { Latitude = 55.045, Longitude = 82.94 } } })
                .OfType<PCRoute>().Single();
            var order = new Order { Distance = route.Length, OrganizationId = "3", OfficeCallId = "3", CityId = "1" };
            Assert.Equal("3km 17m", order.DistanceFrendlyText); // as the top panel shows it
            // and the trip costs by the client tariff of Comfort Taxi (tariff 2.0): 150 for 2 km, 30 a further km
            Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.MainOffice), true));
            Assert.Equal(180.51m, TariffTwoZeroHelper.CalculateTripCost(order, "3", order.Distance / 1000, 0, 0, order.Distance / 1000, 0).TripDetails.TotalCost);
        }

        [Fact]
        public void ATakenOrderKeepsItsTariff()
        {
            var take = new PCTakeOrder { CityId = "1", ServiceId = "1", TariffId = "1", AddressFrom = new PhoneAddress { AddressId = "1" } };
            Assert.Equal("1", Answer(take).OfType<Order>().Single().TariffId);
        }

        [Fact]
        public void ATakenOrdersHistoryListsItsTakeAndSetDriverAndItsCallersCardListsIt()
        {
            // the top panel's History tab reads what pc-get-order-history answers (UCTopInfo.RefreshOrderHistory)
            var order = Answer(new PCTakeOrder { CityId = "1", ServiceId = "1", OfficeCallId = "1", Phone = new PhoneNumber { Number = "74951112233" }, AddressFrom = new PhoneAddress { AddressId = "1" } })
                .OfType<Order>().Single();
            Assert.Equal(0, Commander.Instance.action(new _JSON_PCSetDriver { OrderId = order.Id, DriverId = "12" }, true));
            Assert.Equal(0, Commander.Instance.action(new _JSON_PCGetOrderHistory { OrderId = order.Id }, true));
            Assert.Equal(new[] { "ORDER_TAKE 0>1 Dispatcher Demo", "ORDER_SET_DRIVER 1>2 Dispatcher Demo" },
                _List_OrderHistory.FindAll().Select(h => h.Action + " " + (int)h.StatusBegin + ">" + (int)h.StatusEnd + " " + h.StaffName));
            // the close form takes the driver's arrival as the trip's start (FormOrderClose.GetStartTimeOrder), now only without one
            Assert.Equal(0, Commander.Instance.action(new _JSON_PCDriverArrive { OrderId = order.Id }, true));
            Assert.InRange(_List_Orders.get_OrderStartTime(order), DateTime.Now.AddMinutes(-1), DateTime.Now);
            // the client card lists 74951112233's orders at the call office today and counts those done (demo order 1 closed)
            Assert.Equal(0, Commander.Instance.action(new PCCloseOrder { OrderId = "1", PaySum = 350 }, true));
            Assert.Equal(new[] { "1", order.Id }, Answer(new _JSON_PCGetPhoneOrder { PhoneId = "1", OfficeCallId = "1", BeginDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1) })
                .OfType<Order>().Select(o => o.Id));
            var count = Answer(new _JSON_PCGetPhoneOrderCount { PhoneId = "1", OfficeCallId = "1" }).OfType<_ST_PhoneOrderCount>().Single();
            Assert.Equal(new object[] { 1, 0, 350m }, new object[] { count.OrderCount, count.CancelOrderCount, count.AvgPaySum });
        }

        [Fact]
        public void ADriversPositionIsAnsweredAndMovesWhereHeArrives()
        {
            Assert.Equal(0, Commander.Instance.action(new _JSON_PCGetDriverLocation { DriverId = "12" }, true));
            Assert.Equal(55.031, ListDriverLocation.Find("1").Latitude);

            var other = new Net(new TcpSocket(new TcpClient("127.0.0.1", port)));
            other.sendAndWaitAnswer(PacketDataType.Text, new _JSON_PCDriverArrive { OrderId = "2", cid = 1 }.Serialize(), 10000);
            other.socketClose();
            WaitFor(() => ListDriverLocation.Find("1").Latitude == 55.035);
            Assert.Equal(82.916, ListDriverLocation.Find("1").Longitude); // demo order 2's pickup
            WaitFor(() => ListDriverShift.Get().Find("1")?.LastAddress == "ave. Park, 3");
            Assert.Equal("ave. Park, 3", ListDriverShift.Get().Find("1").LastAddress); // the map window's address column
            ListDriverShift.Get().RemoveAll();
        }

        [Fact]
        public void ADismissedDriverIsOneOfTheDismissedStaffAndHisStaffHistoryKeepsTheDismissal()
        {
            try
            {
                ListStaff.Dismiss(new Staff { Id = "13" }, DateTime.Today, "1", "Moved away");
                WaitFor(() => ListStaff.Get().Find("13")?.IsDismissed == true);
                Assert.True(ListStaff.Get().Find("13").IsDismissed);
                Assert.Contains(Answer(new PCGetReference(JsonReferenceType.Staff)).OfType<Staff>(), s => s.Id == "12");
                Assert.DoesNotContain(Answer(new PCGetReference(JsonReferenceType.Staff)).OfType<Staff>(), s => s.Id == "13");
                // taken back, his Staff History (UCStaffProperty) lists the dismissal, which FormDismissStaff changes, and the new acceptance
                ListStaff.Accept(new Staff { Id = "13" }, DateTime.Today, "1", "102");
                Func<string, System.Collections.Generic.List<_ST_StaffHistory>> history = id => Answer(new _JSON_PCGetStaffHistory { StaffId = id }).OfType<_ST_StaffHistory>().ToList();
                var dismissal = history("13").Single(h => h.DismissDate != null);
                Assert.Equal(new object[] { new DateTime(2020, 1, 1), "Moved away" }, new object[] { dismissal.AcceptDate, dismissal.DismissInfo });
                dismissal.DismissInfo = "Came back";
                Assert.Equal(0, Commander.Instance.action(new _JSON_PCUpdateStaffHistory { StaffHistory = dismissal }, true));
                Assert.Equal(new[] { "Came back", "" }, history("13").OrderBy(h => h.AcceptDate).Select(h => h.DismissInfo));
                Assert.DoesNotContain(history("12"), h => h.Id == dismissal.Id); // still his alone
            }
            finally { ListStaff.Get().Remove("13"); }
        }

        [Fact]
        public void TheClientTariffsScreenListsEveryOrganizationsTariffsAndTheOrganizationsOwn()
        {
            // Settings > Client tariffs 2.0 (FormClientTariffs): the city's tariffs of every organization, Demo Taxi's with its demo orders 1 and 2
            var all = Answer(new PCGetGlobalClientTariffs { CityId = "1" }).OfType<_JSON_GlobalClientTariffs>().Single().ClientOldTariffs;
            Assert.Equal(new[] { 2m, 0m }, new[] { "1", "3" }.Select(o => all.Single(t => t.OrganizationId == o).OrderCount));
            // Comfort Taxi's own, which Save All sends back: its 150 alone, with its downtime on the way
            var own = Answer(new PCGetClientTariffs_old { CityId = "1", OrganizationId = "3" }).OfType<TariffClient_old>().Single();
            Assert.Equal(new decimal?[] { 150m, 1m }, new[] { own.MinimumSum, own.UseDownTimeByWay });
        }

        [Fact]
        public void AContractorAddressFindsItsStreetAndIsSavedWithItsPhoneAndAddresses()
        {
            var street = Answer(new PCFindAddressStreet { CityId = "1", Pattern = "Stat", MaxCount = 10 }).OfType<FindStreet>().Single();
            Assert.Equal("2", street.StreetId);

            var address = new _ST_ContractorAddress { ContractorId = "1", PhoneId = "3", AddressFromId = "1", AddressToId = "3" };
            var saved = Answer(new _JSON_PCCreateContractorAddress { ContractorAddress = address }).OfType<_ST_ContractorAddress>().Single();
            Assert.Equal("79161234567", saved.PhoneNumber_);
            Assert.Equal("st. Main, 10", saved.AddressFrom_);
            Assert.Equal("sq. Station, 1", saved.AddressTo_);
        }

        [Fact]
        public void TheServerFillsANewOrganizationPhonesFriendlyNumberAndANewPDAProfilesPhone()
        {
            var phone = Answer(new PCCreateOrganizationPhone { OrganizationPhone = new _ST_OrganizationPhone { OrganizationId = "1", Number = "84951234567" } }).OfType<_ST_OrganizationPhone>().Single();
            Assert.Equal("8-495-123-45-67", phone.NumberFrendly);

            var profile = Answer(new PCCreatePDAProfile { PDAProfile = new PDAProfile { OrganizationId = "1", PhoneId = "1" } }).OfType<PDAProfile>().Single();
            Assert.Equal("74951112233", profile.PhoneNumber);
            Assert.Equal(DateTime.Today, profile.CreateDate.Value.Date);
        }

        [Fact]
        public void AreaTariffsAreSetAndUnsetAsAList()
        {
            try
            {
                ListAreaTariff.Set(new[] { new AreaTariff { OfficeId = "1", CityId = "1", AreaFromId = "1", AreaToId = "2" }, new AreaTariff { OfficeId = "1", CityId = "1", AreaFromId = "2", AreaToId = "1" } }, null);
                WaitFor(() => ListAreaTariff.FindAll("1").Count == 2);
                var back = ListAreaTariff.Find("1", "1", "2", "1");
                ListAreaTariff.Set(new AreaTariff[0], new[] { back.Id });
                WaitFor(() => ListAreaTariff.FindAll("1").Count == 1);
                Assert.Equal("2", ListAreaTariff.FindAll("1").Single().AreaToId);
            }
            finally { ListAreaTariff.Get().RemoveAll(); }
        }

        [Fact]
        public void TheOffersReportListsTheOrdersADriverWasSetToAndUnsetFrom()
        {
            foreach (var cmd in new BaseCommand[] { new _JSON_PCSetDriver { OrderId = "1", DriverId = "12" }, new PCUnsetDriver { OrderId = "1", DriverId = "12", UnsetDriverTypeId = "1", Description = "car broke" } })
                Assert.Equal(0, Commander.Instance.action(cmd, true));
            var offers = Answer(new PCGetAutoassignOffersByDriver { DriverId = "12", BeginDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1) }).OfType<CYVADEX.Reports.AutoassignOfferByDriver>().ToList();
            var declined = Assert.Single(offers);
            Assert.Equal(2, declined.OfferStatusId);
            Assert.Equal("car broke", declined.DescriptionObj.Type);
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

        [Fact]
        public void ADriverInHisShiftIsInHisShiftAndALockHoldsHimUntilUnlocked()
        {
            try
            {
                Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.Staff), true));
                Assert.Equal(EnumDriverState.Shift, ListStaff.Get().Find("13").prpState & EnumDriverState.Shift); // the driver menus offer his status items
                Assert.Equal(0, Commander.Instance.action(new PCLockDriver { DriverId = "13", DriverLockTypeId = "2", LockDescription = "late fees" }, true));
                WaitFor(() => ListStaff.Get().Find("13").IsDriverLocked);
                Assert.Equal(EnumDriverState.Locked, ListStaff.Get().Find("13").prpState & EnumDriverState.Locked);
                ListStaff.Get().RefreshStaffDriverLock("13", true);
                Assert.Equal("Debt", ListStaff.Get().Find("13").listDriverLock.Single().DriverLockTypeName);

                Assert.Equal(0, Commander.Instance.action(new PCUnlockDriver { DriverId = "13" }, true));
                WaitFor(() => !ListStaff.Get().Find("13").IsDriverLocked);
                ListStaff.Get().RefreshStaffDriverLock("13", false);
                Assert.NotNull(ListStaff.Get().Find("13").listDriverLock.Single().UnlockDate);
                // a lock from tomorrow, unlocked by its row (UCStaffPropertyBlocks), is ended too
                Assert.Equal(0, Commander.Instance.action(new PCLockDriver { DriverId = "13", DriverLockTypeId = "2", LockDate = DateTime.Today.AddDays(1) }, true));
                ListStaff.Get().RefreshStaffDriverLock("13", false);
                ListStaff.Get().UnlockDriver("13", ListStaff.Get().Find("13").listDriverLock.Single(l => l.UnlockDate == null).DriverLockId);
                ListStaff.Get().RefreshStaffDriverLock("13", false);
                Assert.All(ListStaff.Get().Find("13").listDriverLock, l => Assert.NotNull(l.UnlockDate));
            }
            finally { ListStaff.Get().RemoveAll(); }
        }

        // Driver shifts: a shift whose driver the staff list lacks is ended with no error after the server
        // ended it, and a reload of the shifts drops the ones listed before it.
        [Fact]
        public void AShiftOfADriverTheStaffListLacksEndsAndAReloadDropsTheShiftsListedBefore()
        {
            try
            {
                ListDriverShift.Get().Add(new DriverShift { Id = "99", DriverId = "98", CarId = "" });
                ListDriverShift.end_DriverShift("99", false);
                ListDriverShift.Get().Subscribe();
                WaitFor(() => ListDriverShift.Get().Find("1") != null);
                Assert.Null(ListDriverShift.Get().Find("99"));
            }
            finally { ListDriverShift.Get().RemoveAll(); }
        }

        [Fact]
        public void TheShiftReportTellsAnOpenShiftFromAClosedOne()
        {
            Assert.Equal(0, Commander.Instance.action(new PCEndDriverShift { DriverShiftId = "2" }, true));
            var rows = Answer(new _JSON_PCGetWorkDriverShift { BeginDate = DateTime.Today.AddYears(-1), EndDate = DateTime.Today.AddDays(1) });
            Func<string, object> status = id => rows.Where(r => (string)r.GetType().GetProperty("DriverShiftId").GetValue(r) == id).Select(r => r.GetType().GetProperty("ClosedStatus").GetValue(r)).Single();
            Assert.Equal(global::LocalizationStrings.CommonStrings.WORK_DRIVER_SHIFT_CLOSED_STATUS_OPENED, status("1"));
            Assert.Equal(global::LocalizationStrings.CommonStrings.WORK_DRIVER_SHIFT_CLOSED_STATUS_1, status("2"));
        }

        [Fact]
        public void ABusyDriversShiftHasHisLastOrderAndItsTrack()
        {
            try
            {
                Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.Order), true));
                Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.DriverShift), true));
                Assert.Equal(0, Commander.Instance.action(new _JSON_PCSetDriver { OrderId = "1", DriverId = "13" }, true));
                WaitFor(() => ListDriverShift.get_DriverShiftInfoByDriverId("13").LastOrderId == "1");
                Assert.Equal(EnumOrderStatus.SetDriver, ListDriverShift.get_DriverShiftInfoByDriverId("13").OrderStatus); // "Show driver" shows the order and its track
                var track = Answer(new _JSON_PCGetDriverTrack { OrderId = "1" }).OfType<_ST_PCDriverTrack>().Single();
                Assert.Equal(55.027, track.PointsOfTrack.Single().Latitude); // where the driver was when set
                // + on the driver-set order may set another driver: the demo's order actions allow it, and pc-reset-driver
                // (UC_OrdersList.action_SetDriver, FOrderUnsetDriver's reason) gives the order 101's shift and leaves 102's
                Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.OrderAction), true));
                Assert.True(_List_OrderAction.check_Action(EnumOrderStatus.SetDriver, EnumDBAction.ORDER_SET_DRIVER));
                Assert.Equal(0, Commander.Instance.action(new _JSON_PCResetDriver { OrderId = "1", DriverShiftId = "1", UnsetDriverTypeId = "1" }, true));
                WaitFor(() => ListDriverShift.get_DriverShiftInfoByDriverId("12").LastOrderId == "1" && ListDriverShift.get_DriverShiftInfoByDriverId("13").OrderStatus == EnumOrderStatus.Accepted);
                Assert.Equal(new object[] { "1", EnumOrderStatus.SetDriver, EnumOrderStatus.Accepted }, new object[] { ListDriverShift.get_DriverShiftInfoByDriverId("12").LastOrderId,
                    ListDriverShift.get_DriverShiftInfoByDriverId("12").OrderStatus, ListDriverShift.get_DriverShiftInfoByDriverId("13").OrderStatus });
                Assert.Equal("101", _List_Orders.Find("1").CallsignName);
            }
            finally { ListDriverShift.Get().RemoveAll(); _List_OrderAction.RemoveAll(); }
        }

        [Fact]
        public void ASavedCarIsListedByItsNewPlate()
        {
            try
            {
                ListCar.Update(new Car { OrganizationId = "1", Regnum = "C303CC" }, false);
                WaitFor(() => ListCar.Get().Any(c => c.Regnum == "C303CC"));
                Assert.Equal("C303CC", ListCar.Get().Single(c => c.Regnum == "C303CC").RegnumFrendly);
            }
            finally { ListCar.Get().RemoveAll(); }
        }

        [Fact]
        public void ABadStorySetOnAPhoneIsListedForIt()
        {
            Assert.Equal(0, Commander.Instance.action(new _JSON_PCSetBadStory { PhoneNumber = "79001234567", OrderCancelTypeId = "6", CancelDescription = "rude" }, true));
            var get = new PCGetPhoneBadStory { PhoneNumber = "79001234567" };
            var context = new ContextPhoneBadStory(new System.Collections.Generic.List<PhoneBadStory>(), get);
            Assert.All(Answer(get).OfType<IPhoneBadStory>(), b => Assert.True(b.ExecuteGet(context))); // as FormBadStory reads the answer
            Assert.Equal("Client misbehaved: rude", context.listPhoneBadStory.Single().Reason);
        }

        [Fact]
        public void AClosedOrderKeepsWhatTheCloseSentForItsCorrection()
        {
            var close = new PCCloseOrder { OrderId = "1", Distance = 5000, PaySum = 420, StartDate = DateTime.Today.AddHours(9), FinishDate = DateTime.Today.AddHours(10) };
            Assert.Equal(0, Commander.Instance.action(close, true));
            Order order = Answer(new PCGetOrderInfo { OrderId = "1" }).OfType<Order>().Single(); // as FormCorrectCashlessOrder reads it
            Assert.Equal(new[] { 5000m, 420m }, new[] { order.DistanceClose, order.PaySumClose });
            Assert.Equal(close.StartDate, order.StartDate);
            Assert.Equal(close.FinishDate, order.FinishDate);
            // corrected to 9.5 km (FormCorrectCashlessOrder), it is priced again as the form prices it, at 10 km by Demo Taxi's tariff: 100 for 2 km, 20 a further km
            long scn = order.SCN;
            Assert.Equal(0, Commander.Instance.action(new PCCorrectCashlessOrder { OrderId = "1", Distance = 9500, StartDate = close.StartDate, FinishDate = close.FinishDate }, true));
            order = Answer(new PCGetOrderInfo { OrderId = "1" }).OfType<Order>().Single();
            Assert.Equal(new[] { 9500m, 260m }, new[] { order.DistanceClose, order.PaySumClose });
            Assert.NotEqual(scn, order.SCN); // a change number the list's row has not: the Ext Filter list shows it anew in the top panel (UC_OrdersList.Refresh_rows)
        }

        [Fact]
        public void AMessageSentOnAnOrderIsInItsMessages()
        {
            Access.Refresh();
            ListMessage.SetMessage("", "11", "12", "", "Client waits at the gate", "2");
            Assert.Contains(ListMessage.GetMessageHistory("2", "", ""), m => m.Text == "Client waits at the gate" && m.DriverToId == "12");
        }

        [Fact]
        public void AContractorKeepsEachAddressAndItsPaysMakeItsBalance()
        {
            Func<_ST_ContractorAddress> create = () => Answer(new _JSON_PCCreateContractorAddress { ContractorAddress = new _ST_ContractorAddress { ContractorId = "1", PhoneId = "3" } })
                .OfType<_ST_ContractorAddress>().Single();
            string first = create().Id, second = create().Id;
            Assert.NotEqual("1", first); // its own id, not its contractor's
            Assert.NotEqual(first, second);

            Assert.Equal(0, Commander.Instance.action(new ContractorPay { ContractorId = "1", PayTypeId = "76", PaySum = 500 }, true));
            Assert.Equal(500m, new Contractor { AccountId = "2" }.GetBalance()); // the contractor card's balance
            Assert.Equal(0, Commander.Instance.action(new _JSON_PCCorrectContractorBalance { ContractorId = "1", RealSaldo = 300 }, true));
            Assert.Equal(300m, new Contractor { AccountId = "2" }.GetBalance());
        }

        [Fact]
        public void TheStaffKeepTheirRolesWhenTheStaffDirectoryRefreshesThem()
        {
            try
            {
                Access.Refresh();
                Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.Staff), true));
                ListStaff.Get().RefreshAllUsersRoles();
                Assert.Contains("1", ListStaff.Get().Find("11").Roles); // the reports' Call Stat and Autoassign tabs follow it
            }
            finally { ListStaff.Get().RemoveAll(); }
        }

        [Fact]
        public void TheSettingsKeepTheLoginsTheDoubleTariffAndARentsEnd()
        {
            Assert.Contains(Answer(new _JSON_PCGetAccessLog { BeginDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1) }).OfType<CYVADEX.Forms._JSON_AccessLog>(),
                l => l.UserId == "11" && l.ActionAcronym == "LOGIN"); // this test's login
            Assert.Equal(0, Commander.Instance.action(new PCChangeDoubleTariff { OrganizationId = "1", SetDouble = 1 }, true));
            Assert.True(Answer(new PCGetReference(JsonReferenceType.Organization)).OfType<Organization>().Single(o => o.Id == "1").IsDoubleTariff);
            Access.Refresh();
            _List_Rent._SetEndDate(new _ST_StaffRent { Id = "1" }, DateTime.Today);
            Assert.Equal(DateTime.Today, Answer(new _JSON_PCGetStaffRent { StaffId = "13" }).OfType<_ST_StaffRent>().Single().EndDate);
        }

        [Fact]
        public void AnSmsGroupSwitchedOffStaysOffUntilSwitchedOn()
        {
            var disabled = SmsDisabledHelper.GetStorage();
            try
            {
                SmsDisabledHelper.Save("1", null, new[] { "7" }); // as 011's SMS settings save
                WaitFor(() => disabled.ContainsKey("1:7"));
                Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.SmsDisabled), true)); // reopened
                Assert.True(disabled.ContainsKey("1:7"));
                SmsDisabledHelper.Save("1", new[] { "7" }, null);
                WaitFor(() => !disabled.ContainsKey("1:7"));
                Assert.False(disabled.ContainsKey("1:7"));
            }
            finally { disabled.Clear(); }
        }

        [Fact]
        public void ATripIsRecalculatedByTheTariffTheStandInPricesTripsWith()
        {
            // FormOrderClose and FormCorrectCashlessOrder: 12.1 km count as 13, Demo Taxi's tariff: 100 for 2 km, 20 a further km, 5 a minute's downtime
            Assert.Equal(335m, ListContractorTariff.get_TariffPaySum("", 30, 12.1m, 2, 1));
            // FormOrderClose names each part that is no trip sum by its additional service: Comfort's third address costs 40
            Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.AdditionalService), true));
            var details = Answer(new PCCalculateTripCost { IdOrganization = "3", CityId = "1", IdClientTariff = "3", Distance = 7,
                AllAddresses = { new PhoneAddress(), new PhoneAddress(), new PhoneAddress() } }).OfType<TripCostCalculationResult>().Single().TripDetails;
            Assert.Equal(40m, details.AdditionalTripDetails.Single(d => ListAdditionalService.Get().Find(d.Code) != null).Sum);
            // a trip of two addresses has none (FormOrderClose listed 'Additional address x0 0')
            Assert.Empty(Answer(new PCCalculateTripCost { IdOrganization = "3", CityId = "1", IdClientTariff = "3", Distance = 7,
                AllAddresses = { new PhoneAddress(), new PhoneAddress() } }).OfType<TripCostCalculationResult>().Single().TripDetails.AdditionalTripDetails);
        }

        [Fact]
        public void TheStatementsSaldoIsTheAccountsBalanceAtTheDateAskedAndFollowsABonusAndItsReversal()
        {
            // FormAccountPay: the demo client's pays were made today
            Assert.Equal(new decimal?[] { 0, 150 }, new[] { DateTime.Today, DateTime.Today.AddDays(1) }.Select(d => _List_PayClass.get_AccountBalance(2, "1", "", "1", d)));
            // the client card's Bonus (pay type 54) of 30 on the account moves the balance it shows (the account's saldo)
            Func<decimal> saldo = () => Answer(new PCGetClientAccounts { PhoneId = "1", ClientOfficeId = "1" }).OfType<ClientAccount>().Single().Saldo;
            Assert.Equal(0, Commander.Instance.action(new _JSON_PCClientStimulv2 { ClientAccountId = "1", PayTypeId = 54, Sum = 30 }, true));
            Assert.Equal(180m, saldo());
            // its Storno reverses it: the balance is back, and the statement lists the pay and its reversal only with reversals asked
            Func<bool, System.Collections.Generic.List<Pay>> statement = with => Answer(new PCGetPayV2 { AccountId = "1", WithStorno = with }).OfType<Pay>().ToList();
            Assert.Equal(0, Commander.Instance.action(new _JSON_PCPayStorno { PayId = statement(false).Single(p => p.PayTypeId == "54").Id }, true));
            Assert.Equal(150m, saldo());
            Assert.Equal(150m, _List_PayClass.get_AccountBalance(2, "1", "", "1", DateTime.Today.AddDays(1)));
            Assert.DoesNotContain(statement(false), p => p.PayTypeId == "54");
            Assert.Equal(new[] { "CR:1", "DB:2" }, statement(true).Where(p => p.PayTypeId == "54").Select(p => p.DB_CR + ":" + p.StornoTypeId).OrderBy(d => d)); // the card's colours: reversed, reversing
        }

        [Fact]
        public void ARatingKeepsItsScoreAndThePartnerProgramCountsTheInvitedDriversOrders()
        {
            // FormRateItemValue saves Clean car 5 for car B102BB and reads it back as its last checkup
            Assert.Equal(0, Commander.Instance.action(new _JSON_PCSetRate { CarId = "2", RateItemIdArray = new[] { "2" }, ItemValueArray = new[] { "5" }, ValueCommentsArray = new[] { "" } }, true));
            var rate = Answer(new _JSON_PCGetRate { CarId = "2", CheckupNumber = 2 }).OfType<_ST_Rate>().Single();
            Assert.Equal(5, rate.ItemValue);
            Assert.True(rate.IsActive && rate.CheckupDate.HasValue);
            // and a driver's item: FormRateItemValue scores items of type 2 only; Politeness 5 for 201 (in public car B102BB) is read back
            Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.RateItem), true));
            Assert.Equal("2", _List_RateItem.FindAll().OfType<_ST_RateItem>().Single(i => i.RateObjectId == "1").ItemTypeId);
            Assert.Equal(0, Commander.Instance.action(new _JSON_PCSetRate { DriverId = "16", CarId = "2", RateItemIdArray = new[] { "1" }, ItemValueArray = new[] { "5" }, ValueCommentsArray = new[] { "" } }, true));
            Assert.Equal(5, Answer(new _JSON_PCGetRate { DriverId = "16", CarId = "2", CheckupNumber = 2 }).OfType<_ST_Rate>().Single(r => r.RateItemId == "1").ItemValue);
            // Ivanov invited Petrov, who closes demo order 1
            foreach (var cmd in new BaseCommand[] { new _JSON_PCSetDriver { OrderId = "1", DriverId = "13" }, new PCCloseOrder { OrderId = "1", PaySum = 350 } })
                Assert.Equal(0, Commander.Instance.action(cmd, true));
            var row = Answer(new _JSON_PCGetReportPartnerProgram { BeginDate = new DateTime(2026, 12, 1), EndDate = DateTime.Today.AddDays(1) }).OfType<PartnerProgram>().Single();
            Assert.Equal(new object[] { 1, 1, 0, 350m, "79001110101", "IVAN101" }, new object[] { row.OrderCount, row.DoneOrderCount, row.CancelOrderCount, row.IncomeSum, row.RefererPhone, row.RefCode });
            // Comfort Taxi's call office has no invitations (Ivanov's is Demo Taxi's)
            Assert.Empty(Answer(new _JSON_PCGetReportPartnerProgram { BeginDate = new DateTime(2026, 12, 1), EndDate = DateTime.Today.AddDays(1), OfficeCallId = "3" }).OfType<PartnerProgram>());
        }

        [Fact]
        public void TheDebugQueueListsTheDriversOnShiftByTheirDistanceToThePickup()
        {
            // FormDebug, demo order 2 at Park 3: 101 is 0.46 km away in the Centre, 102 and 301 farther
            var queue = Answer(new _JSON_PCDebugGetOrderQueue { OrderId = "2" }).OfType<_ST_DebugOrderQueueItem>().ToList();
            Assert.Equal(new[] { "101", "102", "301" }, queue.Select(q => q.Callsign));
            Assert.Equal(new int?[] { 1, 2, 3 }, queue.Select(q => q.QueueNumber));
            Assert.Equal(new object[] { 0.46m, 1, "1" }, new object[] { queue[0].Distance, queue[0].GPSZone, queue[0].AreaId });
            Assert.Equal(3, Answer(new _JSON_PCDebugGetOrderQueue { OrderId = "3" }).OfType<_ST_DebugOrderQueueItem>().Count()); // order 3, on sale at the same pickup
        }

        [Fact]
        public void AnOrdersDriverQueueIsItsOrganizationsDriversNearestFirstAndFollowsTheirShifts()
        {
            // the top panel's drivers: demo order 1 at Main 10 has 102, then 101 (not Comfort's 301); order 3, on sale, has its queue too
            var queues = ListDriverQueueForOrders.Get();
            try
            {
                Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.DriverQueueForOrder), true));
                Assert.Equal(new[] { "13", "12" }, queues.FindDriverQueue("1", "1").DriverQueueForOrder.Select(q => q.DriverId));
                Assert.Empty(queues.FindDriverQueue("3", "2").DriverQueueForOrder);
                // 'Only free drivers' (UCTopInfo) keeps 102 once his Break is taken back, and 101, whose shift has no status ("0"), once his order 2 is closed
                foreach (var reference in new[] { JsonReferenceType.Staff, JsonReferenceType.DriverShift })
                    Assert.Equal(0, Commander.Instance.action(new PCGetReference(reference), true));
                ListDriverShift.unset_DriverShiftStatus("2");
                WaitFor(() => ListDriverShift.Get().Find("2").DriverStatusId != "2");
                Assert.Equal(new[] { "13" }, queues.FindDriverQueue("1", "1").DriverQueueForOrder.Where(q => q.IsFree).Select(q => q.DriverId));
                Assert.Equal(0, Commander.Instance.action(new PCCloseOrder { OrderId = "2" }, true));
                WaitFor(() => queues.FindDriverQueue("1", "1").DriverQueueForOrder.Count(q => q.IsFree) == 2);
                Assert.Equal(new[] { "13", "12" }, queues.FindDriverQueue("1", "1").DriverQueueForOrder.Where(q => q.IsFree).Select(q => q.DriverId));
                Assert.Equal(0, Commander.Instance.action(new PCEndDriverShift { DriverShiftId = "2" }, true)); // 102 ends his shift
                WaitFor(() => queues.FindDriverQueue("1", "1").DriverQueueForOrder.Count == 1);
                Assert.Equal(new[] { "12" }, queues.FindDriverQueue("1", "1").DriverQueueForOrder.Select(q => q.DriverId));
            }
            finally { queues.RemoveAll(); ListStaff.Get().RemoveAll(); ListDriverShift.Get().RemoveAll(); }
        }

        [Fact]
        public void ANewContractorIsSavedOnceAndAnOrganizationPhoneShowsItsNewNumber()
        {
            try
            {
                // A new contractor is created, then renamed, and is listed when the contractors are read again
                var contractor = new Contractor { Name = "Acme", OrganizationId = "1" };
                ListContractor.Update(contractor);
                Assert.NotEqual("", contractor.Id);
                contractor.Name = "Acme Ltd";
                ListContractor.Update(contractor);
                Assert.Contains(Answer(new PCGetReference(JsonReferenceType.Contractor)).OfType<Contractor>(), c => c.Id == contractor.Id && c.Name == "Acme Ltd");
                // locked as the directory's Lock does (on the row's copy: its date and text), then unlocked
                var locked = (Contractor)ListContractor.Get().Find(contractor.Id).CopyOf();
                locked.LockDate = DateTime.Today.AddDays(1);
                locked.LockInfo = "debt";
                ListContractor.Update(locked);
                WaitFor(() => ListContractor.Get().Find(contractor.Id).LockInfo == "debt");
                Assert.Equal("debt", ListContractor.Get().Find(contractor.Id).LockInfo);
                Assert.Equal(0, Commander.Instance.action(new PCUnlockContractor { ContractorId = contractor.Id }, true));
                WaitFor(() => ListContractor.Get().Find(contractor.Id).LockInfo == "");
                Assert.Equal("", ListContractor.Get().Find(contractor.Id).LockInfo);
                // a phone saved with a new number shows it (the form sends the old friendly text)
                var phone = new _ST_OrganizationPhone { OrganizationId = "1", Number = "84951234567" };
                ListOrganizationPhone.Update(phone);
                var edited = new _ST_OrganizationPhone { Id = phone.Id, OrganizationId = "1", Number = "84957654321", NumberFrendly = phone.NumberFrendly };
                ListOrganizationPhone.Update(edited);
                Assert.Equal("8-495-765-43-21", edited.NumberFrendly);
            }
            finally { ListContractor.Get().RemoveAll(); ListOrganizationPhone.RemoveAll(); }
        }

        [Fact]
        public void ADriverWhoCantProvideAnOrdersServiceIsRefusedUntilItIsDropped()
        {
            // A Comfort Taxi (tariff 2.0) order with a child seat; Comfort's driver 301 has none
            foreach (var reference in new[] { JsonReferenceType.Organization, JsonReferenceType.AdditionalService })
                Assert.Equal(0, Commander.Instance.action(new PCGetReference(reference), true));
            var order = Answer(new PCTakeOrder { CityId = "1", ServiceId = "1", OfficeCallId = "3", ClientTariffId = "3",
                AdditionalServicesWithNumbers = new[] { new AdditionalServiceWithNumber { AddServiceAcronym = "child-seat", Nmbr = 1 } } }).OfType<Order>().Single();
            Assert.Equal(-20626, Commander.Instance.action(new _JSON_PCSetDriver { OrderId = order.Id, DriverId = "17" }, true, out JsonCommandResult refused));
            Assert.EndsWith(": Child seat\n", refused.ErrOraText); // the services UC_OrdersList shows in 011's confirmation
            // its Assign by force drops them (as action_DeleteAllAdditionalServiceThatDriverCantProvide) and sets the driver again
            var dropped = new Order();
            dropped.CopyOf(order);
            dropped.AdditionalServicesWithNumbers = new AdditionalServiceWithNumber[0];
            _List_Orders.action_ChangeOrder(order, dropped);
            Assert.Equal(0, Commander.Instance.action(new _JSON_PCSetDriver { OrderId = order.Id, DriverId = "17" }, true));
        }

        [Fact]
        public void AnOrganizationKeepsItsNewTariffItsDoubleTariffAndItsTradeZone()
        {
            DateTime tomorrow = DateTime.Today.AddDays(1);
            Func<DateTime, string> tariff = d => Answer(new PCGetOrganizationTariff { Date = d, IdCity = "1" }).OfType<_ST_OrganizationTariff>().Single(t => t.OrganizationId == "1").TariffId; // as FormOrganizationTariff lists it
            Assert.Equal(0, Commander.Instance.action(new PCChangeOrganizationTariff { OrganizationId = "1", TariffId = "2", StartDate = tomorrow }, true));
            Assert.Equal(new[] { "1", "2" }, new[] { tariff(DateTime.Today), tariff(tomorrow) });
            Assert.Equal(0, Commander.Instance.action(new PCChangeDoubleTariff { OrganizationId = "1", SetDouble = 1 }, true));
            Assert.Equal(new[] { "3", "4" }, new[] { tariff(DateTime.Today), tariff(tomorrow) }); // Base double, Extended double
            try
            {
                ListTradeZone.SetTradeZone("1", "1", new System.Collections.Generic.List<string> { "1" }); // as FormTradeZone saves Demo City alone
                ListTradeZone.GetTradeZone("1", "1");
                Assert.Equal("1", ((TradeZone)ListTradeZone.FindAll("1").Single()).SettlementId);
                // on-sale order 3 picks up in Demo City, so the on-sale list (UC_OrdersList) keeps it
                Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.OrderSale), true));
                var sale = _List_Orders.FindSale("3");
                Assert.True(ListTradeZone.IsInTradeZone("1", sale.AddressFrom.SettlementId, sale.AddressFrom.MainSettlementId, sale.CityId));
            }
            finally { ListTradeZone.FindAll("1").ForEach(ListTradeZone.Remove); _List_Orders.RemoveAllSale(); }
        }

        [Fact]
        public void ATradeZoneLeftOutAtAnotherDesktopLeavesTheTradeZones()
        {
            try
            {
                ListTradeZone.SetTradeZone("1", "1", new System.Collections.Generic.List<string> { "1" });
                ListTradeZone.GetTradeZone("1", "1");
                Assert.Single(ListTradeZone.FindAll("1"));

                // another dispatcher's FormTradeZone leaves Demo City out: the server deletes the zone (obj-del)
                var other = new Net(new TcpSocket(new TcpClient("127.0.0.1", port)));
                other.sendAndWaitAnswer(PacketDataType.Text, new PCSetTradeZone { OrganizationId = "1", IncludeSettlementIds = new string[0], ExcludeSettlementIds = new[] { "1" }, cid = 1 }.Serialize(), 10000);
                other.socketClose();
                WaitFor(() => ListTradeZone.FindAll("1").Count == 0);
                Assert.Empty(ListTradeZone.FindAll("1")); // else the on-sale list still keeps orders of the zone left out
            }
            finally { ListTradeZone.FindAll("1").ForEach(ListTradeZone.Remove); }
        }
    }
}
