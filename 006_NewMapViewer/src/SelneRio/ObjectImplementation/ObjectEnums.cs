/*
 * Declares the codes used for map objects: the last change to a GPS object, results of object-list
 * operations, device status and type, driver and GPS-coordinate status, building purposes, street
 * types and object kinds. Each enum is int-backed with explicit values, so each member keeps its
 * number even if the members are reordered. Several enums put Unknown or None at 0, and a few use
 * -1 instead, which changes what a zero-initialized field means.
 */
namespace SelneRio.ObjectImplementation
{
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Последнее изменение GPS-объекта
    /// </summary>
    public enum _e_LastOperationGPSObject : int
    {
        /// <summary>
        /// None (0) is the default, meaning neither the position nor the time of the last
        /// coordinate has changed.
        /// </summary>
        None = 0,
        PositionChange = 1,
        TimeLastCoordChange = 2
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Результат операции с объектами карты
    /// </summary>
    public enum _e_OperationObjectsError : int
    {
        /// <summary>
        /// Values match _e_OperationLayerError member for member: Unknown 0 and Success 1, then
        /// already exists, empty list, index out of range, not found and incorrect ID as 2 to 6.
        /// </summary>
        Unknown = 0,
        Success = 1,
        ObjectWithThisIDAlreadyExist = 2,
        ListObjectsIsEmpty = 3,
        IndexObjectsOutOfRange = 4,
        ObjectNotFound = 5,
        IncorrectIDObject = 6
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Статус подключения устройства
    /// </summary>
    public enum _e_PDAStatusId : int
    {
        /// <summary>
        /// Unknown (0) is the default and is distinct from Disconnect (1), so an unset status is
        /// not read as disconnected.
        /// </summary>
        Unknown = 0,
        Disconnect = 1,
        Connected = 2
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Назначение зданий
    /// </summary>
    public enum _e_PurposesBuildings : int
    {
        /// <summary>
        /// Values run without gaps from 0 to 54, so any int in that range cast to this type is a
        /// named member (for example, 25 gives AZS), and Unknown (0) is the default.
        /// </summary>
        Unknown = 0,
        AdministrationBuilding = 1,
        Construction = 2,
        CarWash = 3,
        ConstructionBuilding = 4,
        EconomyKorpus = 5,
        Shop = 6,
        Garage = 7,
        ApartmentHouse = 8,
        BathSauna = 9,
        Warehouse = 10,
        ApartmentHouseWithAdministrationPremises = 11,
        MedicalInstitution = 12,
        IndustrialKorpus = 13,
        STO = 14,
        PrivateHouse = 15,
        ConstructionApartmentHouse = 16,
        School = 17,
        KinderGarten = 18,
        SportConstruction = 19,
        Hostel = 20,
        HighSchool = 21,
        RestaurantDiningRoomCafe = 22,
        DekorationConstruction = 23,
        KPP = 24,
        AZS = 25,
        AGZS = 26,
        Parking = 27,
        PostGIBDD = 28,
        Workshop = 29,
        SanatoriumDispensary = 30,
        TradingPavilion = 31,
        Monument = 32,
        TechnicalSchoolSchool = 33,
        CulturalEstablishment = 34,
        RepairedBuilding = 35,
        Hotel = 36,
        AutoSalon = 37,
        ConstructionAdministrationBuilding = 38,
        VeterinaryClinic = 39,
        ReligiousConstruction = 40,
        HospitalKorpus = 41,
        LandingStage = 42,
        SportsBase = 43,
        TradingEntertainingComplex = 44,
        ExternAdvertising = 45,
        ScientificInstitution = 46,
        TradingEntertaining = 47,
        Airport = 48,
        BaseRestBoardingHouse = 49,
        Supermarket = 50,
        UndergroundConstruction = 51,
        EntertainingGamblingInstitution = 52,
        Hothouses = 53,
        EasySchool_Garden = 54
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Статус водителя
    /// </summary>
    public enum _e_StatusDriver : int
    {
        /// <summary>
        /// No member has the value 1, since Dinner starts at 2, so casting 1 gives a value that
        /// Enum.IsDefined reports as undefined and ToString prints as "1".
        /// </summary>
        Unknown = 0,
        Dinner = 2,
        Repair = 3,
        Wheel = 4
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Статус GPS-координат
    /// </summary>
    public enum _e_StatusGPSCoords : int
    {
        /// <summary>
        /// Unknown (0) and None (1) are separate values, so code testing for None does not match a
        /// zero-initialized field.
        /// </summary>
        Unknown = 0,
        None = 1,
        NoActual = 2,
        Actual = 3,
        Absent = 4
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Тип устройства
    /// </summary>
    public enum _e_TypePDAId : int
    {
        /// <summary>
        /// None (0) is what a zero-initialized field holds, while Phone is 1 and PDA is 2.
        /// </summary>
        None = 0,
        Phone = 1,
        PDA = 2
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Тип улицы
    /// </summary>
    public enum _e_TypeStreet : int
    {
        /// <summary>
        /// Unknown is -1, so a zero-initialized value reads as Street, and the named street types
        /// run without gaps from 0 to 15.
        /// </summary>
        Unknown = -1,
        Street = 0,
        Prospekt = 1,
        Pereulok = 2,
        Bulvar = 3,
        Naberezhnaya = 4,
        Kwartal = 5,
        Proezd = 6,
        Tupik = 7,
        Kazarma = 8,
        Shosse = 9,
        Territory = 10,
        Poselok = 11,
        Mikroraion = 12,
        Ploschad = 13,
        Spusk = 14,
        Trakt = 15
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Тип объекта карты
    /// </summary>
    public enum _e_TypesObjectsMap : int
    {
        /// <summary>
        /// Unknown is -1, so a zero-initialized value reads as Building, not Unknown, and the two
        /// GPS kinds are 5 and 6.
        /// </summary>
        Unknown = -1,
        Building = 0,
        Area = 1,
        Street = 2,
        Building2GIS = 3,
        TextLabel = 4,
        GPSObject = 5,
        GPSDriver = 6
    }
    //---------------------------------------------------------------------------------------------------
}
