/*
 * Declares a report command with no parameters of its own; it carries only what BaseCommand
 * serializes.
 */
using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "report::pc-get-inex-report-type", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetInexReportType : BaseCommand
    {
        public PCGetInexReportType() : base()
        {
        }
        public PCGetInexReportType(string json) : base(json)
        {
        }
    }
}
