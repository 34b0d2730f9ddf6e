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
    public class ListCarBrand : ListBase<CarBrand>, IReference
    {
        public static ListCarBrand Get()
        {
            return ListCollection.Instance.Get().CarBrandList;
        }

        #region IReference:

        public void Subscribe()
        {
            Get().RemoveAll();
            var resultCommand = new PCGetReference(JsonReferenceType.CarBrand).Send();
            if (resultCommand.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        #endregion IReference:
    }
}
