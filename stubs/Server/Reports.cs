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
                            ["pay-sum"] = g.Sum(o => (decimal?)o["pay-sum"] ?? 0), ["pay-sum-orig"] = g.Sum(o => (decimal?)o["pay-sum"] ?? 0),
                            ["driver-shift-count"] = g.Select(o => (string)o["driver-shift-id"]).Distinct().Count(),
                        });
                    }
                    return true;
                case "report::pc-get-driver-order":
                    foreach (var o in Period(_b).Where(o => Driver(o) != null && Is(_b, "driver-id", (string)Driver(o)["staff-id"]) && Is(_b, "service-id", (string)o["service"])))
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
                        _a.Item(sell ? "report::sell-order-count" : "report::buy-order-count", item);
                    }
                    return true;
                case "report::pc-get-sell-order":
                case "report::pc-get-buy-order":
                    bool sold = _cmd.Contains("sell");
                    foreach (var o in Traded(_b, sold).Where(o => Is(_b, sold ? "organization-buyer-id" : "organization-seller-id", Partner(o, sold)) && Is(_b, "service-id", (string)o["service"])))
                    {
                        var org = Find("organization", "organization-id", Partner(o, sold));
                        _a.Item(sold ? "report::sell-order" : "report::buy-order", new JObject
                        {
                            ["organization-name"] = org?["name"], ["organization-callsign"] = org?["callsign"], ["order-id"] = o["order-id"], ["service-id"] = o["service"],
                            ["phone-number"] = o["phone-number"], ["order-time"] = o["order-dt"], ["address-from"] = Address(o, "from"), ["address-to"] = Address(o, "to"),
                            ["order-time-type-id"] = o["time-type"] ?? 0, ["order-info"] = o["info"], ["pay-sum"] = o["pay-sum"] ?? 0,
                        });
                    }
                    return true;
                case "report::pc-get-contractor-count":
                    foreach (var g in Period(_b).Where(o => !string.IsNullOrEmpty((string)o["id-contractor"])).GroupBy(o => new { c = (string)o["id-contractor"], day = Day(o) }))
                        _a.Item("report::contractor-count", new JObject
                        {
                            ["contractor-id"] = g.Key.c, ["contractor-name"] = Find("contractor", "contractor-id", g.Key.c)?["name"], ["dto"] = g.Key.day, ["order-count"] = g.Count(),
                            ["pay-sum"] = g.Sum(o => (decimal?)o["pay-sum"] ?? 0), ["distance-km"] = g.Sum(o => (decimal?)o["distance"] ?? 0),
                        });
                    return true;
                case "report::pc-get-work-driver-shift":
                    // the driver shifts that overlap the period
                    DateTime begin = Dt(_b["begin-dt"]), end = Dt(_b["end-dt"], DateTime.MaxValue);
                    foreach (var s in Items("driver-shift").Select(p => (JObject)p.Value).Where(s => Is(_b, "driver-id", (string)s["driver-id"])
                        && Dt(s["begin-dt"]) < end && (s["end-dt"] == null || Dt(s["end-dt"]) >= begin)))
                    {
                        var car = Find("car", "car-id", (string)s["car-id"]);
                        _a.Item("report::work-driver-shift", new JObject
                        {
                            ["driver-shift-id"] = s["driver-shift-id"], ["driver-id"] = s["driver-id"], ["begin-dt"] = s["begin-dt"], ["end-dt"] = s["end-dt"], ["is-closed"] = s["is-closed"] ?? 0,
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
            return Find("staff", "staff-id", (string)Find("driver-shift", "driver-shift-id", (string)_o["driver-shift-id"])?["driver-id"])
                ?? Find("staff", "callsign-name", (string)_o["callsign-name"]);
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
