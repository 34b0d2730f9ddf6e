using System;
using System.ComponentModel;

namespace cyvadex.core.Enums
{
    public enum EnumDBObjectType
    { 
        /// <summary>
        /// The numeric values follow declaration order from 0, so inserting or reordering members
        /// shifts every later value. Add new kinds only at the end if values are stored or sent as
        /// numbers.
        /// </summary>
        None,
        Base,
        Staff,
        StaffEditBlocks,
        StaffEditPDA,
        Driver,
        DriverShift,
        DriverNonShift,
        Car,
        CarPhoto,
        CarCategory,
        Pattern,
        CarRegnumMask1,
        PhoneNumberPattern1,
        CarModel,
        CarType,
        CarColor,
        CarClass,
        CarBrand,
        Office,
        CallOffice,
        Message,
        AddressQuick,
        BuildingType,
        HouseColor,
        HouseUseType,
        Order,
        OrdersSold,
        DriverLockType,
        Contractor,
        ContractorCard,
        ContractorPhone,
        ContractorAddress,
        PhoneInfo_Contractor,
        UnsetDriverType,
        Role,
        UserShift,
        OfficePhone,
        Phone,
        QuickAddressType,
        StaffDismissType,
        Organization,
        ActionCost,
        OrganizationPhone,
        InterParameter,
        InterParamValue,
        PeriodPayment,
        Config,
        ConfigValue,
        CostGroup,
        Parking,
        DriverTariff,
        MainOffice,
        DriverLockDeviceProfileType,
        BadStory,
        OrganizationSaleDelay,
        TariffDelay,
        TransportPoint,
        TransportIP,
        TransportRoute,
        AccessOffice,
        OrganizationRelation,
        CarKind,
        User,
        Demand,
        DemandHistory,
        AllowableOfficeCity,
        PeriodPaymentInstance,
        PDAProfile,
        OrganizationStatus,
        DocType,
        OrganizationCurrency,
        OrderListByDriverShift,
        DBOT_CLIENT, DBOT_CLIENT_GROUP_ORDER,
        // 002's object list: entries it drops unsaved
        AuthSession, Job, ChallengeResponse,
    }

    /// <summary>
    /// This is a bit set: members combine with |, and a value tests as set only when its bit is
    /// present. New members need the next unused power of two, which is 8 here.
    /// </summary>
    [Flags]
    public enum _ET_ShiftFlag
	{
		None					= 0,
		  // Признак: Игнорировать бонус для исполнителей при выполнении плана (учет только для блоков)
		NoBonusForPlan			= 1,

		  // Признак: Отображать адресс назначения в детальном просмотре заказа смены
		ShowAddressTo			= 2,

		  // Признак: Не показывать детали (микро-раскладку) смены на закладке Детали в программе водителе PDA
		NoShowToDriver			= 4
	}

    public enum _ET_ShiftCostType
    {
        /// <summary>
        /// None is -1 so that 0 can stay a real method (Own). Code that treats a
        /// default-initialized field as "unset" would read it as Own instead.
        /// </summary>
        None                    = -1,
          // Способ расчета : По пробегу за пределами города
        Own                     =  0,
          // Способ расчета : По пробегу за пределами города приращением от ТТ смены
        Trade                   =  1,
          // Способ расчета : В процентах за окончание заказа
        Percent                 =  2,
    }

    /// <summary>
    /// The members after None take 1, 2 and 3 implicitly, so their order fixes their values.
    /// </summary>
    public enum _ET_UC_TakeOrderMode
    {
        // Режим окна диспетчера
          None = 0
        // Редактирование параметров заказа
        , Edit
        // Копирование параметров заказа
        , Copy
        // Новый заказ
        , New
        // 002's order entry and top panel
        , ModalSplit, Site_NoClient, Sms, Template
    };


    /// <summary>
    /// Implicit values: Class = 1, Name = 2 and Descr = 3, so reordering changes the meaning of any
    /// stored number.
    /// </summary>
    public enum EnumDocTypeProperties
    {
        // неизвестный
          None = 0 
        // класс
        , Class
        // имя
        , Name
        // описание
        , Descr
    }


    /// <summary>
    /// Implicit values: Staff = 1, Car = 2 and IsDefault = 3.
    /// </summary>
    public enum EnumDriverCarProperties
    {
        // неизвестный
          None = 0
        // сотрудник
        , Staff
        // машина
        , Car
        // является машиной по умолчанию
        , IsDefault
    }

    public enum EnumHouseColor
    {
          /// <summary>
          /// Values are explicit, from 0 (None) up to 11, so members can be reordered without
          /// changing their numbers.
          /// </summary>
          None             = 0
        , White            = 1
        , Yellow           = 2
        , Red              = 3
        , Gray             = 4
        , Brown            = 5
        , Green            = 6
        , Rose             = 7
        , Orange           = 8
        , Blue             = 9
        , Cyan             = 10
        , Violet           = 11
    }

    public enum EnumHouseUseType
    {
        /// <summary>
        /// Each value equals the two-digit code given in its comment, for example 14 for an
        /// administrative building. Keep the two in step when adding a type.
        /// </summary>
        None                              = 0
      , Dwelling                          = 1 // 01 - Жилой дом
      , AdministrativeConstruction        = 2 // 02 - Административное здание
      , DwellingWithAdministrativeQuarters= 3 // 03 - Жилой дом с помещениями административного характера
      , CulturalInstitutions              = 4 // 04 - Учреждения культуры
      , CommunalFeeding                   = 5 // 05 - Общественное питание
      , College                           = 6 // 06 - Учреждения науки и образования (высшие учебные заведения, учреждения и НИИ)
      , AtheleticBuildings                = 7// 07 - Учреждения физической культуры и спорта
      , MedicalInstitution                = 8 // 08 - Учреждения здравоохранения
      , ReligiousInstitution              = 9 // 09 - Религиозные учреждения
      , School                            = 10 // 10 - Учреждения науки и образования (учреждения среднего общего образования)
      , Kindergarten                      = 11 // 11 - Учреждения науки и образования (дошкольные учреждения)
      , PrivateHouse                      = 12 // 12 - Жилой дом ИЖС
      , BuildingDwelling                  = 13 // 13 - Многоэтажный жилой дом (16)
      , BuildingAdministrativeConstruction= 14// 14 - Здания (строения, сооружения) административного назначения
      , Storehouse                        = 15// 15 - Торговые предприятия (склады или базы)
      , Workshop                          = 16// 16  Торговые предприятия (мастерские)
      , Garage                            = 17 // 17 - Гаражи
      , Monument                          = 18 // 18 - Памятник
      , EconomicBody                      = 19 // 19 - Хозяйствующий субъект (ЮЛ, ИП)
      , TradePavilion                     = 20 // 20 - Павильон
    }

    /// <summary>
    /// Severity does not rise with the number: Error (3) comes before Info (4) and Warn (5).
    /// Filtering by comparing values like "level &gt;= Warn" therefore gives the wrong set.
    /// </summary>
    public enum EnumLogType
    {
        None           = 0
       ,Trace          = 1
       ,Debug          = 2
       ,Error          = 3
       ,Info           = 4
       ,Warn           = 5
       ,Fatal          = 6

       ,InternalError  = 7
       ,InternalInfo   = 8

       // rentenix's log: a lost connection, a failure that stops an action, a taken order
       ,ConnectionError = 9
       ,CriticalError   = 10
       ,COMMAND_TAKE    = 11
    }

    /// <summary>
    /// Members after None are numbered implicitly from 1 in declaration order.
    /// </summary>
    public enum EnumMainOfficeProperties
    {
        // неизвестный
          None = 0

        // Id
        , Id
        // Name
        , Name
        // Сокращённое название
        , ShortName
        // Id организации
        , OrganizationId
        // расстояние предварительной связки
        , MandatoryDistance
        // стоимость предварительной связки
        , MandatorySum
    }


    public enum EnumMessageStatus
    {
          /// <summary>
          /// The values are powers of two, but the enum has no [Flags] attribute, so a combined
          /// status such as 3 prints as a number and not as names.
          /// </summary>
          None           = 0
        , Send           = 1
        , Recieved       = 2
        , DoNotSend      = 4
        , Read           = 8
        , All            = Send | Recieved | DoNotSend | Read
        // 002's order entry and top panel
        , Active = 16, CREATED = 32, VERIFIED = 64
    }


    [Flags]
    public enum EnumOfficeFlag
    {
        /// <summary>
        /// MandatoryDistance, MandatorySum, AutoSell, the fine flags and the SMS flags match
        /// boolean properties of the same meaning in EnumOfficeProperties. Each bit stands for one
        /// option, and several can be set together.
        /// </summary>
        None                                = 0
        , DisableLogin                      = 0x1
        , MandatoryDistance                 = 0x2
        , MandatorySum                      = 0x4
        , AutoSell                          = 0x8
        , CancelUnsetDriverFine             = 0x10
        , CancelUnsetExecuteFine            = 0x20
        , UnsetBuyFine                      = 0x40
        , CancelOverdueFine                 = 0x80
        , SendInviteToCaller                = 0x100
        , NotHoldQueueForContrOrder         = 0x200
        , SendOrderCheck                    = 0x400
        , SendOrderNew                      = 0x800
        , SendOrderPaySum                   = 0x1000
    }

    /// <summary>
    /// Implicit values: Office = 1, Number = 2, City = 3 and ReferrerAccount = 4.
    /// </summary>
    public enum EnumOfficePhoneProperties
    {
        // неизвестный
          None = 0

        // Office
        , Office 
        // Number
        , Number
        // City
        , City
        // reffererAccount
        , ReferrerAccount
    }

    /// <summary>
    /// Every member after None is numbered implicitly, so inserting one in the middle renumbers
    /// everything after it. Add new properties only at the end, where OwnDriverDelay is now last.
    /// </summary>
    public enum EnumOfficeProperties
    {
        // неизвестный
          None = 0

        // Id
        , Id
        // Name
        , Name
        // Сокращённое название
        , ShortName
        // Город
        , AddressCity
        // Улица
        , AddressStreet
        // Дом
        , AddressHouse
        // Корпус
        , AddressBuilding
        // Номер квартиры
        , AddressFlat
        // Канал
        , Channel
        // Примечание
        , Description
        // Доступные номера (#sp#-разделённые)
        , ListPhone
        // Телефон
        , LocalPhone
        // Тип обозначения корпуса
        , AddressBuildingTitleType
        // Доступные услуги
        , AllowableServiceList
        // Доступные услуги (названия организаций)
        , AllowableServiceOrgNameList
        // Предоставление услуг по умолчанию
        , AllowableServiceDefault
        // Префикс для вводимых номеров
        , PhonePrefix
        // Время предоставления ОТС
        , EndDriverShiftTimeDate
        // Флаг запрета доступа к ЭС Такси
        , DisableLogin
        // расстояние предварительной связки
        , MandatoryDistance
        // стоимость предварительной связки
        , MandatorySum
        // ИД Города
        , CityId
        // автоматическое бронирование
        , AutoSell
        // ИД организации
        , OrganizationId
        // ИД получателя средств
        , OrganizationReceiverId
        // срок подачи от водителя.минут
        , DriverArriveMinute
        // штраф с водителя за снятие
        , IsUnsetDriverFine
        // штраф с контрагента за снятие
        , IsUnsetExecuteFine
        // штраф с покупателя за снятие
        , IsUnsetBuyFine
        // штраф с исполнителя за исполнение просроченные заказы
        , IsCancelOverdueFine
        // приоритет звонка (смещение во времени)
        , CallPriority
        // Период времени предварительного заказа на главном месте
        , AdvanceOrderDisplayTime
        // приоритет
        , Priority
        // оценка качества доступна
        , RatingIsOn
        // Гарантированное время
        , GuaranteedDelay
        // Флаг отправки приглашений звонившему
        , SendInviteToCaller
        // текст СМС сообщения для нового приглашения
        , InviteTemplate
        //SMS-подпись
        , SMSSignature
        //Флаг выхода заказа в эфир сразу для собственных заказов
        , NotHoldQueueForContrOrder
        //Флаг отправки СМС клиенту при подборе авто вручную
        , SendOrderCheck
        //Флаг отправки СМС клиенту при создании нового заказа
        , SendOrderNew
        //Флаг отправки СМС клиенту при взятии и оплате заказа
        , SendOrderPaySum
        //Коэффициент активации автоназначения заказа
        , DriverAutoset
        //Признак того, что заказ рожден в точке
        , IsPrimaryOffice
        //Опрвить предварительный заказ водителю за
        , AdvanceOrderDelay
        // текст СМС сообщения для нового приглашения по умолчанию
        , DefaultInviteText
        ,	PdaOrderAccessibility
        , IsOnlineRegAllowed
        //Время самостоятельной работы водителя на данной точке (когда она закрыта)
        ,       OwnDriverDelay
    }


    public enum EnumOnListOrderStatus
    {
          /// <summary>
          /// Declaration order does not match numeric order; for example Normal = 1 is declared
          /// after Expired_IdleTime = 90. The table comment below lists the value bands: 60s wait
          /// for payment, 70 to 90 are expiry stages and 98 to 100 are notices.
          /// </summary>
          None = 0,
          /// <summary> предварительный заказ
          Advance_12hours = 2,
          /// <summary> предварительный заказ, вошел в круг ожидания на 60 минут вперед
          Advance_60minut = 3,
          /// <summary> предварительный заказ, ждет подтверждения от водителя
          Advance_ConfirmDriver = 99,

          /// <summary> Предтрейдовый заказ
          PreTrade = 10,
          /// <summary> Приглашение, Продажа
          Trade = 20,
          // // // // // // // // // // //
          // <30>           <40>            <50>
          // красное меню   водителя        красное меню
          // создатель      взятый отдав    взятый
          // // // // // // // // // // //
          // <60>                   <70>         <80>         <90>
          // ждет оплаты          просрок        просрок        просрок
          // (красное меню)       (скоро сгорит) (сгорел)вывели (ждущий)
          // // // // // // // // // // //
          // <99999>     <100000>      <> сообщения 100000
          // одному        всем         сообщения
          // // // // // // // // // // //

          /// <summary> красное меню (похож на просрок)
          Attention_Expired = 70,
          /// <summary> просрок
          Expired = 80,
          /// <summary> просрок, вывели
          Expired_IdleTime = 90,
          /// <summary> водитель назначен на заказ, заказ создан, еще не потрачено время для дозвона (таймер)
          Normal = 1,
          /// <summary> Сообщения
          NoticeOne = 98,
          /// <summary> Сообщения всем
          NoticeAll = 100,

          /// <summary> ждет оплаты / Ожидание оплаты
          BuyForbiddenBalance = 60,
          /// <summary> контрагент запретил / Штрафы
          BuyForbiddenPenalty = 61,
          /// <summary> нет тарифа / Нет тарифа
          BuyForbiddenTariff = 62,
          /// <summary> ПДАшное задержание / Задержка ПДА
          BuyForbiddenPDAAdvantageDelay = 63,
          /// <summary> есть заказ в Offline / Режим OFFLINE
          BuyForbiddenOffline = 64,
          /// <summary> контрагент запретил взятия / Запрет взятия
          BuyForbiddenSeller = 65,

          /// <summary>
          /// Values 101 to 107 form the group that needs attention after a cancellation or overdue
          /// execution. Value 104 is not used.
          /// </summary>
          Attention_Canceled = 101,
          /// <summary> ждет снятия водителем, снятое время истекло, ждет отката
          Attention_WaitDriverCancel = 102,
          /// <summary> ждет снятия водителем
          Attention_WaitDriverCancel_Expired = 103,
          /// <summary> надо исполнять 
          Attention_WaitForfeit = 105,
          /// <summary> время исполнить нарушено
          Attention_WaitForfeit_Expired = 106,
          /// <summary> надо закрыть обязательно
          Attention_MandatoryDispatcherClose = 107,
          // 002's order list: the colour states of its rows and log marks
          STATE_NULL_1, STATE_APPLY_FREE, STATE_APPLY_FREE_2, STATE_APPLY_FREE_3, STATE_APPLY_FREE_PRE, STATE_APPLY_FREE_RED,
          STATE_APPLY_FREE_GREENE, STATE_APPLY_FREE_GREENE_2, STATE_APPLY_FREE_GREENE_3, STATE_APPLY_FREE_GREENE_4,
          STATE_APPLY_FREE_GREENE_5, STATE_APPLY_FREE_GREENE_6, STATE_APPLY_MY_RED, STATE_APPLY_RED, STATE_APPLY_RED_BLINK,
          STATE_APPLY_RED_BLINK_ALT, STATE_APPLY_RED_DARKGREENE, STATE_APPLY_RED_BLINK_DARKGREENE, STATE_CANCEL_FAULTED,
          STATE_CANCEL_FAULTED_PRE, ACCOMPLISHED, ACCOMPLISHED1, ACCOMPLISHED2, KOOS10_OK, KOOS10_WARNING, e_Execute,
          o_60_MustBeAccepted, o_61_OrderState_OnTime, o_62_TimeToBuy, APPROVED_LOG, CANCELLED_LOG, ARRIVED_LOG, STARTED_LOG,
          CARCOMING_LOG, ACCOMPLISHED_LOG

    }

    [Flags]
    public enum EnumOrderFlag
    {
        /// <summary>
        /// Each member takes its own bit and they combine with |. Bits 0x20000 and above are
        /// free. Flag4DoNotUse still occupies 0x4, so don't reuse that bit.
        /// </summary>
        None                        = 0x0

      /// <summary> заявка устарела
      /// <remarks> flagMandatoryDistance </remarks>  
     , MandatoryDistance            = 0x1

      /// <summary> заказ вошел в эфир автоматически с наценкой, flagMandatorySum </summary>
      /// <remarks> flagMandatorySum </remarks>  
     , MandatorySum                 = 0x2
     , Flag4DoNotUse                = 0x4//не используется
     , BadStory                     = 0x8
     , UnknownPhoneNumber           = 0x10
     , IsInterCity                  = 0x20
     , OnlyWoman                    = 0x80
     , SMSCarSearching              = 0x100
     , SMSAutoIdleTime              = 0x200
     , IsInterCityFrom              = 0x800
     , IsInterCityTo                = 0x1000
     , HasComletedSource2           = 0x2000
     , HasNoCompleted               = 0x4000
     , IsSpam                       = 0x8000
      /// <summary> заказ скоро будет просрочен (осталось не больше 6 минут) </summary>
     , OrderSoonOverdue             = 0x40
      /// <summary> заказ напрямую водителю </summary>
     , OrderDirect                  = 0x400
      /// <summary> заказ из веб-приложения клиента </summary>
     , OrderFromPWA                 = 0x10000
     // 002's order entry and top panel
     , CAN_GLOBALE_PHONE = 0x20000, PhoneOnly = 0x40000
      /// <summary> клиент мобильного приложения подтвердил заказ </summary>
     , TaggingStatusConfirmed       = 0x80000
      /// <summary> клиент мобильного приложения отклонил заказ </summary>
     , TaggingStatusDeclined        = 0x100000
    }

    /// <summary>
    /// Implicit values run from 0 (None) to 5 (Call_IdleTime) in declaration order.
    /// </summary>
    public enum EnumOrderLockType
    {
          None
        , Changeing
        , SetDriver
        , Call_SetDriver
        , Call_DriverArrive
        , Call_IdleTime
        // 002's order list: the locks it takes for a call or an action
        , ACTION, SET_ACTION, SET_PHONE, ST_ORDER_LOCK_INSPECTOR
    }

    public enum EnumOrderPDAStatus
    {
          /// <summary>
          /// Real is 0, so a default-initialized value reads as Real. The odd values (1 and 3) are
          /// transitional states that the comments say later become the even virtual states (2 and
          /// 4).
          /// </summary>
          Real              = 0
        , RealVirtualPDA    = 1 // Дожен прейти в virtual_pda по истечении timeoutVirtualPDA_sec
        , VirtualPDA        = 2 // Мертвая заявка. Видимо удалится при следующем обновлении
        , RealVirtualPhone  = 3 // Дожен прейти в virtual_phone по истечении timeoutVirtualPhone_sec
        , VirtualPhone      = 4 // Мертвая заявка. Видимо удалится при следующем обновлении
        // 002's order list: the order's state on the driver's PDA
        , ST_ORDER_PDA_STATUS_NA, ORDERED, ODRERED_TAKEN, WAITED
    }
    public enum EnumOrderSource
    {
          /// <summary>
          /// Values are explicit, from 1 to 5, with 0 meaning no source.
          /// </summary>
          None          = 0
        , AppDisp       = 1
        , AppClient     = 2
        , SiteCYVADEX       = 3 //основной
        , SiteMobile    = 4
        , Yandex        = 5
        , FromRoute     = 6
        , CoreMessage, Eventcall, Jida, Widget
    }

    /// <summary>
    /// Class of an order as the office delays carry it; 2 is an order on sale.
    /// </summary>
    public enum EnumOrderClass
    {
        OC_SALE = 2
    }

    public enum EnumOrderStatus
    {
          /// <summary>
          /// The numbers are not contiguous: 5, 9, 10 and 16 to 98 are unused. Cancel (99) and
          /// Close (100) are kept well apart from the working states.
          /// </summary>
          None = 0
        , Accepted      = 1 // принятый
        // <00020>
        , SetDriver     = 2 // Еще не прошло 60-ти минут, а водителя уже назначили
        , DriverArrive  = 3
        , NoticeSetDriver = 4
        // <00090>
        , SetCallsign   = 6
        // <>
        , Waiting       = 7 // ждет исполнения (im->status_id= 9007) .. 0
        , Execute       = 8 // исполняющийся (im->status_id= 9008) .. -
        // <40011>       <40012>
        // Сообщения     Конец (сгорел) сообщения
        
        // <40020 и 40030>
        // Третий и         .Четвертый
        // порядковые       .
        // заказы           .
        
        // <40010>         <40040>         <60020>          <50030>         <50030>
        // Неопределенный  InfoAccepted    Выводить буфер   Выводить очередь/очередь
        
        // = 11 Уже продан
        // = 12 Ожидает принятие к продаже  // Взят
        // = 13 Ожидает принятие к бронированию
        , Sold          = 11
        // <10010>        <20010>         <40010>
        // Сообщения      Приглашения     Сообщения
        // Конец          Конец           Конец
        , AcceptedToBuy = 12
        , AcceptedToSale= 13
        // <10015>        <20015>         <40015>
        // Сообщения      Приглашения     Сообщения
        // Начало         Начало          Начало
        // Продаж         Продаж          Продаж
        , AcceptedAdvance=14
        , SoldCancel     =15  // т.е. бронь отменена
        , Cancel     = 99
        , Close     = 100
        // rentenix: an order this office sold (set on "order-sale" objects), and the marks of order
        // actions that stand for every status or for calls, which its commander skips
        , SaledByMe     = 101
        , ActionAll     = -1
        , ActionForCall = -2
        // 002's order list: the states of the order-status model it shows and colours
        , StateApply = 200, StateApplyPre, Accepted_0, Assigned_1, CarAssigned_3, CarAppoved_4, InWork_6, CarArrivedToClient_8
        , ExternalSystemAccepted_10, AddressesEdited_12, CalledToDriver_13, Advance_Invite, Advance_Waiting, ACCEPTEDEE
        , ALARM, ALDLY, ALWAIT, DELAY, NP, RES, PENDING, PROCESSING, TRANSFERRED, WARNING, ODPS_CLIENTERROR, ODPS_INCOMPLETED
        , ORDERED_ACCEPTED_BY_AUTO, ORDERED_BY_CORRIDOR, ORDER_ALLOCATED_WAIT, ORDER_CALCULATED, ORDER_CARCOMING
        , ORDER_DISPATCHED, ORDER_STANDING, ST_ORDER_STATUS_NEDODAN, WAIT_REPEAT_BROADCAST, WAIT_REPEAT_BROADCAST_RETURN_TO_WARNING
        // 002's order entry and top panel
        , Bid, EnumActive, NeedReview, NeedDistribute, WaitingForReview, WaitingForEstimation, OS_SELECTCAR, OS_SELECTCARGRPS, PreversionGold, ParkingFree, DriverRefusal, Free, _STT_ORDER_REDIAL, IN_POOL, IN_POOL_BY_TIME, Break, Customer_Took, DriverAccessAsked, DriverAccessGetted, NeedInspection, PreExecution, SetFromDrive, SetFromServer, Taked_Update, Test, WAITING_MONEY, Offered, FromSite, ServicesExecution, DriverWait
    }
    public enum EnumOrderStatusSMS
    {
          /// <summary>
          /// The first five values are single bits (1 to 16). The local and retry states use 50,
          /// 100, 101 and 102, which are not bits, so the enum can't be treated as flags.
          /// </summary>
          None               = 0
        , Delivered          = 1 // DELIVERED
        , NotDelivered       = 2 // NOT_DELIVERED
        , Queued             = 4 // QUEUED
        , Sent               = 8 // SENT
        , NotSent            = 16 // NOT_SENT
        , SentLocal          = 50 // Доставлено, локальное сообщение
        , MustSent           = 100 // Сообщение должно быть отправлено
        , SentError          = 101 // Ошибка при отослке сообщений - сообщение должно быть отправлено позже, через некоторое время
        , Disabled           = 102 // Все условия для отправки СМС есть, но отправка запрещена
        , Error              = 103 // Ошибка отправки
    }

    public enum EnumOrderTimeType
    {
        /// <summary>
        /// None is -1, so the default value 0 means Current and not unset.
        /// </summary>
        None            = -1,
        /// <summary> E_ORDT_current
        Current         = 0,
        /// <summary> E_ORDT_advance
        Advance         = 1
        // 002's order entry and top panel
        , FREE
    }

    public enum EnumOrganizationLevel
    {
        /// <summary> неизвестный
        None          = 0,
        /// <summary> Глобальная
        Global        = 1,
        /// <summary> Локальная
        Local         = 2,
        /// <summary> МЗ: its phones are edited only under supervision
        MZ            = 3
    }

    public enum EnumOrganizationProperties
    {
        // неизвестный
        None = 0,

        // Имя
        Name,
        // Позывной
        Callsign,
        // Уровень
        Level,
        // Межпараметр
        InterParam,
        // Город
        City,
        // Счет
        Account,
        // Банк
        BankName,
        // Название схемы
        SchemaName,
        // Платит ли
        IsPay,
        // полное имя
        OrganizationFullName,
        // Юридический адрес
        AddressDeJure,
        // Директор
        Director,
        // Бухгалтер
        Bookkeeper,
        // Является ли ИП
        IsIP,
        // Тип использования НДС
        NDSUseType,
        // Ставка НДС
        NDSRate,
        // данные по ИП
        IPDetails,
        //Должность для подписания документов
        DefaultJobName,
        //SMS-подпись
        SMSSignature,
        //Текст приглашения потребителя
        InviteText,
        //Текст приглашения
        DefaultInviteText
    }

    [Flags]
    public enum EnumPeriodPaymentFunctionFlag
    {
          /// <summary>
          /// IsPrepaid and IsFixedSum can be combined with HaveClosedOrders. The zReserved bits
          /// hold back 0x8 to 0x20, so new flags should start at 0x40.
          /// </summary>
          None                  = 0x00000000
        // Есть закрытые заказы?
        , HaveClosedOrders      = 0x00000001
        // Предоплата
        , IsPrepaid             = 0x00000002     
        // Фиксированная сумма
        , IsFixedSum            = 0x00000004     
        ,zReserved1             = 0x00000008     
        ,zReserved2             = 0x00000010     
        ,zReserved3             = 0x00000020     
    };

    public enum EnumPeriodPaymentInstanceProperties
    { 
          /// <summary>
          /// Implicit values run from 0 (None) to 5 (EndDate).
          /// </summary>
          None
        , Staff
        , Organization
        , PeriodPayment
        , BeginDate
        , EndDate
    };

    public enum EnumPeriodPaymentProperties
    { 
          /// <summary>
          /// Implicit values run from 0 (None) to 6 (FunctionFlag).
          /// </summary>
          None
        , Name
        , PeriodUnit
        , PayType
        , PaySum
        , StartDate
        , FunctionFlag
    };

    public enum EnumPhoneAbonentType
    {
          /// <summary>
          /// Implicit values: Jur = 1 and Phys = 2.
          /// </summary>
          None = 0
        , Jur // Юридический
        , Phys // Физический
    }

    public enum EnumPhoneAddressType
    {
          /// <summary>
          /// Implicit values: From = 1 and To = 2.
          /// </summary>
          None = 0
        , From // Адрес отправления
        , To // Адрес назначения
        // 002's order entry and top panel
        , QuickAddress
    }

    public enum EnumPhoneNumberPatternProperties
    {
        // Название проперти должны соответствовать названиям полей в таблице базы данных
        // Первый должнен быть None все последующие для каждой проперти
        None,
        // Переменные в файле new_phone_mask.sql
        Id,
        /// <summary>
        /// Per the comment above, each member name must equal a column name in the table, so
        /// renaming a member also requires renaming the column.
        /// </summary>
        Name,
        Regex,
        Filter,
        Mask,
        City,
        PhoneType,
        Priority,
        // Доп поле
        Separator,
    };

    public enum EnumPhoneProperties
    {
        /// <summary>
        /// Implicit values run from 0 to 7 (BirthDate). Keep new members at the end.
        /// </summary>
        None,
        Number,
        LastName,
        FirstName,
        MiddleName,
        ContractorId,
        NoSendSMS,
        BirthDate
    }

    public enum EnumPhoneType
    {
          /// <summary>
          /// Unknown (99) is a separate value from None (0). Both are kept apart from the real
          /// types 1 to 5.
          /// </summary>
          None          = 0     // неизвестный
        , City          = 1     // городской
        , Cell          = 2     // сотовый
        , Local         = 3     // местный
        , HardDevice    = 4     // спаренный телефон
        , OfficeHotLine = 5     // горячая линия офиса
        , Unknown       = 99    // неозначеный
        // 002's order entry and top panel
        , GLOBAL, INPHONE, OUTPHONE, OFFICE, PhoneStation
    }

    public enum EnumQuickAddressClass
    {
        /// <summary>
        /// Unknown is 4 here and is not the same as None (0).
        /// </summary>
        None                    = 0
        , Area                  = 1
        , Object_Unoccupped     = 2
        , Object_Occupped       = 3
        , Unknown               = 4
        , Pickup                = 5
        , Exchange              = 6
        , Local                 = 7
        // 002's order entry and top panel
        , Airport, OBJECT_NAME, Address
    }


    public enum EnumQuickAddressTypeProperties
    {
        // неизвестный
          None = 0

        // Название типа (строка)
        , Name
        // Класс (перечислимые и целочисленные значения)
        , Class
    }

    public enum EnumQuickAddressTypeShowType
    {
          /// <summary>
          /// Implicit numbering is not relied on here; Prefix is 1 and Sufix is 2 explicitly.
          /// </summary>
          None              = 0
        , Prefix            = 1
        , Sufix             = 2
    }

    public enum EnumRoleProperties
    {
        // неизвестный
          None = 0

        , Id
        , Name
        , IsHidden
        , IsLocal
    }

    public enum EnumServiceImageType
    {
          /// <summary>
          /// The values are not bit flags, and 3 is unused. Each "_Advance" image is the value of
          /// its base image plus one, for example 24 and 25. Values 101 to 103 are marked as not
          /// from the database.
          /// </summary>
          None = 0

        , Taxi = 1
        , Taxi_Preliminary = 2
        , Cargo = 4
        , Cargo_Advance = 5
        , Evacuater = 6
        , Evacuater_Advance = 7
        , Passanger = 8
        , Passanger_Advance = 9

        // новые
        , Taxi_Vip = 10
        , Taxi_Econom = 11
        , Taxi_Vip_Advance = 12
        , Taxi_Econom_Advance = 13
        , AdvertAction = 14
        , AdvertAction_Advance = 15
        , Bucket = 16
        , Bucket_Advance = 17
        , Three = 18
        , Three_Advance = 19
        , Two = 20
        , Two_Advance = 21
        , Deshevoe = 22
        , Deshevoe_Advance = 23
        , Super = 24
        , Super_Advance = 25

        // не из базы
        , tmp_Office = 101 // вместо офисного комп'ютера
        , tmp_Premises = 102 // вместо Помещение
        , tmp_Turizm = 103 // вместо Турист
    }

    public enum EnumServiceType
    {
          /// <summary>
          /// These values do not line up with EnumServiceImageType; for example Cargo is 2 here but
          /// 4 there, so convert between the two by mapping and not by cast.
          /// </summary>
          None = 0
        , Taxi = 1
        , Cargo = 2
        , Passenger = 3
        , Evacuater = 4
        , Premises = 5
        , Tourism = 6
        , Office = 7

        // новые
        , TaxiEconom            = 8
        , TaxiVIP               = 9
        , FireWork              = 10
        , AdvertAction          = 11
        , Bucket                = 12
        , Three                 = 13
        , Two                   = 14
        , Deshevoe              = 15
        , SKoles                = 16
        , Super                 = 17
        // 002's order entry and top panel
        , All
        // трезвый водитель, перевозка багажа
        , Driving               = 19
        , CarryingBaggage       = 20
    }

    public enum EnumTariffPayType
    {
        // неизвестный
          None = 0

        // наличные
        , Cash = 1
        // перевод
        , Cashless = 2
        // бартер
        , Barter = 3
        // 002's order entry and top panel
        , By_Contract, CASHLESS_PREPAID, CORPORATE_ACCOUNT, CORPORATE_ACCOUNT_NO_BILL, ON_Account, FIXCOST, PERCENT, BONUS
    }

    public enum EnumTariffCostType
    {
        // неизвестный
          None = 0

        // по времени ожидания
        , Time = 1
        // по расстоянию поездки
        , Distance = 2
        // смешанный
        , Mixed = 3
        // расчет на контрагенте
        , Contractor = 4
        // расчитать вручную
        , Default = 5
        // дополнительные услуги
        , Service = 6
        // процент от суммы контрагента
        , IncomeSharing = 7
        // личный график
        , Personal = 8
    }

    public enum EnumStaffGender
    {
          /// <summary>
          /// None is -1, so the default value 0 reads as Male. The Description strings are read
          /// through System.ComponentModel; for Male and Female they are the keys "SEX_0" and
          /// "SEX_1".
          /// </summary>
          [Description("Другое")]
          None = -1
        , [Description("SEX_0")]
          Male = 0
        , [Description("SEX_1")]
          Female = 1
    }

    public enum EnumStaffProperties
    {
          /// <summary>
          /// Values are explicit from 1 to 75 with no gaps, so a new property should take 76.
          /// </summary>
          None = 0
        , common_FirstName               = 1   // имя
        , common_LastName                = 2   // фамилия
        , common_MiddleName              = 3   // Отчество
        , common_AddrReg_City            = 4   // адрес регистрации
        , common_AddrReg_City_select     = 5   // адрес регистрации
        , common_AddrReg_Street          = 6   // улица
        , common_AddrReg_House           = 7   // дом
        , common_AddrReg_Building        = 8   // корпус
        , common_AddrReg_BuildingTitleType=9   // тип обозначения корпуса
        , common_AddrReg_Flat            = 10   // номер квартиры
        , common_AddrFact_City            = 11   // адрес проживания
        , common_AddrFact_City_select     = 12   // адрес проживания
        , common_AddrFact_Street          = 13   // улица
        , common_AddrFact_House           = 14   // дом
        , common_AddrFact_Building        = 15   // корпус
        , common_AddrFact_BuildingTitleType=16   // тип обозначения корпуса
        , common_AddrFact_Flat            = 17   // номер квартиры
        , common_PassportSer             = 18   // серия паспорта
        , common_PassportNum             = 19   // Номер паспорта
        , common_Passport_Issued         = 20   // паспорт кем выдан
        , common_Passport_DateIssued     = 21   // Дата выдачи паспорта
        , common_Passport_DivCode        = 22     // код подразделения
        , common_BirthDate               = 23     // дата рождения
        , common_BirthPlace              = 24     // место рождения
        , common_IsDriver                = 25   // является водителем
        , common_PensionInsurance        = 26     // номер страхового свидетельства
        , common_TaxNum                  = 27     // ИНН
        , common_PhoneHome               = 28     // Домашний телефон
        , common_PhoneMobile             = 29     // Мобильный телефон
        , common_PhoneMobileAlternative  = 30     // альтернативный телефон
        , common_Info                    = 31 // дополнительная информация
        , common_AcceptDate              = 32 // дата принятия на раьбоу
        , common_DismissDate             = 33 // дата увольнения
        , common_DismissType             = 34 // тип увольнения
        , common_DismissInfo             = 35 // причина увольнения

        , common_Photo     = 36 // фотография сотрудника

        , common_DriverLicenseCategory    = 37 // права водителя
        , common_DriverLicenseSeries        = 38 // серия водительского удоствоерения
        , common_DriverLicenseNumber        = 39 // номер водительского
        , common_DriverLicenseDateBegin     = 40 // дата выдачи
        , common_DriverLicenseDateEnd       = 41 // действительны по
        , common_DriverLicensePlace         = 42 // кем выдано
        , common_OGRN                       = 43 // ОГРН
        , common_OGRNDate                   = 44 // дата регистрации ОГРН
        , common_Organization               = 45// организация водителя

        , user_Login                     = 46  // логин
        , user_Password                  = 47  // пароль
        , user_PasswordReply             = 48  // пароль еще раз
        , user_Lock                      = 49  // заблокирован
        , user_PhoneNumber               = 50  // телефон для АОН
        , user_Role                      = 51   // роль
        , driver_Callsign                = 52  // позывной
        , driver_Office                  = 53  // точка
        , driver_ListCar                 = 54 // доступные машины (как список)
        , driver_CarId                   = 55 // п/у машина (только для внутреннего использования)
        , driver_IsLocked                = 56 // блокировка на работу на всех точках
        , driver_LockInfo                = 57 // причина блокировки водителя
        , driver_IsWithoutCar            = 58 // отсутствует у авто
        , driver_HasRadio                = 59 // автошет уневерсальный
        , driver_IsPDALocked             = 60 // заблокировать ПДА

        , driver_AddServices             = 61 // доп услуги
        , driver_City                    = 62 // город
        , medical_certificate_ser_num    = 63 // серия и номер медицинской справки
        , medical_certificate_dt         = 64 // срок действия медицинской справки
        , medical_certificate_year       = 65
        , gender                         = 66
        , pin                            = 67
        , HideYandexOrder                = 68
        , common_Email                   = 69 // e-mail
        , common_Video                   = 70 // видео сотрудника
        , Guid                           = 71
        , PlacementEnd                   = 72
        , driver_CallsignDate            = 73 // дата позывного
        , driver_CallsignType            = 74 // тип позывного
        , ContactName                    = 75 // контактное лицо
    }

    public enum EnumStaffStatusType
    {
          /// <summary>
          /// Values: 1 is a driver in a shift and 2 is plain staff.
          /// </summary>
          None          = 0
        , DriverShift   = 1 // водитель в смене
        , Staff         = 2 // голый сотрудник
    }


    public enum _ET_UnsetDriverTypeProperties
    {
        // неизвестный
          None = 0

        // Id
        , Id
        // Name
        , Name
    }

    /// <summary>
    /// Any is 0, so a flag test like (state &amp; Any) == Any is always true. Test for Any by
    /// comparing to 0, and test the other members bit by bit.
    /// </summary>
    [Flags]
    public enum EnumDriverState
    {
        // Любое состояние
          Any           = 0x0
        // Водитель не в смене
        , None          = 0x1
        // Водитель в смене
        , Shift         = 0x2
        // Водитель свободен
        , Closed        = 0x4
         // Водитель занят
         , Working      = 0x8
        // Водитель заблокирован
        , Locked        = 0x10
        // Водитель назначен на заказ
        , AssignedForOrder = 0x20
        // Водитель на связи (002's lists show him in red)
        , IsConnected = 0x40
        // 002's order entry and top panel
        , Card = 0x40
    }

    public enum _ET_UserShiftStatus
    {
          /// <summary>
          /// Implicit values run from 0 to 8 (Busy) in declaration order.
          /// </summary>
          None = 0
        // Выход на линию
        , CallOut
        // Съезд с линии
        , CallIn
        // На обед
        , Dinner
        // Временно отошел
        , Away
        // Нет на месте
        , NotAvailable
        // Изменение состояния заказа
        , OrderChange
        // Назначение на заказ
        , OrderSetDriver
        // Занят
        , Busy
    };

    [Flags]
    public enum EnumTariffClass
    {
          /// <summary>
          /// Mixed is Organization | Driver, which is 0x9, not a new bit, so a value holding both
          /// tests equal to Mixed.
          /// </summary>
          None              = 0
        , Organization      = 0x1
        , Client            = 0x2
        , Contractor        = 0x4
        , Driver            = 0x8
        , Mixed             = Organization | Driver
        // contractor tariff classes (002's contractor directory): the class forced when tariffs 2.0 are off, and the 2.0-only class
        , ECONOMY           = 0x10
        , TariffZero        = 0x20
    }

    public enum EnumCommandError
    {
        // команда выполнена
        COMMERR_OK = 0
    }
}
