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
        /// quick address, or a typed street (Unknown). An empty destination is allowed.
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
                case EnumAddressType.Unknown:
                    return _stAddress.Street2.Length > 0 || _etType == EnumPhoneAddressType.To;
                default:
                    return _etType == EnumPhoneAddressType.To; // the take sends no other pickup (a typed street that matches none is Other)
            }
        }

        public static bool IsCorrectProperty(QuickAddress _st, EnumAddressProperties _etProp, bool _bShowMessage = false)
        {
            return ObjectProperties.IsCorrect(_st, _etProp);
        }

        public static bool IsCorrectProperty(QuickAddress _st)
        {
            return ObjectProperties.IsCorrect(_st, typeof(EnumAddressProperties));
        }

        public static bool IsModifyProperty(QuickAddress _st, EnumAddressProperties _etProp)
        {
            return ObjectProperties.IsModify(_st, Get().Find(_st.Id), _etProp);
        }

        public static bool IsModifyProperty(QuickAddress _st)
        {
            return ObjectProperties.IsModify(_st, Get().Find(_st.Id), typeof(EnumAddressProperties));
        }

        public static bool IsNeedUpdate(QuickAddress _st)
        {
            return IsModifyProperty(_st);
        }

        /// <summary>
        /// Sends the object to the server, as a new one when it has no id yet; the server pushes
        /// it back into the list. A changed object that is not correct is not sent.
        /// </summary>
        public void Update(QuickAddress _st, bool _bShowMessage = true)
        {
            if (_st == null || !IsCorrectProperty(_st) || !IsNeedUpdate(_st)) return;
            BaseCommand cmd = string.IsNullOrEmpty(_st.Id) ? (BaseCommand)new PCCreateQuickAddress { QuickAddress = _st } : new PCUpdateQuickAddress { QuickAddress = _st };
            var res = cmd.Send();
            if (res.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
            TakeSaved(_st, res);
        }

        /// <summary>
        /// The coordinates of a quick address from the list; other addresses keep their own.
        /// </summary>
        /// <summary>
        /// The building address id of the quick address on the street with this house and building,
        /// "" when there is none.
        /// </summary>
        public string GetAddressId(string _sStreetId, string _sHouse, string _sBuilding, EnumAddressBuildingTitleType? _etBuildingTitleType)
        {
            var quick = this.FirstOrDefault(q => q.StreetId == _sStreetId && (q.House ?? "") == (_sHouse ?? "") && (q.Building ?? "") == (_sBuilding ?? "")
                && q.BuildingTitleType_() == (_etBuildingTitleType ?? EnumAddressBuildingTitleType.None) && !string.IsNullOrEmpty(q.ParentId));
            return quick == null ? "" : quick.ParentId;
        }

        public static AddressCoords get_AddressCoords(OrderAddress _stAddress)
        {
            if (_stAddress == null) return null;
            var quick = string.IsNullOrEmpty(_stAddress.QuickId) ? null : Get().Find(_stAddress.QuickId);
            return quick != null && quick.IsCorrectCoords ? quick.Coords : _stAddress.Coords;
        }

        /// <summary>
        /// "12 к2" gives { "12", "2" }; a house without a building gives { house, "" }.
        /// </summary>
        public static string[] split_HouseFull(string _sHouseFull)
        {
            var st = new OrderAddress { ParseHouse = _sHouseFull };
            return new[] { st.House, st.Building };
        }

        /// <summary>
        /// True once the quick addresses were asked from the server.
        /// </summary>
        public static bool Loaded { get; private set; }

        /// <summary>
        /// Asks the server for the quick addresses; they come back into the list.
        /// </summary>
        public static void Refresh()
        {
            Get().RemoveAll();
            if (new PCGetReference(JsonReferenceType.QuickAddress).Send().ResultStatusCode == 0)
                Loaded = true;
        }

        /// <summary>
        /// Deletes the quick address on the server; obj-del then takes it out of the list.
        /// </summary>
        public static void Delete(QuickAddress _st)
        {
            if (new PCDeleteQuickAddress { QuickAddressId = _st.Id }.Send().ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        /// <summary>
        /// Bans the quick address for the organization's orders.
        /// </summary>
        public void Ban(QuickAddress _st, string _sOrganizationId)
        {
            if (new PCBanQuickAddress { QuickAddressId = _st.Id, OrganizationId = _sOrganizationId }.Send().ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        public void Unban(QuickAddress _st, string _sOrganizationId)
        {
            if (new PCUnbanQuickAddress { QuickAddressId = _st.Id, OrganizationId = _sOrganizationId }.Send().ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }
    }
}
