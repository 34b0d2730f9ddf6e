// Stands in for the dispatch server (which commands drivers' devices and is not rebuilt): the report
// commands of UC_Analizer's modes and FormWorkDriverShift, computed from the orders, staff, cars and
// driver shifts in the store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TelteRioServer
{
    public partial class Dispatcher
    {
        /// <summary>Answers a report command from the store; false for any other command.</summary>
        private bool Report(string _cmd, JObject _b, Answer _a)
        {
            switch (_cmd)
            {
                case "report::pc-get-driver-order-count":
                    foreach (var g in Period(_b).Where(o => Driver(o) != null && Is(_b, "driver-id", (string)Driver(o)["staff-id"]))
                        .GroupBy(o => new { d = (string)Driver(o)["staff-id"], day = Day(o), s = (string)o["service"] }))
                    {
                        var d = Driver(g.First());
                        _a.Item("report::driver-order-count", new JObject
                        {
                            ["driver-id"] = g.Key.d, ["is-dismissed"] = d["is-dismissed"] ?? 0, ["callsign-name"] = d["callsign-name"], ["driver-name"] = Name(d),
                            ["office-name"] = Find("office", "office-id", (string)d["office-id"])?["name"], ["service-id"] = g.Key.s, ["dto"] = g.Key.day,
                            ["order-count"] = g.Count(o => Status(o) != 99), ["cancel-order-count"] = g.Count(o => Status(o) == 99),
                            ["buy-order-count"] = g.Count(o => !string.IsNullOrEmpty((string)o["org-buyer-id"])),
                            ["barter-order-count"] = g.Count(o => !string.IsNullOrEmpty((string)o["org-buyer-id"])),
                            ["unset-driver-count"] = Period(_b).Count(o => (string)ShiftDriver((string)o["unset-driver-shift-id"])?["staff-id"] == g.Key.d && Day(o) == g.Key.day && (string)o["service"] == g.Key.s),
                            ["pay-sum"] = g.Sum(o => (decimal?)o["pay-sum"] ?? 0), ["pay-sum-orig"] = g.Sum(o => (decimal?)o["pay-sum"] ?? 0),
                            ["driver-shift-count"] = g.Select(o => (string)o["driver-shift-id"]).Distinct().Count(),
                        });
                    }
                    return true;
                case "report::pc-get-driver-order":
                    // only-buy, only-barter: the orders bought from another organization
                    foreach (var o in Period(_b).Where(o => Driver(o) != null && Is(_b, "driver-id", (string)Driver(o)["staff-id"]) && Is(_b, "service-id", (string)o["service"])
                        && ((((int?)_b["only-buy"] ?? 0) == 0 && ((int?)_b["only-barter"] ?? 0) == 0) || !string.IsNullOrEmpty((string)o["org-buyer-id"]))))
                        _a.Item("report::driver-order", new JObject
                        {
                            ["driver-id"] = Driver(o)["staff-id"], ["order-id"] = o["order-id"], ["service-id"] = o["service"], ["phone-number"] = o["phone-number"],
                            ["order-time"] = o["order-dt"], ["order-dt"] = o["order-dt"], ["address-from"] = Address(o, "from"), ["address-to"] = Address(o, "to"),
                            ["pay-sum"] = o["pay-sum"] ?? 0, ["pay-sum-orig"] = o["pay-sum"] ?? 0, ["distance"] = o["distance"] ?? 0, ["order-time-type-id"] = o["time-type"] ?? 0,
                        });
                    return true;
                case "report::pc-get-common-order-count":
                    // one count per period bin (1 hour, 2 day, 3 week, 4 month) and value of the field group-id names
                    string field = new[] { "", "trade-status", "order-stats-id", "service-id", "pda-type", "office-id", "is-new-client", "office-call-id", "order-source-id", "city-id", "service-level-id" }
                        .ElementAtOrDefault((int?)_b["group-id"] ?? 0) ?? "";
                    var orderField = new Dictionary<string, string> { { "order-stats-id", "order-status-id" }, { "service-id", "service" }, { "service-level-id", "id-service-level" } };
                    Func<string, string, bool> inList = (list, v) => string.IsNullOrEmpty(list) || list.Split(',').Contains(v);
                    foreach (var g in Period(_b).Where(o => inList((string)_b["order-status-str"], Status(o).ToString()) && inList((string)_b["service-str"], (string)o["service"]))
                        .GroupBy(o => new { bin = Bin(Dt(o["order-dt"]), (int?)_b["period-bin-width"] ?? 2), v = field.Length == 0 ? null : (string)o[orderField.ContainsKey(field) ? orderField[field] : field] }))
                    {
                        var item = new JObject { ["dto"] = Text(g.Key.bin), ["cnt"] = g.Count() };
                        if (field.Length != 0) item[field] = g.Key.v;
                        _a.Item("report::common-order-count", item);
                    }
                    return true;
                case "report::pc-get-dispatcher-action":
                    // orders taken (ORDER_TAKE 4), cancelled (ORDER_CANCEL 26) and closed (ORDER_CLOSE 30) by each user
                    var acts = Period(_b).Select(o => new { u = (string)o["dispatcher-id"], a = 4, o })
                        .Concat(Period(_b).Where(o => Status(o) == 99).Select(o => new { u = (string)o["user-cancel-order-id"], a = 26, o }))
                        .Concat(Period(_b).Where(o => Status(o) == 100).Select(o => new { u = (string)o["close-user-id"], a = 30, o }));
                    foreach (var g in acts.Where(x => x.u != null).GroupBy(x => new { x.u, x.a, s = (string)x.o["service"] }))
                    {
                        var staff = Find("staff", "staff-id", g.Key.u);
                        _a.Item("report::dispatcher-action", new JObject
                        {
                            ["staff-id"] = g.Key.u, ["staff-name"] = staff == null ? g.Key.u : Name(staff), ["action-id"] = g.Key.a, ["service-type"] = g.Key.s,
                            ["office-name"] = Find("office", "office-id", (string)g.First().o["office-id"])?["name"], ["action-count"] = g.Count(),
                        });
                    }
                    return true;
                case "report::pc-get-sell-order-count":
                case "report::pc-get-buy-order-count":
                    // orders of the organization sold to (bought from) another one
                    bool sell = _cmd.Contains("sell");
                    foreach (var g in Traded(_b, sell).GroupBy(o => new { org = Partner(o, sell), s = (string)o["service"], day = Day(o), city = (string)o["city-id"] }))
                    {
                        var org = Find("organization", "organization-id", g.Key.org);
                        var item = new JObject
                        {
                            [sell ? "organization-buyer-id" : "organization-seller-id"] = g.Key.org, ["organization-name"] = org?["name"], ["organization-callsign"] = org?["callsign"],
                            ["service-id"] = g.Key.s, ["parent-service-id"] = g.Key.s, ["service-name"] = Find("service", "service-id", g.Key.s)?["service-name"],
                            ["dto"] = g.Key.day, ["order-count"] = g.Count(), ["city-id"] = g.Key.city,
                        };
                        if (!sell) item["cancel-order-count"] = g.Count(o => Status(o) == 99);
                        if (!sell) item["unset-driver-count"] = g.Count(o => o["unset-driver-dt"] != null);
                        _a.Item(sell ? "report::sell-order-count" : "report::buy-order-count", item);
                    }
                    return true;
                case "report::pc-get-sell-order":
                case "report::pc-get-buy-order":
                case "report::pc-get-buy-order-unset-driver":
                case "report::pc-get-buy-cancel-order":
                    // the traded orders; of the bought ones (or of a driver's, when one is named) also those a driver
                    // was unset from, or that were cancelled
                    bool sold = _cmd.Contains("sell"), unset = _cmd.EndsWith("unset-driver"), cancel = _cmd.EndsWith("cancel-order");
                    foreach (var o in ((unset || cancel) && !string.IsNullOrEmpty((string)_b["driver-id"]) ? Period(_b) : Traded(_b, sold)).Where(o => Is(_b, sold ? "organization-buyer-id" : "organization-seller-id", Partner(o, sold)) && Is(_b, "service-id", (string)o["service"])
                        && (!unset || (o["unset-driver-dt"] != null && Is(_b, "driver-id", (string)ShiftDriver((string)o["unset-driver-shift-id"])?["staff-id"])))
                        && (!cancel || (Status(o) == 99 && Is(_b, "driver-id", (string)Driver(o)?["staff-id"])))))
                    {
                        var org = Find("organization", "organization-id", Partner(o, sold));
                        var item = new JObject
                        {
                            ["organization-name"] = org?["name"], ["organization-callsign"] = org?["callsign"], ["order-id"] = o["order-id"], ["service-id"] = o["service"],
                            ["phone-id"] = o["phone-id"], ["phone-number"] = o["phone-number"], ["phone-name"] = o["phone-number"], ["order-time"] = o["order-dt"],
                            ["close-dt"] = Status(o) == 100 ? o["last-change-status-dt"] : null, ["address-from"] = Address(o, "from"), ["address-to"] = Address(o, "to"),
                            ["order-time-type-id"] = o["time-type"] ?? 0, ["order-info"] = o["info"], ["pay-sum"] = o["pay-sum"] ?? 0,
                        };
                        var unsetDriver = ShiftDriver((string)o["unset-driver-shift-id"]);
                        if (unset)
                            foreach (var f in new[] { "last-change-status-dt=last-change-status-dt", "order-status-id=order-status-id", "unset-driver-dt=unset-driver-dt", "unset-driver-type-id=unset-driver-type-id", "description=unset-driver-description" })
                                item[f.Split('=')[1]] = o[f.Split('=')[0]];
                        if (unset) { item["callsign-name"] = unsetDriver?["callsign-name"]; item["office-short-name"] = Find("office", "office-id", (string)unsetDriver?["office-id"])?["short-name"]; }
                        if (cancel) { item["cancel-dt"] = o["last-change-status-dt"]; item["order-cancel-type-id"] = o["order-cancel-type-id"]; item["cancel-description"] = o["cancel-description"]; }
                        _a.Item("report::" + _cmd.Substring(15), item);
                    }
                    return true;
                case "report::pc-get-driver-barter-count":
                case "report::pc-get-driver-barter-order":
                    // barter: the orders bought from another organization that a driver of the organization did
                    var barter = Period(new JObject { ["begin-dt"] = _b["begin-dt"], ["end-dt"] = _b["end-dt"] }).Where(o => !string.IsNullOrEmpty((string)o["org-buyer-id"]) && Driver(o) != null
                        && Is(_b, "organization-id", (string)Driver(o)["organization-id"]) && Is(_b, "driver-id", (string)Driver(o)["staff-id"]));
                    if (_cmd.EndsWith("count"))
                        foreach (var g in barter.GroupBy(o => new { d = (string)Driver(o)["staff-id"], day = Day(o) }))
                        {
                            var d = Driver(g.First());
                            _a.Item("report::driver-barter-count", new JObject
                            {
                                ["office-short-name"] = Find("office", "office-id", (string)d["office-id"])?["short-name"], ["callsign-name"] = d["callsign-name"], ["driver-id"] = g.Key.d,
                                ["driver-name"] = Name(d), ["is-dismissed"] = d["is-dismissed"] ?? 0, ["dto"] = g.Key.day, ["order-count"] = g.Count(), ["pay-sum"] = g.Sum(o => (decimal?)o["pay-sum"] ?? 0),
                                ["distance"] = g.Sum(o => (decimal?)o["distance"] ?? 0), ["minutes"] = g.Sum(o => Minutes(o)),
                            });
                        }
                    else
                        foreach (var o in barter)
                            _a.Item("report::driver-barter-order", OrderRow(o));
                    return true;
                case "report::pc-get-contractor-order":
                    foreach (var o in Period(_b).Where(o => !string.IsNullOrEmpty((string)o["id-contractor"]) && Is(_b, "contractor-id", (string)o["id-contractor"])))
                    {
                        var row = OrderRow(o);
                        var d = Driver(o);
                        var car = Find("car", "car-id", (string)Find("driver-shift", "driver-shift-id", (string)o["driver-shift-id"])?["car-id"]);
                        row["contractor-id"] = o["id-contractor"];
                        row["office-short-name"] = Find("office", "office-id", (string)d?["office-id"])?["short-name"];
                        row["callsign-name"] = d?["callsign-name"];
                        row["driver-name"] = Name(d);
                        row["distance-km"] = ((decimal?)o["distance"] ?? 0) / 1000;
                        row["round-minutes"] = row["minutes"];
                        row["is-cashless"] = o["is-cashless-order"] ?? 1;
                        row["car-model"] = Find("car-model", "car-model-id", (string)car?["car-model-id"])?["name"];
                        row["regnum"] = car?["regnum"];
                        row["order-info"] = o["info"];
                        _a.Item("report::contractor-order", row);
                    }
                    return true;
                case "report::pc-get-multicash-pay-staff":
                case "report::pc-get-multicash-pay":
                    // the drivers hand in the sums of the orders they closed: one payment an order
                    var paid = Period(_b).Where(o => Status(o) == 100 && Driver(o) != null && Is(_b, "account-id", (string)Driver(o)["staff-id"]));
                    if (_cmd.EndsWith("staff"))
                        foreach (var g in paid.GroupBy(o => new { d = (string)Driver(o)["staff-id"], day = Day(o) }))
                        {
                            var d = Driver(g.First());
                            _a.Item("report::multicash-pay-staff", new JObject
                            {
                                ["organization-id"] = d["organization-id"], ["account-id"] = g.Key.d, ["staff-id"] = g.Key.d, ["client-name"] = Name(d), ["callsign-name"] = d["callsign-name"],
                                ["dto"] = g.Key.day, ["cnt"] = g.Count(), ["driversum"] = g.Sum(o => (decimal?)o["pay-sum"] ?? 0), ["is-dismissed"] = d["is-dismissed"] ?? 0,
                                ["office-name"] = Find("office", "office-id", (string)d["office-id"])?["name"],
                            });
                        }
                    else
                        foreach (var o in paid)
                            _a.Item("report::multicash-pay", new JObject
                            {
                                ["process-dt"] = o["last-change-status-dt"], ["pay-dt"] = o["last-change-status-dt"], ["organization-id"] = Driver(o)["organization-id"], ["account-id"] = Driver(o)["staff-id"],
                                ["client-name"] = Name(Driver(o)), ["callsign-name"] = Driver(o)["callsign-name"], ["numcheck"] = o["order-id"], ["allsum"] = o["pay-sum"] ?? 0, ["driversum"] = o["pay-sum"] ?? 0,
                            });
                    return true;
                case "report::pc-get-inex-report-type":
                    foreach (var t in Items("inex-report-type"))
                        _a.Item("report::inex-report-type", (JObject)t.Value);
                    return true;
                case "report::pc-get-inex-pay-count":
                    // the income of the closed orders, by period bin, pay type, call office, service and office
                    foreach (var g in Period(_b).Where(o => Status(o) == 100).GroupBy(o => new { bin = Bin(Dt(o["last-change-status-dt"]), (int?)_b["period-bin-width"] ?? 4), t = PayType(o),
                        call = (string)o["office-call-id"] ?? (string)o["office-id"], s = (string)o["service"], office = (string)o["office-id"] }))
                        _a.Item("report::inex-pay-count", new JObject
                        {
                            ["db-cr"] = "CR", ["pay-type-id"] = g.Key.t, ["office-call-id"] = g.Key.call, ["service-id"] = g.Key.s, ["office-id"] = g.Key.office, ["is-net"] = 0,
                            ["pay-count"] = g.Count(), ["pay-sum"] = g.Sum(o => (decimal?)o["pay-sum"] ?? 0), ["pay-date"] = Text(g.Key.bin),
                        });
                    return true;
                case "pc-get-client-pay-count":
                    // what the clients paid for their closed orders, by call office and pay type, with the balance before and after
                    foreach (var g in Items("order").Select(p => (JObject)p.Value).Where(o => Status(o) == 100 && Is(_b, "organization-id", (string)o["org-id"]) && Dt(o["order-dt"]) < Dt(_b["date-end"], DateTime.MaxValue))
                        .GroupBy(o => new { office = (string)o["office-call-id"] ?? (string)o["office-id"], t = PayType(o) }))
                    {
                        decimal before = g.Where(o => Dt(o["order-dt"]) < Dt(_b["date-begin"])).Sum(o => (decimal?)o["pay-sum"] ?? 0), sum = g.Sum(o => (decimal?)o["pay-sum"] ?? 0) - before;
                        _a.Item("client-pay-count", new JObject
                        {
                            ["client-office-id"] = g.Key.office, ["pay-type-id"] = g.Key.t, ["cnt"] = g.Count(o => Dt(o["order-dt"]) >= Dt(_b["date-begin"])), ["sm-db"] = 0, ["sm-cr"] = sum, ["sm"] = sum,
                            ["account-saldo-begin"] = before, ["account-saldo-end"] = before + sum, ["available-sum"] = before + sum,
                        });
                    }
                    return true;
                case "report::pc-get-top-activity-clients":
                    // the callers with the most orders
                    foreach (var g in Period(new JObject { ["begin-dt"] = _b["begin-dt"], ["end-dt"] = _b["end-dt"], ["organization-id"] = _b["id-organization"] })
                        .Where(o => Is(_b, "id-office", (string)o["office-id"])).GroupBy(o => (string)o["phone-number"]).OrderByDescending(g => g.Count()).Take((int?)_b["top"] ?? 10))
                        _a.Item("report::top-activity-client", new JObject
                        {
                            ["report::top-activity-client-id"] = g.First()["phone-id"] ?? g.Key, ["phone-number"] = g.Key, ["order-count"] = g.Count(), ["pay-sum"] = g.Sum(o => (decimal?)o["pay-sum"] ?? 0),
                        });
                    return true;
                case "pc-cmd-report::partner-program":
                    // the drivers invited in the period to the call office's organization, by the drivers who invited them, with the call office's phone and city, the invited
                    // drivers' orders of the period (all, done, cancelled, the done ones' sum) and the referrer's phone and ref code
                    var callOffice = Find("office", "office-id", (string)_b["id-office-call"]);
                    foreach (var g in Items("driver-invite").Select(p => (JObject)p.Value).Where(i => Dt(i["create-dt"]) >= Dt(_b["begin-dt"]) && Dt(i["create-dt"]) < Dt(_b["end-dt"], DateTime.MaxValue)
                        && (callOffice == null || (string)i["organization-id"] == (string)callOffice["organization-id"])).GroupBy(i => new { r = (string)i["person-referrer-id"], bin = Bin(Dt(i["create-dt"]), ((int?)_b["id-report-date-grouping-type"] ?? 5) - 1) }))
                    {
                        var referrer = Find("staff", "staff-id", g.Key.r);
                        var invited = Period(_b).Where(o => g.Any(i => (string)i["person-id"] == (string)Driver(o)?["staff-id"])).ToList();
                        _a.Item("report::partner-program", new JObject
                        {
                            ["report::partner-program-id"] = g.Key.r + "/" + Text(g.Key.bin), ["referrer-id"] = g.Key.r, ["referrer-name"] = Name(referrer),
                            ["dto"] = Text(g.Key.bin), ["invite-count"] = g.Count(), ["office-call-phone-number"] = Find("office-phone", "office-id", (string)callOffice?["office-id"])?["number"],
                            ["city-name"] = Find("allowable-city", "city-id", (string)callOffice?["city-id"])?["name"], ["order-count"] = invited.Count,
                            ["done-order-count"] = invited.Count(o => Status(o) == 100), ["cancel-order-count"] = invited.Count(o => Status(o) == 99),
                            ["income-sum"] = invited.Where(o => Status(o) == 100).Sum(o => (decimal?)o["pay-sum"] ?? 0), ["referrer-phone-number"] = referrer?["phone-mobile"], ["refcode"] = referrer?["ref-code"],
                        });
                    }
                    return true;
                case "pc-get-report-call-stat-agg":
                    // the stand-in knows the calls by the orders taken on them: each order one accepted call of its call office
                    foreach (var g in Period(_b).GroupBy(o => (string)o["office-call-id"] ?? (string)o["office-id"]))
                        _a.Item("report::call-stat-agg", new JObject
                        {
                            ["office-call-id"] = g.Key, ["office-call-phone-number"] = Find("office-phone", "office-id", g.Key)?["number"], ["total-calls"] = g.Count(), ["accepted-calls"] = g.Count(),
                            ["missed-calls"] = 0, ["canceled-calls"] = 0, ["busy-calls"] = 0, ["missed-calls-by-tech-error"] = 0, ["call-priority"] = 1, ["taken-orders"] = g.Count(), ["conversion-percent"] = 100,
                        });
                    return true;
                case "pc-get-staff-paying":
                    // the sums of the orders each user closed, by pay type
                    foreach (var g in Period(_b).Where(o => Status(o) == 100 && o["close-user-id"] != null).GroupBy(o => new { u = (string)o["close-user-id"], t = PayType(o) }))
                    {
                        var staff = Find("staff", "staff-id", g.Key.u);
                        _a.Item("staff-paying", new JObject
                        {
                            ["organization-id"] = staff?["organization-id"], ["staff-id"] = g.Key.u, ["staff-name"] = Name(staff) ?? g.Key.u, ["pay-type-id"] = g.Key.t, ["pay-sum"] = g.Sum(o => (decimal?)o["pay-sum"] ?? 0),
                        });
                    }
                    return true;
                case "pc-get-sms-reaction":
                    // each order with a driver set got an SMS: counted in the interval (of the period's minutes) it took the driver to be set
                    int width = Math.Max(1, (int?)_b["period"] ?? 1);
                    foreach (var g in Period(_b).Where(o => o["last-set-driver-dt"] != null).GroupBy(o => (int)(Dt(o["last-set-driver-dt"]) - Dt(o["order-dt"])).TotalMinutes / width).OrderBy(g => g.Key))
                        _a.Item("sms-reaction", new JObject { ["interval-number"] = g.Key, ["call-cnt"] = 0, ["sms-cnt"] = g.Count(), ["mix-cnt"] = 0 });
                    return true;
                case "report::pc-get-autoassign-offers":
                case "report::pc-get-autoassign-offers-by-organization":
                case "pc-get-autoassign-offers-by-driver":
                    // the offers of orders to drivers: a driver set to an order accepted it, a driver unset from it declined it
                    var offers = Period(_b).SelectMany(o => new[] { new { o, d = Driver(o), accepted = true, dt = o["last-set-driver-dt"] }, new { o, d = ShiftDriver((string)o["unset-driver-shift-id"]), accepted = false, dt = o["unset-driver-dt"] } })
                        .Where(x => x.d != null && x.dt != null && Is(_b, "driver-id", (string)x.d["staff-id"])).ToList();
                    if (_cmd.EndsWith("by-driver"))
                        foreach (var x in offers)
                            _a.Item("report::autoassign-offer-by-driver", new JObject
                            {
                                ["order-id"] = x.o["order-id"], ["offer-status-id"] = x.accepted ? 1 : 2, ["create-dt"] = x.o["order-dt"], ["change-status-dt"] = x.dt,
                                ["reaction"] = (int)(Dt(x.dt) - Dt(x.o["order-dt"])).TotalSeconds, ["distance"] = 0,
                                // the offer's description is a JSON object in a text, as AutoassignOfferByDriver parses it
                                ["description"] = new JObject { ["type"] = x.accepted ? "accepted" : (string)x.o["description"] ?? "declined", ["time"] = x.dt, ["callsign"] = x.d["callsign-name"] }.ToString(Newtonsoft.Json.Formatting.None),
                            });
                    else if (_cmd.EndsWith("organization"))
                        foreach (var g in offers.GroupBy(x => (string)x.d["staff-id"]))
                            _a.Item("report::autoassign-offer-by-organization", new JObject
                            {
                                ["driver-id"] = g.Key, ["driver-name"] = Name(g.First().d), ["driver-callsign"] = g.First().d["callsign-name"], ["accepted-offer-count"] = g.Count(x => x.accepted),
                                ["declined-offer-count"] = g.Count(x => !x.accepted), ["expired-offer-count"] = 0, ["recalled-offer-count"] = 0, ["loyality"] = 100 * g.Count(x => x.accepted) / g.Count(),
                            });
                    else
                        foreach (var g in offers.GroupBy(x => Bin(Dt(x.dt), (int?)_b["interval"] ?? 1)))
                            _a.Item("report::autoassign-offer", new JObject
                            {
                                ["period-start-time"] = Text(g.Key), ["accepted-offer-count"] = g.Count(x => x.accepted), ["declined-offer-count"] = g.Count(x => !x.accepted),
                                ["expired-offer-count"] = 0, ["recalled-offer-count"] = 0,
                            });
                    return true;
                case "report::pc-get-contractor-count":
                    foreach (var g in Period(_b).Where(o => !string.IsNullOrEmpty((string)o["id-contractor"])).GroupBy(o => new { c = (string)o["id-contractor"], day = Day(o) }))
                        _a.Item("report::contractor-count", new JObject
                        {
                            ["contractor-id"] = g.Key.c, ["contractor-name"] = Find("contractor", "contractor-id", g.Key.c)?["name"], ["dto"] = g.Key.day, ["order-count"] = g.Count(),
                            ["pay-sum"] = g.Sum(o => (decimal?)o["pay-sum"] ?? 0), ["distance-km"] = g.Sum(o => (decimal?)o["distance"] ?? 0) / 1000,
                        });
                    return true;
                case "report::pc-get-work-driver-shift":
                    // the driver shifts that overlap the period (is-closed: the closing code, none for an open shift)
                    DateTime begin = Dt(_b["begin-dt"]), end = Dt(_b["end-dt"], DateTime.MaxValue);
                    foreach (var s in Items("driver-shift").Select(p => (JObject)p.Value).Where(s => Is(_b, "driver-id", (string)s["driver-id"])
                        && Dt(s["begin-dt"]) < end && (s["end-dt"] == null || Dt(s["end-dt"]) >= begin)))
                    {
                        var car = Find("car", "car-id", (string)s["car-id"]);
                        _a.Item("report::work-driver-shift", new JObject
                        {
                            ["driver-shift-id"] = s["driver-shift-id"], ["driver-id"] = s["driver-id"], ["begin-dt"] = s["begin-dt"], ["end-dt"] = s["end-dt"], ["is-closed"] = (int?)s["is-closed"] > 0 ? s["is-closed"] : "",
                            ["driver-name"] = Name(Find("staff", "staff-id", (string)s["driver-id"])), ["car-model-name"] = Find("car-model", "car-model-id", (string)car?["car-model-id"])?["name"],
                            ["car-regnum"] = car?["regnum"], ["car-color-name"] = car?["car-color-short-name"],
                            ["last-order-id"] = Items("order").Select(p => p.Value).LastOrDefault(o => (string)o["driver-shift-id"] == (string)s["driver-shift-id"])?["order-id"],
                        });
                    }
                    return true;
                case "report::pc-get-driver-car":
                    foreach (var dc in Items("driver-car").Select(p => (JObject)p.Value))
                    {
                        var d = Find("staff", "staff-id", (string)dc["driver-id"]);
                        var car = Find("car", "car-id", (string)dc["car-id"]);
                        _a.Item("report::driver-car", new JObject
                        {
                            ["staff-id"] = dc["driver-id"], ["callsign-name"] = d?["callsign-name"], ["driver-name"] = Name(d), ["is-default"] = dc["is-default"] ?? 0,
                            ["car-model-name"] = Find("car-model", "car-model-id", (string)car?["car-model-id"])?["name"], ["car-regnum"] = car?["regnum"], ["car-color-name"] = car?["car-color-short-name"],
                        });
                    }
                    return true;
                case "report::pc-get-drivers":
                    foreach (var d in Items("staff").Select(p => (JObject)p.Value).Where(d => ((int?)d["is-driver"] ?? 0) == 1 && Is(_b, "office-id", (string)d["office-id"])))
                        _a.Item("report::drivers", new JObject
                        {
                            ["driver-id"] = d["staff-id"], ["office-id"] = d["office-id"], ["office-name"] = Find("office", "office-id", (string)d["office-id"])?["name"],
                            ["full-name"] = Name(d), ["callsign-name"] = d["callsign-name"], ["accept-dt"] = d["accept-date"], ["dto"] = d["accept-date"],
                        });
                    return true;
            }
            return false;
        }

        /// <summary>A report's line of an order: its times, addresses, client and sums.</summary>
        private JObject OrderRow(JObject _o)
        {
            return new JObject
            {
                ["order-id"] = _o["order-id"], ["service-id"] = _o["service"], ["order-time"] = _o["order-dt"], ["begin-time"] = _o["last-set-driver-dt"], ["end-time"] = Status(_o) == 100 ? _o["last-change-status-dt"] : null,
                ["minutes"] = Minutes(_o), ["address-from"] = Address(_o, "from"), ["address-to"] = Address(_o, "to"), ["phone-number"] = _o["phone-number"],
                ["contractor-name"] = Find("contractor", "contractor-id", (string)_o["id-contractor"])?["name"], ["client-name"] = ((string)_o["passenger-last-name"] + " " + (string)_o["passenger-first-name"]).Trim(),
                ["pay-sum"] = _o["pay-sum"] ?? 0, ["distance"] = _o["distance"] ?? 0, ["down-time"] = _o["idle-time"] ?? 0, ["driver-id"] = Driver(_o)?["staff-id"],
            };
        }

        /// <summary>The minutes from the driver set to the order closed (0 for an order not done).</summary>
        private static int Minutes(JObject _o)
        {
            return _o["last-set-driver-dt"] == null || Status(_o) != 100 ? 0 : (int)(Dt(_o["last-change-status-dt"]) - Dt(_o["last-set-driver-dt"])).TotalMinutes;
        }

        /// <summary>The order's pay type (004's PayType): 2 cashless, 1 cash.</summary>
        private static string PayType(JObject _o)
        {
            return ((int?)_o["is-cashless-order"] ?? 0) != 0 || _o["id-contractor"] != null ? "2" : "1";
        }

        /// <summary>The driver of a driver shift.</summary>
        private JObject ShiftDriver(string _shiftId)
        {
            return Staff((string)Find("driver-shift", "driver-shift-id", _shiftId)?["driver-id"]);
        }

        /// <summary>The employee, one of the staff or of the dismissed staff.</summary>
        private JObject Staff(string _id)
        {
            return Find("staff", "staff-id", _id) ?? Find("staff-fired", "staff-id", _id);
        }

        /// <summary>The stored orders taken in the request's period (begin-dt..end-dt) of its organization, if it names one.</summary>
        private IEnumerable<JObject> Period(JObject _b)
        {
            DateTime begin = Dt(_b["begin-dt"] ?? _b["begin-date"]), end = Dt(_b["end-dt"] ?? _b["end-date"], DateTime.MaxValue);
            string org = (string)(_b["organization-id"] ?? _b["org-id"]);
            return Items("order").Select(p => (JObject)p.Value).Where(o => Dt(o["order-dt"]) >= begin && Dt(o["order-dt"]) < end
                && (string.IsNullOrEmpty(org) || org.Split(',').Contains((string)o["org-id"]) || org == (string)o["org-buyer-id"]));
        }

        /// <summary>Orders of the period sold by the organization to another (or bought by it from another).</summary>
        private IEnumerable<JObject> Traded(JObject _b, bool _sold)
        {
            string org = (string)_b["organization-id"];
            return Period(new JObject { ["begin-dt"] = _b["begin-dt"], ["end-dt"] = _b["end-dt"] }).Where(o => !string.IsNullOrEmpty((string)o["org-buyer-id"])
                && (string.IsNullOrEmpty(org) || (string)o[_sold ? "org-id" : "org-buyer-id"] == org));
        }

        private static string Partner(JObject _o, bool _sold)
        {
            return (string)_o[_sold ? "org-buyer-id" : "org-id"];
        }

        /// <summary>The driver of the order's shift (or of its callsign).</summary>
        private JObject Driver(JObject _o)
        {
            return ShiftDriver((string)_o["driver-shift-id"]) ?? Find("staff", "callsign-name", (string)_o["callsign-name"]);
        }

        private static bool Is(JObject _b, string _field, string _value)
        {
            return string.IsNullOrEmpty((string)_b[_field]) || (string)_b[_field] == _value;
        }

        private static int Status(JObject _o)
        {
            return (int?)_o["order-status-id"] ?? 0;
        }

        private static string Name(JObject _staff)
        {
            return _staff == null ? null : ((string)_staff["last-name"] + " " + (string)_staff["first-name"]).Trim();
        }

        private static string Address(JObject _o, string _side)
        {
            return ((string)_o["street-socr-" + _side] + " " + (string)_o["street-name-" + _side]).Trim() + (_o["house-" + _side] == null ? "" : ", " + (string)_o["house-" + _side]);
        }

        private static DateTime Dt(JToken _t, DateTime? _none = null)
        {
            return DateTime.TryParse((string)_t, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d) ? d : _none ?? DateTime.MinValue;
        }

        private static string Text(DateTime _d)
        {
            return _d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static string Day(JObject _o)
        {
            return Text(Dt(_o["order-dt"]).Date);
        }

        /// <summary>The start of the bin (1 hour, 2 day, 3 week from Monday, 4 month) the time falls in.</summary>
        private static DateTime Bin(DateTime _d, int _width)
        {
            switch (_width)
            {
                case 1: return _d.Date.AddHours(_d.Hour);
                case 3: return _d.Date.AddDays(-(((int)_d.DayOfWeek + 6) % 7));
                case 4: return new DateTime(_d.Year, _d.Month, 1);
                default: return _d.Date;
            }
        }
    }
}
