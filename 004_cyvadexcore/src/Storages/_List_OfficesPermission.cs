using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    /// <summary>
    /// What the office the dispatcher logged in to allows.
    /// </summary>
    public static class _List_OfficesPermission
    {
        /// <summary>
        /// The city of the current office, "" before the offices are loaded.
        /// </summary>
        public static string get_CityId()
        {
            var office = ListOffice.CurrentOffice;
            return office == null ? "" : office.CityId;
        }
    }
}
