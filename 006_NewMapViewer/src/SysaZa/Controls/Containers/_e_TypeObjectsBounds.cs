/*
 * Names kinds of object bounds, and members after Unknown (0) take implicit values 1 to 10, so
 * reordering them changes their numbers.
 */
using System.Windows.Forms;



namespace SysaZa.Controls.Containers
{
    public enum _e_TypeObjectsBounds
    { 
        Unknown = 0,

        AdressBranch,
        LevelHeading,
        Contact,
        ExpandDriverCard,
        DriverWatch,
        
        OrderAdressFrom,
        OrderAdressTo,
        OrderRoute,
        OrderRouteDriverFrom,
        OrderRouteDriverTo
    }
}
