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
    public class ListCurrency : ListBase<Currency>, IReference
    {
        public static ListCurrency Get()
        {
            return ListCollection.Instance.Get().CurrencyList;
        }

        #region IReference:

        public void Subscribe()
        {
            Get().RemoveAll();
            var resultCommand = new PCGetReference(JsonReferenceType.Currency).Send();
            if (resultCommand.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        #endregion IReference:

        public static Currency GetCurrencyByCode(string _sCode)
        {
            return Get().FirstOrDefault(c => c.CurrencyCode == _sCode);
        }
    }
}
