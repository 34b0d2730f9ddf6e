namespace VellaNix
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 0x10c0 marks a dual, dispatchable interface, so calls may go through the vtable
    /// or IDispatch; member order and DispIds must match the engine's type library or calls land on
    /// the wrong method.
    /// </summary>
    [ComImport, Guid("81126448-24C5-4FCE-AFCA-55310B195320"), TypeLibType(0x10c0)]
    public interface IStringList : System.Collections.IEnumerable
    {
        /// <summary>
        /// The custom marshaler turns the COM IEnumVARIANT returned by the engine into a .NET
        /// IEnumerator, which is what lets foreach work over this list; removing it breaks
        /// enumeration from managed code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x400), DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.BStr)] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Clear();
    }

    [ComImport, Guid("70444F6C-025D-4DD9-A226-5D5922B4A6ED"), TypeLibType(0x10c0)]
    public interface ISubscriptionRequest
    {
        [DispId(1)]
        EProtocolType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        [DispId(2)]
        string Address { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        string DisplayName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(4)]
        string InviteMessage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void Accept([In, Optional, DefaultParameterValue(false)] bool applyToIMToo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void Reject([In, Optional, DefaultParameterValue(false)] bool applyToIMToo);
    }

    [ComImport, Guid("86A9FB97-C35C-4BD2-8499-3D495607831B"), TypeLibType(0x10c0)]
    public interface ITransferRequest
    {
        /// <summary>
        /// TypeLibFunc 0x400 marks these getters as hidden in the type library; they stay callable
        /// from .NET and by DispId.
        /// </summary>
        [DispId(1)]
        string TargetDisplayName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x400), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string TargetAddress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x400), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        bool IsAttended { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x400), DispId(3)] get; }
        [DispId(4)]
        bool AmITarget { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x400), DispId(4)] get; }
        [DispId(5)]
        EConnectivityMode ProposedAudioMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x400), DispId(5)] get; }
        [DispId(6)]
        EConnectivityMode ProposedVideoMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x400), DispId(6)] get; }
    }

    [ComImport, TypeLibType(0x10c0), Guid("57F4BBC8-E2A3-4679-AEF7-332DF48DC4EF")]
    public interface IVideoCodec
    {
        [DispId(1)]
        bool Enable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        [DispId(2)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        uint CpuUsage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }
        [DispId(4)]
        uint PictureQuality { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; }
    }

    [ComImport, Guid("2961F256-9760-4861-9612-65C3924DDCEB"), TypeLibType(0x10c0)]
    public interface IVideoCodecList : System.Collections.IEnumerable
    {
        /// <summary>
        /// Same enumerator bridging as the string list: the engine hands back IEnumVARIANT and the
        /// marshaler wraps it so foreach yields IVideoCodec items.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x400), DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// The indexer is DispId 0, the COM default member, so scripting clients can index the list
        /// without naming a property.
        /// </summary>
        [DispId(0)]
        IVideoCodec this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0), TypeLibFunc(0x400)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1), TypeLibFunc(0x400)] get; }
    }

    [ComImport, TypeLibType(0x10c0), Guid("71317814-1B94-4DF9-94CA-D3FF17836F42")]
    public interface IVideoControl
    {
        /// <summary>
        /// Width, Height and FrameRate are passed straight through as ints; this wrapper checks no
        /// range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Play([In] int Width, [In] int Height, [In] int FrameRate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Stop();
    }

    /// <summary>
    /// The \0\0 terminator in ComSourceInterfaces is how the runtime reads the list of event
    /// interfaces; the engine raises its events through _IPhoneEvents and the runtime exposes them
    /// via _IPhoneEvents_Event.
    /// </summary>
    [ComImport, Guid("7D6DFC05-6E81-4B34-96B9-FEC547BB045C"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("VellaNix._IPhoneEvents\0\0")]
    public class PhoneClass : IPhone, Phone, _IPhoneEvents_Event
    {
        /// <summary>
        /// All members are extern with InternalCall/Runtime, so the runtime routes each call to the
        /// COM object created from this class's GUID; no managed body runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern void Start();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Stop();
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartDTMF([In] EDTMFTone Tone, [In] bool PlayOnSpeaker);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        public virtual extern void StopDTMF([In] EDTMFTone Tone);
        /// <summary>
        /// Width, Height and FrameRate default to 0 when omitted, so a call with only a path passes
        /// zeros for the video settings.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartRecording([MarshalAs(UnmanagedType.BStr), In] string Path, [In, Optional, DefaultParameterValue((short) 0)] short Width, [In, Optional, DefaultParameterValue((short) 0)] short Height, [In, Optional, DefaultParameterValue((short) 0)] short FrameRate);
        /// <summary>
        /// DispIds here are mixed decimal and hex (0x15 is 21, right after StartRecording's 20);
        /// they must equal the engine's ids, not a sequence chosen on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        public virtual extern void StopRecording();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        public virtual extern void EnableSpeakerPhone([In] bool Value);
        /// <summary>
        /// When omitted, MBSize is 100 and Files is 3, so a call with only a file name passes 100
        /// and 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern void StartLogging([MarshalAs(UnmanagedType.BStr), In] string FileName, [In, Optional, DefaultParameterValue(100)] int MBSize, [In, Optional, DefaultParameterValue((short) 3)] short Files);
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopLogging();
        /// <summary>
        /// AsynStart has its own dispatch id (30) separate from Start (1), so the two are distinct
        /// engine entry points and not an overload of one call.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AsynStart();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        public virtual extern void EnableAudioCodec([In, MarshalAs(UnmanagedType.BStr)] string CodecName, [In] bool Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        public virtual extern void EnableVideoCodec([MarshalAs(UnmanagedType.BStr), In] string CodecName, [In] bool Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)]
        public virtual extern void EnableSIPMessageAdornment([In] bool Value);
        /// <summary>
        /// ErrorCode is an out parameter, so the caller reads it after the call returns. LoopClip
        /// and SendToSpeaker both default to true when omitted.
        /// </summary>
        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartStreamingSoundClip([In, MarshalAs(UnmanagedType.BStr)] string Path, [Out] out EMediaFileError ErrorCode, [Optional, In, DefaultParameterValue(true)] bool LoopClip, [In, Optional, DefaultParameterValue(true)] bool SendToSpeaker);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25)]
        public virtual extern void StopStreamingSoundClip();
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("40021A2C-24AF-46C1-94CE-A352A660D509")]
    public class PrivacyRuleListClass : IPrivacyRuleList, PrivacyRuleList, System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM DISPID_NEWENUM slot, so scripting clients and the runtime
        /// find the enumerator through it; the id must stay -4 for enumeration to work through
        /// IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4), TypeLibFunc(0x400)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Insert([In, MarshalAs(UnmanagedType.Interface)] IPrivacyRule Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] IPrivacyRule Value);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("6CF4F8B8-8B7B-491A-A674-C87BE88FFD7A")]
    public class StringListClass : IStringList, StringList, System.Collections.IEnumerable
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x400)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([MarshalAs(UnmanagedType.BStr), In] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void Clear();
    }

    /// <summary>
    /// Creatable class for the video preview; it binds to IVideoControl, so its DispIds 1 and 2
    /// must match Play and Stop there.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("85C64498-0D60-41B4-804B-7704F5A7F1DC"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class VideoControlClass : IVideoControl, VideoControl
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Play([In] int Width, [In] int Height, [In] int FrameRate);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Stop();
    }
}
