/*
 * Gives access to the pay config value list held by the shared ListCollection instance and filters
 * it by office and config.
 */
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Data;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
	public class ListPayConfigValue : ListBase<PayConfigValue>
	{
        public new static ListPayConfigValue Get()
		{
	        return ListCollection.Instance.Get().PayConfigValueList;
		}

		static ListPayConfigValue()
		{
		   CultureManager.SetCurrentThreadCulture();
		}

        /// <summary>
        /// Both ids must match exactly; returns a new list, empty when nothing matches.
        /// </summary>
        public List<PayConfigValue> FindByOffice(string _idOffice, string _idConfig)
        {
            return new List<PayConfigValue>(Get().Where(payConfigValue => payConfigValue.OfficeId == _idOffice && payConfigValue.ConfigId == _idConfig));
        }

	}
}
