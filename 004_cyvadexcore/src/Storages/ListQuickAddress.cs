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
    public class ListQuickAddress : ListBase<QuickAddress>, IReference
    {
        public static ListQuickAddress Get()
        {
            return ListCollection.Instance.Get().QuickAddressList;
        }

        #region IReference:

        public void Subscribe()
        {
            Get().RemoveAll();
            var resultCommand = new PCGetReference(JsonReferenceType.QuickAddress).Send();
            if (resultCommand.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        #endregion IReference:

        /// <summary>
        /// True when the address can go into an order: a base address, a street with a house, a
        /// quick address, or a typed street. An empty destination is allowed.
        /// </summary>
        public static bool check_IsReadyToCreate(OrderAddress _stAddress, EnumPhoneAddressType _etType)
        {
            if (_stAddress == null) return _etType == EnumPhoneAddressType.To;
            switch (_stAddress.AddressType)
            {
                case EnumAddressType.Base:
                    return !string.IsNullOrEmpty(_stAddress.ParentId);
                case EnumAddressType.Street:
                    return !string.IsNullOrEmpty(_stAddress.StreetId) && !string.IsNullOrEmpty(_stAddress.House);
                case EnumAddressType.Quick:
                case EnumAddressType.QuickAlias:
                    return !string.IsNullOrEmpty(_stAddress.QuickId);
                default:
                    return _stAddress.Street2.Length > 0 || _etType == EnumPhoneAddressType.To;
            }
        }
    }
}
