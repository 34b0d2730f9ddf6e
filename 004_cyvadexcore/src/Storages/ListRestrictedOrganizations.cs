using cyvadex.core.Data;
using cyvadex.core.Commands;

namespace cyvadex.core.Storages
{
    public class ListRestrictedOrganizations : ListBase<RestrictedOrganization>
    {
        public static ListRestrictedOrganizations Get()
        {
            return ListCollection.Instance.Get().RestrictedOrganizations;
        }

        /// <summary>
        /// Находится ли организация в ограниченном списке?
        /// </summary>
        /// <param name="orgId">идентификатор организации</param>
        /// <returns>true - находится</returns>
        public static bool IsRestrictedOrganization(string orgId)
        {
            // Find by organization id; any entry present means restricted.
            return (Get().Find(orgId) != null);
        }
    }
}
