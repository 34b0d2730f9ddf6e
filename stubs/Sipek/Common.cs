// Stand-in for the Sipek SDK's Sipek.Common contracts (accounts, configuration, media, timers),
// written from what 002's phone adapters (MeltaFenPhone.cs) implement and call. No SIP stack.
using System.Collections.Generic;

namespace Sipek.Common
{
    public delegate void TimerExpiredCallback(object sender, System.EventArgs e);

    public enum ETransportMode
    {
        TransportUdp,
        TransportTcp,
        TransportTls
    }

    public enum EDtmfMode
    {
        DM_Outband,
        DM_Inband,
        DM_Transparent
    }

    public enum ETones
    {
        DialTone,
        CongestionTone,
        RingbackTone,
        IncomingCall
    }

    public interface ITimer
    {
        bool Start();
        bool Stop();
        int Interval { get; set; }
        TimerExpiredCallback Elapsed { set; }
    }

    public interface IAccount
    {
        bool Enabled { get; set; }
        string AccountName { get; set; }
        string HostName { get; set; }
        string Id { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
        string DisplayName { get; set; }
        string DomainName { get; set; }
        int RegState { get; set; }
        int Index { get; set; }
        string ProxyAddress { get; set; }
        ETransportMode TransportMode { get; set; }
    }

    public interface IConfiguratorInterface
    {
        bool IsNull { get; }
        bool CFUFlag { get; set; }
        string CFUNumber { get; set; }
        bool CFNRFlag { get; set; }
        string CFNRNumber { get; set; }
        bool DNDFlag { get; set; }
        bool AAFlag { get; set; }
        bool CFBFlag { get; set; }
        string CFBNumber { get; set; }
        int SIPPort { get; set; }
        bool PublishEnabled { get; set; }
        string StunServerAddress { get; set; }
        EDtmfMode DtmfMode { get; set; }
        int Expires { get; set; }
        int ECTail { get; set; }
        bool VADEnabled { get; set; }
        string NameServer { get; set; }
        int DefaultAccountIndex { get; set; }
        List<IAccount> Accounts { get; }
        List<string> CodecList { get; set; }
        void Save();
    }

    public interface IMediaProxyInterface
    {
        int playTone(ETones toneId);
        int stopTone();
    }
}
