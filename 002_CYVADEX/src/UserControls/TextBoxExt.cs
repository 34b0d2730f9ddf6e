/*
 * Declares dialog-result callbacks and the enums that name order-entry components, order-info
 * controls and pages, phone line modes, driver parking filters and main form modes. Some enums
 * number members by position, while the page and form-mode enums use explicit powers of two so
 * members can be combined with bitwise OR and tested with AND.
 */
using CYVADEX.Forms;
using System;
using System.Windows.Forms;

namespace CYVADEX.UserControls
{
    /// <summary>
    /// Callback taking only the dialog's result.
    /// </summary>
    public delegate void _Delegate_DialogResult(DialogResult _result);

    /// <summary>
    /// Callback that also gets the call arguments and a text description alongside the result.
    /// </summary>
    public delegate void _Delegate_Call_DialogResult(_ST_Call_DialogResultArgs _stArgs, DialogResult _result, string _sDescription);

    /// <summary>
    /// Numbered by position from None at 0; AddressInfoFullTo, appended last, is 47.
    /// </summary>
    public enum _ET_OrderComponents
    {
        None,
        Filter,
        from_Address_Street,
        from_Address_House,
        from_Address_Building,
        from_Address_Flat,
        from_Address_Porch,
        from_Address_Area,
        to_Address_Street,
        to_Address_House,
        from_Address_Info,
        Info,
        CarClass,
        Advance_CheckBox,
        BonusSumm,
        Advance_Date,
        Advance_Time,
        Advance_DateTime,
        AdditionalService,
        Tariff,
        Phone,
        PhoneAdditional,
        IdleTime,
        Distance,
        PaySum,
        AddressInfoFull,
        Service,
        ServiceLevel,
        CustomerFirstName,
        CustomerMiddleName,
        CustomerLastName,
        CustomerBirthDate,
        CustomerGender,
        CustomerEmail,
        ContractorCard,
        ContractorName,
        Office,
        NoSell_CheckBox,
        ClientUsesTransferSum,
        IsInterCity,
        OfficeCall,
        City,
        CarKind,
        OnlyWoman,
        PhoneName,
        IsInterCityFrom,
        IsInterCityTo
        // 002's order entry and top panel
        , AddressInfoFullTo
    }

    public enum _ET_OrderInfoControls
    {
        PhoneNumber,
        OfficeCall,
        Tariff,
        PaySum,
        PhoneClientLastName,
        PhoneClientFirstName,
        PhoneClientMiddleName,
        PhoneClientBirthDate,
        PhoneClientEmail
    }

    public enum _ET_PhoneLineMode
    {
        None,
        Phone,
        MessageBox
    }

    /// <summary>
    /// Single-bit values: 8 and 16 are unused, so DriverInfo is 32. Addition | Payment gives 3.
    /// </summary>
    public enum _ET_OrderInfoPageType_Right
    {
        None = 0 /*       00000000*/,
        Addition = 1 /*   00000001*/,
        Payment = 2 /*    00000010*/,
        History = 4 /*    00000100*/,
        DriverInfo = 32 /*00100000*/,
        Message = 64 /*   01000000*/,

        /********* Флаг НСУ */
        Auto = 128,

        /*********    Флаг доп услуги для заказа  **************/
        AdditionalService = 256
    }

    /// <summary>
    /// Powers of two without the Flags attribute, so a combination such as Order | OrderList prints
    /// as 3 from ToString instead of the member names.
    /// </summary>
    public enum EnumOrderInfoPageTypeLeft
    {
        None = 0 /*       00*/,
        Order = 1 /*      01*/,
        OrderList = 2 /*  10*/,
        BadStory = 4/*   100*/,

        ExtFilter = 8
        // 002's order entry and top panel
        , Messages = 16, OrderHistory = 32
    }

    [Flags]
    public enum _ET_OrderTakeControls
    {
        PhoneNumberReply = 1,
        Street_from = 2,
        Street_to = 3,
        Tariff = 4,
        TimeTo = 5,
        IdleTime = 6,
        AddressInfo = 7,
        OrderInfo = 8,
        ClientUsesTransferSum = 9,
        Area = 10,
        Service = 11,
        CarKind = 12,
        PhoneNameLastName = 13,
        PhoneNameFirstName = 14,
        PhoneNameMiddleName = 15,
        ServiceLevel = 16
    }

    public enum EnumDriverParkingFilter
    {
        None, NotOffline, NotWorking
    }
}

namespace CYVADEX.Forms
{
    /// <summary>
    /// ViewAnalizer is 128 and ViewDrivers 512, with 256 unused. InternalError is -1, which has
    /// every bit set, so a bitwise AND against any other mode is nonzero.
    /// </summary>
    public enum _ET_MainFormMode
    {
        None = 0,
        ViewOrders = 1,
        TakeOrder = 2,
        EditOrder = 4,
        ViewFilterOrders = 8,
        ViewExtFilterOrders = 16,
        SellOrder = 32,
        SetCallsign = 64,
        ViewAnalizer = 128,
        ViewDrivers = 512,
        CopyOrder = 1024,
        InternalError = -1
    }
}
