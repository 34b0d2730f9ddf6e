/*
 * Names the places a banner can be put, each with an explicit int value from Unknown (0), the
 * zero-initialized default, through Map (7).
 */
namespace SelneRio.Advertising
{
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Место размещения баннера
    /// </summary>
    public enum _e_TypeBaner : int
    {
        Unknown = 0,
        ListOrg = 1,
        StartPage = 2,
        FinishPage = 3,
        UnderListOrg = 4,
        PanelInstruments = 5,
        Bottom = 6,
        Map = 7
    }
    //---------------------------------------------------------------------------------------------------
}
