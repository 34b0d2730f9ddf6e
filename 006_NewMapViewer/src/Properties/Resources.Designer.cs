namespace SysaZa.Properties {
    /// <summary>
    ///   The map's images, read from SysaZa.Properties.Resources (Properties/Resources.resx).
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SysaZa.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap AdressFromButton {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AdressFromButton", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap AdressToButton {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AdressToButton", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ChangeCity {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ChangeCity", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Close {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Close", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CloseMiniButton {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CloseMiniButton", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CollapseCard10 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CollapseCard10", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap DriverWatch {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DriverWatch", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ExpandCard10 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ExpandCard10", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap MaximizeMiniButton {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MaximizeMiniButton", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap MinimizeMiniButton {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MinimizeMiniButton", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap RouteButton {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RouteButton", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap RouteFromDriverAdressFrom {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RouteFromDriverAdressFrom", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap RouteFromDriverAdressTo {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RouteFromDriverAdressTo", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap SetMiniButton {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SetMiniButton", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap UnSetMiniButton {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("UnSetMiniButton", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _1downarrow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_1downarrow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _1upnarrow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_1upnarrow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap build_top {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("build_top", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap button_cancel {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("button_cancel", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap button_ok {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("button_ok", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap car_orange {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("car_orange", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap config {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("config", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap gohome {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("gohome", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ic_map_pin_arrive {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ic_map_pin_arrive", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ic_map_pin_busy {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ic_map_pin_busy", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ic_map_pin_checkpoint {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ic_map_pin_checkpoint", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ic_map_pin_finish {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ic_map_pin_finish", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ic_map_pin_free {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ic_map_pin_free", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ic_map_pin_lost {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ic_map_pin_lost", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ic_map_pin_lunch {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ic_map_pin_lunch", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ic_map_pin_onwheels {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ic_map_pin_onwheels", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ic_map_pin_repair {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ic_map_pin_repair", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ic_map_pin_run {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ic_map_pin_run", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ic_map_pin_start {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ic_map_pin_start", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap info {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("info", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_add_16x16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_add_16x16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_call_driver_arrive {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_call_driver_arrive", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_call_driver_arrive2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_call_driver_arrive2", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_call_driver_arrive3 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_call_driver_arrive3", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_call_driver_arrive4 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_call_driver_arrive4", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_call_driver_arrive5 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_call_driver_arrive5", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_call_driver_arrive_neg1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_call_driver_arrive_neg1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_call_driver_arrive_neg2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_call_driver_arrive_neg2", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_call_driver_arrive_neg3 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_call_driver_arrive_neg3", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_call_driver_arrive_neg4 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_call_driver_arrive_neg4", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_call_driver_arrive_neg5 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_call_driver_arrive_neg5", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_call_set_driver {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_call_set_driver", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_call_set_driver_neg1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_call_set_driver_neg1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_call_set_driver_neg2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_call_set_driver_neg2", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_call_set_driver_neg3 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_call_set_driver_neg3", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_cancel {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_cancel", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_close {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_close", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_driver_arrive {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_driver_arrive", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_execute {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_execute", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_set_driver {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_set_driver", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap order_status_set_driver_buy {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("order_status_set_driver_buy", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap parking_stand {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("parking_stand", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_AdvertAction {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_AdvertAction", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_AdvertAction_time {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_AdvertAction_time", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_VIP {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_VIP", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_VIP_time {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_VIP_time", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_bucket {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_bucket", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_bucket_time {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_bucket_time", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_cargo {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_cargo", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_cargo_time {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_cargo_time", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_deshevoe {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_deshevoe", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_deshevoe_time {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_deshevoe_time", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_econom {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_econom", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_econom_time {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_econom_time", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_evac {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_evac", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_evac_time {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_evac_time", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_passanger {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_passanger", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_passanger_time {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_passanger_time", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_t_office {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_t_office", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_t_premises {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_t_premises", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_t_turizm {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_t_turizm", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_taxi {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_taxi", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_taxi_time {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_taxi_time", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_three {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_three", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_three_time {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_three_time", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_two1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_two1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap service_two_time1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("service_two_time1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap staff_status_dinner {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("staff_status_dinner", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap staff_status_repair {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("staff_status_repair", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap staff_status_wheel {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("staff_status_wheel", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap viewmag_ {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("viewmag_", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap viewmag_1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("viewmag_1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap web {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("web", resourceCulture)));
            }
        }
    }
}
