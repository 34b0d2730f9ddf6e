/*
 * Plain holder for one dial prefix row: city, organization, call office, prefix type and prefix.
 */
namespace CYVADEX.Reports
{
    class DialPrefix
    {
        public string CityName { get; set; }
        public string OrganizationName { get; set; }
        public string CallOfficeName { get; set; }
        public string PrefixType { get; set; }
        public string Prefix { get; set; }
    }//eoc
}
