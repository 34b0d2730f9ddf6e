/*
 * Declares list change kinds None, Added, Modified and Deleted (values 0 to 3), a handler taking a
 * sender and ListBaseUpdatedEventArgs, and a three-way phone list choice.
 */
using cyvadex.core.Enums;
using cyvadex.core.Data;

namespace cyvadex.core.Storages
{
    public enum ListBaseUpdateMode
    {
        None,
        Added,
        Modified,
        Deleted
    }

    public delegate void ListBaseUpdated(object sender, ListBaseUpdatedEventArgs e);

    //  Тип Add/Update для списка номеров телефонов клиента
    public enum UpdateListOfficePhoneType
    {
        Add,
        Update,
        Refferer
    }
}
