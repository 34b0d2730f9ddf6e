/*
 * Sends a "take order" request to the server and turns the outcome into a ChangeOrderFlag plus an
 * optional error message. TakeOrder works on a clone of the given order. It first updates or
 * creates the client's phone-name record, or detaches it. It then copies the phones, pickup and
 * destination addresses, extra stops and tariff and time fields onto a PCTakeOrder command,
 * sending only values that are set. On status 0 the order returned by the server is copied back
 * into the caller's order; a nonzero status is negated and mapped to flags that tell the caller
 * which parts of the order to revisit, and every exception inside is caught, logged and reported
 * as TakeOtherError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace rentenix.Data.Connect
{
    public static partial class OrderManager
    {
        /// <summary>
        /// Shorthand overload that passes null as the second argument to the two-argument
        /// IsReadyToTake, which holds the actual checks.
        /// </summary>
        public static ChangeOrderFlag IsReadyToTake(Order _stOrder)
        {
            return IsReadyToTake(_stOrder, null);
        }

        /// <summary>
        /// Returns ChangeOrderFlag.Empty when the take succeeds or when the server reports a
        /// reserved taxi, and otherwise a flag set naming what went wrong. errorMessage stays null
        /// unless an error path fills it, so callers should look at both the flag and the message.
        /// Commands go through the given commander, or the global one when null is passed.
        /// </summary>
        public static ChangeOrderFlag TakeOrder(Order _stOrder, cyvadex.core.Interfaces.ICommander commander, out string errorMessage)
        {
            // The out parameter must be assigned on every path. Starting at null means the paths
            // that return a flag without a message (order-history input, not owned, queue access,
            // order state, history creation) leave it null.
            errorMessage = null;
            if (commander == null)
                commander = cyvadex.core.Utils.Global.Commander;

            // Declared outside the try so the phone-name call and the take call share one
            // variable; each assignment replaces the previous result.
            cyvadex.core.Interfaces.CommanderResult result = null;
            // All edits below, such as PhoneNameId and the trimmed additional-service list, are
            // made on this copy; _stOrder itself is written only by the CopyOf call after a
            // successful take.
            var savedOrder = _stOrder.Clone(); //сохраняем чтобы при ошибках восстанавливать
            try
            {
                // Three cases for the client's name record, the first two needing a phone id. A
                // known PhoneNameId is updated in place. With no id but at least one of last,
                // first or middle name, a new record is created. Anything else clears PhoneNameId,
                // so the order goes out without a name link.
                if (!string.IsNullOrEmpty(savedOrder.Phone.Id)
                        && !string.IsNullOrEmpty(savedOrder.PhoneName.PhoneNameId))
                {
                    // The update result is checked at once; a failure raised here lands in the
                    // catch handlers, so the take command is never sent.
                    result = new cyvadex.core.Commands.PCUpdatePhoneName() { PhoneName = savedOrder.PhoneName }.Send(commander);
                    result.ThrowInternalExceptionIfNeeded();
                    savedOrder.PhoneNameId = savedOrder.PhoneName.PhoneNameId;
                }
                else if (!string.IsNullOrEmpty(savedOrder.Phone.Id)
                        && (!string.IsNullOrEmpty(savedOrder.PhoneName.LastName) || !string.IsNullOrEmpty(savedOrder.PhoneName.FirstName) || !string.IsNullOrEmpty(savedOrder.PhoneName.MiddleName)))
                {
                    // The new name record is pointed at the order's phone before it is created.
                    savedOrder.PhoneName.PhoneId = savedOrder.Phone.Id;
                    result = new cyvadex.core.Commands._JSON_PCCreatePhoneName() { PhoneName = savedOrder.PhoneName }.Send(commander);
                    result.ThrowInternalExceptionIfNeeded();
                    // The new record's id is expected as the first list element. A missing list,
                    // an empty list or a non-string element all give null, which aborts the take
                    // through the exception below and ends in TakeOtherError.
                    var idPhoneName = result.ObjectAsList?.FirstOrDefault() as string;
                    if (string.IsNullOrEmpty(idPhoneName))
                        throw new System.Exception("Не удалось добавить телефон");
                    savedOrder.PhoneNameId = idPhoneName;
                }
                else
                    savedOrder.PhoneNameId = null; // отсоединяем телефон клиента
                // The command is assembled field by field below. Optional fields are assigned only
                // when the order holds a meaningful value, so unset properties keep the command's
                // own defaults.
                var h_takeOrderRequest = new cyvadex.core.Commands.PCTakeOrder();


                // Reused for both phone numbers, but each block creates a fresh instance, so Phone
                // and PhoneReply never share an object.
                cyvadex.core.Data.PhoneNumber phone = null;
                // Both address objects are attached to the command even when none of their fields
                // get filled.
                var addressFrom = new cyvadex.core.Data.PhoneAddress();
                var addressTo = new cyvadex.core.Data.PhoneAddress();
                if (!string.IsNullOrEmpty(savedOrder.Phone.Id) && !string.IsNullOrEmpty(savedOrder.PhoneNameId))
                    h_takeOrderRequest.PhoneNameId = savedOrder.PhoneNameId;


                // For the caller's phone, the birth date and organization come from order-level
                // fields rather than from the phone, and the organization is copied only when
                // non-empty.
                if (savedOrder.Phone.IsSet)
                {
                    phone = new cyvadex.core.Data.PhoneNumber();
                    phone.Number = savedOrder.Phone.Number;
                    phone.ClientFirstName = savedOrder.Phone.ClientFirstName;
                    phone.ClientMiddleName = savedOrder.Phone.ClientMiddleName;
                    phone.ClientEmail = savedOrder.Phone.ClientEmail;
                    phone.ClientLastName = savedOrder.Phone.ClientLastName;
                    phone.BirthDate = savedOrder.ClientBirthDate;
                    if (!string.IsNullOrEmpty(savedOrder.OrganizationName))
                        phone.OrganizationName = savedOrder.OrganizationName;
                    phone.Gender = savedOrder.Phone.ClientGender;
                    h_takeOrderRequest.Phone = phone;
                }
                // For the reply phone, the organization and birth date come from PhoneReply
                // itself.
                if (savedOrder.PhoneReply.IsSet)
                {
                    phone = new cyvadex.core.Data.PhoneNumber();
                    phone.Number = savedOrder.PhoneReply.Number;
                    phone.ClientFirstName = savedOrder.PhoneReply.ClientFirstName;
                    phone.ClientMiddleName = savedOrder.PhoneReply.ClientMiddleName;
                    phone.ClientLastName = savedOrder.PhoneReply.ClientLastName;
                    phone.ClientEmail = savedOrder.PhoneReply.ClientEmail;
                    if (!string.IsNullOrEmpty(savedOrder.PhoneReply.OrganizationName))
                        phone.OrganizationName = savedOrder.PhoneReply.OrganizationName;
                    phone.BirthDate = savedOrder.PhoneReply.ClientBirthDate;
                    phone.Gender = savedOrder.PhoneReply.ClientGender;
                    h_takeOrderRequest.PhoneReply = phone;
                }

                // When the pickup is not a saved phone address, it is described by its parts
                // according to AddressType. When it is one, only its stored Id is sent, and an
                // empty Id sends no reference at all.
                if (!savedOrder.IsPhoneAddressFrom)
                {
                    // PhoneClient.Id ties a newly described address to the client's phone.
                    if (!string.IsNullOrEmpty(savedOrder.PhoneClient.Id))
                        addressFrom.PhoneId = savedOrder.PhoneClient.Id;
                    switch (savedOrder.AddressFrom.AddressType)
                    {
                        // Base addresses are sent by ParentId, Street by street id plus house
                        // details, Quick by quick-address id, and Unknown by the free-text Street2
                        // plus house details. Any other type throws, which ends in TakeOtherError.
                        case EnumAddressType.Base:
                            if (savedOrder.AddressFrom.ParentId.Length > 0)
                                addressFrom.AddressId = savedOrder.AddressFrom.ParentId;
                            break;
                        case EnumAddressType.Street:
                            if (!string.IsNullOrEmpty(savedOrder.AddressFrom.StreetId))
                                addressFrom.StreetId = savedOrder.AddressFrom.StreetId;
                            if (!string.IsNullOrEmpty(savedOrder.AddressFrom.House))
                                addressFrom.House = savedOrder.AddressFrom.House;
                            if (!string.IsNullOrEmpty(savedOrder.AddressFrom.Building))
                                addressFrom.Building = savedOrder.AddressFrom.Building;
                            if (savedOrder.AddressFrom.BuildingTitleType != EnumAddressBuildingTitleType.None)
                                addressFrom.BuildingTitleType = savedOrder.AddressFrom.BuildingTitleType;
                            break;
                        case EnumAddressType.Quick:
                            if (!string.IsNullOrEmpty(savedOrder.AddressFrom.QuickId))
                                addressFrom.QuickAddressId = savedOrder.AddressFrom.QuickId;
                            break;
                        case EnumAddressType.Unknown:
                            if (savedOrder.AddressFrom.Street2.Length > 0)
                                addressFrom.StreetName = savedOrder.AddressFrom.Street2;
                            if (!string.IsNullOrEmpty(savedOrder.AddressFrom.House))
                                addressFrom.House = savedOrder.AddressFrom.House;
                            if (!string.IsNullOrEmpty(savedOrder.AddressFrom.Building))
                                addressFrom.Building = savedOrder.AddressFrom.Building;
                            // BuildingTitleType is nullable here, and the HasValue test keeps a
                            // null from being copied onto the command.
                            if (savedOrder.AddressFrom.BuildingTitleType.HasValue &&
                                savedOrder.AddressFrom.BuildingTitleType != EnumAddressBuildingTitleType.None)
                                addressFrom.BuildingTitleType = savedOrder.AddressFrom.BuildingTitleType;
                            break;
                        default:
                            throw new System.Exception("_List_Orders::getQuery_Address::<switch (_stOrder.AddressFrom.AddressType)>");
                    }
                    // These attributes apply to every address type. Each enum is sent only when it
                    // is not None, the office flag only when true, and each string only when
                    // non-empty.
                    if (savedOrder.AddressFrom.HouseUseType != EnumHouseUseType.None)
                        addressFrom.HouseUseType = savedOrder.AddressFrom.HouseUseType;
                    if (savedOrder.AddressFrom.BuildingType != EnumBuildingType.None)
                        addressFrom.BuildingType = savedOrder.AddressFrom.BuildingType;
                    if (savedOrder.AddressFrom.BuildingTypeAlt != EnumBuildingType.None)
                        addressFrom.BuildingTypeAlternative = savedOrder.AddressFrom.BuildingTypeAlt;
                    if (savedOrder.AddressFrom.Color != EnumHouseColor.None)
                        addressFrom.HouseColor = savedOrder.AddressFrom.Color;
                    if (savedOrder.AddressFrom.ColorAlt != EnumHouseColor.None)
                        addressFrom.HouseColorAlternative = savedOrder.AddressFrom.ColorAlt;
                    if (savedOrder.AddressFrom.IsOffice)
                        addressFrom.IsOffice = savedOrder.AddressFrom.IsOffice;
                    if (!string.IsNullOrEmpty(savedOrder.AddressFrom.Flat))
                        addressFrom.Flat = savedOrder.AddressFrom.Flat;
                    if (!string.IsNullOrEmpty(savedOrder.AddressFrom.Porch))
                        addressFrom.Porch = savedOrder.AddressFrom.Porch;
                    if (!string.IsNullOrEmpty(savedOrder.AddressFrom.Info))
                        addressFrom.AddressInfo = savedOrder.AddressFrom.Info;
                    if (!string.IsNullOrEmpty(savedOrder.AddressFrom.PorchCount))
                        addressFrom.PorchCount = savedOrder.AddressFrom.PorchCount;
                    if (!string.IsNullOrEmpty(savedOrder.AddressFrom.FloorCount))
                        addressFrom.FloorCount = savedOrder.AddressFrom.FloorCount;
                    if (!string.IsNullOrEmpty(savedOrder.AddressFrom.FlatCount))
                        addressFrom.FlatCount = savedOrder.AddressFrom.FlatCount;
                    // The manually chosen area is sent as AreaId; in this method an area is set
                    // only for the pickup.
                    if (!string.IsNullOrEmpty(savedOrder.AddressFrom.AreaIdManual))
                        addressFrom.AreaId = savedOrder.AddressFrom.AreaIdManual;
                }
                else if (savedOrder.AddressFrom.Id.Length > 0)
                {
                    // A saved address travels as its id alone; none of the detail fields above are
                    // filled in this case.
                    addressFrom.PhoneAddressId = savedOrder.AddressFrom.Id;
                }
                // The intercity mark is computed in both the detailed form and the saved-address
                // form.
                addressFrom.IsInterCity = savedOrder.AddressFrom.IsInterCity_();
                h_takeOrderRequest.AddressFrom = addressFrom;


                // The destination follows the pickup's pattern, with one extra case for an address
                // given only as street text.
                if (!savedOrder.IsPhoneAddressTo)
                {
                    if (!string.IsNullOrEmpty(savedOrder.PhoneClient.Id))
                        addressTo.PhoneId = savedOrder.PhoneClient.Id;

                    // The street-text case applies when the destination has no house, no quick id,
                    // no street id and is not typed Street. Then only FullStreet is sent, as
                    // StreetName, with no building details. For example, an Unknown destination
                    // with only a street name takes this branch, while the same address with a
                    // house number goes to the switch.
                    if ((savedOrder.AddressTo.House == null || savedOrder.AddressTo.House.Trim().Length == 0)
                        && (savedOrder.AddressTo.QuickId == null || savedOrder.AddressTo.QuickId.Trim().Length == 0)
                        && (savedOrder.AddressTo.StreetId == null && savedOrder.AddressTo.AddressType != EnumAddressType.Street))
                    {
                        if (savedOrder.AddressTo.FullStreet.Length > 0)
                            addressTo.StreetName = savedOrder.AddressTo.FullStreet;
                    }
                    else
                    {
                        switch (savedOrder.AddressTo.AddressType)
                        {
                            case EnumAddressType.Base:
                                if (savedOrder.AddressTo.ParentId.Length > 0)
                                    addressTo.AddressId = savedOrder.AddressTo.ParentId;
                                break;
                            case EnumAddressType.Street:
                                if (!string.IsNullOrEmpty(savedOrder.AddressTo.StreetId))
                                    addressTo.StreetId = savedOrder.AddressTo.StreetId;
                                if (!string.IsNullOrEmpty(savedOrder.AddressTo.House))
                                    addressTo.House = savedOrder.AddressTo.House;
                                if (!string.IsNullOrEmpty(savedOrder.AddressTo.Building))
                                    addressTo.Building = savedOrder.AddressTo.Building;
                                // The test uses BuildingTitleType_(), while the value copied is
                                // the BuildingTitleType property.
                                if (savedOrder.AddressTo.BuildingTitleType_() != EnumAddressBuildingTitleType.None)
                                    addressTo.BuildingTitleType = savedOrder.AddressTo.BuildingTitleType;
                                break;
                            case EnumAddressType.Quick:
                                if (!string.IsNullOrEmpty(savedOrder.AddressTo.QuickId))
                                    addressTo.QuickAddressId = savedOrder.AddressTo.QuickId;
                                break;
                            case EnumAddressType.Unknown:
                                if (savedOrder.AddressTo.Street2.Length > 0)
                                    addressTo.StreetName = savedOrder.AddressTo.Street2;
                                if (!string.IsNullOrEmpty(savedOrder.AddressTo.House))
                                    addressTo.House = savedOrder.AddressTo.House;
                                if (!string.IsNullOrEmpty(savedOrder.AddressTo.Building))
                                    addressTo.Building = savedOrder.AddressTo.Building;
                                if (savedOrder.AddressTo.BuildingTitleType != EnumAddressBuildingTitleType.None)
                                    addressTo.BuildingTitleType = savedOrder.AddressTo.BuildingTitleType;
                                break;
                            default:
                                throw new System.Exception("_List_Orders::getQuery_Address::<switch (_stOrder.AddressTo.AddressType)>");
                        }

                        if (savedOrder.AddressTo.HouseUseType != EnumHouseUseType.None)
                            addressTo.HouseUseType = savedOrder.AddressTo.HouseUseType;
                        if (savedOrder.AddressTo.BuildingType != EnumBuildingType.None)
                            addressTo.BuildingType = savedOrder.AddressTo.BuildingType;
                        if (savedOrder.AddressTo.BuildingTypeAlt != EnumBuildingType.None)
                            addressTo.BuildingTypeAlternative = savedOrder.AddressTo.BuildingTypeAlt;
                        if (savedOrder.AddressTo.Color != EnumHouseColor.None)
                            addressTo.HouseColor = savedOrder.AddressTo.Color;
                        if (savedOrder.AddressTo.ColorAlt != EnumHouseColor.None)
                            addressTo.HouseColorAlternative = savedOrder.AddressTo.ColorAlt;
                        if (savedOrder.AddressTo.IsOffice)
                            addressTo.IsOffice = savedOrder.AddressTo.IsOffice;
                        if (!string.IsNullOrEmpty(savedOrder.AddressTo.Flat))
                            addressTo.Flat = savedOrder.AddressTo.Flat;
                        if (!string.IsNullOrEmpty(savedOrder.AddressTo.Porch))
                            addressTo.Porch = savedOrder.AddressTo.Porch;
                        if (!string.IsNullOrEmpty(savedOrder.AddressTo.Info))
                            addressTo.AddressInfo = savedOrder.AddressTo.Info;
                        if (!string.IsNullOrEmpty(savedOrder.AddressTo.PorchCount))
                            addressTo.PorchCount = savedOrder.AddressTo.PorchCount;
                        if (!string.IsNullOrEmpty(savedOrder.AddressTo.FloorCount))
                            addressTo.FloorCount = savedOrder.AddressTo.FloorCount;
                        if (!string.IsNullOrEmpty(savedOrder.AddressTo.FlatCount))
                            addressTo.FlatCount = savedOrder.AddressTo.FlatCount;
                    }
                }
                else if (savedOrder.AddressTo.Id.Length > 0)
                {
                    addressTo.PhoneAddressId = savedOrder.AddressTo.Id;
                }
                addressTo.IsInterCity = savedOrder.AddressTo.IsInterCity_();
                h_takeOrderRequest.AddressTo = addressTo;




                // ServiceId is the ServiceType enum's integer value as text; for example, a member
                // with value 3 becomes "3".
                h_takeOrderRequest.ServiceId = ((int)savedOrder.ServiceType).ToString();
                h_takeOrderRequest.TariffId = "1"; //будет браться с тарифа clientTariffId
                // The contractor and client tariff ids are sent separately from the fixed
                // TariffId, each only when non-empty.
                if (!string.IsNullOrEmpty(savedOrder.Tariff.ContractorId))
                    h_takeOrderRequest.IdContractor = savedOrder.Tariff.ContractorId;
                if (!string.IsNullOrEmpty(savedOrder.IdClientTariff))
                    h_takeOrderRequest.ClientTariffId = savedOrder.IdClientTariff;
                h_takeOrderRequest.IdServiceLevel = savedOrder.IdServiceLevel;
                // An explicit time is sent only for advance orders or when TimeTo is more than 15
                // minutes past Clock.DBDateTimeLast. For example, with DBDateTimeLast at 10:00, a
                // non-advance TimeTo of 10:10 is left out, while 10:20 is sent.
                if (savedOrder.TimeTo > cyvadex.core.Utils.Clock.DBDateTimeLast.AddMinutes(15) || savedOrder.TimeType == EnumOrderTimeType.Advance)
                    h_takeOrderRequest.OrderTime = savedOrder.TimeTo;
                // The time type is always sent, even when the time itself is left out.
                h_takeOrderRequest.OrderTimeType = savedOrder.TimeType;
                // Zero distance and zero pay sum are treated as unset and left off the command.
                if (savedOrder.Distance != 0)
                    h_takeOrderRequest.Distance = savedOrder.Distance;
                if (savedOrder.PaySum != 0)
                    h_takeOrderRequest.PaySum = savedOrder.PaySum;
                h_takeOrderRequest.TripCostCalculationResult = savedOrder.TripCostCalculationResult;
                if (savedOrder.ClientTransferSum != null)
                    h_takeOrderRequest.ClientTransferSum = savedOrder.ClientTransferSum;
                if (savedOrder.Info.Length > 0)
                    h_takeOrderRequest.OrderInfo = savedOrder.Info;
                // NoSell is a number on the order; only the value 1 turns on the command's
                // boolean.
                if (savedOrder.NoSell == 1)
                    h_takeOrderRequest.NoSell = true;
                if (savedOrder.IsInterCity)
                    h_takeOrderRequest.IsInterCity = savedOrder.IsInterCity;
                if (!string.IsNullOrEmpty(savedOrder.PhonePrefix))
                    h_takeOrderRequest.PhonePrefix = savedOrder.PhonePrefix;
                // The test uses CarClassId_(), while the value sent is the CarClassId property.
                if (savedOrder.CarClassId_() != 0)
                    h_takeOrderRequest.CarClassId = savedOrder.CarClassId;
                if (savedOrder.OfficeCallId.Length > 0)
                    h_takeOrderRequest.OfficeCallId = savedOrder.OfficeCallId;
                if (!string.IsNullOrEmpty(savedOrder.CityId))
                    h_takeOrderRequest.CityId = savedOrder.CityId;
                if (savedOrder.IsBadStory)
                    h_takeOrderRequest.IsBadStory = savedOrder.IsBadStory;
                if (savedOrder.OnlyWoman)
                    h_takeOrderRequest.OnlyWoman = savedOrder.OnlyWoman;
                if (!string.IsNullOrEmpty(savedOrder.CarKindId))
                    h_takeOrderRequest.CarKindId = savedOrder.CarKindId;

                // For extra destination stops, a stop counts as empty when both FullAddress and
                // FullAddress2 are empty for the destination settlement. The number of empty stops
                // sizes the array and adjusts the SERVICE_ADDITIONAL_ADDRESS entry.
                if (savedOrder.OrderAddressList.Count > 0)
                {
                    // The first pass only counts empty stops, so the array below can be sized
                    // exactly.
                    int CountZero = 0;
                    foreach (var address in savedOrder.OrderAddressList)
                    {
                        var fullAddress = address.FullAddress(savedOrder.AddressToSettlementId);
                        var fullAddress2 = address.FullAddress2(savedOrder.AddressToSettlementId);
                        if (string.IsNullOrEmpty(fullAddress) && string.IsNullOrEmpty(fullAddress2))
                            ++CountZero;
                    }

                    // With at least one filled stop, the array is sized to the filled count and
                    // the first SERVICE_ADDITIONAL_ADDRESS entry's Nmbr is lowered by the number
                    // of empty stops. For example, 3 stops with 1 empty give a 2-slot array and
                    // lower Nmbr by 1.
                    if (savedOrder.OrderAddressList.Count - CountZero > 0)
                    {
                        h_takeOrderRequest.AddressToExt = new PhoneAddress[savedOrder.OrderAddressList.Count - CountZero];
                        if (savedOrder.AdditionalServicesWithNumbers != null)
                        {
                            for (int i = 0; i < savedOrder.AdditionalServicesWithNumbers.Length; i++)
                            {
                                var item = savedOrder.AdditionalServicesWithNumbers[i];
                                if (item.AddServiceAcronym == "SERVICE_ADDITIONAL_ADDRESS")
                                {
                                    item.Nmbr -= CountZero;
                                    break;
                                }
                            }

                        }
                    }
                    else
                    {
                        // With no filled stop, no array is created and the
                        // SERVICE_ADDITIONAL_ADDRESS entry is dropped from the services.
                        if (savedOrder.AdditionalServicesWithNumbers != null)
                        {
                            for (int i = 0; i < savedOrder.AdditionalServicesWithNumbers.Length; i++)
                            {
                                var item = savedOrder.AdditionalServicesWithNumbers[i];
                                if (item.AddServiceAcronym == "SERVICE_ADDITIONAL_ADDRESS")
                                {
                                    // The array is rebuilt without the matched item and stored
                                    // back on the copy, so the trimmed list is what gets sent
                                    // below.
                                    var list = new List<AdditionalServiceWithNumber>(savedOrder.AdditionalServicesWithNumbers);
                                    list.Remove(item);
                                    savedOrder.AdditionalServicesWithNumbers = list.ToArray();
                                }
                            }
                        }
                    }

                    // Only the non-empty stops are sent, in their order, so the array matches the
                    // size set above. For example, with 4 stops of which 1 has an empty address,
                    // the array has 3 slots and the 3 filled stops are converted.
                    int j = 0;
                    foreach (var address in savedOrder.OrderAddressList)
                    {
                        var fullAddress = address.FullAddress(savedOrder.AddressToSettlementId);
                        var fullAddress2 = address.FullAddress2(savedOrder.AddressToSettlementId);
                        // When every stop was empty this test never passes, so the AddressToExt
                        // array, which is not created in that case, is never indexed.
                        if (!string.IsNullOrEmpty(fullAddress) || !string.IsNullOrEmpty(fullAddress2))
                            h_takeOrderRequest.AddressToExt[j++] = address.ToPhoneAddress();
                    }
                }

                // PhoneNameId is sent whenever it is set, including an id that was just created or
                // updated above.
                if (!string.IsNullOrEmpty(savedOrder.PhoneNameId))
                    h_takeOrderRequest.PhoneNameId = savedOrder.PhoneNameId;
                // An order carrying XOfficePhoneNumber is refused before the take command is sent.
                // The NotSupportedException goes to the general handler and is reported as
                // TakeOtherError.
                if (!string.IsNullOrEmpty(savedOrder.XOfficePhoneNumber))
                    throw new System.NotSupportedException();
                if (!string.IsNullOrEmpty(savedOrder.ContractorCardId))
                    h_takeOrderRequest.ContractorCardId = savedOrder.ContractorCardId;
                // Sends the services array from the copy, with any adjustment made above.
                if (savedOrder.AdditionalServicesWithNumbers != null)
                    h_takeOrderRequest.AdditionalServicesWithNumbers = savedOrder.AdditionalServicesWithNumbers;
                // No ThrowInternalExceptionIfNeeded call follows here; the status code is
                // inspected directly instead.
                result = h_takeOrderRequest.Send(commander);
                // Status 0 means success, and the returned order replaces the contents of the
                // caller's order before a success action is logged. If the result holds no Order,
                // the caller's order stays as it was and Empty is still returned.
                if (result.ResultStatusCode == 0)
                {
                    var resultOrder = result.ObjectAsList?.FirstOrDefault() as Order;
                    if (resultOrder != null)
                    {
                        _stOrder.CopyOf(resultOrder);
                        Service.AlleRixLogger.Instance.SetLastAction(EnumLogType.COMMAND_TAKE, "Заказ (" + resultOrder.Caption + "): Успешно принят");
                    }
                }
                // Error codes arrive as negative numbers. They are negated to look up the error
                // text, which falls back to a message with the raw code, and to choose the flag.
                if (result.ResultStatusCode != 0)
                {
                    var messageTake = cyvadex.core.Utils.Global.get_OracleErrorText(-result.ResultStatusCode, "Не удалось принять заказ (" + result.ResultStatusCode + ')');
                    switch (-result.ResultStatusCode)
                    {
                        // This is the only case that breaks instead of returning: it fills
                        // errorMessage and logs, then reaches the Empty return below.
                        case (int)EnumOracleErrors.FAIL_TAXI_RESERVED:
                            errorMessage = "Не удалось принять заказ \n" + messageTake;
                            Service.AlleRixLogger.Instance.MessageError("OrderManager::TakeOrder::<" + messageTake + ">");
                            break;
                        case (int)EnumOracleErrors.FAIL_TAXIORDERHISTORY_INP:
                            // For an order-history input failure, every part of the order the
                            // caller may need to recheck is flagged (addresses, city, advance
                            // flag, tariff, car class and time type), and no message is set.
                            return new ChangeOrderFlag(ChangeOrderFlag.AddressFrom
                                | ChangeOrderFlag.AddressTo
                                | ChangeOrderFlag.UnknownCity
                                | ChangeOrderFlag.SwitchAdvanceFlaff
                                | ChangeOrderFlag.Tariff
                                | ChangeOrderFlag.CarClassId
                                | ChangeOrderFlag.SwitchOrderTimeType);

                        // When the order is not owned, the caller is pointed at the call type and
                        // the office call.
                        case (int)EnumOracleErrors.FAIL_TAXI_NOT_OWNED:
                            return new ChangeOrderFlag(ChangeOrderFlag.CallType | ChangeOrderFlag.OfficeCall);


                        case (int)EnumOracleErrors.FAIL_NOT_ACCESS_TO_CALL_QUEUE:
                            return new ChangeOrderFlag(ChangeOrderFlag.ContractorArmRequestInvalid);
                        case (int)EnumOracleErrors.FAIL_ORDER_STATE:
                            return new ChangeOrderFlag(ChangeOrderFlag.OrderWereCancelled);

                        case (int)EnumOracleErrors.NOT_CREATE_TAXIORDERHISTORY:
                            return new ChangeOrderFlag(ChangeOrderFlag.NotСreateTaxiorderhistory);

                        // Both codes mean the order was already taken. The message and log match
                        // the default case, but the flag is OrderWereTakeSomeone.
                        case (int)EnumOracleErrors.FAIL_ORDER_STATE__NJSON_ORDER_TAKE_INP:
                        case (int)EnumOracleErrors.FAIL_ORDER_STATE__NJSON_ORDER_TAKE:

                            errorMessage = "Не удалось принять заказ \n" + messageTake;
                            Service.AlleRixLogger.Instance.MessageError("OrderManager::TakeOrder::<" + messageTake + ">");
                            return new ChangeOrderFlag(ChangeOrderFlag.OrderWereTakeSomeone);

                        default:
                            // Any other code gives TakeOtherError together with the message and a
                            // log entry.
                            errorMessage = "Не удалось принять заказ \n" + messageTake;
                            Service.AlleRixLogger.Instance.MessageError("OrderManager::TakeOrder::<" + messageTake + ">");
                            return new ChangeOrderFlag(ChangeOrderFlag.TakeOtherError);
                    }
                }
                // Reached on success, on status 0 with no returned order, and by the reserved-taxi
                // case after its break.
                return ChangeOrderFlag.Empty;
            }
            catch (InternalException exc)
            {
                // InternalException is matched before the general handler. Both report
                // TakeOtherError with the message, but only the general handler also logs the
                // stack trace.
                errorMessage = "Не удалось принять заказ \n" + exc.Message;
                Service.AlleRixLogger.Instance.MessageError("OrderManager::TakeOrder::<" + exc.Message + ">");
                return new ChangeOrderFlag(ChangeOrderFlag.TakeOtherError);
            }
            catch (Exception ex)
            {
                // Catches everything else, including the exceptions thrown above for a missing new
                // name id, an unknown address type and XOfficePhoneNumber.
                errorMessage = "Не удалось принять заказ \n" + ex.Message;
                Service.AlleRixLogger.Instance.MessageError("OrderManager::TakeOrder::<" + ex.Message + ">");
                Service.AlleRixLogger.Instance.MessageDebug(ex.StackTrace);
                return new ChangeOrderFlag(ChangeOrderFlag.TakeOtherError);
            }

        }
    }
}
