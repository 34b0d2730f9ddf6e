/*
 * Fills the top info view's address suggestion list from a server search and draws orders, drivers
 * and driver tracks on the dispatcher map. Each server query goes through Global.Commander.action
 * with a callback that stores its result in a field: _tempFilterStreet for addresses, the static
 * _tempDriverTrack for tracks. The calling method reads that field right after action returns, so
 * it depends on the callback having run by then. Street hits and quick addresses become list items
 * pushed to the view's ListFilterAddresses. Track points are grouped by order status and drawn as
 * up to three polylines under fixed keys, which are removed before each redraw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CYVADEX.Forms;

using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;


namespace CYVADEX.UserControls {
    public class TopInfoPresenter {
        private UCTopInfo _view;
        /// <summary>
        /// Static, so it is shared by every presenter instance; the address callback replaces it
        /// and Init_Filter_street reads it straight after the query.
        /// </summary>
        private static List<object> _tempFilterStreet;
        /// <summary>
        /// Last list published to the view, reused when the same non-empty filter is asked for
        /// again.
        /// </summary>
        private _T_List<App._ST_BralaFenItem> _lastResultFilterStreets;
        /// <summary>
        /// Normalised filter of the last search, compared with the next one to decide whether the
        /// cached list can be reused.
        /// </summary>
        private string sLastFilter;


        /// <summary>
        /// The view is required because every search result is pushed into it; a null view throws
        /// at construction rather than on the first search.
        /// </summary>
        public TopInfoPresenter(UCTopInfo View) {
            if (View == null) {
                throw new InvalidOperationException("View не инициализировано");
            }
            _view = View;
        }

        #region Поиск улиц

        /// <summary>
        /// Builds the suggestion list for the typed text. Street hits come first and quick
        /// addresses second, and each group gets its own running number k starting at 1.
        /// </summary>
        public void Init_Filter_street(string sFilter, string cityId, string settlementId, string organizationId, EnumPhoneAddressType etPhoneAddrType) {
            // Only leading whitespace is removed, so "Lenin " and "Lenin" count as different
            // filters for the cache check below.
            string _sFilter = sFilter.TrimStart();

            // A filter made only of separators, such as ", .-/", is treated as empty.
            if (_sFilter.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Length == 0)
                _sFilter = "";

            // Repeating the same non-empty filter republishes the cached list without asking the
            // server again.
            if (!string.IsNullOrEmpty(_sFilter) && sLastFilter == _sFilter) {
                _view.ListFilterAddresses = _lastResultFilterStreets;
                return;
            }

            sLastFilter = _sFilter;

            // A new list is created on each uncached call, so the list object handed to the view
            // earlier is left as it was.
            _lastResultFilterStreets = new _T_List<App._ST_BralaFenItem>();
            // An empty filter shows an empty list at once; the search below still runs with an
            // empty pattern and publishes again at the end.
            if (string.IsNullOrEmpty(_sFilter)) {
                _view.ListFilterAddresses = _lastResultFilterStreets;
            }

            // -----------------------------------------------

            int k;

            var cmd = new PCFindAddress();
            cmd.Pattern = _sFilter;
            cmd.CityId = cityId;
            cmd.SettlementId = settlementId;
            cmd.OrganizationId = organizationId;
            // The server is asked for at most 200 matches.
            cmd.MaxCount = 200;

            JsonCommandResult res;
            // The callback fills _tempFilterStreet. A non-zero return code is negated and thrown
            // together with the command result.
            var errorpc = Global.Commander.action(cmd, true, _json_PCFindAddress_Callback, out res);
            if (errorpc != 0) {
                throw new InternalException(-errorpc, res);
            }

            _ST_AddressFilter stAddress;
            k = 1;
            // First pass: only FindStreet entries, shown in silver.
            foreach (object o in _tempFilterStreet) {
                Type t = o.GetType();

                // по улице
                if (t == typeof(FindStreet)) {
                    stAddress = new _ST_AddressFilter((FindStreet)o);
                    stAddress.FilterType = _ET_AddressFilterType.Street;

                    // The sort key is the filter type's integer value. Local-area streets get 1000
                    // added, so a street of type value 1 in a local area sorts with key 1001.
                    int iSort = Convert.ToInt32(stAddress.FilterType);
                    if (stAddress.IsLocArea) iSort += 1000;

                    _lastResultFilterStreets.Add(new App._ST_BralaFenItem(stAddress.get_AddressFrendly(stAddress.MainSettlementId),
                        stAddress.get_AddressFrendly(stAddress.MainSettlementId), stAddress,
                        Color.Silver, iSort, k++));
                }
            }

            // Second pass over the same results, numbering quick addresses again from 1.
            k = 1;
            foreach (object o in _tempFilterStreet) {
                Type t = o.GetType();

                // по адресу
                if (t == typeof(QuickAddress)) {
                    var stQuickAddress = (QuickAddress)o;
                    // Quick addresses are kept when they have no organization or belong to the
                    // current office's organization.
                    if (stQuickAddress.OrganizationId == null ||
                        stQuickAddress.OrganizationId == ListOffice.CurrentOffice.OrganizationId) {
                        // A matching quick address is shown if quick addresses were asked for, or
                        // it has a street, or valid coordinates, or a non-empty type id other than
                        // "1".
                        if (etPhoneAddrType == EnumPhoneAddressType.QuickAddress ||
                            !string.IsNullOrEmpty(stQuickAddress.Street) ||
                            stQuickAddress.IsCorrectCoords ||
                            (!string.IsNullOrEmpty(stQuickAddress.QuickAddressTypeId) && stQuickAddress.QuickAddressTypeId != "1")) {
                            stAddress = new _ST_AddressFilter(stQuickAddress);
                            stAddress.FilterType = _ET_AddressFilterType.Quick;

                            _lastResultFilterStreets.Add(new App._ST_BralaFenItem(stAddress.get_AddressFrendly(stAddress.MainSettlementId), stAddress.get_AddressFrendly(stAddress.MainSettlementId),
                                stAddress,
                                Color.Orange, Convert.ToInt32(stAddress.FilterType), k++));
                        }
                    }
                }
            }

            _view.ListFilterAddresses = _lastResultFilterStreets;
            return;
        }

        /// <summary>
        /// Rebuilds _tempFilterStreet from the search result. It is reset first, so an empty or
        /// unexpected result leaves an empty list instead of the previous search's items.
        /// </summary>
        private void _json_PCFindAddress_Callback(Object _obj) {
            _tempFilterStreet = new List<object>();

            if (_obj == null) {
                return;
            }

            // Only an object whose exact type is List<object> is accepted; any other result shape
            // yields no items.
            if (_obj.GetType() != typeof(List<object>)) {
                return;
            }

            List<object> listCmd = (List<object>)_obj;
            if (listCmd != null) {
                foreach (object o in (List<object>)_obj) {
                    if (o != null) {
                        // Exact type comparison, so subclasses of these types are dropped; null
                        // entries are skipped.
                        if (o.GetType() == typeof(FindStreet) ||
                            o.GetType() == typeof(PhoneAddress) ||
                            o.GetType() == typeof(QuickAddress) ) {
                            _tempFilterStreet.Add(o);
                        }
                    }
                }
            }
        }


        #endregion

        #region Работа с картой

        /// <summary>
        /// Покажем заказ на карте
        /// </summary>
        /// <param name="stOrder"></param>
        public void ShowOrderOnMap(Order stOrder) {
            // With no order, nothing on the map changes.
            if (stOrder == null) return;

            // Если указано перемещать View в адрес подачи
            if (App._T_Config.Get("MAP_INTERACTIVE_USE").ValueInteger == 1 &&  !App.Settings.DemoMode.Equals(1) ) {
                if (stOrder.AddressFrom != null) {
                    CYVADEX_MAP_Dispatcher.API2GIS.ShowPoint(stOrder.AddressFrom, stOrder.CityId);
                }
            }

            // отображаем еще не реализованный путь
            CYVADEX_MAP_Dispatcher.CESTMapInterface.RemovePolyline("0x03");
            // Together with the line above, this clears all three track polylines under the same
            // keys added further down, so a previous order's track never remains on the map.
            CYVADEX_MAP_Dispatcher.CESTMapInterface.RemovePolyline("0x04");
            CYVADEX_MAP_Dispatcher.CESTMapInterface.RemovePolyline("0x05");

            // Only for these two user ids is the assigned driver's current location requested; the
            // command has no callback and its result is not read here.
            if (Global.UserId == "1" || Global.UserId == "4") {
                DriverShift _driverShift = null;
                if (stOrder.DriverShiftId.Length > 0) {
                    _driverShift = ListDriverShift.Get().Find(stOrder.DriverShiftId);
                }

                // The location is requested only when the order's shift is found in
                // ListDriverShift and has a driver id.
                if (_driverShift != null && _driverShift.DriverId.Length > 0) {
                    _JSON_PCGetDriverLocation cmd = new _JSON_PCGetDriverLocation();
                    cmd.DriverId = _driverShift.DriverId;
                    Global.Commander.action(cmd, true);
                }
            }

            // The order is drawn before the track request, so it appears even if the track cannot
            // be loaded.
            CYVADEX_MAP_Dispatcher.CESTMapInterface.ShowOrder(stOrder, FMain.bIsActivateSelneRio);
            
            // Отображаем реализованный путь
            if (!string.IsNullOrEmpty(stOrder.Id)) {

                // Зануление
                _tempDriverTrack = null;
                // _tempDriverTrack was cleared just above, so if the callback finds no track the
                // check below fails instead of reusing the previous order's track.
                var cmd = new _JSON_PCGetDriverTrack { 
                    OrderId = stOrder.Id,
                };

                JsonCommandResult res;
                var errorpc = Global.Commander.action(cmd, true, _json_PCGetDriverTrack_CallBack, out res);

                Dictionary<EnumOrderStatus, List<NewMapViewer.Abstract.GeoPoint>> dicBlockPointOfTrackByStatus =
                    new Dictionary<EnumOrderStatus, List<NewMapViewer.Abstract.GeoPoint>>();

                
                // The track is drawn only when the command succeeded and the callback delivered a
                // track with points.
                if (
                    errorpc == 0 &&
                    _tempDriverTrack != null &&
                    _tempDriverTrack.PointsOfTrack != null) {

                    // Buckets are pre-seeded for the known statuses; points of any other status
                    // get a bucket created on the fly.
                    dicBlockPointOfTrackByStatus.Add(EnumOrderStatus.Execute, new List<NewMapViewer.Abstract.GeoPoint>());
                    dicBlockPointOfTrackByStatus.Add(EnumOrderStatus.SetDriver, new List<NewMapViewer.Abstract.GeoPoint>());
                    dicBlockPointOfTrackByStatus.Add(EnumOrderStatus.ServicesExecution, new List<NewMapViewer.Abstract.GeoPoint>());
                    dicBlockPointOfTrackByStatus.Add(EnumOrderStatus.Cancel, new List<NewMapViewer.Abstract.GeoPoint>());
                    dicBlockPointOfTrackByStatus.Add(EnumOrderStatus.Waiting, new List<NewMapViewer.Abstract.GeoPoint>());

                    foreach (_ST_PCPointOfTrack stPoint in _tempDriverTrack.PointsOfTrack) {
                        List<NewMapViewer.Abstract.GeoPoint> lstSet;

                        if (!dicBlockPointOfTrackByStatus.TryGetValue(stPoint.OrderStatus, out lstSet)) {
                            lstSet = new List<NewMapViewer.Abstract.GeoPoint>();
                            dicBlockPointOfTrackByStatus.Add(stPoint.OrderStatus, lstSet);
                        }

                        lstSet.Add(new NewMapViewer.Abstract.GeoPoint(stPoint.Latitude, stPoint.Longitude));
                    }

                    List<NewMapViewer.Abstract.GeoPoint> lstExecutng = new List<NewMapViewer.Abstract.GeoPoint>();
                    List<NewMapViewer.Abstract.GeoPoint> lstWaitingForOrderExecution = new List<NewMapViewer.Abstract.GeoPoint>();
                    List<NewMapViewer.Abstract.GeoPoint> lstCancelled = new List<NewMapViewer.Abstract.GeoPoint>();

                    // Points are gathered per status bucket rather than in the track's overall
                    // order. Execute, SetDriver and ServicesExecution form one execution line, and
                    // Waiting forms its own line.
                    foreach (KeyValuePair<EnumOrderStatus, List<NewMapViewer.Abstract.GeoPoint>> pairPointOfTrackByStatus in dicBlockPointOfTrackByStatus) {
                        switch (pairPointOfTrackByStatus.Key) {
                            case EnumOrderStatus.Execute:
                            case EnumOrderStatus.SetDriver:
                            case EnumOrderStatus.ServicesExecution:
                                lstExecutng.AddRange(pairPointOfTrackByStatus.Value);
                                break;
                            case EnumOrderStatus.Waiting:
                                lstWaitingForOrderExecution.AddRange(pairPointOfTrackByStatus.Value);
                                break;
                        }
                    }

                    // Appending the first waiting point to the execution line joins the two
                    // polylines. For example, execution points A and B with waiting points W1 and
                    // W2 draw A-B-W1 and W1-W2.
                    if (lstExecutng.Count > 0 && lstWaitingForOrderExecution.Count > 0) {
                        // последний путь соедением с первой ожидающей точкой
                        lstExecutng.Add(lstWaitingForOrderExecution.First());
                    }
                    
                    // Each polyline is added only if it has points, under the key that the
                    // removals at the start of the method clear.
                    if (lstExecutng.Count > 0) {
                        CYVADEX_MAP_Dispatcher.CESTMapInterface.AddPolyline("0x03", lstExecutng, NewMapViewer.MapWraps.Entities.RouteType.Real);
                        
                    }
                    if (lstWaitingForOrderExecution.Count > 0) {
                        CYVADEX_MAP_Dispatcher.CESTMapInterface.AddPolyline("0x04", lstWaitingForOrderExecution, NewMapViewer.MapWraps.Entities.RouteType.WaitingForOrderExecution);
                    }
                    if (lstCancelled.Count > 0) {
                        CYVADEX_MAP_Dispatcher.CESTMapInterface.AddPolyline("0x05", lstCancelled, NewMapViewer.MapWraps.Entities.RouteType.Dashed);
                    }
                }
            }

            // The map form is brought forward only when the main form's flag asks for it.
            if (FMain.bIsActivateSelneRio) {
                CYVADEX_MAP_Dispatcher.CESTMapInterface.ActivateFormMap();
            }
        }

        /// <summary>
        /// ПОказвает Водителя на карте
        /// </summary>
        /// <param name="driverShift"></param>
        public static void ShowDriverOnMap(DriverShift driverShift) {
            // Shows a driver: for a busy driver, the last order and its track; for a free one (a
            // shift with no order yet, or whose last order is closed or cancelled), only the driver
            // position.
            if (driverShift == null) return;

            // Old track polylines are cleared before any branch is chosen, so a free driver is
            // shown without a stale track.
            CYVADEX_MAP_Dispatcher.CESTMapInterface.RemovePolyline("0x03");
            CYVADEX_MAP_Dispatcher.CESTMapInterface.RemovePolyline("0x04");
            CYVADEX_MAP_Dispatcher.CESTMapInterface.RemovePolyline("0x05");

            // The driver's location is requested in both branches, before the order status is
            // checked.
            _JSON_PCGetDriverLocation cmd = new _JSON_PCGetDriverLocation();
            cmd.DriverId = driverShift.DriverId;
            Global.Commander.action(cmd, true);

            if (
                driverShift.OrderStatus != EnumOrderStatus.None &&
                driverShift.OrderStatus != EnumOrderStatus.Close &&
                driverShift.OrderStatus != EnumOrderStatus.Cancel
                ) {
                // If the last order is not in the order list, the method returns here without
                // drawing a track or activating the map form.
                Order stOrder = _List_Orders.Find(driverShift.LastOrderId);
                if (stOrder == null) return;

                CYVADEX_MAP_Dispatcher.CESTMapInterface.ShowOrder(stOrder, FMain.bIsActivateSelneRio);

                // Зануление
                _tempDriverTrack = null;
                var _cmd = new _JSON_PCGetDriverTrack {
                    OrderId = driverShift.LastOrderId,
                };

                JsonCommandResult res;
                // The track request and drawing that follow mirror ShowOrderOnMap: the callback
                // fills _tempDriverTrack, and points are grouped by status into execution and
                // waiting polylines.
                var errorpc = Global.Commander.action(_cmd, true, _json_PCGetDriverTrack_CallBack, out res);

                // построение линии пути клиента
                Dictionary<EnumOrderStatus, List<NewMapViewer.Abstract.GeoPoint>> dicBlockPointOfTrackByStatus = 
                    new Dictionary<EnumOrderStatus, List<NewMapViewer.Abstract.GeoPoint>>();

                if (
                    errorpc == 0 &&
                    _tempDriverTrack != null &&
                    _tempDriverTrack.PointsOfTrack != null) {

                    dicBlockPointOfTrackByStatus.Add(EnumOrderStatus.Execute, new List<NewMapViewer.Abstract.GeoPoint>());
                    dicBlockPointOfTrackByStatus.Add(EnumOrderStatus.SetDriver, new List<NewMapViewer.Abstract.GeoPoint>());
                    dicBlockPointOfTrackByStatus.Add(EnumOrderStatus.ServicesExecution, new List<NewMapViewer.Abstract.GeoPoint>());
                    dicBlockPointOfTrackByStatus.Add(EnumOrderStatus.Cancel, new List<NewMapViewer.Abstract.GeoPoint>());
                    dicBlockPointOfTrackByStatus.Add(EnumOrderStatus.Waiting, new List<NewMapViewer.Abstract.GeoPoint>());

                    foreach (_ST_PCPointOfTrack stPoint in _tempDriverTrack.PointsOfTrack) {
                        List<NewMapViewer.Abstract.GeoPoint> lstSet;

                        if (!dicBlockPointOfTrackByStatus.TryGetValue(stPoint.OrderStatus, out lstSet)) {
                            lstSet = new List<NewMapViewer.Abstract.GeoPoint>();
                            dicBlockPointOfTrackByStatus.Add(stPoint.OrderStatus, lstSet);
                        }

                        lstSet.Add(new NewMapViewer.Abstract.GeoPoint(stPoint.Latitude, stPoint.Longitude));
                    }
                    
                    List<NewMapViewer.Abstract.GeoPoint> lstExecutng = new List<NewMapViewer.Abstract.GeoPoint>();
                    List<NewMapViewer.Abstract.GeoPoint> lstWaitingForOrderExecution = new List<NewMapViewer.Abstract.GeoPoint>();
                    List<NewMapViewer.Abstract.GeoPoint> lstCancelled = new List<NewMapViewer.Abstract.GeoPoint>();

                    foreach (KeyValuePair<EnumOrderStatus, List<NewMapViewer.Abstract.GeoPoint>> pairPointOfTrackByStatus in dicBlockPointOfTrackByStatus) {
                        switch (pairPointOfTrackByStatus.Key) {
                            case EnumOrderStatus.Execute:
                            case EnumOrderStatus.SetDriver:
                            case EnumOrderStatus.ServicesExecution:
                                lstExecutng.AddRange(pairPointOfTrackByStatus.Value);
                                break;
                            case EnumOrderStatus.Waiting:
                                lstWaitingForOrderExecution.AddRange(pairPointOfTrackByStatus.Value);
                                break;
                        }
                    }
                    
                    // Joins the execution line to the first waiting point, the same way as in
                    // ShowOrderOnMap.
                    if (lstExecutng.Count > 0 && lstWaitingForOrderExecution.Count > 0) {
                        // последний путь соедением с первой ожидающей точкой
                        lstExecutng.Add(lstWaitingForOrderExecution.First());
                    }

                    if (lstExecutng.Count > 0) {
                        CYVADEX_MAP_Dispatcher.CESTMapInterface.AddPolyline("0x03", lstExecutng, NewMapViewer.MapWraps.Entities.RouteType.Real);
                    }
                    if (lstWaitingForOrderExecution.Count > 0) {
                        CYVADEX_MAP_Dispatcher.CESTMapInterface.AddPolyline("0x04", lstWaitingForOrderExecution, NewMapViewer.MapWraps.Entities.RouteType.WaitingForOrderExecution);
                    }
                    if (lstCancelled.Count > 0) {
                        CYVADEX_MAP_Dispatcher.CESTMapInterface.AddPolyline("0x05", lstCancelled, NewMapViewer.MapWraps.Entities.RouteType.Dashed);
                    }
                }

            } else {
                // отчистка от маркера клиента
                CYVADEX_MAP_Dispatcher.CESTMapInterface.ClearOrder();
                // For a free driver, any order marker is cleared and only the driver is shown, in
                // the shift's city.
                CYVADEX_MAP_Dispatcher.CESTMapInterface.ShowDriver(driverShift.DriverId, driverShift.IdCity);
            }
            // The map form is activated in both branches, except after the early return for a
            // missing order.
            if (FMain.bIsActivateSelneRio) {
                CYVADEX_MAP_Dispatcher.CESTMapInterface.ActivateFormMap();
            }
        }

        /// <summary>
        /// Static and shared by ShowOrderOnMap and ShowDriverOnMap; it is written only by the track
        /// callback and is cleared before each track request.
        /// </summary>
        private static _ST_PCDriverTrack _tempDriverTrack;
        /// <summary>
        /// Takes the first entry whose exact type is _ST_PCDriverTrack; later tracks in the same
        /// result are ignored. The field stays null for a null or unexpected result.
        /// </summary>
        private static void _json_PCGetDriverTrack_CallBack(Object _obj) {
            _tempDriverTrack = null;
            if (_obj == null) {
                return;
            }

            if (_obj.GetType() != typeof(List<object>)) {
                return;
            }

            List<object> listCmd = (List<object>)_obj;
            if (listCmd != null) {
                foreach (object o in listCmd) {
                    if (o == null) continue;
                    if (o.GetType() != typeof(_ST_PCDriverTrack)) continue;

                    _tempDriverTrack = (_ST_PCDriverTrack)o;
                    break;
                }
            }
        }

        /// <summary>
        /// Карта загружена?
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public static bool IsLoadedMap(string cityId) {
            // When maps are disabled in settings, no city counts as loaded.
            if (App.Settings.DisableMaps.Equals(1)) {
                return false;
            } else {
                try {
                    // A map counts as loaded when MapFileManager has an entry keyed by the city
                    // id.
                    return (SysaZa.MapFileManager.MapFiles.ContainsKey(cityId));
                } catch (Exception ex) {
                    // A failure while checking is logged and reported as not loaded.
                    Global.Logger.MessageException(EnumLogType.Error, ex);
                }
            }
            return false;
        }
        #endregion
    }
}
