/*
 * Enumerations for the properties of a config value and of an organization tariff item, and for
 * the levels a setting can belong to. Each starts at None = 0 and counts up in declared order.
 */
namespace cyvadex.core.Data
{
    public enum ConfigValueProperties
    {
        None = 0,
        ConfigValueType,
        Agent,
        Config,
        ConfigValue,
        BeginDate,
        EndDate
    };

    public enum ConfigLevelType
    {
        None = 0,
        Office,
        Role,
        Staff,
        Organization,
        OrganizationInteraction,
        Country,
        Server,
        CallOffice,
        Driver,
        City,
        /// <summary>
        /// Temporary settings of one driver or one staff member (no organization settings).
        /// </summary>
        AgentTmp,
        /// <summary>
        /// UserTmp follows AgentTmp (11), so it is 12.
        /// </summary>
        UserTmp
    }

    public enum EnumOrganizationTariffItemProperties
    {
        None = 0,
        Tariff,
        TariffPatternName,
        ItemValue,
        BeginDate,
        EndDate
    }

}
