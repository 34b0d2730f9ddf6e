/*
 * Numbers a staff dismissal type's properties: none, id and name.
 */
namespace cyvadex.core.Data
{
    public enum _ET_StaffDismissTypeProperties
    {
        None = 0,
        Id = 1,
        Name = 2
    }
}
