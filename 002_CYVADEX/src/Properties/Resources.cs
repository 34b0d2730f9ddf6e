namespace CYVADEX.Properties {
    // Images, icons and sounds of the dispatcher's screens; the values are in Resources.resx beside this file.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CYVADEX.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Bitmap _1star {
            get {
                object obj = ResourceManager.GetObject("_1star", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _2star {
            get {
                object obj = ResourceManager.GetObject("_2star", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3star {
            get {
                object obj = ResourceManager.GetObject("_3star", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap action_bg {
            get {
                object obj = ResourceManager.GetObject("action_bg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap add_photo {
            get {
                object obj = ResourceManager.GetObject("add_photo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap alert_16_px {
            get {
                object obj = ResourceManager.GetObject("alert_16_px", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnPressWithBorder {
            get {
                object obj = ResourceManager.GetObject("btnPressWithBorder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap car_blue {
            get {
                object obj = ResourceManager.GetObject("car_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap car_orange {
            get {
                object obj = ResourceManager.GetObject("car_orange", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Cellphone_green {
            get {
                object obj = ResourceManager.GetObject("Cellphone_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Cellphone_red {
            get {
                object obj = ResourceManager.GetObject("Cellphone_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Cellphone_yellow {
            get {
                object obj = ResourceManager.GetObject("Cellphone_yellow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CityPhone {
            get {
                object obj = ResourceManager.GetObject("CityPhone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream congestion {
            get {
                return ResourceManager.GetStream("congestion", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap connected {
            get {
                object obj = ResourceManager.GetObject("connected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap crop_ok {
            get {
                object obj = ResourceManager.GetObject("crop_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon cyvadex_taxi {
            get {
                object obj = ResourceManager.GetObject("cyvadex_taxi", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream dial {
            get {
                return ResourceManager.GetStream("dial", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap disconnect {
            get {
                object obj = ResourceManager.GetObject("disconnect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap edit_order_small {
            get {
                object obj = ResourceManager.GetObject("edit_order_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon est_taxi {
            get {
                object obj = ResourceManager.GetObject("est_taxi", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Excel2007 {
            get {
                object obj = ResourceManager.GetObject("Excel2007", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap filter_drivers {
            get {
                object obj = ResourceManager.GetObject("filter_drivers", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap filter_drivers_void {
            get {
                object obj = ResourceManager.GetObject("filter_drivers_void", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FindContext {
            get {
                object obj = ResourceManager.GetObject("FindContext", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gps {
            get {
                object obj = ResourceManager.GetObject("gps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap is_equal_cross {
            get {
                object obj = ResourceManager.GetObject("is_equal_cross", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap is_equal_question {
            get {
                object obj = ResourceManager.GetObject("is_equal_question", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap is_equal_tick {
            get {
                object obj = ResourceManager.GetObject("is_equal_tick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap letter30x20 {
            get {
                object obj = ResourceManager.GetObject("letter30x20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Line1 {
            get {
                object obj = ResourceManager.GetObject("Line1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Line2 {
            get {
                object obj = ResourceManager.GetObject("Line2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mtp2_2gis {
            get {
                object obj = ResourceManager.GetObject("mtp2_2gis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mtp2_2gis_disabled {
            get {
                object obj = ResourceManager.GetObject("mtp2_2gis_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mtp2_book {
            get {
                object obj = ResourceManager.GetObject("mtp2_book", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mtp2_driver_rating {
            get {
                object obj = ResourceManager.GetObject("mtp2_driver_rating", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mtp2_est_map {
            get {
                object obj = ResourceManager.GetObject("mtp2_est_map", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mtp2_help {
            get {
                object obj = ResourceManager.GetObject("mtp2_help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mtp2_list {
            get {
                object obj = ResourceManager.GetObject("mtp2_list", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mtp2_login {
            get {
                object obj = ResourceManager.GetObject("mtp2_login", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mtp2_money {
            get {
                object obj = ResourceManager.GetObject("mtp2_money", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mtp2_reports {
            get {
                object obj = ResourceManager.GetObject("mtp2_reports", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mtp2_settings {
            get {
                object obj = ResourceManager.GetObject("mtp2_settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mtp2_site {
            get {
                object obj = ResourceManager.GetObject("mtp2_site", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mtp2_sms {
            get {
                object obj = ResourceManager.GetObject("mtp2_sms", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mtp_price {
            get {
                object obj = ResourceManager.GetObject("mtp_price", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap numplate_void {
            get {
                object obj = ResourceManager.GetObject("numplate_void", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OOoWriter {
            get {
                object obj = ResourceManager.GetObject("OOoWriter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OOoWriter20x20 {
            get {
                object obj = ResourceManager.GetObject("OOoWriter20x20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_clear_change_flag {
            get {
                object obj = ResourceManager.GetObject("order_clear_change_flag", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_nosell {
            get {
                object obj = ResourceManager.GetObject("order_nosell", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_onsell {
            get {
                object obj = ResourceManager.GetObject("order_onsell", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_status_call_driver_arrive {
            get {
                object obj = ResourceManager.GetObject("order_status_call_driver_arrive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_status_call_set_driver {
            get {
                object obj = ResourceManager.GetObject("order_status_call_set_driver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_status_cancel {
            get {
                object obj = ResourceManager.GetObject("order_status_cancel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_status_close {
            get {
                object obj = ResourceManager.GetObject("order_status_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_status_driver_arrive {
            get {
                object obj = ResourceManager.GetObject("order_status_driver_arrive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_status_execute {
            get {
                object obj = ResourceManager.GetObject("order_status_execute", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_status_reset_driver {
            get {
                object obj = ResourceManager.GetObject("order_status_reset_driver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_status_set_driver {
            get {
                object obj = ResourceManager.GetObject("order_status_set_driver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_status_set_driver_buy {
            get {
                object obj = ResourceManager.GetObject("order_status_set_driver_buy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_time_end {
            get {
                object obj = ResourceManager.GetObject("order_time_end", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_unset_driver {
            get {
                object obj = ResourceManager.GetObject("order_unset_driver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelBorderBottomCenter_Day {
            get {
                object obj = ResourceManager.GetObject("PanelBorderBottomCenter_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelBorderBottomLeft_Day {
            get {
                object obj = ResourceManager.GetObject("PanelBorderBottomLeft_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelBorderBottomRight_Day {
            get {
                object obj = ResourceManager.GetObject("PanelBorderBottomRight_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelBorderLeftCenter_Day {
            get {
                object obj = ResourceManager.GetObject("PanelBorderLeftCenter_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelBorderRightCenter_Day {
            get {
                object obj = ResourceManager.GetObject("PanelBorderRightCenter_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelBorderTopCenter_Day {
            get {
                object obj = ResourceManager.GetObject("PanelBorderTopCenter_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelBorderTopLeft_Day {
            get {
                object obj = ResourceManager.GetObject("PanelBorderTopLeft_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelBorderTopRight_Day {
            get {
                object obj = ResourceManager.GetObject("PanelBorderTopRight_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelOuterFrameBottomCenter_Day {
            get {
                object obj = ResourceManager.GetObject("PanelOuterFrameBottomCenter_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelOuterFrameBottomLeft_Day {
            get {
                object obj = ResourceManager.GetObject("PanelOuterFrameBottomLeft_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelOuterFrameBottomRight_Day {
            get {
                object obj = ResourceManager.GetObject("PanelOuterFrameBottomRight_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelOuterFrameLeftBottom_Day {
            get {
                object obj = ResourceManager.GetObject("PanelOuterFrameLeftBottom_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelOuterFrameLeftCenter_Day {
            get {
                object obj = ResourceManager.GetObject("PanelOuterFrameLeftCenter_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelOuterFrameLeftTop_Day {
            get {
                object obj = ResourceManager.GetObject("PanelOuterFrameLeftTop_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelOuterFrameRightBottom_Day {
            get {
                object obj = ResourceManager.GetObject("PanelOuterFrameRightBottom_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelOuterFrameRightCenter_Day {
            get {
                object obj = ResourceManager.GetObject("PanelOuterFrameRightCenter_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelOuterFrameRightTop_Day {
            get {
                object obj = ResourceManager.GetObject("PanelOuterFrameRightTop_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelOuterFrameTopCenter_Day {
            get {
                object obj = ResourceManager.GetObject("PanelOuterFrameTopCenter_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelOuterFrameTopLeft_Day {
            get {
                object obj = ResourceManager.GetObject("PanelOuterFrameTopLeft_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PanelOuterFrameTopRight_Day {
            get {
                object obj = ResourceManager.GetObject("PanelOuterFrameTopRight_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap phone_button_dial {
            get {
                object obj = ResourceManager.GetObject("phone_button_dial", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap phone_button_hangup {
            get {
                object obj = ResourceManager.GetObject("phone_button_hangup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap phone_button_red_256x256 {
            get {
                object obj = ResourceManager.GetObject("phone_button_red_256x256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap phone_button_transfer {
            get {
                object obj = ResourceManager.GetObject("phone_button_transfer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap phone_call {
            get {
                object obj = ResourceManager.GetObject("phone_call", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap phone_volume_mic {
            get {
                object obj = ResourceManager.GetObject("phone_volume_mic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap phone_volume_speaker {
            get {
                object obj = ResourceManager.GetObject("phone_volume_speaker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap photo_taxi {
            get {
                object obj = ResourceManager.GetObject("photo_taxi", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream ring {
            get {
                return ResourceManager.GetStream("ring", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream ringback {
            get {
                return ResourceManager.GetStream("ringback", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap rotate_left {
            get {
                object obj = ResourceManager.GetObject("rotate_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap rotate_right {
            get {
                object obj = ResourceManager.GetObject("rotate_right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap save {
            get {
                object obj = ResourceManager.GetObject("save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap save_photo {
            get {
                object obj = ResourceManager.GetObject("save_photo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SendInvite {
            get {
                object obj = ResourceManager.GetObject("SendInvite", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SendInvite2 {
            get {
                object obj = ResourceManager.GetObject("SendInvite2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap server_animation1 {
            get {
                object obj = ResourceManager.GetObject("server_animation1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap server_animation2 {
            get {
                object obj = ResourceManager.GetObject("server_animation2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap server_animation3 {
            get {
                object obj = ResourceManager.GetObject("server_animation3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap server_animation4 {
            get {
                object obj = ResourceManager.GetObject("server_animation4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap server_animation5 {
            get {
                object obj = ResourceManager.GetObject("server_animation5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap server_animation6 {
            get {
                object obj = ResourceManager.GetObject("server_animation6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_AdvertAction {
            get {
                object obj = ResourceManager.GetObject("service_AdvertAction", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_AdvertAction_time {
            get {
                object obj = ResourceManager.GetObject("service_AdvertAction_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_bucket {
            get {
                object obj = ResourceManager.GetObject("service_bucket", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_bucket_time {
            get {
                object obj = ResourceManager.GetObject("service_bucket_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_cargo {
            get {
                object obj = ResourceManager.GetObject("service_cargo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_cargo_time {
            get {
                object obj = ResourceManager.GetObject("service_cargo_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_deshevoe {
            get {
                object obj = ResourceManager.GetObject("service_deshevoe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_deshevoe_time {
            get {
                object obj = ResourceManager.GetObject("service_deshevoe_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_econom {
            get {
                object obj = ResourceManager.GetObject("service_econom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_econom_time {
            get {
                object obj = ResourceManager.GetObject("service_econom_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_evac {
            get {
                object obj = ResourceManager.GetObject("service_evac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_evac_time {
            get {
                object obj = ResourceManager.GetObject("service_evac_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_passanger {
            get {
                object obj = ResourceManager.GetObject("service_passanger", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_passanger_time {
            get {
                object obj = ResourceManager.GetObject("service_passanger_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_super {
            get {
                object obj = ResourceManager.GetObject("service_super", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_super_time {
            get {
                object obj = ResourceManager.GetObject("service_super_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_t_office {
            get {
                object obj = ResourceManager.GetObject("service_t_office", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_t_premises {
            get {
                object obj = ResourceManager.GetObject("service_t_premises", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_t_turizm {
            get {
                object obj = ResourceManager.GetObject("service_t_turizm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_taxi {
            get {
                object obj = ResourceManager.GetObject("service_taxi", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_taxi_time {
            get {
                object obj = ResourceManager.GetObject("service_taxi_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_three {
            get {
                object obj = ResourceManager.GetObject("service_three", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_three_time {
            get {
                object obj = ResourceManager.GetObject("service_three_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_two {
            get {
                object obj = ResourceManager.GetObject("service_two", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_two_time {
            get {
                object obj = ResourceManager.GetObject("service_two_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_VIP {
            get {
                object obj = ResourceManager.GetObject("service_VIP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap service_VIP_time {
            get {
                object obj = ResourceManager.GetObject("service_VIP_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap set_driver {
            get {
                object obj = ResourceManager.GetObject("set_driver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap spam_16px {
            get {
                object obj = ResourceManager.GetObject("spam_16px", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SplitterHLeft_Day {
            get {
                object obj = ResourceManager.GetObject("SplitterHLeft_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SplitterHMiddle_Day {
            get {
                object obj = ResourceManager.GetObject("SplitterHMiddle_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SplitterHRight_Day {
            get {
                object obj = ResourceManager.GetObject("SplitterHRight_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SplitterVBottom_Day {
            get {
                object obj = ResourceManager.GetObject("SplitterVBottom_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SplitterVMiddle_Day {
            get {
                object obj = ResourceManager.GetObject("SplitterVMiddle_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SplitterVTop_Day {
            get {
                object obj = ResourceManager.GetObject("SplitterVTop_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap staff_status_dinner {
            get {
                object obj = ResourceManager.GetObject("staff_status_dinner", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap staff_status_repair {
            get {
                object obj = ResourceManager.GetObject("staff_status_repair", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap staff_status_wheel {
            get {
                object obj = ResourceManager.GetObject("staff_status_wheel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_1 {
            get {
                object obj = ResourceManager.GetObject("status_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_2 {
            get {
                object obj = ResourceManager.GetObject("status_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_add_16x16 {
            get {
                object obj = ResourceManager.GetObject("order_add_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap order_cancel_16x16 {
            get {
                object obj = ResourceManager.GetObject("order_cancel_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_3 {
            get {
                object obj = ResourceManager.GetObject("status_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_4 {
            get {
                object obj = ResourceManager.GetObject("status_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_7 {
            get {
                object obj = ResourceManager.GetObject("status_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_8 {
            get {
                object obj = ResourceManager.GetObject("status_8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_9 {
            get {
                object obj = ResourceManager.GetObject("status_9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TAIS_RM_43 {
            get {
                object obj = ResourceManager.GetObject("TAIS_RM_43", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap telterio_911_32px {
            get {
                object obj = ResourceManager.GetObject("telterio_911_32px", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ToolStripBG_Day {
            get {
                object obj = ResourceManager.GetObject("ToolStripBG_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ToolStripButtonBGDownCenter_Day {
            get {
                object obj = ResourceManager.GetObject("ToolStripButtonBGDownCenter_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ToolStripButtonBGDownLeft_Day {
            get {
                object obj = ResourceManager.GetObject("ToolStripButtonBGDownLeft_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ToolStripButtonBGDownRight_Day {
            get {
                object obj = ResourceManager.GetObject("ToolStripButtonBGDownRight_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ToolStripButtonBGOverCenter_Day {
            get {
                object obj = ResourceManager.GetObject("ToolStripButtonBGOverCenter_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ToolStripButtonBGOverLeft_Day {
            get {
                object obj = ResourceManager.GetObject("ToolStripButtonBGOverLeft_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ToolStripButtonBGOverRight_Day {
            get {
                object obj = ResourceManager.GetObject("ToolStripButtonBGOverRight_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ToolStripSeparator_Day {
            get {
                object obj = ResourceManager.GetObject("ToolStripSeparator_Day", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap update {
            get {
                object obj = ResourceManager.GetObject("update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap warning1 {
            get {
                object obj = ResourceManager.GetObject("warning1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_01 {
            get {
                object obj = ResourceManager.GetObject("Weather_01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_02 {
            get {
                object obj = ResourceManager.GetObject("Weather_02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_03 {
            get {
                object obj = ResourceManager.GetObject("Weather_03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_04 {
            get {
                object obj = ResourceManager.GetObject("Weather_04", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_05 {
            get {
                object obj = ResourceManager.GetObject("Weather_05", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_06 {
            get {
                object obj = ResourceManager.GetObject("Weather_06", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_07 {
            get {
                object obj = ResourceManager.GetObject("Weather_07", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_08 {
            get {
                object obj = ResourceManager.GetObject("Weather_08", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_09 {
            get {
                object obj = ResourceManager.GetObject("Weather_09", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_10 {
            get {
                object obj = ResourceManager.GetObject("Weather_10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_11 {
            get {
                object obj = ResourceManager.GetObject("Weather_11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_12 {
            get {
                object obj = ResourceManager.GetObject("Weather_12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_13 {
            get {
                object obj = ResourceManager.GetObject("Weather_13", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_14 {
            get {
                object obj = ResourceManager.GetObject("Weather_14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_15 {
            get {
                object obj = ResourceManager.GetObject("Weather_15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_16 {
            get {
                object obj = ResourceManager.GetObject("Weather_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_17 {
            get {
                object obj = ResourceManager.GetObject("Weather_17", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_18 {
            get {
                object obj = ResourceManager.GetObject("Weather_18", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_19 {
            get {
                object obj = ResourceManager.GetObject("Weather_19", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_20 {
            get {
                object obj = ResourceManager.GetObject("Weather_20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_21 {
            get {
                object obj = ResourceManager.GetObject("Weather_21", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_22 {
            get {
                object obj = ResourceManager.GetObject("Weather_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_23 {
            get {
                object obj = ResourceManager.GetObject("Weather_23", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_24 {
            get {
                object obj = ResourceManager.GetObject("Weather_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_25 {
            get {
                object obj = ResourceManager.GetObject("Weather_25", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_26 {
            get {
                object obj = ResourceManager.GetObject("Weather_26", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_27 {
            get {
                object obj = ResourceManager.GetObject("Weather_27", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_28 {
            get {
                object obj = ResourceManager.GetObject("Weather_28", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_29 {
            get {
                object obj = ResourceManager.GetObject("Weather_29", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_30 {
            get {
                object obj = ResourceManager.GetObject("Weather_30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_31 {
            get {
                object obj = ResourceManager.GetObject("Weather_31", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_32 {
            get {
                object obj = ResourceManager.GetObject("Weather_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_33 {
            get {
                object obj = ResourceManager.GetObject("Weather_33", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_34 {
            get {
                object obj = ResourceManager.GetObject("Weather_34", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_35 {
            get {
                object obj = ResourceManager.GetObject("Weather_35", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_36 {
            get {
                object obj = ResourceManager.GetObject("Weather_36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_37 {
            get {
                object obj = ResourceManager.GetObject("Weather_37", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_38 {
            get {
                object obj = ResourceManager.GetObject("Weather_38", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_39 {
            get {
                object obj = ResourceManager.GetObject("Weather_39", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_40 {
            get {
                object obj = ResourceManager.GetObject("Weather_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_41 {
            get {
                object obj = ResourceManager.GetObject("Weather_41", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_42 {
            get {
                object obj = ResourceManager.GetObject("Weather_42", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_43 {
            get {
                object obj = ResourceManager.GetObject("Weather_43", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_44 {
            get {
                object obj = ResourceManager.GetObject("Weather_44", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_45 {
            get {
                object obj = ResourceManager.GetObject("Weather_45", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_46 {
            get {
                object obj = ResourceManager.GetObject("Weather_46", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Weather_47 {
            get {
                object obj = ResourceManager.GetObject("Weather_47", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap widget_order {
            get {
                object obj = ResourceManager.GetObject("widget_order", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yandex_icon_rus {
            get {
                object obj = ResourceManager.GetObject("yandex_icon_rus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap youtube_button_active_14 {
            get {
                object obj = ResourceManager.GetObject("youtube_button_active_14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Youtube_knopka_40_40 {
            get {
                object obj = ResourceManager.GetObject("Youtube_knopka_40_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
internal static System.Drawing.Bitmap phone_button_green_256x256 {
            get {
                object obj = ResourceManager.GetObject("phone_button_green_256x256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap spinningred {
            get {
                object obj = ResourceManager.GetObject("spinningred", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream ringOutStep1 {
            get {
                return ResourceManager.GetStream("ringOutStep1", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream ringOutStep2 {
            get {
                return ResourceManager.GetStream("ringOutStep2", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream ringOutStep3 {
            get {
                return ResourceManager.GetStream("ringOutStep3", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream ringOutStep4 {
            get {
                return ResourceManager.GetStream("ringOutStep4", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream ringHomeStep1 {
            get {
                return ResourceManager.GetStream("ringHomeStep1", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream ringhomeInActive {
            get {
                return ResourceManager.GetStream("ringhomeInActive", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream russian_ringing {
            get {
                return ResourceManager.GetStream("russian_ringing", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream russian_busy {
            get {
                return ResourceManager.GetStream("russian_busy", resourceCulture);
            }
        }
    }
}
