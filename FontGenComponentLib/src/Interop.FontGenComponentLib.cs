/*
 * Exposes a licensed, creatable COM control to managed code through its IDispatch interface. The
 * control carries font settings (name, size, italic, underline, strike-out) and per-character data
 * (map, value, width, height, pixels). Constructing the coclass interface creates
 * FontGenComponentClass, and each extern member call is forwarded to the COM object by the runtime
 * using the listed DispIds. Events are wired through a sink helper and an event provider bound to
 * the event interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FontGenComponentLib
    {
    /// <summary>
    /// Event sink object that implements the event interface; since that interface declares no
    /// members, it has nothing to dispatch.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DFontGenComponentEvents_SinkHelper : _DFontGenComponentEvents
    {
        /// <summary>
        /// Connection cookie for this sink; it stays 0 until assigned, and the internal constructor
        /// keeps creation inside this assembly.
        /// </summary>
        public int m_dwCookie;
        internal _DFontGenComponentEvents_SinkHelper() { m_dwCookie = 0; }
    }

    /// <summary>
    /// The GUID is the class id used to create the object; ComSourceInterfaces takes a
    /// null-separated, double-null-terminated list, here naming one event interface.
    /// </summary>
    [ComImport, Guid("BC8937C4-1F5D-4C65-BF83-29E48D41AE76")]
    [ComSourceInterfaces("FontGenComponentLib._DFontGenComponentEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    public class FontGenComponentClass : _DFontGenComponent, FontGenComponent, _DFontGenComponentEvents_Event
    {
        /// <summary>
        /// -552 is the standard ActiveX dispatch id for showing the About box, so hosts can call it
        /// without knowing this interface.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
        /// <summary>
        /// DispIds here must match those on _DFontGenComponent, because late-bound calls are routed
        /// through IDispatch by these ids.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetFontDialog();
        [DispId(1)]
        public virtual extern string MyFontName { [DispId(1)] get; [DispId(1)] set; }
        [DispId(2)]
        public virtual extern int MyFontSize { [DispId(2)] get; [DispId(2)] set; }
        [DispId(3)]
        public virtual extern int MyFontItalic { [DispId(3)] get; [DispId(3)] set; }
        [DispId(4)]
        public virtual extern int MyFontUnderline { [DispId(4)] get; [DispId(4)] set; }
        [DispId(5)]
        public virtual extern int MyFontStrikeOut { [DispId(5)] get; [DispId(5)] set; }
        /// <summary>
        /// Typed object, so values cross as VARIANTs and the caller must cast to whatever the
        /// control returns.
        /// </summary>
        [DispId(6)]
        public virtual extern object MyCharMap { [DispId(6)] get; [DispId(6)] set; }
        [DispId(7)]
        public virtual extern int MyCharValue { [DispId(7)] get; [DispId(7)] set; }
        [DispId(8)]
        public virtual extern int MyCharWidth { [DispId(8)] get; [DispId(8)] set; }
        [DispId(9)]
        public virtual extern int MyCharHeight { [DispId(9)] get; [DispId(9)] set; }
        [DispId(10)]
        public virtual extern object MyCharPixels { [DispId(10)] get; [DispId(10)] set; }
    }

    /// <summary>
    /// Pure dispinterface: every member call goes through IDispatch::Invoke with its DispId rather
    /// than through a vtable slot.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("DC0D972C-5A8C-4B5D-85C3-1E5AD4947B42")]
    public interface _DFontGenComponent
    {
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetFontDialog();
        [DispId(1)]
        string MyFontName { [DispId(1)] get; [DispId(1)] set; }
        [DispId(2)]
        int MyFontSize { [DispId(2)] get; [DispId(2)] set; }
        [DispId(3)]
        int MyFontItalic { [DispId(3)] get; [DispId(3)] set; }
        [DispId(4)]
        int MyFontUnderline { [DispId(4)] get; [DispId(4)] set; }
        [DispId(5)]
        int MyFontStrikeOut { [DispId(5)] get; [DispId(5)] set; }
        [DispId(6)]
        object MyCharMap { [DispId(6)] get; [DispId(6)] set; }
        [DispId(7)]
        int MyCharValue { [DispId(7)] get; [DispId(7)] set; }
        [DispId(8)]
        int MyCharWidth { [DispId(8)] get; [DispId(8)] set; }
        [DispId(9)]
        int MyCharHeight { [DispId(9)] get; [DispId(9)] set; }
        [DispId(10)]
        object MyCharPixels { [DispId(10)] get; [DispId(10)] set; }
    }

    /// <summary>
    /// The control's event interface. It declares no events; the GUID is the one Init asks the
    /// control's connection point container for.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("3872751B-313E-4BA9-94D1-2687E6A8D009")]
    public interface _DFontGenComponentEvents
    {
    }

    /// <summary>
    /// Links managed event add/remove to the provider type, which connects sinks to the COM event
    /// interface; hidden and not visible to COM.
    /// </summary>
    [ComEventInterface(typeof(_DFontGenComponentEvents), typeof(_DFontGenComponentEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _DFontGenComponentEvents_Event
    {
    }

    /// <summary>
    /// The coclass interface: new FontGenComponent() creates FontGenComponentClass.
    /// </summary>
    [ComImport, Guid("DC0D972C-5A8C-4B5D-85C3-1E5AD4947B42"), CoClass(typeof(FontGenComponentClass))]
    public interface FontGenComponent : _DFontGenComponent, _DFontGenComponentEvents_Event
    {
    }
}
