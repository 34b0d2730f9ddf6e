/*
 * Declares call-direction and analog/digital line-type codes for the phone module.
 */
using System.IO.Ports;
using CYVADEX;

namespace CYVADEX.CYVADEX_Phone
{
    public enum _ET_CallDirection
    {
        None,
        In,
        Out,
        Both
    }

    public enum _e_TypeLineCall
    {
        Unknown,
        Digital,
        Analog
    }
}
