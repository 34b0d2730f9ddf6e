/*
 * Lists contact kinds with fixed int values; Unknown is 127 rather than 0, so a zero-initialized
 * value matches no member.
 */
namespace SelneRio.Contacts
{
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Тип контакта
    /// </summary>
    public enum _e_TypeContact : int
    {
        Unknown = 127,
        Phone = 1,
        Fax = 2,
        EMail = 3,
        HTTP = 4,
        ICQ = 5
    }
    //---------------------------------------------------------------------------------------------------
}
