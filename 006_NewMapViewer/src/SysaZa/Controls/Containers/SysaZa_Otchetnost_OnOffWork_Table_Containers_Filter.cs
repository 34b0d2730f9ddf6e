using System;

using SelneRio.ObjectImplementation;

namespace SysaZa.Controls.Containers
{
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Значения фильтра "Показать"
    /// </summary>
    [Flags]
    public enum _e_StepRunningFilterValue : int
    {
        /// <summary>
        /// Пустое или ошибочное значение
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Нет водителя и заказа
        /// </summary>
        DriverNotSet = 0x01,

        /// <summary>
        /// Водитель найден, заказ еще не выполняется
        /// </summary>
        DriverSetOrderNotRunning = 0x02,

        /// <summary>
        /// Заказ выполняется
        /// </summary>
        OrderRunning = 0x04,

        /// <summary>
        /// Все
        /// </summary>
        All = 0x07
    };
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Значения фильтра "Услуги"
    /// </summary>
    [Flags]
    public enum _e_ServicesFilterValues : int
    {
        /// <summary>
        /// Пустое или ошибочное значение
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Такси
        /// </summary>
        Taxi = 0x01,

        /// <summary>
        /// Такси VIP
        /// </summary>
        Taxi_VIP = 0x02,

        /// <summary>
        /// Такси эконом 
        /// </summary>
        Taxi_Econom = 0x04,
        
        /// <summary>
        /// Bit 3.
        /// </summary>
        Taxi_Bucket = 0x08,

        /// <summary>
        /// Bit 4.
        /// </summary>
        Taxi_Three = 0x10,

        /// <summary>
        /// Такси Пассажир
        /// </summary>
        Passager = 0x20,

        /// <summary>
        /// Грузоперевозки
        /// </summary>
        Cargo = 0x40,

        /// <summary>
        /// Эвакуаторы
        /// </summary>
        Evacuator = 0x80,

        /// <summary>
        /// Реклама
        /// </summary>
        Advent_Action = 0x100,

        /// <summary>
        /// Bit 9.
        /// </summary>
        Taxi_Two = 0x200,

        /// <summary>
        /// Bit 10. This is the highest bit, and All (0x7FF) includes it.
        /// </summary>
        Taxi_Deshevoe = 0x400,

        /// <summary>
        /// Все
        /// </summary>
        All = 0x7FF
    };
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Значения полей сортировки водителей
    /// </summary>
    public enum _e_ValSortDrivers
    {
        /// <summary>
        /// Без сортировки
        /// </summary>
        None = 0,

        /// <summary>
        /// По позывному
        /// </summary>
        Callsign,

        /// <summary>
        /// По статусу
        /// </summary>
        Status,

        /// <summary>
        /// По району нахождения
        /// </summary>
        Area,
    };
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Значения полей сортировки заказов
    /// </summary>
    public enum _e_ValSortOrders
    {
        /// <summary>
        /// Без сортировки
        /// </summary>
        None = 0,

        /// <summary>
        /// По наименованию услуги
        /// </summary>
        ServiceType,

        /// <summary>
        /// По позывному водителя
        /// </summary>
        Callsign,

        /// <summary>
        /// По статусу заказа
        /// </summary>
        Status,

        /// <summary>
        /// По району нахождения
        /// </summary>
        Area

    };
    //---------------------------------------------------------------------------------------------------

   
}
