/*
 * A plain Id and Name pair without JSON attributes; ToString returns Name.
 */
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    public class _ST_AccountType
    {
        public string Id { get; set; } = "";
        public string Name { get; set; } = "";

        public override string ToString()
        {
            return Name;
        }
    }
}
