namespace VellaNix
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The phone engine's main interface: start and stop, its accounts, calls, audio devices and
    /// sound clips. Collections are indexed from 1, as the engine's callers read them.
    /// </summary>
    [ComImport, Guid("B1C7940B-4AA2-4FDA-919F-1E3A4EC56DD6"), TypeLibType(0x10c0)]
    public interface IPhone
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Start();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Stop();
        [DispId(3)]
        IAccountList Accounts { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        ICallList Calls { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        IAudioCodecList AudioCodecs { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6)]
        ISpeaker Speaker { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(7)]
        IMicrophone Microphone { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(8)]
        ISoundClipList SoundClips { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Coclass interface: `new Phone()` creates the class named by CoClass and hands back this
    /// interface, with the engine's events on it.
    /// </summary>
    [ComImport, Guid("B1C7940B-4AA2-4FDA-919F-1E3A4EC56DD6"), CoClass(typeof(PhoneClass))]
    public interface Phone : IPhone, _IPhoneEvents_Event
    {
    }

    [ComImport, Guid("4DF5CE3D-33C4-4390-A170-80AA48BFFB91"), TypeLibType(0x10c0)]
    public interface IAccountList
    {
        [DispId(0)]
        IAccount this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAccount Add();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Delete([In, MarshalAs(UnmanagedType.Interface)] IAccount Account);
    }

    [ComImport, Guid("83F52C01-E1A0-41D5-8233-2FE3DAA3011E"), TypeLibType(0x10c0)]
    public interface ICallList
    {
        [DispId(0)]
        ICall this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICall Add();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Delete([In, MarshalAs(UnmanagedType.Interface)] ICall Call);
    }

    /// <summary>
    /// Same enumerator bridging as the string list: foreach yields IAudioCodec items.
    /// </summary>
    [ComImport, Guid("F05A2B0D-3C6B-4C7F-9B0E-6B1E0B7C2A41"), TypeLibType(0x10c0)]
    public interface IAudioCodecList : System.Collections.IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x400), DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Volume is the device's output volume; Play starts a clip on it and returns the token that
    /// Stop takes to end that clip.
    /// </summary>
    [ComImport, Guid("2E7F0C55-8E0B-4E2A-A5E1-3C9D5B0F6A12"), TypeLibType(0x10c0)]
    public interface ISpeaker
    {
        [DispId(1)]
        int Volume { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISoundClipToken Play([In, MarshalAs(UnmanagedType.Interface)] ISoundClip Clip, [In] bool Loop);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Stop([In, MarshalAs(UnmanagedType.Interface)] ISoundClipToken Token);
    }

    [ComImport, Guid("9A3D6E21-47C8-4B5F-8D2E-0F1C7B6A5E34"), TypeLibType(0x10c0)]
    public interface IMicrophone
    {
        [DispId(1)]
        int Volume { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In] set; }
    }

    [ComImport, Guid("6B4E8F13-2D7A-4C91-B05E-7A3F9C2D1E86"), TypeLibType(0x10c0)]
    public interface ISoundClipList
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISoundClip FindByType([In] ESoundClipType Type);
    }

    [ComImport, Guid("D58C2A97-1F3E-4B60-9C7D-4E2B8A1F0C53"), TypeLibType(0x10c0)]
    public interface ISoundClip
    {
    }

    [ComImport, Guid("71E9B3C4-5A2D-4F8E-A61B-9D0C3E7F2B18"), TypeLibType(0x10c0)]
    public interface ISoundClipToken
    {
    }

    /// <summary>
    /// Coclass interfaces and members of the creatable lists and the video preview declared beside
    /// them (StringListClass, PrivacyRuleListClass, VideoControlClass).
    /// </summary>
    [ComImport, Guid("81126448-24C5-4FCE-AFCA-55310B195320"), CoClass(typeof(StringListClass))]
    public interface StringList : IStringList
    {
    }

    [ComImport, Guid("3C8F1E62-9B4D-4A07-8E5C-2F6D1A9B7C40"), TypeLibType(0x10c0)]
    public interface IPrivacyRule
    {
    }

    [ComImport, Guid("E4A72D19-6C3B-4F85-B2D0-8A1E5F9C3B67"), TypeLibType(0x10c0)]
    public interface IPrivacyRuleList : System.Collections.IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x400), DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Insert([In, MarshalAs(UnmanagedType.Interface)] IPrivacyRule Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IPrivacyRule Value);
    }

    [ComImport, Guid("E4A72D19-6C3B-4F85-B2D0-8A1E5F9C3B67"), CoClass(typeof(PrivacyRuleListClass))]
    public interface PrivacyRuleList : IPrivacyRuleList
    {
    }

    [ComImport, Guid("71317814-1B94-4DF9-94CA-D3FF17836F42"), CoClass(typeof(VideoControlClass))]
    public interface VideoControl : IVideoControl
    {
    }

    [Guid("0B9E4C73-8D2F-4A16-9E3B-5C7A1D8F2E09")]
    public enum EProtocolType
    {
    }
}
