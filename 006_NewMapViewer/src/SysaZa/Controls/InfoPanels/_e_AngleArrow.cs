/*
 * Four corner directions, each combining left or right with down or up.
 */
namespace SysaZa.Controls.InfoPanels
{
    internal enum _e_AngleArrow
    {
        eLeftDown,
        eRightDown,
        eLeftUp,
        eRightUp
    }
}
