// Stands in for the dispatch server (which commands drivers' devices and is not rebuilt): the
// commands. An in-memory store seeded from demo.json answers the client's requests: each request is
// {"<command id>":{...,"_CID_":n}}, each answer a sequence of one-key objects carrying that _CID_
// and ending with {"cmd-result":{"cmd-name","ok","state","err","result"}} (state 0: finished).
// Changed objects are also pushed, without a _CID_, to every connected client.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using cyvadex.core.Enums;

namespace TelteRioServer
{
    public partial class Dispatcher
    {
        // Order state commands, the status (004's EnumOrderStatus) they give the order (null keeps the status and only
        // takes the fields sent) and the action (004's EnumDBAction) the order's history names them by.
        private static readonly Dictionary<string, (int? Status, EnumDBAction Action)> OrderCommands = new Dictionary<string, (int?, EnumDBAction)>
        {
            { "pc-close-order", (100, EnumDBAction.ORDER_CLOSE) },        // Close
            { "pc-cancel-order", (99, EnumDBAction.ORDER_CANCEL) },       // Cancel
            { "pc-set-driver", (2, EnumDBAction.ORDER_SET_DRIVER) },      // SetDriver
            { "pc-reset-driver", (2, EnumDBAction.ORDER_SET_DRIVER) },    // another driver's shift set
            { "pc-unset-driver", (1, EnumDBAction.ORDER_UNSET_DRIVER) },  // back to Accepted
            { "pc-sell-order", (11, EnumDBAction.ORDER_SELL) },           // Sold
            { "pc-unsell-order", (1, EnumDBAction.ORDER_UNSELL) },        // sold back: Accepted
            { "pc-buy-order", (12, EnumDBAction.ORDER_BUY) },             // AcceptedToBuy
            { "pc-set-for-sale", (13, EnumDBAction.ORDER_SET_FOR_SALE) }, // AcceptedToSale
            { "pc-reset-for-sale", (1, EnumDBAction.ORDER_RESET_FOR_SALE) },
            { "pc-driver-arrive", (3, EnumDBAction.ORDER_DRIVER_ARRIVE) },  // DriverArrive
            { "pc-execute-order", (8, EnumDBAction.ORDER_EXECUTE) },        // Execute
            { "pc-call-driver-arrive", (null, EnumDBAction.ORDER_CALL_DRIVER_ARRIVE) },
            { "pc-set-order-idle-time", (null, EnumDBAction.ORDER_SET_IDLE_TIME) },
            { "pc-set-idle-time", (null, EnumDBAction.ORDER_SET_IDLE_TIME) },     // the order lists' idle time (End)
            { "pc-clear-change-order-flag", (null, EnumDBAction.ORDER_CLEAR_CHANGE_FLAG) },  // takes the flags left
            { "pc-clear-cancel-description", (null, EnumDBAction.ORDER_CLEAR_CANCEL_DESCRIPTION) },
            { "pc-structured-change-order", (null, EnumDBAction.ORDER_CHANGE_ORDER) },
        };

        private readonly JObject data;
        private readonly object sync = new object();
        private long nextId = 1000;
        private long scn;  // the last change number (dbscn) an order was given
        private readonly List<string> pushes = new List<string>();

        /// <summary>The map files served (get-maps-file-info, pc-get-map-file): one per city, named by its id.</summary>
        public string MapsFolder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "maps");

        public Dispatcher(string _json)
        {
            data = JObject.Parse(_json);
            // the demo orders were taken when the server started
            foreach (var o in Items("order").Concat(Items("order-sale")).Select(p => (JObject)p.Value).Where(o => o["order-dt"] == null))
                o["order-dt"] = o["last-change-status-dt"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // and the demo weather is today's
            foreach (var w in Items("main-weather").Select(p => (JObject)p.Value).Where(w => w["dto"] == null))
                w["dto"] = DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss");
            // the demo client's pays were made today
            foreach (var p in Items("pay").Select(p => (JObject)p.Value).Where(p => p["pay-dt"] == null))
                p["pay-dt"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // the drivers' positions were last sent now
            foreach (var l in Items("driver-location").Select(p => (JObject)p.Value).Where(l => l["loc-date"] == null))
                l["loc-date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            DriverStates();
            DriverQueues();
            pushes.Clear();
        }

        private JObject References { get { return (JObject)data["references"]; } }

        /// <summary>
        /// Keeps each driver's driver-state (004's EnumDriverState bits) as the store has him: None without an open shift,
        /// else Shift; Working (busy, as the client's free drivers are not) while an order of his shift is neither cancelled
        /// nor closed; Locked while a lock of his is in force; IsConnected while the device of his shift is on
        /// (device-session-status-id 1). A driver whose state changed is pushed, with the queues he stands in.
        /// </summary>
        private void DriverStates()
        {
            foreach (var d in Items("staff").Select(p => (JObject)p.Value).Where(d => ((int?)d["is-driver"] ?? 0) == 1))
            {
                var shift = OpenShift((string)d["staff-id"]);
                bool locked = Locks((string)d["staff-id"], true).Any();
                bool busy = shift != null && Items("order").Select(p => (JObject)p.Value).Any(o => (string)o["driver-shift-id"] == (string)shift["driver-shift-id"] && Status(o) < 99);
                int state = (shift == null ? 0x1 : 0x2) | (busy ? 0x8 : 0) | (locked ? 0x10 : 0) | ((string)shift?["device-session-status-id"] == "1" ? 0x40 : 0);
                if ((int?)d["driver-state"] == state) continue;
                d["driver-state"] = state;
                d["is-driver-locked"] = locked;
                PushObject("staff", d);
                // and so are the queues he stands in: the client's queue items keep the staff they first read (_ST_OrderQueueItem.Staff)
                foreach (var q in Items("driver-queue-for-order").Select(p => (JObject)p.Value).Where(q => q["driver-queue-for-order"].Any(i => (string)i["driver-id"] == (string)d["staff-id"])))
                    PushObject("driver-queue", q);
            }
        }

        /// <summary>The order's queue: the drivers on shift, with a position, by their distance (km) from it to the pickup.</summary>
        private List<(JObject Shift, JObject Location, double Km)> Queue(JObject _order)
        {
            return Items("driver-shift").Select(p => (JObject)p.Value).Where(d => d["end-dt"] == null && _order["latitude-from"] != null)
                .Select(d => (d, l: Find("driver-location", "driver-shift-id", (string)d["driver-shift-id"]))).Where(q => q.l != null)
                .Select(q => (q.d, q.l, Km((double)q.l["loc-latitude"], (double)q.l["loc-longitude"], (double)_order["latitude-from"], (double)_order["longitude-from"]))).OrderBy(q => q.Item3).ToList();
        }

        /// <summary>
        /// Keeps each stored order's driver-queue (the drivers the top panel offers for it): the drivers of the order's
        /// organization in its queue, each with his distance, GPS zone and place. A queue that changed is pushed.
        /// </summary>
        private void DriverQueues()
        {
            foreach (var o in Items("order").Concat(Items("order-sale")).Select(p => (JObject)p.Value).GroupBy(o => (string)o["order-id"]).Select(g => g.First()).ToList())
            {
                int place = 0;
                var queue = new JObject { ["driver-queue-id"] = o["order-id"], ["order-id"] = o["order-id"], ["organization-id"] = o["org-id"],
                    ["driver-queue-for-order"] = new JArray(Queue(o).Where(q => (string)Staff((string)q.Shift["driver-id"])?["organization-id"] == (string)o["org-id"])
                        .Select(q => new JObject { ["driver-id"] = q.Shift["driver-id"], ["distance"] = Math.Round(q.Km, 2), ["zone"] = (int)q.Km + 1, ["driver-ordinal"] = ++place })) };
                if (JToken.DeepEquals(Find("driver-queue-for-order", "order-id", (string)o["order-id"]), queue)) continue;
                Upsert("driver-queue-for-order", "driver-queue", queue, "driver-queue-id");
                PushObject("driver-queue", queue);
            }
        }

        /// <summary>The tariff rows of the organization (of every one if none) not ended by the date.</summary>
        private IEnumerable<JObject> OrgTariffs(string _orgId, DateTime _date)
        {
            return Items("organization-tariff").Select(p => (JObject)p.Value).Where(r => (_orgId == null || (string)r["organization-id"] == _orgId) && Dt(r["end-date"], DateTime.MaxValue) > _date);
        }

        /// <summary>Puts the tariff (its id, name, level and parent) on an organization's tariff row.</summary>
        private JObject Tariff(JObject _row, string _tariffId)
        {
            var t = Find("tariff", "tariff-id", _tariffId) ?? new JObject { ["tariff-id"] = _tariffId };
            foreach (var f in new[] { "tariff-id", "tariff", "tariff-level-id", "parent-tariff-id" })
                _row[f] = t[f]?.DeepClone();
            return _row;
        }

        /// <summary>The account's balance (credits less debits) at the date (now if none).</summary>
        private decimal Balance(string _accountId, JToken _date)
        {
            return Items("pay").Select(p => (JObject)p.Value).Where(p => (string)p["account-id"] == _accountId && Dt(p["pay-dt"]) <= Dt(_date, DateTime.MaxValue))
                .Sum(p => ((string)p["db-cr"] == "DB" ? -1 : 1) * ((decimal?)p["pay-sum"] ?? 0));
        }

        /// <summary>Stores a pay the user makes now (its sum the in- or out-sum, by its direction); a client account it is on has its balance moved.</summary>
        private JObject AddPay(SessionState _s, JObject _pay)
        {
            decimal sum = (decimal?)_pay["pay-sum"] ?? 0;
            bool debit = (string)_pay["db-cr"] == "DB";
            _pay["pay-id"] = (nextId++).ToString();
            _pay[debit ? "out-sum" : "in-sum"] = sum;
            _pay["user-id"] = _s.User?["user-id"];
            _pay["pay-dt"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Upsert("pay", "pay", _pay);
            if (Find("client-accounts", "client-account-id", (string)_pay["account-id"]) is JObject account)
                account["client-account-saldo"] = ((decimal?)account["client-account-saldo"] ?? 0) + (debit ? -sum : sum);
            return _pay;
        }

        /// <summary>The phone's stored orders (by its id or number) taken in the period asked, at the call office asked (an order naming none: its office's) unless any.</summary>
        private List<JObject> PhoneOrders(JObject _b, bool _anyOffice)
        {
            string number = (string)Find("phone", "phone-id", (string)_b["phone-id"])?["number"];
            return Items("order").Select(p => (JObject)p.Value).Where(o => ((string)o["phone-id"] == (string)_b["phone-id"] || (number != null && (string)o["phone-number"] == number))
                && (_anyOffice || Is(_b, "office-call-id", (string)o["office-call-id"] ?? (string)o["office-id"])) && Dt(o["order-dt"]) >= Dt(_b["begin-dt"]) && Dt(o["order-dt"]) < Dt(_b["end-dt"], DateTime.MaxValue)).ToList();
        }

        /// <summary>Whether two values are the same text, or the same date however written.</summary>
        private static bool Same(JToken _a, JToken _b)
        {
            return string.Equals((string)_a, (string)_b, StringComparison.OrdinalIgnoreCase) || (Dt(_a) != DateTime.MinValue && Dt(_a) == Dt(_b));
        }

        /// <summary>The driver's shift not yet ended (the last begun).</summary>
        private JObject OpenShift(string _driverId)
        {
            return Items("driver-shift").Select(p => (JObject)p.Value).LastOrDefault(s => (string)s["driver-id"] == _driverId && s["end-dt"] == null);
        }

        /// <summary>The driver's locks; only those in force now (begun and not yet ended) if asked.</summary>
        private IEnumerable<JObject> Locks(string _driverId, bool _current)
        {
            return Items("driver-lock").Select(p => (JObject)p.Value).Where(l => (string)l["driver-id"] == _driverId
                && (!_current || (Dt(l["lock-dt"]) <= DateTime.Now && (l["unlock-dt"] == null || l["unlock-dt"].Type == JTokenType.Null || Dt(l["unlock-dt"]) > DateTime.Now))));
        }

        /// <summary>Answers one request and gives the pushes it causes (sent after the answer); prints the command.</summary>
        public string Handle(SessionState _s, string _request, out string[] _pushes)
        {
            _pushes = new string[0];
            JObject req;
            try { req = JObject.Parse(_request); }
            catch (JsonException) { Console.WriteLine("<< unreadable: " + _request); return ""; }
            var cmd = req.Properties().First();
            var body = cmd.Value as JObject ?? new JObject();
            int cid = (int?)body["_CID_"] ?? 0;
            _s.Async = ((int?)body["_ASYNC_"] ?? 0) != 0;
            Console.WriteLine("<< " + cmd.Name + " " + body.ToString(Formatting.None));
            var answer = new Answer(cmd.Name, cid);
            lock (sync)
            {
                try { Run(_s, cmd.Name, body, answer); DriverStates(); DriverQueues(); }
                catch (Exception e) { answer.Fail(e.Message); }
                _pushes = pushes.ToArray();
                pushes.Clear();
            }
            return answer.ToString();
        }

        private void Run(SessionState _s, string _cmd, JObject _body, Answer _a)
        {
            switch (_cmd)
            {
                case "pc-get-salt":
                    // a user whose password was changed keeps the salt its hash was made with
                    _s.Salt = (string)User("login", (string)_body["login"])?["passwd-salt"] ?? Guid.NewGuid().ToString("N").Substring(0, 16);
                    _a.Item("user-name-salt", new JObject { ["salt"] = _s.Salt });
                    return;
                case "pc-login":
                    Login(_s, _body, _a);
                    return;
                case "java-server-info":
                    _a.Item("java-server-info", (JObject)data["server-info"]);
                    return;
                case "pc-ses-params":
                    _a.Item("pc-ses-params", SessionParams());
                    return;
                case "pc-get-id-user":
                    _a.Result = (string)_s.User?["user-id"] ?? "";
                    return;
                case "pc-get-user-action":
                    // "all": every action 004's EnumDBAction names; else the listed action ids
                    var actions = _s.User?["actions"];
                    var ids = actions is JArray list ? list.Select(a => (string)a)
                        : Enum.GetValues(typeof(cyvadex.core.Enums.EnumDBAction)).Cast<object>().Select(a => ((int)a).ToString());
                    foreach (var id in ids.Distinct())
                        _a.Item("user-action", new JObject { ["user-action-id"] = id });
                    return;
                case "pc-get-user-role":
                    foreach (JObject r in (JArray)_s.User?["roles"] ?? new JArray())
                        _a.Item("access-user-role", r);
                    return;
                case "get-access-office":
                    foreach (var o in Items("office"))
                        _a.Item("access-office", new JObject { ["office-id"] = o.Value["office-id"], ["office-name"] = o.Value["name"] });
                    return;
                case "get-reference":
                case "pc-get-service":
                    foreach (var o in Items((string)_body["ref-name"] ?? "service"))
                        _a.Item(o.Name, (JObject)o.Value);
                    return;
                case "pc-get-phone":
                    if (Phone((string)_body["phone-number"], null) is JObject phone)
                        _a.Item("phone-number", phone);
                    return;
                case "pc-set-phone":
                    _a.Result = (string)Phone((string)_body["phone-number-obj"]?["number"], _body["phone-number-obj"] as JObject)?["phone-id"] ?? "";
                    return;
                case "pc-add-phone-to-stop-list":
                    var entry = new JObject { ["phone-id"] = _body["phone-id"], ["phone-number"] = Find("phone", "phone-id", (string)_body["phone-id"])?["number"], ["organization-id"] = _body["organization-id"] };
                    Upsert("stop-list", "stop-list", entry, "stop-list-id");
                    PushObject("stop-list", entry);
                    return;
                case "pc-set-distribution":
                case "pc-send-broadcast-sms":
                    Distribution(_cmd, _body, _a);
                    return;
                case "pc-stop-distribution":
                    // 1: stopped now; 0: it had already ended or been cancelled (or is not stored)
                    _a.Result = "0";
                    if (Find("distribution", "distribution-id", (string)_body["distribution-id"]) is JObject stopped && stopped["end-dt"] == null && stopped["cancel-dt"] == null)
                    {
                        stopped["cancel-dt"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        _a.Result = "1";
                    }
                    return;
                case "pc-get-demand":
                    // the demands delivered to the organization, in the state asked
                    foreach (var o in Items("demand").Where(o => (string)o.Value["org-dst"] == (string)_body["org-id"]
                        && (_body["state"] == null || (int?)o.Value["demand-state"] == (int?)_body["state"])))
                        _a.Item(o.Name, (JObject)o.Value);
                    return;
                case "pc-confirm-demand":
                case "pc-decline-demand":
                case "pc-close-demand":
                case "pc-cancel-demand":
                    // 004's _ET_DemandState: Confirmed 3, NotConfirmed 4, Closed 5, Canceled 6
                    if (Find("demand", "demand-id", (string)_body["demand-id"]) is JObject demand)
                    {
                        demand["demand-state"] = Array.IndexOf(new[] { "pc-confirm-demand", "pc-decline-demand", "pc-close-demand", "pc-cancel-demand" }, _cmd) + 3;
                        PushObject("demand", demand);
                    }
                    return;
                case "pc-accept-fired-staff":
                    // a dismissed employee taken back: one of the staff again, with the accept date, office and callsign sent
                    if (Find("staff-fired", "staff-id", (string)_body["staff-id"]) is JObject fired)
                    {
                        fired.Parent.Parent.Remove();
                        foreach (var f in new[] { "dismiss-date", "dismiss-type", "dismiss-info" })
                            fired.Remove(f);
                        fired["is-dismissed"] = 0;
                        foreach (var f in new[] { "accept-date", "office-id", "callsign-name" })
                            Copy(_body, fired, f, f);
                        Upsert("staff", "staff", fired);
                        // and a staff history record of his opens with the accept date
                        Upsert("staff-history", "staff-history", new JObject { ["staff-history-id"] = (nextId++).ToString(), ["staff-id"] = fired["staff-id"], ["accept-dt"] = fired["accept-date"] });
                        PushObject("staff", fired);
                    }
                    return;
                case "pc-set-local-car-class":
                case "pc-unset-local-car-class":
                    // the model's class set here (car-class-source 1) or back to its own
                    if (Find("car-model", "car-model-id", (string)_body["car-model-id"]) is JObject model)
                    {
                        if (model["own-car-class-id"] == null) model["own-car-class-id"] = model["car-class-id"];
                        model["car-class-id"] = _cmd == "pc-set-local-car-class" ? _body["car-class-id"] : model["own-car-class-id"];
                        model["car-class-source"] = _cmd == "pc-set-local-car-class" ? 1 : 0;
                        PushObject("car-model", model);
                    }
                    return;
                case "pc-set-driver-shift-status":
                case "pc-unset-driver-shift-status":
                    // the status the dispatcher gives a driver in his shift (or takes back: "0", none, as a shift begins)
                    if (Find("driver-shift", "driver-shift-id", (string)_body["driver-shift-id"]) is JObject statusShift)
                    {
                        statusShift["driver-status-id"] = _cmd == "pc-set-driver-shift-status" ? _body["staff-status-id"] : "0";
                        PushObject("driver-shift", statusShift);
                    }
                    return;
                case "pc-set-driver-parking":
                    // the parking the dispatcher puts a driver's shift on, from now
                    if (Find("driver-shift", "driver-shift-id", (string)_body["driver-shift-id"]) is JObject parkedShift)
                    {
                        parkedShift["area-id"] = _body["area-id"];
                        parkedShift["area-begin-dt"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        PushObject("driver-shift", parkedShift);
                    }
                    return;
                case "pc-begin-driver-shift":
                    // the driver's shift opens in the car (its id the result); pc-end-driver-shift closes it (is-closed 1)
                    var begun = new JObject { ["driver-shift-id"] = (nextId++).ToString(), ["driver-id"] = _body["driver-id"], ["car-id"] = _body["car-id"],
                        ["id-city"] = Find("staff", "staff-id", (string)_body["driver-id"])?["city-id"], ["begin-dt"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["driver-status-id"] = "0" };
                    Upsert("driver-shift", "driver-shift", begun);
                    PushObject("driver-shift", begun);
                    _a.Result = (string)begun["driver-shift-id"];
                    return;
                case "pc-end-driver-shift":
                case "pc-end-all-driver-shift":
                    // the shift named ends (or every open one), answered too: the client's open F10 dock rebuilds as soon as the command returns
                    foreach (var ended in Items("driver-shift").Select(p => (JObject)p.Value).Where(d => d["end-dt"] == null && (_cmd == "pc-end-all-driver-shift" || (string)d["driver-shift-id"] == (string)_body["driver-shift-id"])))
                    {
                        ended["end-dt"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        ended["is-closed"] = 1;
                        _a.Item("driver-shift", ended);
                        PushObject("driver-shift", ended);
                    }
                    return;
                case "pc-set-driver-add-service":
                    // the driver's additional services (each with the number he provides), as a driver set to an order is checked against them
                    var addServices = new JObject { ["id-driver"] = _body["id-driver"], ["add-services"] = _body["add-services"] };
                    Upsert("driver-add-service", "driver-add-service", addServices, "id-driver");
                    PushObject("driver-add-service", addServices);
                    return;
                case "pc-unlock-contractor":
                    // the contractor's lock (its date and reason, stored by pc-update-contractor) ends
                    if (Find("contractor", "contractor-id", (string)_body["contractor-id"]) is JObject unlocked)
                    {
                        unlocked["lock-date"] = null;
                        unlocked["lock-info"] = unlocked["lock-description"] = "";
                        PushObject("contractor-merged", unlocked);
                    }
                    return;
                case "pc-ban-quick-address":
                case "pc-unban-quick-address":
                    // the organization bans the quick address (each ban "<organization>:<quick address>", as the client lists them) or ends the ban, which is
                    // also answered and pushed deleted: 002's Commander finds no ban by an obj-del (it removes one by an empty id); answered, as a write's
                    // object is, so the directory that sent it enables Unlock after Lock (and Lock after Unlock) at once
                    var ban = new JObject { ["quick-address-ban-id"] = _body["organization-id"] + ":" + _body["quick-address-id"], ["organization-id"] = _body["organization-id"], ["quick-address-id"] = _body["quick-address-id"] };
                    if (_cmd == "pc-ban-quick-address") Upsert("quick-address-ban", "quick-address-ban", ban, "quick-address-ban-id");
                    else { Delete("quick-address-ban", "quick-address-ban", "quick-address-ban-id", (string)ban["quick-address-ban-id"]); ban["is-deleted"] = true; }
                    _a.Item("quick-address-ban", ban);
                    PushObject("quick-address-ban", ban);
                    return;
                case "pc-get-order-start-time":
                    // when the order started: its driver's arrival, else its execution, as its history keeps them
                    _a.Result = (string)Items("order-history").Select(p => p.Value).FirstOrDefault(h => (string)h["order-id"] == (string)_body["order-id"] && new[] { 3, 8 }.Contains((int)h["status-end"]))?["date-time"] ?? "";
                    return;
                case "pc-get-pda-profile-owners":
                    foreach (var o in Items("pda-profile-owner").Where(o => (string)o.Value["pda-profile-id"] == (string)_body["pda-profile-id"]))
                        _a.Item(o.Name, (JObject)o.Value);
                    return;
                case "pc-get-phone-order":
                case "pc-get-phone-order-count":
                case "pc-get-phone-order-merged":
                    // the phone's orders (the merged request's "order") and their count (its "order-count"): those done and cancelled at the call office and at
                    // any, the average sum of those done there, the last one's date
                    if ((_cmd == "pc-get-phone-order-merged" ? _body["order"] : _cmd == "pc-get-phone-order" ? _body : null) is JObject listed)
                        foreach (var o in PhoneOrders(listed, false))
                            _a.Item("order", o);
                    if ((_cmd == "pc-get-phone-order-merged" ? _body["order-count"] : _cmd == "pc-get-phone-order-count" ? _body : null) is JObject counted)
                    {
                        List<JObject> here = PhoneOrders(counted, false), any = PhoneOrders(counted, true);
                        _a.Item("phone-order-count", new JObject { ["phone-order-count-id"] = counted["phone-id"], ["order-count"] = here.Count(o => Status(o) == 100), ["cancel-order-count"] = here.Count(o => Status(o) == 99),
                            ["all-order-count"] = any.Count(o => Status(o) == 100), ["all-cancel-order-count"] = any.Count(o => Status(o) == 99),
                            ["avg-pay-sum"] = here.Where(o => Status(o) == 100).Select(o => (decimal?)o["pay-sum"] ?? 0).DefaultIfEmpty().Average(), ["last-order-date"] = here.LastOrDefault()?["order-dt"] });
                    }
                    return;
                case "pc-find-staff":
                    // the staff (and dismissed staff) one of whose identity sets (the names with the birth date, the pension insurance, the tax number, the passport)
                    // is the one sent, with each field sent told equal (1) or not (0)
                    var staffFields = new[] { "last-name", "first-name", "middle-name", "birth-date", "pension-insurance", "tax-num", "doc-ser=passport-ser", "doc-num=passport-num", "doc-date" }
                        .Select(f => f.Split('=')).Where(f => !string.IsNullOrEmpty((string)_body[f[0]])).ToList();
                    foreach (var st in Items("staff").Concat(Items("staff-fired")).Select(p => (JObject)p.Value))
                    {
                        var equal = staffFields.ToDictionary(f => f[0], f => Same(_body[f[0]], st[f.Last()]));
                        if (!new[] { "last-name first-name birth-date", "pension-insurance", "tax-num", "doc-ser doc-num" }.Any(set => set.Split(' ').All(f => equal.TryGetValue(f, out bool e) && e)))
                            continue;
                        var found = new JObject { ["staff-id"] = st["staff-id"], ["organization-id"] = st["organization-id"], ["accept-dt"] = st["accept-date"], ["dismiss-dt"] = st["dismiss-date"],
                            ["staff-dismiss-type-id"] = st["dismiss-type"], ["dismiss-info"] = st["dismiss-info"], ["exist-photo"] = st["exist-photo"] };
                        foreach (var e in equal)
                            found[e.Key + "-equal"] = e.Value ? 1 : 0;
                        _a.Item("find-staff", found);
                    }
                    return;
                case "pc-find-car-main":
                    // the cars of the brand whose plate, VIN, engine, chassis or body number is the one sent, with each field sent told equal (1) or not (0)
                    var carFields = new[] { "regnum", "car-model-id=car-model", "engine-number", "chassis-number", "body-number", "year", "vin" }.Select(f => f.Split('='))
                        .Where(f => !string.IsNullOrEmpty((string)_body[f[0]])).ToList();
                    foreach (var car in Items("car").Select(p => (JObject)p.Value).Where(c => (string)c["car-brand-id"] == (string)_body["car-brand-id"]).ToList())
                    {
                        var equal = carFields.ToDictionary(f => f.Last(), f => Same(_body[f[0]], car[f[0]]));
                        if (!new[] { "regnum", "vin", "engine-number", "chassis-number", "body-number" }.Any(f => equal.TryGetValue(f, out bool e) && e))
                            continue;
                        var found = new JObject { ["find-car-id"] = car["car-id"], ["car-id"] = car["car-id"], ["organization-id"] = car["organization-id"], ["regnum"] = car["regnum"], ["year"] = car["year"],
                            ["car-color-id"] = car["car-color-id"], ["car-model-id"] = car["car-model-id"] };
                        foreach (var e in equal)
                            found[e.Key + "-equal"] = e.Value ? 1 : 0;
                        _a.Item("find-car", found);
                    }
                    return;
                case "pc-get-staff-name":
                    _a.Result = Name(Staff((string)_s.User?["user-id"])) ?? ""; // the logged-in user's (the main window's title)
                    return;
                case "pc-lock-driver":
                    // a lock is kept with its type, reason, dates and who set it; the driver is Locked while one is in force
                    Upsert("driver-lock", "driver-lock", new JObject { ["lock-driver-id"] = (nextId++).ToString(), ["driver-id"] = _body["driver-id"], ["lock-dt"] = _body["lock-date"] ?? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ["unlock-dt"] = _body["unlock-date"], ["driver-lock-type-id"] = _body["driver-lock-type-id"], ["lock-description"] = _body["lock-description"], ["lock-user-id"] = _s.User?["user-id"],
                        ["driver-lock-type-name"] = Find("driver-lock-type", "driver-lock-type-id", (string)_body["driver-lock-type-id"])?["driver-lock-type-name"], ["lock-user-name"] = Name(Staff((string)_s.User?["user-id"])) });
                    return;
                case "pc-unlock-driver":
                    // ends the lock named, whenever it begins (or every lock of the driver in force), now, by the user
                    foreach (var l in Locks((string)_body["driver-id"], string.IsNullOrEmpty((string)_body["driver-lock-id"])).Where(l => Is(_body, "driver-lock-id", (string)l["lock-driver-id"])))
                    {
                        l["unlock-dt"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        l["unlock-user-id"] = _s.User?["user-id"];
                        l["unlock-user-name"] = Name(Staff((string)_s.User?["user-id"]));
                    }
                    return;
                case "pc-get-driver-lock":
                    foreach (var l in Locks((string)_body["driver-id"], (bool?)_body["only-current"] ?? false))
                        _a.Item("driver-lock", l);
                    return;
                case "pc-get-driver-track":
                    _a.Item("pc-driver-track", new JObject { ["track"] = new JArray(Items("driver-track").Select(p => p.Value).Where(t => (string)t["order-id"] == (string)_body["order-id"])) });
                    return;
                case "pc-set-bad-story":
                    // the caller's phone gets a bad story at the call office's organization, the cancel type (and text) its reason
                    var storyOffice = Find("office", "office-id", (string)_body["office-call-id"] ?? _s.OfficeId);
                    var storyOrg = Find("organization", "organization-id", (string)storyOffice?["organization-id"]);
                    var storyTown = Find("town", "city-id", (string)storyOffice?["city-id"]);
                    var story = new JObject { ["phone-bad-story-id"] = (nextId++).ToString(), ["phone-number"] = _body["phone-number"], ["begin-date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ["reason"] = ((string)Find("order-cancel-type", "order-cancel-type-id", (string)_body["order-cancel-type-id"])?["name"] + ": " + (string)_body["cancel-description"]).Trim(' ', ':'),
                        ["organization-id"] = storyOrg?["organization-id"], ["organization-name"] = storyOrg?["name"], ["office-name"] = storyOffice?["name"],
                        ["city-name"] = storyTown?["city-name"], ["city-socr"] = storyTown?["city-socr"] };
                    Upsert("phone-bad-story", "phone-bad-story", story);
                    _a.Result = (string)story["phone-bad-story-id"];
                    return;
                case "pc-get-phone-bad-story":
                    // the phone's bad stories (a deleted one too if asked)
                    foreach (var b in Items("phone-bad-story").Select(p => (JObject)p.Value).Where(b => (string)b["phone-number"] == (string)_body["phone-number"] && (b["delete-date"] == null || ((bool?)_body["with-deleted"] ?? false))))
                        _a.Item("phone-bad-story", b);
                    return;
                case "pc-delete-bad-story":
                    if (Find("phone-bad-story", "phone-bad-story-id", (string)_body["bad-story-id"]) is JObject deleted)
                        deleted["delete-date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    return;
                case "pc-set-message":
                    // a message from the user to a driver or user (else an SMS to the order's client) is stored, pushed and listed by pc-get-message
                    var message = new JObject { ["message-id"] = (nextId++).ToString(), ["text"] = _body["message-txt"], ["create-date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["message-type-id"] = "2", ["status-id"] = "1" };
                    foreach (var f in new[] { "driver-from-id", "user-from-id", "driver-to-id", "user-to-id", "order-id" })
                        Copy(_body, message, f, f);
                    if (_body["driver-to-id"] == null && _body["user-to-id"] == null)
                    {
                        message["phone-number-to"] = Find("order", "order-id", (string)_body["order-id"])?["phone-number"];
                        message["message-type-id"] = "1";
                        message["status-id"] = "4"; // an SMS queued
                    }
                    Upsert("message", "pc-message", message);
                    PushObject("message", message);
                    _a.Result = (string)message["message-id"];
                    return;
                case "pc-get-message":
                    // the messages of the order, or from or to the driver or user asked, made in the period
                    var parties = new[] { "driver-from-id", "driver-to-id", "user-from-id", "user-to-id" };
                    foreach (var m in Items("message").Select(p => (JObject)p.Value).Where(m => Is(_body, "order-id", (string)m["order-id"]) && Dt(m["create-date"]) >= Dt(_body["create-begin-date"])
                        && Dt(m["create-date"]) < Dt(_body["create-end-date"], DateTime.MaxValue) && parties.Where(f => !string.IsNullOrEmpty((string)_body[f])).All(f => parties.Any(g => (string)m[g] == (string)_body[f]))))
                        _a.Item("pc-message", m);
                    return;
                case "pc-contractor-pay":
                case "pc-correct-contractor-balance":
                    // a pay to or from the contractor's account (the pay type's direction); a correction pays what makes the balance at its date the real one
                    var contractor = Find("contractor", "contractor-id", (string)_body["contractor-id"]);
                    bool correct = _cmd == "pc-correct-contractor-balance";
                    decimal paid = correct ? ((decimal?)_body["real-saldo"] ?? 0) - Balance((string)contractor?["account-id"], _body["correct-date"]) : (decimal?)_body["pay-sum"] ?? 0;
                    string payType = correct ? "78" : (string)_body["pay-type-id"], dbCr = (correct ? paid < 0 : (string)Find("pay-type", "pay-type-id", payType)?["db-cr"] == "DB") ? "DB" : "CR";
                    Upsert("pay", "pay", new JObject { ["pay-id"] = (nextId++).ToString(), ["account-id"] = contractor?["account-id"], ["organization-id"] = contractor?["organization-id"], ["pay-type-id"] = payType,
                        ["db-cr"] = dbCr, ["pay-sum"] = Math.Abs(paid), [dbCr == "DB" ? "out-sum" : "in-sum"] = Math.Abs(paid), ["user-id"] = _s.User?["user-id"], ["pay-text"] = _body["pay-text"],
                        ["contractor-name"] = contractor?["name"], ["pay-dt"] = _body["correct-date"] ?? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                    return;
                case "pc-get-contractor-pay":
                case "pc-get-contractor-pay-total":
                    // the pays of the contractor's account
                    _body["account-id"] = Find("contractor", "contractor-id", (string)_body["id-contractor"])?["account-id"] ?? "";
                    _body["pay-type-id"] = _body["id-pay-type"];
                    goto case "pc-get-pay-2.0";
                case "pc-get-account-balance":
                case "pc-get-account-balance-2.0":
                    _a.Result = Balance((string)_body["account-id"], _body["date"]).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    return;
                case "pc-get-all-user-role":
                    // the roles the staff hold (the staff directory keeps them)
                    foreach (var st in Items("staff").Select(p => (JObject)p.Value))
                        foreach (var r in (JArray)st["roles"] ?? new JArray())
                            _a.Item("access-all-user-role", new JObject { ["user-id"] = st["staff-id"], ["role-id"] = r });
                    return;
                case "pc-set-rate":
                    // each item's score is kept as a checkup of now, of the driver and the car
                    foreach (var r in ((JArray)_body["rate-item-id-array"] ?? new JArray()).Select((id, i) => new JObject { ["rate-id"] = (nextId++).ToString(), ["rate-item-id"] = id,
                        ["item-value"] = _body["item-value-array"]?[i], ["value-comments"] = _body["value-comments-array"]?[i], ["comments"] = _body["comments"], ["driver-id"] = _body["driver-id"],
                        ["car-id"] = _body["car-id"], ["user-id"] = _s.User?["user-id"], ["checkup-dt"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["is-active"] = 1 }).ToList())
                        Upsert("rate", "rate", r);
                    return;
                case "pc-get-rate":
                    // each item's last checkups, newest first: a car's item (rate object 2) of the car asked, any other of the driver asked
                    Func<JObject, string> rater = r => (string)Find("rate-item", "rate-item-id", (string)r["rate-item-id"])?["rate-object-id"] == "2" ? "car-id" : "driver-id";
                    foreach (var r in Items("rate").Select(p => (JObject)p.Value).Where(r => !string.IsNullOrEmpty((string)_body[rater(r)]) && (string)r[rater(r)] == (string)_body[rater(r)])
                        .OrderByDescending(r => Dt(r["checkup-dt"])).GroupBy(r => (string)r["rate-item-id"]).SelectMany(g => g.Take((int?)_body["checkup-number"] ?? int.MaxValue)))
                        _a.Item("rate", r);
                    return;
                case "pc-end-staff-rent":
                    // the rent ends at the date sent (none: now)
                    if (Find("staff-rent", "rent-id", (string)_body["rent-id"]) is JObject rent)
                    {
                        rent["end-dt"] = _body["end-dt"] ?? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        PushObject("staff-rent", rent);
                    }
                    return;
                case "pc-change-double-tariff":
                    // the organization's double-tariff flag (the main window shows it)
                    if (Find("organization", "organization-id", (string)_body["organization-id"]) is JObject doubled)
                    {
                        doubled["is-double-tariff"] = _body["set-double"];
                        PushObject("organization", doubled);
                        // its tariffs from now on become their double (the level-2 tariff whose parent they are) or, switched off, their parent
                        foreach (var r in OrgTariffs((string)doubled["organization-id"], DateTime.Now))
                            if (Items("tariff").Select(p => (JObject)p.Value).FirstOrDefault(t => (int?)_body["set-double"] == 1 ? (string)t["parent-tariff-id"] == (string)r["tariff-id"] && (int?)t["tariff-level-id"] == 2
                                : (string)t["tariff-id"] == (string)r["parent-tariff-id"]) is JObject to)
                                PushObject("organization-tariff", Tariff(r, (string)to["tariff-id"]));
                    }
                    return;
                case "pc-change-organization-tariff":
                    // the organization's tariff from the start date: its row then in force ends there (one begun later is dropped) and a new row begins
                    string tariffFrom = (string)_body["start-date"] ?? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    foreach (var r in OrgTariffs((string)_body["organization-id"], Dt(tariffFrom)).ToList())
                        if (Dt(r["begin-date"]) >= Dt(tariffFrom)) Delete("organization-tariff", "organization-tariff", "organization-tariff-id", (string)r["organization-tariff-id"]);
                        else { r["end-date"] = tariffFrom; PushObject("organization-tariff", r); }
                    var changed = Tariff(new JObject { ["organization-tariff-id"] = (nextId++).ToString(), ["organization-id"] = _body["organization-id"], ["begin-date"] = tariffFrom }, (string)_body["tariff-id"]);
                    Upsert("organization-tariff", "organization-tariff", changed);
                    PushObject("organization-tariff", changed);
                    return;
                case "pc-get-organization-tariff":
                    // the organizations' tariffs in force at the date, of the city's organizations
                    foreach (var r in OrgTariffs(null, Dt(_body["date"], DateTime.Now)).Where(r => Dt(r["begin-date"]) <= Dt(_body["date"], DateTime.Now)
                        && Is(_body, "id-city", (string)Find("organization", "organization-id", (string)r["organization-id"])?["city-id"])))
                        _a.Item("organization-tariff", r);
                    return;
                case "pc-set-trade-zone":
                    // the organization serves the settlements included (each "<organization>:<settlement>", the client's id), no longer those excluded
                    foreach (var z in ((JArray)_body["exclude-settlement-ids"] ?? new JArray()).Select(z => _body["organization-id"] + ":" + z))
                        Delete("trade-zone", "trade-zone", "trade-zone-id", z);
                    foreach (var z in (JArray)_body["include-settlement-ids"] ?? new JArray())
                    {
                        var zone = new JObject { ["trade-zone-id"] = _body["organization-id"] + ":" + z, ["org-id"] = _body["organization-id"], ["settlement-id"] = z, ["city-id"] = Find("settlement", "settlement-id", (string)z)?["city-id"] };
                        Upsert("trade-zone", "trade-zone", zone, "trade-zone-id");
                        PushObject("trade-zone", zone);
                    }
                    return;
                case "pc-get-trade-zone":
                    _body["org-id"] = _body["organization-id"]; // a zone names its organization org-id (listed below as pc-get-<name>)
                    break;
                case "pc-get-staff":
                    // a dismissed employee is answered as he is stored, one of the dismissed staff (the others below as pc-get-<name>)
                    if (Find("staff-fired", "staff-id", (string)_body["staff-id"]) is JObject dismissed)
                    {
                        _a.Item("staff", dismissed);
                        return;
                    }
                    break;
                case "pc-update-staff-history":
                    // the record keeps its employee, whom the client's record does not name (stored below as a write)
                    if (_body["staff-history"] is JObject record)
                        record["staff-id"] = Find("staff-history", "staff-history-id", (string)record["staff-history-id"])?["staff-id"];
                    break;
                case "pc-get-client-tariffs":
                    // the organization's own client tariffs in the city (none named: every tariff, the one of no organization too)
                    foreach (var o in Items("client-tariffs").Where(o => Is(_body, "organization-id", (string)o.Value["organization-id"]) && Is(_body, "city-id", (string)o.Value["city-id"])))
                        _a.Item(o.Name, (JObject)o.Value);
                    return;
                case "pc-get-global-client-tariffs":
                    // the city's client tariffs of every organization, each with the organization's orders of its service in the city
                    var cityTariffs = Items("client-tariffs").Select(p => (JObject)p.Value.DeepClone()).Where(t => (string)t["city-id"] == (string)_body["city-id"]).ToList();
                    foreach (var t in cityTariffs)
                        t["order-count"] = Items("order").Select(p => p.Value).Count(o => (string)o["org-id"] == (string)t["organization-id"] && (string)o["city-id"] == (string)t["city-id"] && (string)o["service"] == (string)t["service-type"]);
                    _a.Item("global-client-tariffs", new JObject { ["tariffs"] = new JArray(cityTariffs) });
                    return;
                case "pc-get-access-log":
                    // the logins recorded (Login), of the period, user, action, log type and text asked
                    foreach (var l in Items("access-log").Select(p => (JObject)p.Value).Where(l => Dt(l["access-time"]) >= Dt(_body["begin-dt"]) && Dt(l["access-time"]) < Dt(_body["end-dt"], DateTime.MaxValue)
                        && Is(_body, "user-id", (string)l["user-id"]) && Is(_body, "action-acronym", (string)l["action-acronym"]) && Is(_body, "log-type", (string)l["log-type"])
                        && ((string)l["text"]).IndexOf((string)_body["text"] ?? "", StringComparison.OrdinalIgnoreCase) >= 0).Reverse().Take((int?)_body["max-count"] ?? int.MaxValue))
                        _a.Item("access-log", l);
                    return;
                case "pc-update-disabled-sms":
                    // the organization's SMS groups switched off are stored (as "<organization>:<group>", the client's id), those switched on deleted
                    foreach (var g in ((JArray)_body["enable-sms-group-ids"] ?? new JArray()).Select(g => _body["organization-id"] + ":" + g))
                        Delete("disabled-sms", "disabled-sms", "disabled-sms-id", g);
                    foreach (var g in (JArray)_body["disable-sms-group-ids"] ?? new JArray())
                    {
                        var off = new JObject { ["disabled-sms-id"] = _body["organization-id"] + ":" + g, ["organization-id"] = _body["organization-id"], ["sms-group-id"] = g };
                        Upsert("disabled-sms", "disabled-sms", off, "disabled-sms-id");
                        PushObject("disabled-sms", off);
                    }
                    return;
                case "pc-take-order":
                    TakeOrder(_s, _body, _a);
                    return;
                case "pc-get-pay-2.0":
                case "pc-get-pay-total-2.0":
                    // the account's pays of the period (of the direction and pay type asked), or their totals by pay type
                    var pays = Items("pay").Select(p => (JObject)p.Value).Where(p => (string)p["account-id"] == (string)_body["account-id"] && Is(_body, "db-cr", (string)p["db-cr"])
                        && Is(_body, "pay-type-id", (string)p["pay-type-id"]) && Dt(p["pay-dt"]) >= Dt(_body["begin-date"]) && Dt(p["pay-dt"]) < Dt(_body["end-date"], DateTime.MaxValue)
                        && ((bool?)_body["with-storno"] != false || p["pay-storno-id"] == null)).ToList(); // reversed pays and their reversals only if asked
                    if (!_cmd.Contains("total"))
                        foreach (var p in pays)
                            _a.Item("pay", p);
                    else
                        foreach (var g in pays.GroupBy(p => (string)p["pay-type-id"]))
                            _a.Item("pay-total", new JObject { ["pay-total-id"] = g.Key, ["pay-type-id"] = g.Key, ["count"] = g.Count(),
                                ["sum-db"] = g.Where(p => (string)p["db-cr"] == "DB").Sum(p => (decimal?)p["pay-sum"] ?? 0), ["sum-cr"] = g.Where(p => (string)p["db-cr"] == "CR").Sum(p => (decimal?)p["pay-sum"] ?? 0) });
                    return;
                case "pc-client-bonus-order-hands":
                    // the sum is credited for the order to its caller's account at the call office, as the user's pay
                    var bonusOrder = Find("order", "order-id", (string)_body["order-id"]);
                    var bonusAccount = Items("client-accounts").Select(p => (JObject)p.Value).FirstOrDefault(c => bonusOrder != null
                        && (string)c["phone-id"] == (string)bonusOrder["phone-id"] && (string)c["client-office-id"] == (string)_body["client-office-id"]);
                    if (bonusAccount == null)
                    {
                        _a.Fail("no client account for the order");
                        return;
                    }
                    AddPay(_s, new JObject { ["account-id"] = bonusAccount["client-account-id"], ["organization-id"] = bonusOrder["org-id"], ["pay-type-id"] = PayType(bonusOrder), ["db-cr"] = "CR",
                        ["pay-sum"] = (decimal?)_body["client-transfer-sum"] ?? 0, ["order-id"] = bonusOrder["order-id"], ["pay-text"] = "Bonus for order " + bonusOrder["order-id"] });
                    return;
                case "pc-client-stimul":
                case "pc-client-stimul-2.0":
                    // a bonus or write-off on the client account (2.0 names it; else the phone's account at the call office), credited or debited by its pay type
                    var stimulAccount = Find("client-accounts", "client-account-id", (string)_body["client-account-id"]) ?? Items("client-accounts").Select(p => (JObject)p.Value)
                        .FirstOrDefault(c => (string)c["phone-id"] == (string)_body["phone-id"] && (string)c["client-office-id"] == (string)_body["client-office-id"]);
                    if (stimulAccount == null)
                    {
                        _a.Fail("no client account");
                        return;
                    }
                    string stimulType = (string)_body["pay-type-id"];
                    AddPay(_s, new JObject { ["account-id"] = stimulAccount["client-account-id"], ["organization-id"] = Find("office", "office-id", (string)stimulAccount["client-office-id"])?["organization-id"],
                        ["pay-type-id"] = stimulType, ["db-cr"] = (string)Find("pay-type", "pay-type-id", stimulType)?["db-cr"] == "DB" ? "DB" : "CR", ["pay-sum"] = _body["sum"], ["pay-text"] = _body["text"] });
                    return;
                case "pc-pay-storno":
                    // a pay is reversed by one of its sum the other way: each names the other (pay-storno-id), the reversed one of storno type 1, the reversing one of type 2
                    if (Find("pay", "pay-id", (string)_body["pay-id"]) is JObject reversed && reversed["pay-storno-id"] == null)
                    {
                        var storno = AddPay(_s, new JObject { ["account-id"] = reversed["account-id"], ["organization-id"] = reversed["organization-id"], ["pay-type-id"] = reversed["pay-type-id"],
                            ["db-cr"] = (string)reversed["db-cr"] == "DB" ? "CR" : "DB", ["pay-sum"] = reversed["pay-sum"], ["order-id"] = reversed["order-id"], ["contractor-name"] = reversed["contractor-name"],
                            ["pay-text"] = _body["pay-text"], ["pay-storno-id"] = reversed["pay-id"], ["storno-type-id"] = "2" });
                        reversed["pay-storno-id"] = storno["pay-id"];
                        reversed["storno-type-id"] = "1";
                    }
                    return;
                case "pc-get-pay-by-id":
                    if (Find("pay", "pay-id", (string)_body["pay-id"]) is JObject byId)
                        _a.Item("pay", byId);
                    return;
                case "pc-calculate-trip-cost":
                    _a.Item("trip-cost-calculation-result", TripCost(_body));
                    return;
                case "pc-correct-cashless-order":
                    // the closed order keeps the corrected trip (dates, downtimes, distance in metres) and is priced again as the form prices it, by pc-get-tariff-pay-sum
                    // with the order's tariff and the km whole (as the client rounds them: up from a tenth); a driver's or contractor's sum typed by hand is kept as typed
                    if (Find("order", "order-id", (string)_body["order-id"]) is JObject corrected)
                    {
                        foreach (var f in new[] { "start-date=start-dt", "finish-date=finish-dt", "down-time=down-time", "down-time-during-the-way=down-time-during-the-way", "distance=distance", "distance=distance-close" }.Select(f => f.Split('=')))
                            Copy(_body, corrected, f[0], f[1]);
                        var repriced = TariffPaySum(_s, new JObject { ["tariff-id"] = string.IsNullOrEmpty((string)corrected["contractor-tariff-id"]) ? corrected["tariff"] : corrected["contractor-tariff-id"],
                            ["path-km"] = Math.Floor(((decimal?)corrected["distance"] ?? 0) / 1000 + 0.9m), ["down-time"] = corrected["down-time"], ["down-time-way"] = corrected["down-time-during-the-way"] });
                        corrected["trip-details-close"] = repriced;
                        corrected["pay-sum"] = corrected["pay-sum-close"] = _body["driver-hands-sum"] ?? repriced["total-cost"];
                        Copy(_body, corrected, "contractor-hands-sum", "contractor-pay-sum-close");
                        PushObject("order", corrected);
                    }
                    return;
                case "pc-get-tariff-pay-sum":
                    _a.Result = ((decimal)TariffPaySum(_s, _body)["total-cost"]).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    return;
                case "pc-debug-get-order-queue":
                    // the order's queue: the drivers on shift by their distance (km) from their position to the pickup, each with the area
                    // nearest him and his GPS zone (the whole km ring around the pickup he is in, from 1)
                    var queued = Find("order", "order-id", (string)_body["order-id"]) ?? Find("order-sale", "order-id", (string)_body["order-id"]) ?? new JObject();
                    int place = 0;
                    foreach (var q in Queue(queued))
                        _a.Item("debug-order-queue-item", new JObject { ["callsign"] = Staff((string)q.Shift["driver-id"])?["callsign-name"], ["dist-to-order"] = Math.Round(q.Km, 2), ["gps-zone"] = (int)q.Km + 1,
                            ["queue-number"] = ++place, ["area-id"] = Items("areas-with-parents").Select(p => p.Value).Where(a => (string)a["id-city"] == (string)queued["city-id"])
                                .OrderBy(a => Km((double)a["center-latitude"], (double)a["center-longitude"], (double)q.Location["loc-latitude"], (double)q.Location["loc-longitude"])).FirstOrDefault()?["area-id"] });
                    return;
                case "pc-get-driver-location":
                    // the last positions of the driver's open shifts
                    foreach (var shift in Items("driver-shift").Select(p => (JObject)p.Value).Where(d => (string)d["driver-id"] == (string)_body["driver-id"] && d["end-dt"] == null))
                        if (Find("driver-location", "driver-shift-id", (string)shift["driver-shift-id"]) is JObject location)
                            _a.Item("driver-location", location);
                    return;
                case "pc-get-message-list":
                    // the messages of the order, of the driver (from or to him) and of the user (from or to him)
                    foreach (var m in Items("message").Select(p => (JObject)p.Value).Where(m => Is(_body, "order-id", (string)m["order-id"])
                        && (string.IsNullOrEmpty((string)_body["driver-id"]) || new[] { "driver-from-id", "driver-to-id" }.Any(f => (string)m[f] == (string)_body["driver-id"]))
                        && (string.IsNullOrEmpty((string)_body["user-id"]) || new[] { "user-from-id", "user-to-id" }.Any(f => (string)m[f] == (string)_body["user-id"]))))
                        _a.Item("message", m);
                    return;
                case "pc-dismiss-staff":
                    // the employee leaves the staff for the dismissed staff, with the date, type and reason sent
                    if (Find("staff", "staff-id", (string)_body["staff-id"]) is JObject staff)
                    {
                        staff.Parent.Parent.Remove();
                        staff["is-dismissed"] = 1;
                        Copy(_body, staff, "dismiss-date", "dismiss-date");
                        Copy(_body, staff, "staff-dismiss-type-id", "dismiss-type");
                        Copy(_body, staff, "dismiss-info", "dismiss-info");
                        Upsert("staff-fired", "staff", staff);
                        // his open staff history record (one from his accept date if he has none) is closed with the dismissal
                        var closed = Items("staff-history").Select(p => (JObject)p.Value).LastOrDefault(h => (string)h["staff-id"] == (string)staff["staff-id"] && h["dismiss-dt"] == null)
                            ?? new JObject { ["staff-history-id"] = (nextId++).ToString(), ["staff-id"] = staff["staff-id"], ["accept-dt"] = staff["accept-date"] };
                        Copy(_body, closed, "dismiss-date", "dismiss-dt");
                        Copy(_body, closed, "staff-dismiss-type-id", "staff-dismiss-type-id");
                        Copy(_body, closed, "dismiss-info", "dismiss-info");
                        Upsert("staff-history", "staff-history", closed);
                        PushObject("staff", staff);
                    }
                    return;
                case "pc-find-address-street":
                    // the city's (and settlement's) streets whose name holds the pattern
                    var streets = Items("find-street").Where(o => (string)o.Value["city-id"] == (string)_body["city-id"] && Is(_body, "settlement-id", (string)o.Value["settlement-id"])
                        && ((string)o.Value["street-name"]).IndexOf((string)_body["pattern"] ?? "", StringComparison.OrdinalIgnoreCase) >= 0);
                    foreach (var o in streets.Take((int?)_body["max-count"] > 0 ? (int)_body["max-count"] : int.MaxValue))
                        _a.Item(o.Name, (JObject)o.Value);
                    return;
                case "pc-set-area-tariff":
                    // each area tariff sent is stored (a new one gets an id) and pushed; the ids to unset are deleted
                    foreach (JObject t in (JArray)_body["area-tariffs"] ?? new JArray())
                    {
                        if (string.IsNullOrEmpty((string)t["area-tariff-id"])) t["area-tariff-id"] = (nextId++).ToString();
                        Upsert("area-tariff", "area-tariff", t, "area-tariff-id");
                        PushObject("area-tariff", t);
                    }
                    foreach (var id in (JArray)_body["unset-area-tariff-ids"] ?? new JArray())
                        Delete("area-tariff", "area-tariff", "area-tariff-id", (string)id);
                    return;
                case "pc-get-current-phone-orders":
                    _body["current-order"] = true; // the caller's orders not yet closed or cancelled
                    goto case "pc-find-order";
                case "pc-get-order-info":
                case "pc-find-order":
                    foreach (var o in FindOrders(_body))
                        _a.Item("order", o);
                    return;
                case "get-maps-file-info":
                    foreach (var f in System.IO.Directory.Exists(MapsFolder) ? System.IO.Directory.GetFiles(MapsFolder) : new string[0])
                        using (var md5 = MD5.Create())
                            _a.Item("map-file-info", new JObject { ["city-id"] = System.IO.Path.GetFileNameWithoutExtension(f), ["ext"] = System.IO.Path.GetExtension(f),
                                ["size"] = new System.IO.FileInfo(f).Length, ["md5"] = string.Concat(md5.ComputeHash(System.IO.File.ReadAllBytes(f)).Select(b => b.ToString("x2"))) });
                    return;
                case "pc-get-map-file":
                    // the answer is the part of the file itself, not JSON
                    var map = System.IO.Directory.GetFiles(MapsFolder, (string)_body["city-id"] + ".*").Select(System.IO.File.ReadAllBytes).First();
                    _s.Binary = map.Skip((int)_body["offset"]).Take((int)_body["size"]).ToArray();
                    return;
                case "pc-get-distance":
                    Route(_body, _a);
                    return;
                case "pc-find-address":
                    // the caller's stored addresses, then the streets of the city whose name holds the typed pattern
                    foreach (var o in Items("phone-address").Where(o => !string.IsNullOrEmpty((string)_body["phone-number"]) && (string)o.Value["phone-id"] == (string)Find("phone", "number", (string)_body["phone-number"])?["phone-id"]
                        && ((string)o.Value["street-name"] ?? "").IndexOf((string)_body["pattern"] ?? "", StringComparison.OrdinalIgnoreCase) >= 0))
                        _a.Item(o.Name, (JObject)o.Value);
                    // for an organization, also the quick addresses of the city whose name or street holds the pattern
                    foreach (var o in Items("quick-address").Where(o => !string.IsNullOrEmpty((string)_body["organization-id"]) && (string)o.Value["city-id"] == (string)_body["city-id"]
                        && ((string)o.Value["name"] + " " + (string)o.Value["street-name"]).IndexOf((string)_body["pattern"] ?? "", StringComparison.OrdinalIgnoreCase) >= 0))
                        _a.Item(o.Name, (JObject)o.Value);
                    foreach (var o in Items("find-street").Where(o => (string)o.Value["city-id"] == (string)_body["city-id"]
                        && ((string)o.Value["street-name"]).IndexOf((string)_body["pattern"] ?? "", StringComparison.OrdinalIgnoreCase) >= 0))
                        _a.Item(o.Name, (JObject)o.Value);
                    return;
                case "pc-find-building":
                    foreach (var o in Items("find-address").Where(o => (string)o.Value["street-id"] == (string)_body["street-id"]
                        && ((string)o.Value["house"]).StartsWith((string)_body["house"] ?? "", StringComparison.OrdinalIgnoreCase)))
                        _a.Item(o.Name, (JObject)o.Value);
                    return;
            }
            if (Report(_cmd, _body, _a))
                return;
            // pc-get-<name> lists the store's reference of that name, where there is one; an id the request
            // names (order-id, staff-id, ...) leaves out the objects that hold another one
            if (_cmd.StartsWith("pc-get-") && References[_cmd.Substring(7)] != null)
            {
                var ids = _body.Properties().Where(p => p.Name.EndsWith("-id") && p.Value is JValue && !string.IsNullOrEmpty((string)p.Value)).ToList();
                foreach (var o in Items(_cmd.Substring(7)).Where(o => ids.All(p => string.IsNullOrEmpty((string)(o.Value[p.Name] as JValue)) || (string)o.Value[p.Name] == (string)p.Value)))
                    _a.Item(o.Name, (JObject)o.Value);
                return;
            }
            if (OrderCommands.TryGetValue(_cmd, out var command))
            {
                // an order taken back from sale is no longer its organization's order for sale
                if (_cmd == "pc-reset-for-sale" && Find("order", "order-id", (string)_body["order-id"]) is JObject reset)
                {
                    reset.Remove("org-seller-id");
                    reset.Remove("time-sell");
                }
                if (_cmd == "pc-clear-cancel-description" && Find("order", "order-id", (string)_body["order-id"]) is JObject cleared)
                    cleared.Remove("cancel-desc");
                if (_cmd == "pc-reset-driver") _body["driver-id"] = ShiftDriver((string)_body["driver-shift-id"])?["staff-id"]; // the driver of the shift named
                ChangeOrder(_s, _body, command.Status, command.Action, _a);
                return;
            }
            // a new password (pc-update-staff, FormChangePassword): its hash and salt replace the user's password
            if (_body["change-user-password"] is JObject pw && User("user-id", (string)pw["user-id"]) is JObject u)
            {
                u["passwd-hash"] = pw["passwd-hash"];
                u["passwd-salt"] = pw["passwd-salt"];
            }
            // pc-delete-* removes the stored objects that hold every value the request names, and tells the clients
            if (_cmd.StartsWith("pc-delete-"))
            {
                var fields = _body.Properties().Where(p => p.Value is JValue && !p.Name.StartsWith("_")).ToList();
                foreach (var r in References.Properties().ToList())
                    foreach (var i in Items(r.Name).Where(i => fields.Count > 0 && fields.All(f => (string)(i.Value[f.Name] as JValue) == (string)f.Value)).ToList())
                        Delete(r.Name, i.Name, IdField(i.Name, (JObject)i.Value), (string)i.Value[IdField(i.Name, (JObject)i.Value)]);
                return;
            }
            // a client tariff replaces the organization's one for the same city and service
            if (_body["client-tariff"] is JObject tariff && Items("client-tariffs").Select(p => (JObject)p.Value).FirstOrDefault(c => new[] { "organization-id", "city-id", "service-type" }
                .All(f => (string)c[f] == (string)tariff[f])) is JObject same)
                tariff["tariff-id"] = same["tariff-id"];
            // A write that carries an object under a key the store knows (or that a command creates) stores and
            // pushes it; an object without its id is new and gets the next one. The answer's result is the
            // object's id (creates read it there).
            if (System.Text.RegularExpressions.Regex.IsMatch(_cmd, "^(pc-get-|get-|pc-find-|report::)")) return;
            bool create = System.Text.RegularExpressions.Regex.IsMatch(_cmd, "^pc-(create|add|begin)-") || FlatCreates.ContainsKey(_cmd);
            // (a contractor comes as "contractor", while the client lists and the store keeps contractors as "contractor-merged")
            var objects = _body.Properties().Where(p => p.Value is JObject).Select(p => new JProperty(p.Name == "contractor" ? "contractor-merged" : p.Name, p.Value)).ToList();
            string[] flat = FlatCreates.TryGetValue(_cmd, out string spec) ? spec.Split(' ') : null;
            if (flat != null)
            {
                var o = new JObject();
                foreach (var p in _body.Properties().Where(p => p.Value is JValue && !p.Name.StartsWith("_")))
                    o[flat.Skip(2).Select(r => r.Split('=')).FirstOrDefault(r => r[0] == p.Name)?[1] ?? p.Name] = p.Value;
                objects = new List<JProperty> { new JProperty(flat[0], o) };
                if (flat[0] == "demand") { o["demand-state"] = 2; o["create-date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); } // sent: Delivered
            }
            foreach (var p in objects)
            {
                var o = (JObject)p.Value;
                string refName = References.Properties().FirstOrDefault(r => r.Value.Any(i => ((JObject)i)[p.Name] != null))?.Name ?? (create ? p.Name : null);
                if (refName == null) continue;
                // the id field the reference's objects have; the first of a new kind gets its own (<key>-id: a client leaves a null id out)
                var first = Items(refName).Select(i => (JObject)i.Value).FirstOrDefault();
                string idField = flat?[1] ?? (first == null ? p.Name + "-id" : IdField(p.Name, first)) ?? p.Name + "-id";
                if (string.IsNullOrEmpty((string)o[idField])) o[idField] = (nextId++).ToString();
                // a phone sent without its phone id is the stored phone of its number (or a new one)
                if (o["phone-id"] != null && string.IsNullOrEmpty((string)o["phone-id"]) && Phone((string)o["number"], null) is JObject phone)
                    o["phone-id"] = phone["phone-id"];
                // a contractor lists its phones by phone id
                if (p.Name == "contractor-phone" && Find("contractor", "contractor-id", (string)o["contractor-id"]) is JObject contractor
                    && !((contractor["list-phone"] as JArray) ?? (JArray)(contractor["list-phone"] = new JArray())).Any(x => (string)x == (string)o["phone-id"]))
                    ((JArray)contractor["list-phone"]).Add(o["phone-id"]);
                Fill(p.Name, o);
                _a.Result = (string)o[idField];
                Upsert(refName, p.Name, o, idField);
                // the client lists an office phone it created itself (004 ListOfficePhone.Create): that create answers the id only
                if (_cmd == "pc-begin-office-phone") continue;
                _a.Item(p.Name, o);
                PushObject(p.Name, o);
            }
        }

        /// <summary>
        /// An SMS distribution: its result is the number of recipients the store holds for the selection (the org's
        /// drivers (type 0) or staff (1) of the office, the distinct client phones of a call office's orders (2, 3),
        /// the phones listed for a broadcast); unless only counted it is stored, as pc-get-distribution lists it.
        /// </summary>
        private void Distribution(string _cmd, JObject _b, Answer _a)
        {
            int type = (int?)_b["messaging-type"] ?? 0;
            Func<JObject, bool> staff = s => (string)s["organization-id"] == (string)_b["org-id"] && Is(_b, "driver-office-id", (string)s["office-id"]) && ((int?)s["is-dismissed"] ?? 0) == 0;
            int count = _cmd == "pc-send-broadcast-sms" ? ((JArray)_b["phones-list"] ?? new JArray()).Count
                : type <= 1 ? Items("staff").Select(p => (JObject)p.Value).Count(s => staff(s) && ((int?)s["is-driver"] ?? 0) == (type == 0 ? 1 : 0))
                : Items("order").Select(p => (JObject)p.Value).Where(o => (string)o["office-call-id"] == (string)_b["office-call-id"]).Select(o => (string)o["phone-number"]).Distinct().Count();
            _a.Result = count.ToString();
            if (((bool?)_b["only-count"]) == true) return;
            var d = new JObject
            {
                ["distribution-id"] = (nextId++).ToString(), ["organization-id"] = _b["org-id"], ["distribution-type-id"] = type, ["text"] = _b["text"],
                ["begin-dt"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["sms-signature"] = _b["signature"], ["cnt-all"] = count, ["cnt-successfuly"] = 0, ["delay"] = _b["delay"] ?? 0,
            };
            Upsert("distribution", "distribution", d);
        }

        /// <summary>
        /// Fills what the server gives an object it stores: an organization phone's friendly number (the number
        /// laid into the phone pattern it matches), a PDA profile's phone number (from its phone) and create date (and an owner's),
        /// a contractor address's phone number and address texts, a car's friendly plate number (its plate).
        /// </summary>
        private void Fill(string _key, JObject _o)
        {
            if (_key == "car") _o["regnum-frendly"] = _o["regnum"];
            if (_key == "organization-phone") _o["number-frendly"] = Frendly((string)_o["number"]);
            if (_key == "contractor-address")
            {
                // its phone's number and its addresses as text, from the phone and the houses it names
                if (string.IsNullOrEmpty((string)_o["phone-number"])) _o["phone-number"] = Find("phone", "phone-id", (string)_o["phone-id"])?["number"];
                foreach (var side in new[] { "from", "to" })
                    if (string.IsNullOrEmpty((string)_o["address-" + side]) && Find("find-address", "addr-id", (string)_o["address-" + side + "-id"]) is JObject a)
                        _o["address-" + side] = ((string)a["street-socr"] + " " + (string)a["street-name"]).Trim() + ", " + (string)a["house"];
            }
            if (_key == "pda-profile" && string.IsNullOrEmpty((string)_o["phone-number"])) _o["phone-number"] = Find("phone", "phone-id", (string)_o["phone-id"])?["number"];
            if ((_key == "pda-profile" || _key == "pda-profile-owner") && string.IsNullOrEmpty((string)_o["create-date"])) _o["create-date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>The number laid into the mask of the first phone pattern whose expression it matches (each 0 a digit); else as it is.</summary>
        private string Frendly(string _number)
        {
            var mask = Items("phone-mask").Select(p => p.Value).FirstOrDefault(m => System.Text.RegularExpressions.Regex.IsMatch(_number ?? "", (string)m["regex-str"] ?? "$^"));
            if (mask == null) return _number;
            int i = 0;
            return new string(((string)mask["mask"]).Select(c => c == '0' && i < _number.Length ? _number[i++] : c).ToArray());
        }

        /// <summary>The stored phone with the number (taking the fields sent), or a new one with the next id; none for a number that is not all digits.</summary>
        private JObject Phone(string _number, JObject _fields)
        {
            var phone = Find("phone", "number", _number);
            if (phone == null && !string.IsNullOrEmpty(_number) && _number.All(char.IsDigit))
                Upsert("phone", "phone-number", phone = new JObject { ["phone-id"] = (nextId++).ToString(), ["number"] = _number });
            if (phone != null && _fields != null)
                foreach (var p in _fields.Properties().Where(p => p.Value is JValue && p.Name != "phone-id" && !p.Name.StartsWith("_")))
                    phone[p.Name] = p.Value;
            return phone;
        }

        // Creates whose object comes as the command's own fields: the object's wrapper key, its id field and
        // the command's names for its fields (command=object)
        private static readonly Dictionary<string, string> FlatCreates = new Dictionary<string, string>
        {
            { "pc-begin-staff-rent", "staff-rent rent-id" },
            { "pc-set-rent-cost", "rent-cost rent-cost-id cost-value=value start-dt=begin-date" },
            { "pc-create-demand", "demand demand-id org-src-id=org-src org-dst-id=org-dst" },
            { "pc-create-organization", "organization organization-id organization-name=name organization-callsign=callsign" },
        };

        private void Login(SessionState _s, JObject _body, Answer _a)
        {
            string login = (string)(_body["user"] ?? _body["login"]) ?? "";
            var user = User("login", login);
            if (user == null || !string.Equals((string)_body["passwd-hash"], (string)user["passwd-hash"] ?? PasswordHash((string)user["password"], _s.Salt), StringComparison.Ordinal))
            {
                _a.Fail("Wrong user name or password");
                return;
            }
            _s.User = user;
            _s.OfficeId = (string)_body["office-id"] ?? "";
            // each login is recorded in the access log (pc-get-access-log)
            Upsert("access-log", "access-log", new JObject { ["access-log-id"] = (Items("access-log").Count() + 1).ToString(), ["access-time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["user-id"] = user["user-id"],
                ["action-acronym"] = "LOGIN", ["log-type"] = "SYS", ["text"] = "Login " + login + " (office " + _s.OfficeId + ")" });
            _a.Item("java-server-info", (JObject)data["server-info"]);
            _a.Item("pc-ses-params", SessionParams());
            // the office logged in to and its organization come with the login: the main window
            // reads them while it is built, before it asks for the references
            var office = Find("office", "office-id", _s.OfficeId);
            if (office == null) return;
            _a.Item("office", office);
            foreach (var org in Items("organization").Select(p => (JObject)p.Value).Where(o => (string)o["organization-id"] == (string)office["organization-id"]))
                _a.Item("organization", org);
        }

        private JObject User(string _field, string _value)
        {
            return data["users"].Children<JObject>().FirstOrDefault(u => (string)u[_field] == _value);
        }

        /// <summary>UPPER(hex(MD5(UTF8(password + salt)))), as the client computes it.</summary>
        public static string PasswordHash(string _password, string _salt)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(_password + _salt)).Select(b => b.ToString("X2")));
        }

        private static JObject SessionParams()
        {
            return new JObject
            {
                ["is-offline"] = 0,
                ["db-time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ["zmq-router-port"] = 0,
                ["local-schema"] = ""
            };
        }

        private void TakeOrder(SessionState _s, JObject _b, Answer _a)
        {
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var order = new JObject
            {
                ["order-id"] = (nextId++).ToString(),
                ["order-dt"] = now,
                ["last-change-status-dt"] = now,
                // advance orders (a time type other than 0) are AcceptedAdvance, the others Accepted
                ["order-status-id"] = ((int?)_b["order-time-type-id"] ?? 0) != 0 ? 14 : 1,
                ["office-id"] = _s.OfficeId,
                ["dispatcher-id"] = _s.User?["user-id"],
                ["operator-id"] = _s.User?["user-id"],
                // the order belongs to the organization of the office it was called to
                ["org-id"] = Find("office", "office-id", (string)_b["office-call-id"] ?? _s.OfficeId)?["organization-id"],
            };
            Copy(_b, order, "city-id", "city-id");
            Copy(_b, order, "client-tariff-id", "client-tariff-id");
            Copy(_b, order, "tariff-id", "tariff");
            Copy(_b, order, "id-contractor", "id-contractor");
            Copy(_b, order, "id-service-level", "id-service-level");
            Copy(_b, order, "order-info", "info");
            Copy(_b, order, "order-time", "time");
            Copy(_b, order, "order-time-type-id", "time-type");
            Copy(_b, order, "service-id", "service");
            Copy(_b, order, "pay-sum", "pay-sum");
            Copy(_b, order, "distance", "distance");
            Copy(_b, order, "no-sell", "no-sell");
            Copy(_b, order, "car-class-id", "car-class");
            Copy(_b, order, "car-kind-id", "car-kind-id");
            Copy(_b, order, "phone-prefix", "phone-prefix");
            Copy(_b, order, "office-call-id", "office-call-id");
            Copy(_b, order, "contractor-tariff-id", "contractor-tariff-id");
            Copy(_b, order, "add-services", "add-services");
            var phone = _b["phone"] as JObject;
            if (phone != null) Copy(phone, order, phone["number"] != null ? "number" : "phone-number", "phone-number");
            foreach (var side in new[] { "from", "to" })
                if (_b["address-" + side] is JObject addr)
                    SetAddress(order, side, addr);
            Upsert("order", "order", order);
            History(_s, order, 0, EnumDBAction.ORDER_TAKE);
            _a.Item("order", order);
            PushObject("order", order);
        }

        /// <summary>
        /// Keeps an action applied to the order in its history (reference order-history, listed by pc-get-order-history): the
        /// status before and after, the action by its EnumDBAction name and in words, the user and his staff name, now.
        /// </summary>
        private void History(SessionState _s, JObject _order, int _before, EnumDBAction _action)
        {
            string action = _action.ToString();
            Upsert("order-history", "order-history", new JObject { ["order-history-id"] = (nextId++).ToString(), ["order-id"] = _order["order-id"], ["status-begin"] = _before,
                ["status-end"] = Status(_order), ["action"] = action, ["action-name"] = action.Substring(0, 1) + action.Substring(1).ToLowerInvariant().Replace('_', ' '),
                ["user-id"] = _s.User?["user-id"], ["staff-name"] = Name(Staff((string)_s.User?["user-id"])), ["date-time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["is-success"] = true });
        }

        /// <summary>
        /// Puts an address the client sent on the order's side ("from"/"to"): one of the phone's stored addresses, by
        /// its id, by its street id and house, as a quick address or as typed; the street, house and coordinates come
        /// from the store. pc-take-order names the ids phone-address-id, addr-id, street-id, quick-addr-id;
        /// pc-set-phone-address id-address, id-street, id-quick-address.
        /// The address is kept as one of the order's phone's addresses (phone-addr-*-id), as a real server keeps it.
        /// </summary>
        private void SetAddress(JObject _order, string _side, JObject _addr)
        {
            Func<string[], string> id = names => names.Select(n => (string)_addr[n]).FirstOrDefault(v => !string.IsNullOrEmpty(v));
            foreach (var f in new[] { "addr-{0}-id", "street-{0}-id", "quick-addr-{0}-id", "quick-addr-name-{0}", "street-socr-{0}", "latitude-{0}", "longitude-{0}",
                "house-{0}", "building-{0}", "flat-{0}", "porch-{0}", "street-name-{0}", "addr-info-{0}", "phone-addr-{0}-id" })
                _order.Remove(string.Format(f, _side)); // an edited address replaces the one the order had
            var phoneAddr = Find("phone-address", "phone-addr-id", id(new[] { "phone-address-id", "phone-addr-id" }));
            foreach (var f in new[] { "house", "building", "flat", "porch", "street-name" })
                Copy(phoneAddr ?? _addr, _order, f, f + "-" + _side);
            Copy(_addr, _order, "address-info", "addr-info-" + _side);
            var found = phoneAddr ?? Find("find-address", "addr-id", id(new[] { "addr-id", "id-address" }))
                ?? Items("find-address").Select(p => (JObject)p.Value).FirstOrDefault(a => (string)a["street-id"] == id(new[] { "street-id", "id-street" }) && (string)a["house"] == (string)_addr["house"])
                ?? Find("quick-address", "quick-address-id", id(new[] { "quick-addr-id", "id-quick-address" }))
                ?? Find("find-street", "street-id", id(new[] { "street-id", "id-street" }));
            if (found != null)
            {
                Copy(found, _order, "addr-id", "addr-" + _side + "-id");
                Copy(found, _order, "street-id", "street-" + _side + "-id");
                Copy(found, _order, found["quick-address-id"] == null ? "quick-addr-id" : "quick-address-id", "quick-addr-" + _side + "-id");
                Copy(found, _order, found["name"] == null ? "quick-address-name" : "name", "quick-addr-name-" + _side);
                foreach (var f in new[] { "street-name", "street-socr", "house", "latitude", "longitude" })
                    Copy(found, _order, f, f + "-" + _side);
            }
            _order["settlement-" + _side + "-id"] = Find("find-street", "street-id", (string)_order["street-" + _side + "-id"])?["settlement-id"]; // its street's settlement
            if (string.IsNullOrEmpty((string)_order["street-name-" + _side]) && _order["quick-addr-" + _side + "-id"] == null)
                return;
            var phone = Phone((string)_order["phone-number"], null);
            if (phone != null) _order["phone-id"] = phone["phone-id"];
            Func<JObject, string> key = a => string.Join("|", new[] { "phone-id", "addr-id", "quick-addr-id", "street-name", "house" }.Select(f => (string)a[f]));
            if (phoneAddr == null)
            {
                phoneAddr = new JObject { ["phone-id"] = phone?["phone-id"] };
                foreach (var f in new[] { "addr-{0}-id=addr-id", "street-{0}-id=street-id", "quick-addr-{0}-id=quick-addr-id", "quick-addr-name-{0}=quick-address-name",
                    "street-name-{0}=street-name", "street-socr-{0}=street-socr", "house-{0}=house", "building-{0}=building", "flat-{0}=flat", "porch-{0}=porch",
                    "latitude-{0}=latitude", "longitude-{0}=longitude" }.Select(f => string.Format(f, _side).Split('=')))
                    Copy(_order, phoneAddr, f[0], f[1]);
                phoneAddr = Items("phone-address").Select(p => (JObject)p.Value).FirstOrDefault(a => key(a) == key(phoneAddr)) ?? phoneAddr;
                if (phoneAddr["phone-addr-id"] == null)
                {
                    phoneAddr["phone-addr-id"] = phoneAddr["phone-address-id"] = (nextId++).ToString(); // the client reads the second
                    Upsert("phone-address", "phone-address", phoneAddr, "phone-addr-id");
                }
            }
            _order["phone-addr-" + _side + "-id"] = phoneAddr["phone-addr-id"];
        }

        /// <summary>The stored orders a search (pc-find-order) or an order id (pc-get-order-info) names.</summary>
        private IEnumerable<JObject> FindOrders(JObject _b)
        {
            // a part of the text (a phone number also with its country code before it)
            Func<string, string, bool> has = (f, v) => _b[f] == null || ((string)_b[f]).Length == 0 || ((v ?? "").IndexOf((string)_b[f], StringComparison.OrdinalIgnoreCase) >= 0)
                || (!string.IsNullOrEmpty(v) && ((string)_b[f]).EndsWith(v));
            Func<string, string, bool> eq = (f, v) => _b[f] == null || ((string)_b[f]).Length == 0 || (string)_b[f] == v;
            var found = Items("order").Select(p => (JObject)p.Value).Where(o =>
            {
                int status = (int?)o["order-status-id"] ?? 0;
                DateTime dt = DateTime.TryParse((string)o["order-dt"], out dt) ? dt : DateTime.MinValue;
                return eq("order-id", (string)o["order-id"]) && has("phone-number", (string)o["phone-number"])
                    && has("address-from", (string)o["street-name-from"]) && has("address-to", (string)o["street-name-to"])
                    && eq("service-id", (string)o["service"]) && eq("callsign-name", (string)o["callsign-name"])
                    && eq("office-id", (string)o["office-id"]) && eq("dispatcher-id", (string)o["dispatcher-id"])
                    && eq("operator-id", (string)o["operator-id"]) && eq("office-call-id", (string)o["office-call-id"])
                    && eq("organization-id", (string)o["org-id"])
                    && (_b["order-time-begin"] == null || dt >= (DateTime)_b["order-time-begin"])
                    && (_b["order-time-end"] == null || dt <= (DateTime)_b["order-time-end"])
                    && (_b["order-id"] != null || (status == 100 ? (bool?)_b["close-order"] ?? false : status == 99 ? (bool?)_b["cancel-order"] ?? false : (bool?)_b["current-order"] ?? false));
            });
            int max = (int?)_b["max-count"] ?? 0;
            return max > 0 ? found.Take(max) : found;
        }

        private void ChangeOrder(SessionState _s, JObject _b, int? _status, EnumDBAction _action, Answer _a)
        {
            string id = (string)(_b["order-id"] ?? _b["id-order"]);  // pc-structured-change-order names it id-order
            var order = Find("order", "order-id", id);
            // an order another organization has up for sale becomes one of the store's orders when bought
            var sale = Find("order-sale", "order-id", id);
            if (order == null && sale != null)
                Upsert("order", "order", order = (JObject)sale.DeepClone());
            if (order == null)
            {
                _a.Fail("Order " + id + " not found");
                return;
            }
            // a driver set to the order (or buying it for him) provides each additional service it carries: else -20626 names those he can't
            var provided = (Find("driver-add-service", "id-driver", (string)_b["driver-id"])?["add-services"] as JArray ?? new JArray()).Where(v => (int?)v["nmbr"] == 1).Select(v => (string)v["add-service-acronym"]);
            var lacking = (order["add-services"] as JArray ?? new JArray()).Select(v => (string)v["add-service-acronym"]).Except(provided).Select(v => (string)Find("additional-service", "service-acronym", v)?["service-name"] ?? v).ToList();
            if ((_status == 2 || _status == 12) && _b["driver-id"] != null && lacking.Count > 0)
            {
                _a.Fail("The driver can't provide the additional services: " + string.Join(", ", lacking), 20626);
                return;
            }
            int before = Status(order);
            string shiftId = (string)order["driver-shift-id"];
            if (_status.HasValue)
            {
                order["order-status-id"] = _status.Value;
                order["last-change-status-dt"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // who cancelled or closed it (the dispatcher-action report counts them)
                if (_status == 99) order["user-cancel-order-id"] = _s.User?["user-id"];
                if (_status == 100) order["close-user-id"] = _s.User?["user-id"];
            }
            if (_status == 12) order["org-buyer-id"] = Find("office", "office-id", _s.OfficeId)?["organization-id"];
            // set for sale by the session's organization, now
            if (_status == 13) { order["org-seller-id"] = Find("office", "office-id", _s.OfficeId)?["organization-id"]; order["time-sell"] = order["last-change-status-dt"]; }
            // a driver unset from the order, or replaced (the reports of bought orders and offers list it)
            if (_b["unset-driver-type-id"] != null && order["driver-shift-id"] != null)
            {
                order["unset-driver-dt"] = order["last-change-status-dt"];
                order["unset-driver-shift-id"] = order["driver-shift-id"];
            }
            if (_status == 1) { order.Remove("driver-shift-id"); order.Remove("callsign-name"); }
            if (_status == 2) order["last-set-driver-dt"] = order["last-change-status-dt"];
            var driver = Find("staff", "staff-id", (string)_b["driver-id"]);
            if (driver != null && _status == 2)
            {
                order["callsign-name"] = driver["callsign-name"];
                var shift = OpenShift((string)driver["staff-id"]);
                if (shift != null) order["driver-shift-id"] = shift["driver-shift-id"];
            }
            if (_b["id-order"] != null)
                ApplyStructuredChange(order, _b);
            else
                foreach (var p in _b.Properties().Where(p => p.Value is JValue && p.Name != "_CID_" && p.Name != "_ASYNC_"))
                    order[p.Name] = p.Value;
            // a closed order keeps what the close sends under the fields the client reads
            if (_status == 100)
            {
                foreach (var f in new[] { "pay-sum=pay-sum-close", "distance=distance-close", "start-date=start-dt", "finish-date=finish-dt", "trip-details=trip-details-close" }.Select(f => f.Split('=')))
                    Copy(_b, order, f[0], f[1]);
                Copy((JObject)_b["contractor-trip-details"] ?? new JObject(), order, "total-cost", "contractor-pay-sum-close");
            }
            History(_s, order, before, _action);
            _a.Item("order", order);
            PushObject("order", order);
            // the driver is where he arrived (the pickup) or where he closed the order (the destination), his shift's last address that address (pushed with the shift below)
            string side = _status == 3 ? "from" : _status == 100 ? "to" : null;
            var location = Find("driver-location", "driver-shift-id", (string)order["driver-shift-id"]);
            if (side != null && order["latitude-" + side] != null && location != null)
            {
                location["loc-latitude"] = order["latitude-" + side];
                location["loc-longitude"] = order["longitude-" + side];
                location["loc-date"] = order["last-change-status-dt"];
                PushObject("driver-location", location);
                if (Find("driver-shift", "driver-shift-id", (string)location["driver-shift-id"]) is JObject at) at["last-address"] = Address(order, side);
            }
            // the driver's shift keeps its last order and that order's status (as "Show driver" finds it); a shift the order left (unset or replaced) Accepted
            foreach (var s in new[] { (string)order["driver-shift-id"], shiftId }.Distinct())
                if (_status.HasValue && Find("driver-shift", "driver-shift-id", s) is JObject last)
                {
                    last["last-order-id"] = order["order-id"];
                    last["order-status-id"] = s == (string)order["driver-shift-id"] ? order["order-status-id"] : 1;
                    PushObject("driver-shift", last);
                }
            // where the driver was set and where he then went are the order's track, each point with the status the order had on the way
            if (location != null && (_status == 2 || side != null))
                Upsert("driver-track", "pc-point-of-track", new JObject { ["pc-point-of-track-id"] = (nextId++).ToString(), ["order-id"] = order["order-id"], ["rowdate"] = order["last-change-status-dt"],
                    ["latitude"] = location["loc-latitude"], ["longitude"] = location["loc-longitude"], ["order-status"] = side == null ? 2 : before });
            // an order set for sale (AcceptedToSale) is offered to the other organizations as an order-sale,
            // which leaves the sale list when the order's status changes again
            if ((int?)order["order-status-id"] == 13)
            {
                sale = (JObject)order.DeepClone();
                sale["org-seller-id"] = order["org-id"];
                Upsert("order-sale", "order-sale", sale, "order-id");
                PushObject("order-sale", sale);
            }
            else if (sale != null)
                Delete("order-sale", "order-sale", "order-id", id);
        }

        /// <summary>Removes the stored objects whose field holds the id and tells the clients (obj-del).</summary>
        private void Delete(string _refName, string _key, string _field, string _id)
        {
            foreach (var i in Items(_refName).Where(p => p.Name == _key && (string)p.Value[_field] == _id).Select(p => p.Parent).ToList())
                i.Remove();
            pushes.Add(new JObject { ["obj-del"] = new JObject { ["obj-name"] = _key, ["ids"] = new JArray(_id) } }.ToString(Formatting.None) + "\n");
        }

        // pc-structured-change-order's parts ("<part>/<field>") and the order's fields they change
        private static readonly Dictionary<string, string> ChangeFields = new Dictionary<string, string>
        {
            { "change-order/order-info", "info" }, { "change-order/id-car-class", "car-class" }, { "change-order/id-car-kind", "car-kind-id" },
            { "change-order-service/id-service", "service" }, { "change-order-address/distance-orig", "distance" },
            { "change-order-tariff/id-tariff", "tariff" }, { "change-order-tariff/id-client-tariff", "client-tariff-id" },
            { "change-order-tariff/id-contractor-tariff", "contractor-tariff-id" }, { "change-order-tariff/id-contractor-client-tariff", "id-contractor-client-tariff" },
            { "change-order-tariff/id-service-level", "id-service-level" }, { "change-order-tariff/id-contractor", "id-contractor" },
            { "change-order-tariff/contractor-card-id", "contractor-card-id" }, { "change-order-tariff/add-services", "add-services" },
            { "change-order-time-type/id-order-time-type", "time-type" }, { "change-order-time-type/order-time", "time" },
            { "set-order-idle-time/idle-time", "idle-time" }, { "set-phone/number", "phone-number" }, { "set-phone-reply/number", "phone-number-reply" },
        };

        /// <summary>Applies a pc-structured-change-order: each part it carries changes its fields of the order.</summary>
        private void ApplyStructuredChange(JObject _order, JObject _b)
        {
            Copy(_b, _order, "pay-sum-orig", "pay-sum");
            foreach (var f in ChangeFields)
            {
                var part = _b[f.Key.Split('/')[0]] as JObject;
                if (part != null) Copy(part, _order, f.Key.Split('/')[1], f.Value);
            }
            if (_b["change-order"] is JObject change)
            {
                // only-woman, spam and inter-city are bits of the order's flag (004's EnumOrderFlag)
                long flag = ((long?)_order["flag"] ?? 0) & ~(0x80L | 0x8000L | 0x20L);
                _order["flag"] = flag | ((bool?)change["only-woman"] == true ? 0x80L : 0) | ((bool?)change["is-spam"] == true ? 0x8000L : 0) | ((bool?)change["is-inter-city"] == true ? 0x20L : 0);
            }
            if (_b["set-no-sell-flag"] is JObject) _order["no-sell"] = 1;
            foreach (var side in new[] { "from", "to" })
                if (_b["set-phone-address-" + side] is JObject addr)
                    SetAddress(_order, side, addr);
            // a destination typed as text only comes as the change's address-to
            if (_b["set-phone-address-to"] == null && _b["change-order-address"]?["address-to"] is JValue to && to.Type == JTokenType.String)
                SetAddress(_order, "to", new JObject { ["street-name"] = to });
        }

        /// <summary>
        /// A trip's cost by the client tariff named (else the organization's for the city): the minimum sum covers the
        /// minimum km, each further km costs cost-km, each address past the second (the additional service SERVICE_ADDITIONAL_ADDRESS) cost-additional-address, each
        /// minute of downtime cost-time; in the organization's currency.
        /// </summary>
        private JObject TripCost(JObject _b)
        {
            var tariffs = Items("client-tariffs").Select(p => (JObject)p.Value).ToList();
            var t = tariffs.FirstOrDefault(c => (string)c["tariff-id"] == (string)_b["id-client-tariff"])
                ?? tariffs.FirstOrDefault(c => (string)c["organization-id"] == (string)_b["id-org"] && (string)c["city-id"] == (string)_b["city-id"]) ?? new JObject();
            Func<string, decimal> v = f => (decimal?)t[f] ?? 0;
            decimal km = (decimal?)_b["distance"] ?? 0, down = (decimal?)_b["downtime"] ?? 0;
            int addresses = ((JArray)_b["all-addresses"] ?? new JArray()).Count;
            var parts = new JArray
            {
                new JObject { ["code"] = "distance", ["units"] = km, ["sum"] = v("minimum-sum") + Math.Max(0, km - v("minimum-km")) * v("cost-km") },
                new JObject { ["code"] = "downtime", ["units"] = down, ["sum"] = down * v("cost-time") },
            };
            if (addresses > 2)
                parts.Insert(1, new JObject { ["code"] = "SERVICE_ADDITIONAL_ADDRESS", ["units"] = addresses - 2, ["sum"] = (addresses - 2) * v("cost-additional-address") });
            var currency = (JObject)Items("currency").FirstOrDefault()?.Value ?? new JObject();
            return new JObject
            {
                ["trip-details"] = new JObject { ["trip-detail-array"] = parts, ["total-cost"] = Math.Round(parts.Sum(p => (decimal)p["sum"]), 2) },
                ["organization-currency"] = new JObject { ["organization-id"] = _b["id-org"], ["precision"] = currency["precision"], ["currency-short-name"] = currency["currency-short-name"],
                    ["full-name"] = currency["currency-full-name"], ["name"] = currency["currency-name"], ["currency-code"] = currency["currency"] },
            };
        }

        /// <summary>The trip details of a pc-get-tariff-pay-sum's trip, priced as pc-calculate-trip-cost prices it: by the tariff named, else the session organization's for its city.</summary>
        private JToken TariffPaySum(SessionState _s, JObject _b)
        {
            var office = Find("office", "office-id", _s.OfficeId);
            return TripCost(new JObject { ["id-client-tariff"] = _b["tariff-id"], ["id-org"] = office?["organization-id"], ["city-id"] = office?["city-id"], ["distance"] = _b["path-km"],
                ["downtime"] = ((decimal?)_b["down-time"] ?? 0) + ((decimal?)_b["down-time-way"] ?? 0) })["trip-details"];
        }

        /// <summary>The route through the points in their order, straight from one to the next; its length in metres (as the client reads it).</summary>
        private static void Route(JObject _b, Answer _a)
        {
            var points = ((JArray)_b["coords"] ?? new JArray()).Select(c => new { lat = (double)c["latitude"], lon = (double)c["longitude"] }).ToList();
            double km = 0;
            for (int i = 1; i < points.Count; i++)
                km += Km(points[i - 1].lat, points[i - 1].lon, points[i].lat, points[i].lon);
            var route = new JObject { ["length"] = Math.Round(km * 1000) };
            if (((int?)_b["need-route"] ?? 0) == 1)
                route["coords"] = new JArray(points.Select(p => new JObject { ["latitude"] = p.lat, ["longitude"] = p.lon }));
            _a.Item("pc-route", route);
        }

        /// <summary>The great-circle distance in km between two points.</summary>
        private static double Km(double _lat1, double _lon1, double _lat2, double _lon2)
        {
            double f1 = _lat1 * Math.PI / 180, f2 = _lat2 * Math.PI / 180;
            double df = f2 - f1, dl = (_lon2 - _lon1) * Math.PI / 180;
            double h = Math.Sin(df / 2) * Math.Sin(df / 2) + Math.Cos(f1) * Math.Cos(f2) * Math.Sin(dl / 2) * Math.Sin(dl / 2);
            return 2 * 6371.0 * Math.Asin(Math.Sqrt(h));
        }

        private static void Copy(JObject _from, JObject _to, string _src, string _dst)
        {
            var v = _from[_src];
            if (v != null && v.Type != JTokenType.Null) _to[_dst] = v.DeepClone();
        }

        /// <summary>The objects of a reference (each a one-key object, key = the client's wrapper).</summary>
        private IEnumerable<JProperty> Items(string _refName)
        {
            var list = _refName == null ? null : References[_refName] as JArray;
            return list == null ? Enumerable.Empty<JProperty>() : list.Children<JObject>().Select(o => o.Properties().First());
        }

        /// <summary>The first stored object of a reference whose field holds the value; none for no value.</summary>
        private JObject Find(string _refName, string _field, string _value)
        {
            return string.IsNullOrEmpty(_value) ? null : Items(_refName).Select(p => (JObject)p.Value).FirstOrDefault(o => (string)o[_field] == _value);
        }

        /// <summary>The name of the object's id field: "<key>-id", "id" or its first "...-id" field.</summary>
        private static string IdField(string _key, JObject _o)
        {
            return (_o.Property(_key + "-id") ?? _o.Property("id") ?? _o.Properties().FirstOrDefault(x => x.Name.EndsWith("-id")))?.Name;
        }

        /// <summary>Adds the object to the reference, or replaces the one with its id (in _idField, or the one IdField names).</summary>
        private void Upsert(string _refName, string _key, JObject _o, string _idField = null)
        {
            var list = References[_refName] as JArray;
            if (list == null) References[_refName] = list = new JArray();
            string field = _idField ?? IdField(_key, _o), id = field == null ? null : (string)_o[field];
            var old = list.Children<JObject>().FirstOrDefault(i => i[_key] is JObject x && !string.IsNullOrEmpty(id) && (string)x[field] == id);
            if (old != null) old[_key] = _o;
            else list.Add(new JObject { [_key] = _o });
        }

        private void PushObject(string _key, JObject _o)
        {
            // a changed order has the next change number, by which an order list (Refresh_rows) shows its row's order anew in the top panel
            if (_key == "order") _o["dbscn"] = ++scn;
            var copy = (JObject)_o.DeepClone();
            copy.Remove("_CID_");
            pushes.Add(new JObject { [_key] = copy }.ToString(Formatting.None) + "\n");
        }

        /// <summary>The answer to one command: its objects, then its cmd-result.</summary>
        private class Answer
        {
            private readonly string cmd;
            private readonly int cid;
            private readonly StringBuilder text = new StringBuilder();
            private bool ok = true;
            private string err = "";
            private int code;
            public string Result = "";

            public Answer(string _cmd, int _cid)
            {
                cmd = _cmd;
                cid = _cid;
            }

            public void Item(string _key, JObject _o)
            {
                var copy = (JObject)_o.DeepClone();
                foreach (var p in copy.Properties().Where(p => p.Value.Type == JTokenType.Null).ToList())
                    p.Remove(); // a value the store does not hold is left out
                copy["_CID_"] = cid;
                text.Append(new JObject { [_key] = copy }.ToString(Formatting.None)).Append('\n');
            }

            /// <summary>Fails the command; with a code, as a database error (err-ora-code, and err-ora-text as Oracle writes it: "ORA-20626: " the text and a line end).</summary>
            public void Fail(string _err, int _code = 0)
            {
                ok = false;
                err = _err;
                code = _code;
            }

            public override string ToString()
            {
                var r = new JObject
                {
                    ["cmd-name"] = cmd, ["ok"] = ok ? 1 : 0, ["state"] = 0, ["err"] = err, ["result"] = Result, ["_CID_"] = cid
                };
                if (code != 0) { r["err-ora-code"] = code; r["err-ora-text"] = "ORA-" + code + ": " + err + "\n"; }
                return text + new JObject { ["cmd-result"] = r }.ToString(Formatting.None) + "\n";
            }
        }
    }
}
