using CYVADEX;
using NLog;
using System.Windows.Forms;

namespace CYVADEX.CYVADEX_Phone
{
    /// <summary>
    /// Direction of a single call, with no value for none or both.
    /// </summary>
    public enum CallDirection
    {
        Incoming,
        Outgoing
    }

    public enum AccountStatus
    { Register, RegisterFailed, RegisterTimeout }

    public delegate void CallAcceptHandle(Line _line);

    // тип телефонного номера
    public enum ETypePhoneNumber
    {
        Unknown,

        InternalThisOrganization,

        InternalHomeNet,

        ExternalOrganization,

        External
    }

    // тип звукового оповещения
    public enum SoundType
    {
        None,

        // звук входящего сигнала
        Ring,

        // звук исходящего сигнала
        Dial,

        // звук сигнала "занято"
        Busy
    }

    /// <summary>
    /// Call states, where integer values follow member order; PreHangup is last, so its value is
    /// higher than Hangup's although it comes before it in a call.
    /// </summary>
    public enum LineState
    {
        None,

        Ringing,

        Connected,

        Hold,

        HoldOff,

        Hangup,

        // По логике должен быть до Hangup, но так как решение хардкодить стейты CallState кодом было принято после запила продакшна, было принято решение дописать стейт как крайний
        PreHangup,
    }
}
