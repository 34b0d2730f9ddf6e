using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using Xunit;

namespace Tests.Core
{
    public class CoreDataTests
    {
        [Fact]
        public void AListFillsFromAPushedObjectAndFollowsObjDel()
        {
            ListCollection.Instance.Get().GetList("car-model").Add("{\"car-model\":{\"car-model-id\":\"7\",\"name\":\"Lada\"}}");
            Assert.Equal("Lada", ListCarModel.Get().Find("7").Name);

            var del = new _JSON_PCObjectDel("{\"obj-del\":{\"obj-name\":\"car-model\",\"ids\":[\"7\"]}}");
            ListCollection.Instance.Get().GetList(del.Name).Remove(del.Ids[0]);
            Assert.Null(ListCarModel.Get().Find("7"));
        }

        [Fact]
        public void AnOrderRoundTripsThroughItsJson()
        {
            var order = new Order("{\"order\":{\"order-id\":\"12\",\"street-name-from\":\"Lenina\",\"house-from\":\"5\",\"phone-number\":\"+79001234567\",\"change-order-flag\":3}}");
            var copy = new Order(order.Serialize());

            Assert.Equal("12", copy.Id);
            Assert.Equal("Lenina", copy.AddressFrom.Street);
            Assert.Equal("5", copy.AddressFrom.House);
            Assert.Equal("+79001234567", copy.Phone.Number);
            Assert.True(copy.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_ACTIVE_FOR_CLIENT));
        }

        // Quick-address tariffs: a quick address the search finds, of no organization,
        // is offered under its name and saved by its id.
        [Fact]
        public void AFoundQuickAddressIsOfferedByItsName()
        {
            var found = new QuickAddress("{\"quick-address\":{\"quick-address-id\":\"5\",\"name\":\"Central Station\",\"address-type\":2}}");
            var offered = new _ST_AddressFilter((OrderAddress)found) { FilterType = _ET_AddressFilterType.Quick };

            Assert.Null(found.OrganizationId);
            Assert.Equal("Central Station", offered.get_AddressFrendly(null));
            Assert.Equal("5", offered.Id);
        }

        // Contractor addresses: a street the address form's search finds (tagged as found
        // in the organization's area) is offered under its name.
        [Fact]
        public void AStreetFoundForAContractorAddressIsOfferedByItsName()
        {
            var found = new FindStreet("{\"find-street\":{\"street-id\":\"1\",\"settlement-id\":\"1\",\"street-socr\":\"st.\",\"street-name\":\"Main\"}}");
            var offered = new _ST_AddressFilter(found) { FilterType = _ET_AddressFilterType.AnyPlaceOrganization };
            Assert.Equal("st. Main", offered.get_AddressFrendly("1"));
        }

        [Fact]
        public void EveryDataObjectAndCommandHasOneMemberPerJsonName()
        {
            var resolver = new cyvadex.core.Utils.JsonRpcContractResolver();
            foreach (var t in typeof(BaseObject).Assembly.GetTypes())
                if (typeof(BaseObject).IsAssignableFrom(t) && !t.IsAbstract)
                    resolver.ResolveContract(t);
        }

        [Fact]
        public void AnOrderSoldByAnOrganizationTheUserWorksForIsNoTradeOrder()
        {
            ListOrganization.AddAllowableOrganization(new AllowableOrganization { Id = "20" });
            Assert.False(new Order { OrganizationId = "10", OrganizationSellerId = "20" }.IsTradeOrder);
            Assert.True(new Order { OrganizationId = "10", OrganizationSellerId = "30" }.IsTradeOrder);
        }

        [Fact]
        public void AnOldClientTariffWithoutACityStandsForEveryCity()
        {
            ListTariffClient.Add(new TariffClient_old { Id = "1", OrganizationId = "10", ServiceType = EnumServiceType.Taxi });
            ListTariffClient.Add(new TariffClient_old { Id = "2", OrganizationId = "10", ServiceType = EnumServiceType.Taxi, CityId = "5" });
            Assert.Equal("2", ListTariffClient.Find("10", EnumServiceType.Taxi, "5").Id);
            Assert.Equal("1", ListTariffClient.Find("10", EnumServiceType.Taxi, "6").Id);
        }

        // An old-engine order of no call office is priced by distance with the client tariff its
        // other fares take: the one of no city.
        [Fact]
        public void AnOldEngineDistanceFareTakesTheTariffTheOrdersOtherFaresTake()
        {
            var old = cyvadex.core.Utils.Global.Commander;
            cyvadex.core.Utils.Global.Commander = new Tests.Screens.PropertyScreenTests.EmptyServer();
            var everyCity = new TariffClient_old { Id = "31", ServiceType = EnumServiceType.Taxi, MinimumKM = 2, MinimumSum = 100, CostKM = 10 };
            var ofCity = new TariffClient_old { Id = "32", ServiceType = EnumServiceType.Taxi, CityId = "5", MinimumKM = 1, MinimumSum = 500, CostKM = 50 };
            try
            {
                ListOrganization.Get().Add(new Organization { Id = "31" });
                ListTariffClient.Add(everyCity);
                ListTariffClient.Add(ofCity);
                var order = new Order { OrganizationId = "31", CityId = "5", ServiceType = EnumServiceType.Taxi };
                Assert.Equal(2m, ListContractorTariff.get_PrepaidDistance(order));
                string description;
                Assert.Equal(120m, ListContractorTariff.get_CostByDistance(order, 4000, out description));
            }
            finally
            {
                ListTariffClient.Remove(everyCity);
                ListTariffClient.Remove(ofCity);
                ListOrganization.Get().Remove("31");
                cyvadex.core.Utils.Global.Commander = old;
            }
        }

        // A server error read through Exception, as the screens' catch blocks read it, keeps the server's text and stack.
        [Fact]
        public void AServerErrorKeepsItsTextAndStackAsAnException()
        {
            System.Exception error = new InternalException(1, new JsonCommandResult { Error = "Order is closed", ErrStack = "at order.close" });
            Assert.Equal("Order is closed", error.Message);
            Assert.Equal("at order.close", error.StackTrace);
            Assert.Equal("No account", ((System.Exception)new InternalException("No account")).Message);
        }

        // An organization account's open date and saldo, as the server sends them and as a copy holds
        // them, read back the same in a day-first culture and in a dot-decimal one.
        [Fact]
        public void AnOrgAccountsDateAndSaldoReadBackInAnyCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                foreach (var name in new[] { "ru-RU", "en-US" })
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(name);
                    var account = new OrgAccount("{\"organization-account\":{\"organization-account-id\":\"1\",\"organization-account-saldo\":\"1000.5\",\"organization-account-open-dt\":\"2024-01-13 00:00:00\"}}");
                    var copy = (OrgAccount)account.CopyOf();
                    Assert.Equal(new System.DateTime(2024, 1, 13), copy.OpenDate);
                    Assert.Equal(1000.5f, copy.Saldo);
                }
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        // The account box lists accounts in their sort order; an account whose currency the list does not
        // hold is shown by its currency code, and sorted by it.
        [Fact]
        public void AccountsOfOneTypeSortByTheCurrencyTheyShow()
        {
            var accounts = new System.Collections.Generic.List<OrgAccount> { new OrgAccount { Type = "CASH", CurrencyCode = "ZZZ" }, new OrgAccount { Type = "CASH", CurrencyCode = "YYY" } };
            accounts.Sort();
            Assert.Equal("YYY", accounts[0].CurrencyCode);
        }

        [Fact]
        public void AnEditedCopyIsChangedOnlyWhereItsFieldsDiffer()
        {
            var car = new Car { Id = "50", Regnum = "A123BC" };
            car.listDriver.Add("7");
            ListCar.Get().Add(car);
            var copy = (Car)car.CopyOf();
            Assert.False(ListCar.IsModifyProperty(copy));
            copy.Regnum = "B456CD";
            Assert.True(ListCar.IsModifyProperty(copy, EnumCarProperties.Regnum));
            Assert.False(ListCar.IsModifyProperty(copy, EnumCarProperties.Vin));
        }

        [Fact]
        public void AChangeFlagSetKeepsAndDropsBits()
        {
            var flag = ChangeOrderFlag.Empty;
            flag.Append(ChangeOrderFlag.ADDRESS_FLAG_HOUSE | ChangeOrderFlag.ADDRESS_FLAG_FLAT);
            flag.Remove(ChangeOrderFlag.ADDRESS_FLAG_HOUSE);

            Assert.False(flag.IsSetFlag(ChangeOrderFlag.ADDRESS_FLAG_HOUSE));
            Assert.True(flag.IsSetFlag(ChangeOrderFlag.ADDRESS_FLAG_FLAT));
            Assert.True(ChangeOrderFlag.Empty.IsEmpty);
        }

        [Fact]
        public void ACityKeepsItsTimeZonesSignAndItsOfficeFlags()
        {
            Assert.Equal(-5, City.TimeZone_("-05:00"));
            Assert.Equal(3, City.TimeZone_("+03:00"));
            var city = new City("{\"allowable-city\":{\"city-id\":\"9\",\"name\":\"Far Town\",\"is-office\":0,\"is-office-call\":0}}");
            Assert.False(city.IsOffice);
            Assert.False(city.IsOfficeCall);
        }

        // An edit works on a copy that is then saved or compared with the stored object: what the copy
        // drops is lost or sent as a change.
        [Fact]
        public void ACopyKeepsEveryValueItIsSavedWith()
        {
            var order = new Order("{\"order\":{\"order-id\":\"12\",\"phone-reply-alt-id\":\"4\",\"phone-number-reply-alt\":\"+79007654321\"}}");
            Assert.Equal("+79007654321", order.Clone().PhoneReplyAlternativeNumber);
            Assert.Equal(90, ((Distribution)new Distribution { Id = "3", Delay = 90 }.CopyOf()).Delay);
            Assert.Equal("Demo Taxi", new AllowableOrganization { Id = "1", SMSSignature = "Demo Taxi" }.Clone().SMSSignature);
            var country = (Country)new Country("{\"country\":{\"country-id\":\"1\",\"currency\":\"RUB\",\"dist-unit-name\":\"kilometre\"}}").CopyOf();
            Assert.Equal("kilometre", country.DistUnitName);
            Assert.Contains("\"currency\":\"RUB\"", country.Serialize());
            Assert.Equal("1", ((DriverTariff)new DriverTariff { OrganizationId = "1", CityId = "1" }.CopyOf()).CityId);
            Assert.True(new _ST_AddressFilter(new OrderAddress { IsOffice = true, IsTransfer = true }).IsOffice);
            var queueItem = new _ST_OrderQueueItem();
            queueItem.CopyOf(new _ST_OrderQueueItem { DriverOrdinal = 3 });
            Assert.Equal(3, queueItem.DriverOrdinal);
        }

        /// <summary>Grants the contractor rights, lists the contractor tariffs of the contractor asked (all without one)
        /// and finds one customer of tariff "1" (the default tariff) for a phone.</summary>
        class TariffServer : ICommander
        {
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback, out JsonCommandResult cmdRes)
            {
                cmdRes = null;
                var answer = new System.Collections.Generic.List<object>();
                if (_cmdVal is PCGetUserAction)
                    answer.Add(new UserAction { Id = ((int)EnumDBAction.CONTRACTOR_GET).ToString() });
                var get = _cmdVal as PCGetContractorTariff;
                if (get != null && (get.ContractorId == null || get.ContractorId == "70"))
                    answer.Add(new ContractorTariff { Id = "77", ContractorId = "70", Name = "Corporate" });
                if (_cmdVal is PCGetPhoneCustomer)
                    answer.Add(new PhoneCustomer { TariffId = "1", CustomerLastName = "Petrov" });
                _fnCallback?.Invoke(answer);
                return 0;
            }
            public int action(BaseCommand _cmdVal, bool _bForeground) { return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground, out JsonCommandResult cmdRes) { cmdRes = null; return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback) { JsonCommandResult r; return action(_cmdVal, _bForeground, _fnCallback, out r); }
            public JavaServerInfo ServerInfo => null;
            public string LocalSchema { get; set; }
            public System.Threading.Tasks.Task<CommanderResult> AsyncAction(BaseCommand _cmdVal, delegate_JSON_ActionResult _fnCallback = null) { throw new System.NotSupportedException(); }
        }

        // A contractor tariff not yet loaded is read from the server by its contractor; the customer a phone's
        // tariff is found for stays with that phone's list, off the stored tariff.
        [Fact]
        public void ATariffIsLoadedByItsContractorAndKeepsNoCustomerOfAPhone()
        {
            var old = cyvadex.core.Utils.Global.Commander;
            cyvadex.core.Utils.Global.Commander = new TariffServer();
            try
            {
                Access.Refresh();
                ListContractor.Get().Add(new Contractor { Id = "70", TariffId = "77", OrganizationId = "70" });
                Assert.Equal("Corporate", ListContractorTariff.get_TariffById("77").Name);

                var found = Assert.Single(ListContractorTariff.get_list_TariffByPhoneId("5", "71", new Order()));
                Assert.Equal("Petrov", found.CustomerLastName);
                Assert.Equal("", ListContractorTariff.get_TariffById("1").CustomerLastName);
            }
            finally
            {
                ListContractor.Get().Remove("70");
                new ListContractorTariff()._Remove(new ContractorTariff { Id = "77" });
                cyvadex.core.Utils.Global.Commander = old;
                Access.Refresh();
            }
        }

        [Fact]
        public void SettlementsAndTradeZonesReloadedOrMovedLeaveNoStaleGroup()
        {
            try
            {
                ListSettlement.Add(new Settlement { Id = "901", MainSettlementId = "900" });
                ListSettlement.Add(new Settlement { Id = "901", MainSettlementId = "902" }); // pushed again, under another main settlement
                Assert.Empty(ListSettlement.FindAll("900"));
                ListSettlement.Add(new Settlement { Id = "903" });
                ListSettlement.Remove(ListSettlement.Find("903"));
                Assert.Null(ListSettlement.Find("903"));
                ListSettlement.RemoveAll(); // the "settlement" reference reloads
                Assert.Empty(ListSettlement.FindAll("902"));

                ListTradeZone.Add(new TradeZone { SettlementId = "901", CityId = "1" }); // of no organization
                ListTradeZone.Remove(ListTradeZone.Find(":901"));
                Assert.Null(ListTradeZone.Find(":901"));
                ListTradeZone.Add(new TradeZone { OrganizationId = "900", SettlementId = "901", CityId = "1" });
                ListTradeZone.RemoveAll(); // the "trade-zone" reference reloads
                Assert.Empty(ListTradeZone.FindAll("900"));
            }
            finally { ListSettlement.RemoveAll(); ListTradeZone.RemoveAll(); }
        }

        [Fact]
        public void AnAddressIsReadyForAnOrderOnlyWhenItNamesAPlace()
        {
            var street = new OrderAddress { AddressType = EnumAddressType.Street, StreetId = "3" };
            Assert.False(ListQuickAddress.check_IsReadyToCreate(street, EnumPhoneAddressType.From));
            street.ParseHouse = "12 к2";
            Assert.True(ListQuickAddress.check_IsReadyToCreate(street, EnumPhoneAddressType.From));
            Assert.Equal("12 к2", street.HouseFull);

            Assert.True(ListQuickAddress.check_IsReadyToCreate(new OrderAddress(), EnumPhoneAddressType.To));
            Assert.False(ListQuickAddress.check_IsReadyToCreate(new OrderAddress(), EnumPhoneAddressType.From));
        }

        [Fact]
        public void DriverParkingsFoundByAreaAreOnlyThatAreas()
        {
            try
            {
                _List_DriverParking.Add(new _ST_DriverParking { OrderId = "901", DriverId = "7" });
                _List_DriverParking.Add(new _ST_DriverParking { OrderId = "902", DriverId = "8" });
                Assert.Equal("901:7", Assert.Single(_List_DriverParking.FindAll("901", "", "")).Id);
            }
            finally { _List_DriverParking.RemoveAll(); }
        }

        [Fact]
        public void UserShiftsAddedAndRemovedOnFourThreadsAtOnceAllGo()
        {
            var errors = new System.Collections.Concurrent.ConcurrentQueue<System.Exception>();
            var threads = new System.Threading.Thread[4];
            for (int n = 0; n < threads.Length; n++)
            {
                var shift = new _ST_UserShift { Id = "90" + n };
                threads[n] = new System.Threading.Thread(() =>
                {
                    try { for (int i = 0; i < 20000; i++) { _List_UserShift.Add(shift); _List_UserShift.Remove(shift); } }
                    catch (System.Exception e) { errors.Enqueue(e); }
                });
                threads[n].Start();
            }
            foreach (var thread in threads) thread.Join();

            Assert.Empty(errors);
            Assert.DoesNotContain(_List_UserShift.FindAll(), s => s.Id.StartsWith("90")); // the demo shift may be loaded
        }
    }
}
