using System.Drawing;
using System.Globalization;
using System.Resources;

namespace wpf_project.Properties
{
    /// <summary>
    /// Images of the project (blank placeholders), read from wpf_project.Properties.Resources.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("wpf_project.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap ForeignCar
        {
            get { return (Bitmap)ResourceManager.GetObject("ForeignCar", resourceCulture); }
        }

        internal static Bitmap ForeignCarDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("ForeignCarDisable", resourceCulture); }
        }

        internal static Bitmap NewsPappers
        {
            get { return (Bitmap)ResourceManager.GetObject("NewsPappers", resourceCulture); }
        }

        internal static Bitmap NewsPappersDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("NewsPappersDisable", resourceCulture); }
        }

        internal static Bitmap Pets
        {
            get { return (Bitmap)ResourceManager.GetObject("Pets", resourceCulture); }
        }

        internal static Bitmap PetsDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("PetsDisable", resourceCulture); }
        }

        internal static Bitmap MuteDriver
        {
            get { return (Bitmap)ResourceManager.GetObject("MuteDriver", resourceCulture); }
        }

        internal static Bitmap MuteDriverDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("MuteDriverDisable", resourceCulture); }
        }

        internal static Bitmap StationWagon
        {
            get { return (Bitmap)ResourceManager.GetObject("StationWagon", resourceCulture); }
        }

        internal static Bitmap StationWagonDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("StationWagonDisable", resourceCulture); }
        }

        internal static Bitmap WhithoutBrend
        {
            get { return (Bitmap)ResourceManager.GetObject("WhithoutBrend", resourceCulture); }
        }

        internal static Bitmap WhithoutBrendDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("WhithoutBrendDisable", resourceCulture); }
        }

        internal static Bitmap Wi_Fi
        {
            get { return (Bitmap)ResourceManager.GetObject("Wi_Fi", resourceCulture); }
        }

        internal static Bitmap Wi_FiDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("Wi_FiDisable", resourceCulture); }
        }

        internal static Bitmap Baggage
        {
            get { return (Bitmap)ResourceManager.GetObject("Baggage", resourceCulture); }
        }

        internal static Bitmap BaggageDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("BaggageDisable", resourceCulture); }
        }

        internal static Bitmap BigBaggage
        {
            get { return (Bitmap)ResourceManager.GetObject("BigBaggage", resourceCulture); }
        }

        internal static Bitmap BigBaggageDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("BigBaggageDisable", resourceCulture); }
        }

        internal static Bitmap Booster
        {
            get { return (Bitmap)ResourceManager.GetObject("Booster", resourceCulture); }
        }

        internal static Bitmap BoosterDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("BoosterDisable", resourceCulture); }
        }

        internal static Bitmap DriverWoman
        {
            get { return (Bitmap)ResourceManager.GetObject("DriverWoman", resourceCulture); }
        }

        internal static Bitmap DriverWomanDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("DriverWomanDisable", resourceCulture); }
        }

        internal static Bitmap Nameplate
        {
            get { return (Bitmap)ResourceManager.GetObject("Nameplate", resourceCulture); }
        }

        internal static Bitmap NameplateDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("NameplateDisable", resourceCulture); }
        }

        internal static Bitmap BringLuggage
        {
            get { return (Bitmap)ResourceManager.GetObject("BringLuggage", resourceCulture); }
        }

        internal static Bitmap BringLuggageDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("BringLuggageDisable", resourceCulture); }
        }

        internal static Bitmap BabyChair
        {
            get { return (Bitmap)ResourceManager.GetObject("BabyChair", resourceCulture); }
        }

        internal static Bitmap BabyChairDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("BabyChairDisable", resourceCulture); }
        }

        internal static Bitmap AdditionalAddress
        {
            get { return (Bitmap)ResourceManager.GetObject("AdditionalAddress", resourceCulture); }
        }

        internal static Bitmap AdditionalAddressDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("AdditionalAddressDisable", resourceCulture); }
        }

        internal static Bitmap Conditioner
        {
            get { return (Bitmap)ResourceManager.GetObject("Conditioner", resourceCulture); }
        }

        internal static Bitmap ConditionerDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("ConditionerDisable", resourceCulture); }
        }

        internal static Bitmap Smoking
        {
            get { return (Bitmap)ResourceManager.GetObject("Smoking", resourceCulture); }
        }

        internal static Bitmap SmokingDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("SmokingDisable", resourceCulture); }
        }

        internal static Bitmap Different
        {
            get { return (Bitmap)ResourceManager.GetObject("Different", resourceCulture); }
        }

        internal static Bitmap DifferentDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("DifferentDisable", resourceCulture); }
        }

        internal static Bitmap status_3
        {
            get { return (Bitmap)ResourceManager.GetObject("status_3", resourceCulture); }
        }

        internal static Bitmap status_4
        {
            get { return (Bitmap)ResourceManager.GetObject("status_4", resourceCulture); }
        }
    }
}
