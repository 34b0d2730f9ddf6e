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
    public class ListContractor : ListBase<Contractor>
    {
        public static ListContractor Get()
        {
            return ListCollection.Instance.Get().ContractorMergedList;
        }

        public static Contractor get_ContractorByTariffId(string _sTariffId)
        {
            return Get().FirstOrDefault(c => c.TariffId == _sTariffId);
        }
    }
}
