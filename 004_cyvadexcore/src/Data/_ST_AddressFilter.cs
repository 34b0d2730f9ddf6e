/*
 * An address entry for search results, built from one of several sources: an existing
 * OrderAddress, a phone-address record, a street search hit, an address search hit or an area.
 * Each constructor copies only what its source supplies and sets AddressType to match. The filter
 * type is set separately, through a constructor or FilterType. It decides how get_AddressFrendly
 * turns the address into text, and DisplayText uses that text relative to the address's own main
 * settlement.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace cyvadex.core.Data {
	/// <summary>
	/// Класс адреса, к него может не быть родительского адреса
	/// (в случае поиска (пока только для телефонных адресов)).
	/// То есть структура ParentId может отстутствовать или
	/// ссылаться на несуществующий адрес.
	/// </summary>
	public class _ST_AddressFilter : OrderAddress {
		private bool bDisposed;
		/// <summary>
		/// Defaults to None, which no case in get_AddressFrendly handles, so such an entry formats
		/// as an empty string until a filter type is set.
		/// </summary>
		private _ET_AddressFilterType etFilterType = _ET_AddressFilterType.None;

		public _ST_AddressFilter () {
		}

		public _ST_AddressFilter (string _sId) {
			Id = _sId;
		}

		/// <summary>
		/// Sets only the filter type and the inherited name; all address fields keep their
		/// defaults.
		/// </summary>
		public _ST_AddressFilter (_ET_AddressFilterType _etFilterType, string _sName)
		{
			etFilterType = _etFilterType;
			sName = _sName;
		}

		/// <summary>
		/// Copies the source field by field. Coords is filled through its own CopyOf instead of
		/// being assigned. The filter type is not copied and stays None.
		/// </summary>
		public _ST_AddressFilter (OrderAddress _stAddressPhone)
		{
			Id = _stAddressPhone.Id;
			AddressType = _stAddressPhone.AddressType;
			Building = _stAddressPhone.Building;
			BuildingTitleType = _stAddressPhone.BuildingTitleType;
			BuildingType = _stAddressPhone.BuildingType;
			BuildingTypeAlt = _stAddressPhone.BuildingTypeAlt;
			Color = _stAddressPhone.Color;
			ColorAlt = _stAddressPhone.ColorAlt;
			DoorPhone = _stAddressPhone.DoorPhone;
			Flat = _stAddressPhone.Flat;
			FlatCount = _stAddressPhone.FlatCount;
			FloorCount = _stAddressPhone.FloorCount;
			House = _stAddressPhone.House;
			HouseUseType = _stAddressPhone.HouseUseType;
			QuickAddressTypeId = _stAddressPhone.QuickAddressTypeId;
			Info = _stAddressPhone.Info;
			LastOrderDT = _stAddressPhone.LastOrderDT;
			Name = _stAddressPhone.Name;
			OrderCount = _stAddressPhone.OrderCount;
			ParentId = _stAddressPhone.ParentId;
			QuickId = _stAddressPhone.QuickId;
			Porch = _stAddressPhone.Porch;
			PorchCount = _stAddressPhone.PorchCount;
			CityName = _stAddressPhone.CityName;
			CitySocr = _stAddressPhone.CitySocr;
			MainSettlementId = _stAddressPhone.MainSettlementId;
			SettlementId = _stAddressPhone.SettlementId;
			SettlementName = _stAddressPhone.SettlementName;
			SettlementSocr = _stAddressPhone.SettlementSocr;
			Street = _stAddressPhone.Street;
			StreetId = _stAddressPhone.StreetId;
			StreetSocr = _stAddressPhone.StreetSocr;
			AreaId = _stAddressPhone.AreaId;
			IsLocArea = _stAddressPhone.IsLocArea;
			IsInterCity = _stAddressPhone.IsInterCity;
			IsOffice = _stAddressPhone.IsOffice;
			IsTransfer = _stAddressPhone.IsTransfer;
			Coords.CopyOf (_stAddressPhone.Coords);
		}

		/// <summary>
		/// Only non-null source fields overwrite defaults. An address id sets ParentId and type
		/// Base, and a quick-address id then overrides that with Quick. Street or Unknown is chosen
		/// only if the type is still None.
		/// </summary>
		public _ST_AddressFilter(PhoneAddress _jsonPhoneAddress)
		{
			if (_jsonPhoneAddress.PhoneAddressId != null)
				Id = _jsonPhoneAddress.PhoneAddressId;
			if (_jsonPhoneAddress.AddressId != null) {
				ParentId = _jsonPhoneAddress.AddressId;
				ParentId = _jsonPhoneAddress.AddressId;
				AddressType = EnumAddressType.Base;
			}
			if (_jsonPhoneAddress.StreetId != null)
				StreetId = _jsonPhoneAddress.StreetId;
			if (_jsonPhoneAddress.QuickAddressId != null) {
				QuickId = _jsonPhoneAddress.QuickAddressId;
				AddressType = EnumAddressType.Quick;
				if (_jsonPhoneAddress.QuickAddressName != null)
					QuickName = _jsonPhoneAddress.QuickAddressName;

				if (_jsonPhoneAddress.QuickAddressTypeId != null)
					QuickAddressTypeId = _jsonPhoneAddress.QuickAddressTypeId;
			} else {
				// StreetId here is the value just taken from the source, if any. Example:
				// AddressId "5", no quick id and StreetId "9" keeps Base, because the type is no
				// longer None.
				if (!string.IsNullOrEmpty (StreetId)) {
					if (AddressType == EnumAddressType.None)
						AddressType = EnumAddressType.Street;
				} else {
					if (AddressType == EnumAddressType.None)
						AddressType = EnumAddressType.Unknown;
				}
			}
			if (_jsonPhoneAddress.StreetName != null)
				Street = _jsonPhoneAddress.StreetName;
			if (_jsonPhoneAddress.StreetSocr != null)
				StreetSocr = _jsonPhoneAddress.StreetSocr;

			if (_jsonPhoneAddress.CityName != null)
				CityName = _jsonPhoneAddress.CityName;
			if (_jsonPhoneAddress.CitySocr != null)
				CitySocr = _jsonPhoneAddress.CitySocr;
			if (_jsonPhoneAddress.MainSettlementId != null)
				MainSettlementId = _jsonPhoneAddress.MainSettlementId;
			if (_jsonPhoneAddress.SettlementId != null)
				SettlementId = _jsonPhoneAddress.SettlementId;
			if (_jsonPhoneAddress.SttlName != null)
				SettlementName = _jsonPhoneAddress.SttlName;
			if (_jsonPhoneAddress.SttlSocr != null)
				SettlementSocr = _jsonPhoneAddress.SttlSocr;
			if (_jsonPhoneAddress.Flat != null)
				Flat = _jsonPhoneAddress.Flat;
			if (_jsonPhoneAddress.IsOffice != null)
				IsOffice = (bool)_jsonPhoneAddress.IsOffice;
			if (_jsonPhoneAddress.Porch != null)
				Porch = _jsonPhoneAddress.Porch;
			if (_jsonPhoneAddress.AddressInfo != null)
				Info = _jsonPhoneAddress.AddressInfo;
			if (_jsonPhoneAddress.DoorPhone != null)
				DoorPhone = _jsonPhoneAddress.DoorPhone;
			if (_jsonPhoneAddress.LastOrderDate != null)
				LastOrderDT = (DateTime)_jsonPhoneAddress.LastOrderDate;
			if (_jsonPhoneAddress.House != null)
				House = _jsonPhoneAddress.House;
			if (_jsonPhoneAddress.Building != null)
				Building = _jsonPhoneAddress.Building;
			if (_jsonPhoneAddress.BuildingTitleType != null)
				BuildingTitleType = (EnumAddressBuildingTitleType)_jsonPhoneAddress.BuildingTitleType;
			if (_jsonPhoneAddress.PorchCount != null)
				PorchCount = _jsonPhoneAddress.PorchCount;
			if (_jsonPhoneAddress.FlatCount != null)
				FlatCount = _jsonPhoneAddress.FlatCount;
			if (_jsonPhoneAddress.FloorCount != null)
				FloorCount = _jsonPhoneAddress.FloorCount;
			if (_jsonPhoneAddress.HouseUseType != null)
				HouseUseType = (EnumHouseUseType)_jsonPhoneAddress.HouseUseType;
			if (_jsonPhoneAddress.BuildingType != null)
				BuildingType = (EnumBuildingType)_jsonPhoneAddress.BuildingType;
			if (_jsonPhoneAddress.BuildingTypeAlternative != null)
				BuildingTypeAlt = (EnumBuildingType)_jsonPhoneAddress.BuildingTypeAlternative;
			if (_jsonPhoneAddress.HouseColor != null)
				Color = (EnumHouseColor)_jsonPhoneAddress.HouseColor;
			if (_jsonPhoneAddress.HouseColorAlternative != null)
				ColorAlt = (EnumHouseColor)_jsonPhoneAddress.HouseColorAlternative;
			if (_jsonPhoneAddress.AreaId != null)
				AreaId = _jsonPhoneAddress.AreaId;
			// Both flags are copied without a null check.
			IsTransfer = _jsonPhoneAddress.IsTransfer;
			IsInterCity = _jsonPhoneAddress.IsInterCity;
			// Coordinates are stored only when both are present, keyed by ParentId when it is
			// non-empty and by QuickId otherwise.
			if (_jsonPhoneAddress.Longitude != null && _jsonPhoneAddress.Latitude != null)
				Coords.Set(ParentId.Length > 0 ? ParentId : QuickId, (double)_jsonPhoneAddress.Latitude, (double)_jsonPhoneAddress.Longitude);
		}


		/// <summary>
		/// A street search hit; no Id is set, and the type is always Street.
		/// </summary>
		public _ST_AddressFilter(FindStreet _findStreet)
		{
			AddressType = EnumAddressType.Street;
			if (_findStreet.StreetId != null)
				StreetId = _findStreet.StreetId;
			if (_findStreet.StreetName != null)
				Street = _findStreet.StreetName;
			if (_findStreet.StreetSocr != null)
				StreetSocr = _findStreet.StreetSocr;
			if (_findStreet.CityName != null)
				CityName = _findStreet.CityName;
			if (_findStreet.CitySocr != null)
				CitySocr = _findStreet.CitySocr;
			if (_findStreet.MainSettlementId != null)
				MainSettlementId = _findStreet.MainSettlementId;
			if (_findStreet.SettlementId != null)
				SettlementId = _findStreet.SettlementId;
			if (_findStreet.SttlName != null)
				SettlementName = _findStreet.SttlName;
			if (_findStreet.SttlSocr != null)
				SettlementSocr = _findStreet.SttlSocr;
			if (_findStreet.IsLocArea != null)
				IsLocArea = (bool)_findStreet.IsLocArea;
		}


		public _ST_AddressFilter(FindAddress _jsonFindAddress)
		{
			AddressType = EnumAddressType.Street;
			if (_jsonFindAddress.AddressId != null)
				Id = _jsonFindAddress.AddressId;
			// ParentId is set to the entry's own Id, so the result refers to itself as its parent
			// address.
			ParentId = Id;
			if (_jsonFindAddress.StreetId != null)
				StreetId = _jsonFindAddress.StreetId;
			if (_jsonFindAddress.StreetSocr != null)
				StreetSocr = _jsonFindAddress.StreetSocr;
			if (_jsonFindAddress.StreetName != null)
				Street = _jsonFindAddress.StreetName;
			if (_jsonFindAddress.House != null)
				House = _jsonFindAddress.House;
			if (_jsonFindAddress.Building != null)
				Building = _jsonFindAddress.Building;
			if (_jsonFindAddress.PorchCount != null)
				PorchCount = _jsonFindAddress.PorchCount;
			if (_jsonFindAddress.FloorCount != null)
				FloorCount = _jsonFindAddress.FloorCount;
			if (_jsonFindAddress.FlatCount != null)
				FlatCount = _jsonFindAddress.FlatCount;
			if (_jsonFindAddress.BuildingType != null)
				BuildingType = (EnumBuildingType)_jsonFindAddress.BuildingType;
			if (_jsonFindAddress.HouseColor != null)
				Color = (EnumHouseColor)_jsonFindAddress.HouseColor;
			if (_jsonFindAddress.BuildingTitleType != null)
				BuildingTitleType = (EnumAddressBuildingTitleType)_jsonFindAddress.BuildingTitleType;

			if (_jsonFindAddress.Longitude != null && _jsonFindAddress.Latitude != null)
				Coords.Set(Id, (double)_jsonFindAddress.Latitude, (double)_jsonFindAddress.Longitude);
		}

		/// <summary>
		/// An area entry: the area's id goes to AreaId and its name into Street so the street-based
		/// text can show it.
		/// </summary>
		public _ST_AddressFilter(Area _stArea)
		{
			AddressType = EnumAddressType.Area;
			if (_stArea.Id != null)
				AreaId = _stArea.Id;
			if (_stArea.Name != null)
				Street = _stArea.Name;
			// A zero in either centre coordinate is treated as missing, so no coordinates are
			// stored.
			if (_stArea.CenterLongitude != 0 && _stArea.CenterLatitude != 0)
				Coords.Set(Id, _stArea.CenterLatitude, _stArea.CenterLongitude);
		}

		/// <summary>
		/// Picks the text from the filter type. Phone and City entries use FullAddress for Base,
		/// Street and Unknown addresses and the suffix form for Quick ones; other address types
		/// give "". Area entries get " (стоянка)" appended to the full address.
		/// </summary>
		public string get_AddressFrendly(string _sSettlementId)
		{
			string sRetVal = "";

			switch (etFilterType)
			{
				case _ET_AddressFilterType.Phone:
				case _ET_AddressFilterType.City:
					switch (etAddressType)
					{
						case EnumAddressType.Base:
						case EnumAddressType.Street:
						case EnumAddressType.Unknown:
							sRetVal = FullAddress(_sSettlementId);
							break;
						case EnumAddressType.Quick:
							sRetVal = get_AddressFrendly_sufix(_sSettlementId, false);
							break;
					}
					break;
				case _ET_AddressFilterType.Quick:
					// Quick entries show the quick name followed by the quick-address type's name
					// when that type is found: name "X" with type "Y" gives "X Y", and with no
					// type id just "X".
					sRetVal = QuickName ?? "";
					QuickAddressType qt = null;
					if (QuickAddressTypeId != null)
						qt = ListQuickAddressType.Find (QuickAddressTypeId);
					sRetVal += qt != null ? " " + qt.Name : "";
					break;
				case _ET_AddressFilterType.AnyPlaceOrganization: // a street found in the organization's area (contractor address)
				case _ET_AddressFilterType.Street:
					sRetVal = FullStreetWithSufix(_sSettlementId);
					break;
				case _ET_AddressFilterType.Area:
					sRetVal = FullAddress(_sSettlementId);
					sRetVal += " (стоянка)";
					break;
				case _ET_AddressFilterType.Unknown:
					sRetVal = FullAddress(_sSettlementId);
					break;
			}
			return sRetVal;
		}

		/// <summary>
		/// The list entry's text (rentenix's address search), relative to the address's main
		/// settlement.
		/// </summary>
		public string DisplayText
		{
			get { return get_AddressFrendly(MainSettlementId); }
		}

		/// <summary>
		/// Lets callers set the filter type after using a constructor that does not take one.
		/// </summary>
		public _ET_AddressFilterType FilterType
		{
			get{return etFilterType;}
			set{etFilterType = value;}
		}
	}
}
