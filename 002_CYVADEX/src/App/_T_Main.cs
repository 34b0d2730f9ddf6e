using cyvadex.core.Storages;

namespace CYVADEX.App
{
    /// <summary>
    /// State of the running dispatcher program shared by its screens.
    /// </summary>
    public class _T_Main
    {
        private static readonly _T_Main instance = new _T_Main();
        private string sCityId;

        public static _T_Main Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The city the dispatcher works in: the one set, else the city of the office logged in to.
        /// </summary>
        public string cityId
        {
            get
            {
                if (!string.IsNullOrEmpty(sCityId))
                    return sCityId;
                var office = ListOffice.CurrentOffice;
                return office == null ? null : office.CityId;
            }
            set { sCityId = value; }
        }
    }
}
