/*
 * Declares managed views of COM types so the program can call a native component through
 * runtime-generated COM interop: string lists, subscription and transfer requests, video codecs
 * and their list, and video playback control. The interfaces carry GUIDs and dispatch IDs that
 * must match the component's type library, and the runtime implements every method by marshaling
 * the arguments and forwarding the call. The three classes let code create the component's objects
 * with new, which activates the COM class by its GUID, and then reach them through the interfaces
 * they implement. The collections expose enumeration through the COM new-enum member, adapted to
 * IEnumerator.
 */
namespace VellaNix
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType(0x10c0) combines FDual, FNonExtensible and FDispatchable, so the interface is
    /// dual. Vtable calls use slots in the order the members are declared here, so reordering or
    /// inserting members would call the wrong native method.
    /// </summary>
    [ComImport, Guid("81126448-24C5-4FCE-AFCA-55310B195320"), TypeLibType(0x10c0)]
    public interface IStringList : System.Collections.IEnumerable
    {
        /// <summary>
        /// The custom marshaler wraps the IEnumVARIANT returned by the component as an IEnumerator,
        /// which is what lets foreach run over the list. DispId(-4) is the standard new-enum
        /// member, and new hides IEnumerable.GetEnumerator so that this declaration is the one
        /// bound to the COM slot.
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
        /// <summary>
        /// The DispId on the property and on its getter must agree with the type library's dispatch
        /// ID for late-bound calls to reach the member.
        /// </summary>
        [DispId(1)]
        EProtocolType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        [DispId(2)]
        string Address { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        string DisplayName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(4)]
        string InviteMessage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Optional with DefaultParameterValue(false) lets C# callers write Accept() and pass false
        /// for applyToIMToo; Reject below works the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void Accept([In, Optional, DefaultParameterValue(false)] bool applyToIMToo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void Reject([In, Optional, DefaultParameterValue(false)] bool applyToIMToo);
    }

    [ComImport, Guid("86A9FB97-C35C-4BD2-8499-3D495607831B"), TypeLibType(0x10c0)]
    public interface ITransferRequest
    {
        /// <summary>
        /// TypeLibFunc(0x400) marks these getters non-browsable, which hides them from type-library
        /// browsers but does not change how they are called.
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
        /// <summary>
        /// uint carries the component's unsigned values as they are; no range is checked on the
        /// managed side.
        /// </summary>
        [DispId(3)]
        uint CpuUsage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }
        [DispId(4)]
        uint PictureQuality { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; }
    }

    [ComImport, Guid("2961F256-9760-4861-9612-65C3924DDCEB"), TypeLibType(0x10c0)]
    public interface IVideoCodecList : System.Collections.IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x400), DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// DispId(0) makes the indexer the default member, so late-bound callers can index the list
        /// directly. Index is passed unchanged, and its bounds are left to the component, so pair
        /// it with Count or use foreach.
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
        /// The three values are passed unchanged as 32-bit integers, and nothing on this side
        /// validates them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Play([In] int Width, [In] int Height, [In] int FrameRate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Stop();
    }

    /// <summary>
    /// ComImport with FCanCreate means new PrivacyRuleListClass() creates the COM object registered
    /// under this GUID. ClassInterfaceType.None means no class interface is generated, so members
    /// are reached through the listed interfaces.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("40021A2C-24AF-46C1-94CE-A352A660D509")]
    public class PrivacyRuleListClass : IPrivacyRuleList, PrivacyRuleList, System.Collections.IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4), TypeLibFunc(0x400)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// These extern virtual members have no managed body; the runtime routes each call to the
        /// matching member of the COM object, using the DispId and signature declared here.
        /// </summary>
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
        /// <summary>
        /// This keeps the same signature and marshaling as IStringList.Add, because the class
        /// member is what implements that interface slot.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([MarshalAs(UnmanagedType.BStr), In] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void Clear();
    }

    /// <summary>
    /// Creating VideoControlClass activates the component's video control, and Play and Stop
    /// forward to it. Nothing here tracks whether Play was called before Stop.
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
