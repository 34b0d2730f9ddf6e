using System;

using cyvadex.core.Enums;

/// <summary>
/// Пространство имен бизнес логики и сущностей
/// </summary>
namespace cyvadex.core.Data
{
    #region Заявка

    #region Типы и константы
    /// <summary>
    /// Возможные состояния заявки
    /// </summary>
    public enum _ET_DemandState
    {
        /// <summary>
        /// Zero means no state, which is also the default for a new value.
        /// </summary>
        None = 0,
        /// <summary>
        /// Заявка читается->набирается-во время ввода временно
        /// </summary>
        Initiated = 1,
        /// <summary>
        /// Заявка отправлена в требование и удачно записана
        /// </summary>
        Delivered = 2,
        /// <summary>
        /// Заявка прочитана другими операторами через протокол подмены
        /// </summary>
        Confirmed = 3,
        /// <summary>
        /// Заявка прочитана другими операторами через протокол подмены, но неудачно
        /// </summary>
        NotConfirmed = 4,
        /// <summary>
        /// Заявка закрыта(вычеркнуто последнее слово)
        /// </summary>
        Closed = 5,
        /// <summary>
        /// Заявка отменена, потому что оператор нажал закрыть и все данные об этом атрибуте завяки он сохрянит через mouseExit
        /// </summary>
        Canceled = 6,
        /// <summary>
        /// The demand's payment went through (between its confirmation and its closing).
        /// </summary>
        PaymentSuccess = 7
    }

    /// <summary>
    /// Флаг измерения величины
    /// </summary>
    public enum _ET_PayClass
    {
        /// <summary>
        /// The values are powers of two, so they can be combined as bit flags. There is no member
        /// for zero or for 1.
        /// </summary>
        Organization = 2,
        Driver = 4,
        Staff = 8,
        Contractor = 16,
        Client = 32
    }

    public enum _E_OrderPayType
    {
        /// <summary>
        /// None = 0 is the default when no pay type is chosen.
        /// </summary>
        None = 0,
        Cash = 1,
        Barter = 2
    }

    public enum _ET_BuildingTypeProperties
    {
        /// <summary>
        /// None = 0. Id and Name name the columns of the lookup.
        /// </summary>
        None = 0,
        Id = 1,
        Name = 2
    }

    public enum _ET_HouseUseTypeProperties
    {
        None = 0,
        Id = 1,
        Name = 2
    }
    
    public enum _ET_HouseColorProperties
    {
        None = 0,
        Id = 1,
        Name = 2
    }

    public enum _ET_DemandPayDirection
    {
        /// <summary>
        /// None is -1, so the default value 0 is Receiving, not None.
        /// </summary>
        None = -1,
        Receiving = 0,
        Outgoing = 1
    }

    public enum _ET_AddressFilterType
    {
        /// <summary>
        /// The numbers are not in order of declaration. Unknown, not None, is the default 0.
        /// </summary>
        None = -1,
        City = 100,
        Phone = 90,
        Quick = 70,
        Area = 60,
        QuickAliase = 50,
        /// <summary>
        /// An address found anywhere in the organization's area.
        /// </summary>
        AnyPlaceOrganization = 40,
        /// <summary>
        /// If these numbers are compared as priorities, City is the highest and Street the lowest.
        /// </summary>
        Street = 30,
        /// <summary>
        /// Не выбрано
        /// </summary>
        Unknown = 0
        // 002's order entry and top panel
        , House, BUILDING, Department, FULL_ADDRESS, AddressTextMessage, TOSETFORHOUSE
    }

    public enum _ET_DriverLockTypeProperties
    {
        None = 0,
        Id = 1,
        Name = 2
    }

    public enum _ET_OrganizationPhoneProperties
    {
        /// <summary>
        /// None = 0 means no property.
        /// </summary>
        None = 0,
        /// <summary>
        /// номер телефона без 10,например,2222222
        /// </summary>
        Number = 1,
        /// <summary>
        /// код организации
        /// </summary>
        OrganizationId = 2,
        /// <summary>
        /// не значащее поле 
        /// </summary>
        IsPublic = 3,
        /// <summary>
        /// NotificationFlag has no description, unlike the members above it.
        /// </summary>
        NotificationFlag = 4
    }
    #endregion

    #region Делегаты событий
    /// <summary>
    /// Handler signatures for order events. The flag says which part of the order changed.
    /// </summary>
    public delegate void _EH_OrderPropertiesChanged(Order _stOrder, ChangeOrderFlag _stOrderProp);
    public delegate void _EH_OrderCompleteStateChange(Order _stOrder, ChangeOrderFlag _stOrderFlag);
    public delegate void _EH_OrderListChangedEventHandler(object sender);
    public delegate void _EH_ListChangedEventHandler(object sender);
    public delegate void _EH_OrderEventHandler(object sender, Order _stOrder);
    /// <summary>
    /// The filter passed in is the one being set up.
    /// </summary>
    public delegate void _EH_OrderFilterInit(_ST_OrderFilter _stFilter);
    public delegate void _EH_OrderExtFilterInit(_ST_OrderFilter _stFilter);
    #endregion
    #endregion

    public enum _ET_DeviceProfileProperties
    {
        /// <summary>
        /// None = 0. The others number the device profile fields.
        /// </summary>
        None = 0,
        DriverId = 1,
        IMEI = 2,
        DeviceId = 3,
        PIN = 4,
        Version = 5,
        PDAPhoneType = 6,
        Model = 7
    }

    public enum _ET_PDAParameterDataType
    {
        /// <summary>
        /// None is 0 and is the default type for a parameter.
        /// </summary>
        None,
        Boolean,
        Char,
        Number,
        Integer,
        Money,
        Date
    }

    /// <summary>
    /// ExecuteGet takes its input through the context object and returns only success or failure.
    /// </summary>
    public interface IPhoneBadStory
    {
        bool ExecuteGet(ContextPhoneBadStory _contextPhoneBadStory);
    }

    public interface _I_OrderDriverParking
    {
        /// <summary>
        /// This follows the same pattern as IPhoneBadStory: a context object in, a success flag
        /// out.
        /// </summary>
        bool ExecuteGet(_Context_OrderDriverParking _context_OrderDriverParking);
    }
}
