namespace VellaNix
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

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
}
