using System;

using cyvadex.core.Enums;

/// <summary>
/// Контейнер для основных данных проекта
/// </summary>
namespace cyvadex.core.Data
{
    /// <summary>
    /// The staff shown in a staff list, by the code the list keeps in its first parameter
    /// ("0".."4"): everyone, staff users, drivers, car owners, dismissed.
    /// </summary>
    public enum ET_GroupStaffShow
    {
        gssNone = 0,
        gssUser = 1,
        gssDriver = 2,
        gssDriverOwner = 3,
        gssDismissed = 4
    }

    /// <summary>
    /// Members have no explicit values, so their numbers depend on order. Add new members only
    /// before None or at the end, and only if no stored number depends on the order.
    /// </summary>
    public enum ET_ActionType
    {
        Create,
        Delete,
        Undelete,

        Select,
        Update,
        Refresh,

        SetProperty,

        Lock,
        Unlock,
        Export,
        SetMessage,
        Online,
        /// <summary>
        /// Call means the "call" action.
        /// </summary>
        Call,// Вызвать
        Up,
        Down,
        /// <summary>
        /// Для открытия окна экспорта при нажатии Ctrl+R
        /// </summary>
        OpenOfficeExport,

        /// <summary>
        /// None is not the default value here: default(ET_ActionType) is Create. Code that checks
        /// for "no action" must compare with None explicitly.
        /// </summary>
        None,

        // Отбор списка по выбранным значениям и его сброс
        Filter,
        FilterReset,
    }

    /// <summary>
    /// _Base is 0 and is the default. None is last, so its number moves when members are added
    /// before it.
    /// </summary>
    public enum ET_ObjectType
    {
        _Base,
        /// <summary>
        /// Сотрудник
        /// </summary>
        Staff,
        /// <summary>
        /// Пользователь
        /// </summary>
        User,
        /// <summary>
        /// Водитель
        /// </summary>
        Driver,
        /// <summary>
        /// Смена водителя
        /// </summary>
        DriverShift,
        /// <summary>
        /// Позывной
        /// </summary>
        Callsign,
        /// <summary>
        /// Автомобиль
        /// </summary>
        Car,
        /// <summary>
        /// Цвет автомобиля
        /// </summary>
        CarColor,
        /// <summary>
        /// Марка автомобиля
        /// </summary>		
        CarBrand,
        /// <summary>
        /// Модель автомобиля
        /// </summary>
        CarModel,
        /// <summary>
        /// Тип автомобиля
        /// </summary>
        CarType,
        /// <summary>
        /// Класс автомобиля
        /// </summary>
        CarClass,
        /// <summary>
        /// Распределительный офис (|рецепшн)
        /// </summary>
        Office,
        /// <summary>
        /// Сообщение
        /// </summary>		
        Message,
        /// <summary>
        /// These members and the list members below have implicit numbers that follow their
        /// position.
        /// </summary>
        PW_Log,
        PW_DriverShift,
        /// <summary>
        /// Список состояний оператора
        /// </summary>
        OfficeList,
        /// <summary>
        /// Список состояний автомобилей
        /// </summary>
        CarList,
        /// <summary>
        /// CallsignList has no list-of-states description like the two lists above it.
        /// </summary>
        CallsignList,

        /// <summary>
        /// None is last. Put new object types before it so the existing numbers stay the same.
        /// </summary>
        None
    }

    /// <summary>
    /// This is a smaller set than ET_ObjectType, and the numbers do not match it. Convert between
    /// them by name, not by casting.
    /// </summary>
    public enum ET_DbObjectType
    {
        _Base,
        Staff,
        Driver,
        Callsign,
        Car,
        Color,
        Office,

        None
    }

    /// <summary>
    /// The values are implicit, and None is the default.
    /// </summary>
    public enum ET_PanelControlState
    {
        None,
        AutoHide,
        DockAble,
        Fixed
    }

    /// <summary>
    /// None sits in the middle, so it equals 5 and is not the default. default(ET_UserContolType)
    /// is DriverShift.
    /// </summary>
    public enum ET_UserContolType
    {
        /// <summary>
        /// Контрол смены водителя
        /// </summary>
        DriverShift,
        /// <summary>
        /// Контрол смены пользователя
        /// </summary>
        UserShift,

        Driver,

        Message,

        OrdersSold,

        None,

        /// <summary>
        /// Members after None continue from 6. Inserting a member before them shifts their numbers.
        /// </summary>
        OrderListByDriverShift,

        DriverNonShift,

        DriverParking,

        Organization,

        InfoOrder,

        OrderList,
    }

    /// <summary>
    /// Right is 0 and is the default, not None.
    /// </summary>
    public enum ET_Align
    {
        Right,
        Bottom,
        None,
        Left,
        Top,
        Center,
        Client
    }

    /// <summary>
    /// None is 0, the default for an unset column.
    /// </summary>
    public enum ET_ColumnType
    {
        None,
        String,
        Icon,
        CheckBox
    }

    /// <summary>
    /// Empty is 0 and is the default. The other members are ordered by position and have no
    /// explicit values.
    /// </summary>
    public enum InheritancePriority
    {
        Empty,
        AnyToAny,
        AnyToB,
        AtoAny,
        BtoA,
        AtoB
    }

    /// <summary>
    /// Both is 0 and is the default direction.
    /// </summary>
    public enum PayDirectionType
    {
        Both,
        Debet,
        Credit
    }

    /// <summary>
    /// Signatures for object-level events. The object is passed as the base type.
    /// </summary>
    public delegate void ST_ObjectEventHandler(EST_BASE _oObject);

    public delegate void ST_BaseActionEventHandler(ET_ActionType _oActionType, EST_BASE _stBase);

    /// <summary>
    /// The mouse button and the location come from Windows Forms.
    /// </summary>
    public delegate void ST_ObjectMouseClickEventHandler(EST_BASE _stBase, System.Windows.Forms.MouseButtons _button, System.Drawing.Point _location);

    public delegate void EH_Complete(StCompleted stCompl);

    /// <summary>
    /// This passes the counts of error, info and debug rows.
    /// </summary>
    public delegate void EH_MessageListRowsAdded(object sender, int iError, int iInfo, int iDebug);

    /// <summary>
    /// This reports whether the edited object was modified and whether its data is valid.
    /// </summary>
    public delegate void EH_ObjectProperty_OnChange(bool _bModified, bool _bCorrect);

    /// <summary>
    /// This carries the callsign name, the office id, whether to pop up, and the error colour and
    /// text.
    /// </summary>
    public delegate void EH_OrdersByDriverHandler_OnPopup(string _sCallsignName, string _sOfficeId, bool _bPopUp, System.Drawing.Color _cError, string _sErrorText);

    public delegate void EH_OrdersOwnOffice_OnChange(bool _bValue);

    /// <summary>
    /// This returns a Windows Forms dialog result, so the handler can stop the validated action.
    /// </summary>
    public delegate System.Windows.Forms.DialogResult EH_Validating();
}
