namespace VellaNix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must match the SDK type library exactly.
    /// </summary>
    [Guid("C5D4801F-6759-4843-8D58-B2B5474BB955")]
    public enum EConnectivityMode
    {
        /// <summary>
        /// Each value is passed across COM as its integer, so the numbers must stay as they are
        /// even when members are renamed or reordered.
        /// </summary>
        ECM_None = 0,
        ECM_Inactive = 1,
        ECM_ToRemoteOnly = 2,
        ECM_FromRemoteOnly = 3,
        ECM_Bidirectional = 4
    }

    [Guid("655FC684-9398-46B0-B1AC-8482563E9617")]
    public enum ESoundClipType
    {
        ESCT_None = 0,
        ESCT_WaveFile = 1,
        ESCT_DialTone = 2,
        ESCT_RingTone = 3,
        ESCT_RingBack = 4,
        ESCT_CallWaitingTone = 5,
        ESCT_BusyTone = 6,
        ESCT_ReorderTone = 7,
        ESCT_UserNotFoundTone = 8,
        ESCT_NetworkBusyTone = 9
    }

    /// <summary>
    /// Interop interface for a softphone account: every DispId must match the SDK's dispatch table,
    /// because calls are bound by number, not by name.
    /// </summary>
    [ComImport, Guid("2A7D3DB8-379E-4190-AB2A-D4FFF81F687B")]
    public interface IAccount
    {
        /// <summary>
        /// Indexer keyed by field name, exposed to .NET as "Value"; both accessors share DispId 0,
        /// which COM treats as the default property.
        /// </summary>
        [DispId(0), IndexerName("Value")]
        string this[[In, MarshalAs(UnmanagedType.BStr)] string Field] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Field and property writes are presumably staged until Apply is called; this is not shown
        /// here.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Apply();

        [DispId(2)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        [DispId(4)]
        string Username { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        string Password { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        string DisplayName { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(7)]
        string Domain { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    [ComImport, Guid("6C1BFAF6-25BF-42B4-9BF4-740FE7B56B99")]
    public interface IAudioCodec
    {
        [DispId(2)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(3)]
        uint SamplingRate { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
    }

    /// <summary>
    /// Interop interface for a single call; the DispIds have gaps (5, 10 to 15, 17, 19), so new
    /// members must reuse the SDK's own numbers rather than the next free one.
    /// </summary>
    [ComImport, Guid("D26FA5A9-250C-4314-AE63-4558245F18F4")]
    public interface ICall
    {
        /// <summary>
        /// By default dials with two-way audio and no video; the numbers passed must be
        /// EConnectivityMode values the SDK accepts.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Dial([In, MarshalAs(UnmanagedType.Interface)] IAccount Account, [In, MarshalAs(UnmanagedType.BStr)] string Address, [In] EConnectivityMode AudioMode = EConnectivityMode.ECM_Bidirectional, [In] EConnectivityMode VideoMode = EConnectivityMode.ECM_None);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Hangup();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Answer([In] EConnectivityMode AudioMode = EConnectivityMode.ECM_Bidirectional, [In] EConnectivityMode VideoMode = EConnectivityMode.ECM_None);
        /// <summary>
        /// 0x1e6 is 486, the SIP "Busy Here" response, so the caller sees busy unless another code
        /// is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Reject([In] int SipResponseCode = 0x1e6);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void BasicTransfer([In, MarshalAs(UnmanagedType.BStr)] string Address);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void AttendedTransfer([In, MarshalAs(UnmanagedType.Interface)] ICall Call);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void SendRingback();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void Hold([In] bool Enabled);

        /// <summary>
        /// DispId 0x10 is 16 and 0x15 is 21; hex and decimal are mixed, so check the value, not the
        /// style, when comparing with the SDK.
        /// </summary>
        [DispId(0x10)]
        bool LocalHold { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] get; }

        /// <summary>
        /// The spelling "Transfering" must stay, because it matches the SDK member name.
        /// </summary>
        [DispId(0x12)]
        bool Transfering { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; }

        [DispId(20)]
        string RemoteAddress { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x15)]
        ECallStatus Status { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }
    }

    [ComImport, Guid("83C88AF7-F642-405B-824E-09ACAE548831")]
    public interface ISipMessage
    {
        [DispId(1)]
        string Content { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport, Guid("CCD76CB3-3EB2-41C8-8ACC-5C501B101F2C")]
    public interface ISipSignal
    {
        [DispId(4)]
        ISipMessage SipMessage { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// The event delegates carry the SDK's generated names (see _IPhoneEvents_Event).
    /// </summary>
    public delegate void _IPhoneEvents_OnAccountStatusEventHandler([In, MarshalAs(UnmanagedType.Interface)] IAccount Account, [In] EAccountStatus Status, [In] int SipResponseCode, [In, MarshalAs(UnmanagedType.BStr)] string SipResponseReason);

    public delegate void _IPhoneEvents_OnCallStatusEventHandler([In, MarshalAs(UnmanagedType.Interface)] ICall Call, [In] ECallStatus Status);

    public delegate void _IPhoneEvents_OnIncomingCallEventHandler([In, MarshalAs(UnmanagedType.Interface)] ICall Call, [In, MarshalAs(UnmanagedType.Interface)] ISipSignal Sip);

    public delegate void _IPhoneEvents_OnMicrophoneLevelChangedEventHandler([In] int Level);

    public delegate void _IPhoneEvents_OnMicrophoneVolumeChangeEventHandler([In] int Volume);

    public delegate void _IPhoneEvents_OnSpeakerLevelChangedEventHandler([In] int Level);

    public delegate void _IPhoneEvents_OnSpeakerVolumeChangeEventHandler([In] int Volume);
}
