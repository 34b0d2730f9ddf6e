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
        /// <summary>
        /// Splits a typed house into the house and its building: "12к3", "12 корп. 3", "12 стр 3",
        /// "12/3" give {"12", "3"}; a house without a building gives {house, ""}.
        /// </summary>
        public static string[] split_HouseFull(string _sHouseFull)
        {
            string text = (_sHouseFull ?? "").Trim();
            var match = System.Text.RegularExpressions.Regex.Match(text, @"^(\S+?)\s*(?:корпус|корп\.?|к|строение|стр\.?|/)\s*(\S+)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return match.Success ? new[] { match.Groups[1].Value, match.Groups[2].Value } : new[] { text, "" };
        }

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
