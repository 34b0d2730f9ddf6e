using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using LocalizationStrings;

namespace cyvadex.core.Storages
{
    public class ListDriverQueueForOrders : ListBase<DriverQueue>
    {
        public static ListDriverQueueForOrders Get()
        {
            return ListCollection.Instance.Get().ListDriverQueueForOrders;
        }

        /// <summary>
        /// The queue record of the order in the organization, or null.
        /// </summary>
        public DriverQueue FindDriverQueue(string _orderId, string _organizationId)
        {
            return this.FirstOrDefault(q => q.OrderId == _orderId && q.OrganizationId == _organizationId);
        }
    }
}
