using System.Collections.Generic;
using cyvadex.core.Commands;

namespace cyvadex.core.Data
{
    /// <summary>
    /// What a bad-story answer is read into: the list to fill and the request it answers.
    /// </summary>
    public class ContextPhoneBadStory
    {
        public readonly List<PhoneBadStory> listPhoneBadStory;
        public readonly PCGetPhoneBadStory pcGetPhoneBadStory;

        public ContextPhoneBadStory(List<PhoneBadStory> _listPhoneBadStory, PCGetPhoneBadStory _pcGetPhoneBadStory)
        {
            listPhoneBadStory = _listPhoneBadStory;
            pcGetPhoneBadStory = _pcGetPhoneBadStory;
        }
    }

    /// <summary>
    /// What a driver-queue answer is read into: the parking list to fill and the request it answers.
    /// </summary>
    public class _Context_OrderDriverParking
    {
        public readonly List<_ST_DriverParking> listDriverParking;
        public readonly _JSON_PCGetGenerateDriverQueueForOrder jsonPCGetGenerateDriverQueueForOrder;

        public _Context_OrderDriverParking(List<_ST_DriverParking> _listDriverParking, _JSON_PCGetGenerateDriverQueueForOrder _jsonPCGetGenerateDriverQueueForOrder)
        {
            listDriverParking = _listDriverParking;
            jsonPCGetGenerateDriverQueueForOrder = _jsonPCGetGenerateDriverQueueForOrder;
        }
    }
}
