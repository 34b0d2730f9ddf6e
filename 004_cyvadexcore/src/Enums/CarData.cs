namespace cyvadex.core.Enums
{
    /// <summary>
    /// Перечень полей в документе автомобиль
    /// </summary>
    public enum EnumCarProperties
    {
        /// <summary>
        /// None = 0 is the default. The field numbers are explicit, so do not reuse them.
        /// </summary>
        None = 0,
        /// <summary>
        /// Код водителя-владельца или Null
        /// </summary>
        DriverId = 1,
        /// <summary>
        /// Номер кузова
        /// </summary>
        BodyNumber = 2,
        /// <summary>
        /// Код марки
        /// </summary>
        BrandId = 3,
        /// <summary>
        /// Номер шасси
        /// </summary>
        ChassisNumber = 4,
        /// <summary>
        /// Код цвета, нет в программе
        /// </summary>
        ColorId = 5,
        /// <summary>
        /// Цвет, нет в программе
        /// </summary>
        ColotShortName = 6,
        /// <summary>
        /// Номер двигателя
        /// </summary>
        EngineNumber = 7,
        /// <summary>
        /// Код модели
        /// </summary>
        ModelId = 8,
        /// <summary>
        /// Регистрационный номер
        /// </summary>
        Regnum = 9,
        /// <summary>
        /// Название маски из каталога
        /// </summary>
        RegnumMaskId = 10,
        /// <summary>
        /// vin
        /// </summary>
        Vin = 11,
        /// <summary>
        /// Год выпуска
        /// </summary>
        Year = 12,
        /// <summary>
        /// Номер в автопарке, нет в программе
        /// </summary>
        FleetNumber = 13,
        /// <summary>
        /// Информация об автомобиле
        /// </summary>
        Info = 14,
        /// <summary>
        /// Серия регистрационных документов
        /// </summary>
        RegnumSer = 15,
        /// <summary>
        /// Номер регистрационных документов
        /// </summary>
        RegnumNumber = 16,
        /// <summary>
        /// Место выдачи регистрационных документов
        /// </summary>
        RegnumPlace = 17,
        /// <summary>
        /// Дата выдачи регистрационных документов
        /// </summary>
        RegnumDate = 18,
        /// <summary>
        /// Тип владельца автомобиля (создб)
        /// </summary>
        OwnerType = 19,
        /// <summary>
        /// Кода владельца автомобиля
        /// </summary>
        OwnerId = 20,
        /// <summary>
        /// Фамилия, NULL при юр.л.
        /// </summary>
        OwnerLastName = 21,
        /// <summary>
        /// Имя, NULL при юр.л.
        /// </summary>
        OwnerFirstName = 22,
        /// <summary>
        /// Отчество, NULL при юр.л.
        /// </summary>
        OwnerMiddleName = 23,
        /// <summary>
        /// Латинское имя, NULL при юр.л.
        /// </summary>
        OwnerEnglishName = 24,
        /// <summary>
        /// Организации - владельца, NULL при физ.л.
        /// </summary>
        OwnerOrganizationName = 25,
        /// <summary>
        /// Регион по адресу владельца
        /// </summary>
        OwnerRegion = 26,
        /// <summary>
        /// Округ по адресу владельца
        /// </summary>
        OwnerDistrict = 27,
        /// <summary>
        /// Населенный пункт по адресу владельца
        /// </summary>
        OwnerSettlement = 28,
        /// <summary>
        /// Улица по адресу владельца
        /// </summary>
        OwnerStreet = 29,
        /// <summary>
        /// Номер частного дома по адресу владельца
        /// </summary>
        OwnerHouse = 30,
        /// <summary>
        /// Номер многоквартирного дома по адресу владельца
        /// </summary>
        OwnerBuilding = 31,
        /// <summary>
        /// OwnerBuildingTitleType has no description, unlike its neighbours.
        /// </summary>
        OwnerBuildingTitleType = 32,
        /// <summary>
        /// Номер квартиры по адресу владельца
        /// </summary>
        OwnerFlat = 33,
        /// <summary>
        /// Дополнительный телефон
        /// </summary>
        OwnerPhone = 34,
        /// <summary>
        /// Дполнительная информация
        /// </summary>
        OwnerInfo = 35,
        /// <summary>
        /// Признак публичности
        /// </summary>
        IsPublic = 36,
        /// <summary>
        /// Дата предполагаемого следующего техосмотра
        /// </summary>
        CheckupNextDate = 37,
        /// <summary>
        /// Серия бланка техосмотра
        /// </summary>
        CheckupSerNum = 38,
        /// <summary>
        /// Краткое описание по результатам техосмотра
        /// </summary>
        CheckupDescription = 39,
        /// <summary>
        /// Начало действия страхового полиса
        /// </summary>
        InsuranceBeginDate = 40,
        /// <summary>
        /// Конец действия страхового полиса
        /// </summary>
        InsuranceEndDate = 41,
        /// <summary>
        /// Серия страхового полиса
        /// </summary>
        InsuranceSerNum = 42,
        /// <summary>
        /// Код единицы расхода
        /// </summary>
        CostGroup = 43,
        /// <summary>
        /// Кол-во затраченных единиц расхода
        /// </summary>
        RentCost = 44,
        /// <summary>
        /// Кол-во позиций в единице расхода (10 для 10 литров например)
        /// </summary>
        RentUnit = 45,
        /// <summary>
        /// Размер кузова
        /// </summary>
        RentUnitCount = 46,
        /// <summary>
        /// The members from here to the end have no descriptions. Their numbers continue the
        /// explicit sequence.
        /// </summary>
        CarSize = 47,
        HasRadio = 48,
        CarLabelType = 49,
        Organization = 50,
        CanBuyOrder = 51,
        Photos = 52,
        PhotoCount = 53,
        CarKind = 54,
        CarClass = 55,
        /// <summary>
        /// The car's state and its place in the ordered list (the rent screens list cars by them).
        /// Classes_WithoutCar = 59 is the last number in use. New fields take 60 or higher.
        /// </summary>
        State = 56,
        Ordered = 57,
        /// <summary>
        /// Машина на ходу (исправна)
        /// </summary>
        OnMove = 58
        // 002's order entry and top panel
        , Classes_WithoutCar
    };

    public enum EnumAddressDirectionType
    {
        /// <summary>
        /// None is -1, so the default value 0 is From, not None.
        /// </summary>
        None = -1,
        From = 0,
        To = 1
    };

    public enum EnumAddressProperties
    {
        /// <summary>
        /// None = 0. Address fields are numbered from 1.
        /// </summary>
        None = 0,
        Id = 1,
        ParentId = 2,
        StreetId = 3,
        Street = 4,
        StreetSocr = 5,
        Settlement = 6,
        SettlementSocr = 7,
        House = 8,
        Building = 9,
        Flat = 10,
        Porch = 11,
        PorchCount = 12,
        FlatCount = 13,
        FloorCount = 14,
        BuildingType = 15,
        BuildingTypeAlternative = 16,
        HouseColor = 17,
        HouseColorAlternative = 18,
        HouseUseType = 19,
        Name = 20,
        DoorPhone = 21,
        Info = 22,
        QuickAddressType = 23,
        IsOffice = 24,
        IsTransfer = 25,
        IsInterCity = 26,
        Area = 27,
        City = 28
    };

    public enum EnumAddressType 
    {
        /// <summary>
        /// Unknown is 6, not the default. default(EnumAddressType) is None.
        /// </summary>
        None = 0,
        Base = 1,
        Quick = 2,
        QuickAlias = 3,
        Street = 4,
        Area = 5,
        /// <summary>
        /// Не выбрано
        /// </summary>
        Unknown = 6
        // 002's order entry and top panel
        , InterCity, Other, StreetBound, TOaddress
    }

    /// <summary>
    /// Перечень полей в документе автомобиль
    /// </summary>
    public enum EnumCarColorProperties
    {
        /// <summary>
        /// Name and FullName have the same description but different numbers.
        /// </summary>
        None = 0,
        /// <summary>
        /// Наименование полное
        /// </summary>		
        Name = 1,
        /// <summary>
        /// Наименование краткое
        /// </summary>
        ShortName = 2,
        /// <summary>
        /// Краткое наименование в женском роде
        /// </summary>
        ShortNameFemale = 3,
        /// <summary>
        /// Наименование полное
        /// </summary>
        FullName = 4,
        /// <summary>
        /// Код цвета для таксометра
        /// </summary>
        Code = 5
    }

    public enum EnumCarBrandProperties
    {
        /// <summary>
        /// None = 0 means no brand property.
        /// </summary>
        None = 0,
        Name = 1,
        EnglishName = 2,
        Logo = 3
    }

    public enum EnumCarModelProperties
    {
        /// <summary>
        /// None = 0 means no model property.
        /// </summary>
        None = 0,
        Id = 1,
        Name = 2,
        ShortName = 3,
        BrandId = 4,
        TypeId = 5,
        ClassId = 6,
        CarNameType = 7,
        CategoryId = 8,
        Pic = 9
    }

    public enum EnumCarTypeProperties
    {
        /// <summary>
        /// None = 0 means no type property.
        /// </summary>
        None = 0,
        Id = 1,
        Name = 2
    }

    public enum EnumCarClassProperties
    {
        /// <summary>
        /// None = 0 means no class property.
        /// </summary>
        None = 0,
        Id = 1,
        Name = 2,
        IsHidden = 3
    }

    /// <summary>
    /// Тип владельца автомобиля
    /// </summary>
    /// <summary>
    /// How the car's class was set.
    /// </summary>
    public enum EnumCarClassSource
    {
        None = 0,
        Manual = 1
    }

    public enum EnumCarOwnerType
    {
        /// <summary>
        /// The descriptions are display text, read through DescriptionAttribute.
        /// </summary>
        [System.ComponentModel.Description("Никто")]
        None = 0,
        [System.ComponentModel.Description("Организация")]
        Organization = 1,
        [System.ComponentModel.Description("Водитель")]
        Driver = 2,
        [System.ComponentModel.Description("Третья сторона")]
        ThirdPerson = 3
    }

    public enum EnumCarKindProperties
    {
        /// <summary>
        /// None = 0 means no kind property.
        /// </summary>
        None = 0,
        Name = 1,
        Descr = 2,
        Service = 3,
        IsHidden = 4
    }

    public enum EnumCarCategoryProperties
    {
        /// <summary>
        /// None = 0 means no category property.
        /// </summary>
        None = 0,
        Id = 1,
        Name = 2
    }

    public enum EnumCarRegnumMaskProperties
    {
        /// <summary>
        /// None = 0 means no mask property.
        /// </summary>
        None = 0,
        Id = 1,
        Name = 2,
        Regex = 3,
        Filter = 4,
        Mask = 5,
        Priority = 6
    }

    public enum EnumContractorCardProperties
    {
        /// <summary>
        /// There is no None member. CardNumber is 0 and is also the default value.
        /// </summary>
        CardNumber = 0,       
        FirstName = 1,
        MiddleName = 2,
        LastName = 3,
        ContractorId = 4,
        OwnerBirthDate = 5
    }

    public enum EnumContractorProperties
    {
        /// <summary>
        /// None = 0. The numbers are explicit and must stay stable.
        /// </summary>
        None = 0,
        Name = 1,
        ListPhone = 2,
        Tariff = 3,
        TariffPayType = 4,
        NoSell = 5,
        DefaultArriveMinute = 6,
        ShowSum = 7,
        UnboundPhone = 8,
        ContractorPassword = 9,
        TariffCostType = 10,
        PaySumKM = 11,
        PaySumHour = 12,
        PaySumIdleTime = 13,
        PaySumMinKM = 14,
        MinKM = 15,
        PaySumMinMinute = 16,
        MinMinute = 17,
        DriverTariffCostType = 18,
        DriverPaySumKM = 19,
        DriverPaySumHour = 20,
        DriverPaySumIdleTime = 21,
        DriverPaySumMinKM = 22,
        DriverMinKM = 23,
        DriverPaySumMinMinute = 24,
        DriverMinMinute = 25,
        DriverPercentOfContrSum = 26,
        ControlPhoneNumber = 27,
        ShowDistance = 28,
        ShowTime = 29,
        CarClass = 30,
        MandatoryDistance = 31,
        MandatorySum = 32,
        ServiceId = 33,
        RoundTime = 34,
        RoundSum = 35,
        Organization = 36,
        MandatoryDispatcherClose = 37,
        MinBalance = 38,
        ContractorFullName = 39,
        INN = 40,
        /// <summary>
        /// The numbers are explicit, so inserting a member does not shift them.
        /// </summary>
        KPP = 41, //38 сдвиг
        AddressDeJure = 42, //39 сдвиг
        Description = 43, //40 сдвиг
        IdServiceLevel = 44,
        IdContractorClientTariff = 45,
        IdDriverClientTariff = 46,
        /// <summary>
        /// IsCashless = 47 is the last number in use.
        /// </summary>
        IsCashless = 47
    };

    public enum EnumCostGroupProperties
    {
        /// <summary>
        /// None = 0 means no cost group property.
        /// </summary>
        None = 0,
        Id = 1,
        Name = 2
    }
}
