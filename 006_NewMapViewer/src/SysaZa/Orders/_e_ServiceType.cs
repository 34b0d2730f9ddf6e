/*
 * Declares two enums: _e_ServiceType, with explicit codes 0 to 15, and _e_ServiceImageType, which
 * names images for services and their advance variants.
 */
namespace SysaZa.Orders
{
    public enum _e_ServiceType
         {
        None = 0,
        Taxi = 1,
        Cargo = 2,
        Passenger = 3,
        Evacuater = 4,
        Premises = 5,
        Tourism = 6,
        Office = 7,
        TaxiEconom = 8,
        TaxiVIP = 9,
        FireWork = 10,
        AdvertAction = 11,
        Bucket = 12,
        Three = 13,
        Two = 14,
        Deshevoe = 15

    }
     /// <summary>
    /// Типы изображений часто используемых сервисов
    /// </summary>
     public enum _e_ServiceImageType
     {
         None = 0,
         /// <summary>
         /// Taxi is set to 1 and each later member counts up from it, so Taxi_Preliminary is 2 and
         /// Deshevoe_Advance is 23.
         /// </summary>
         Taxi = 1,
         Taxi_Preliminary,
         Taxi_PlusTime,
         /// <summary>
         /// These numbers do not match _e_ServiceType: Cargo is 4 here but 2 there, so a cast
         /// between the two enums gives the wrong member.
         /// </summary>
         Cargo,
         Cargo_Advance,
         Evacuater,
         Evacuater_Advance,
         Passanger,
         Passanger_Advance,
         Taxi_Vip,
         Taxi_Econom,
         Taxi_Vip_Advance,
         Taxi_Econom_Advance,
         AdvertAction,
         AdvertAction_Advance,
         Bucket,
         Bucket_Advance,
         Three,
         Three_Advance,
         Two,
         Two_Advance,
         Deshevoe,
         Deshevoe_Advance,

         /// <summary>
         /// The tmp_ members sit at 101 to 103, well past the counted range that ends at 23.
         /// </summary>
         tmp_Office=101,
         tmp_Premises=102,
         tmp_Turizm=103
     }
}
