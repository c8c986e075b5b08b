using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FontGenComponentLib
    {
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DFontGenComponentEvents_SinkHelper : _DFontGenComponentEvents
    {
        /// <summary>
        /// Connection cookie for the event sink; zero means the sink is not currently advised to
        /// the control's connection point.
        /// </summary>
        public int m_dwCookie;
        internal _DFontGenComponentEvents_SinkHelper() { m_dwCookie = 0; }
    }

    /// <summary>
    /// This GUID is the COM class id; changing it breaks creation of the control.
    /// </summary>
    [ComImport, Guid("BC8937C4-1F5D-4C65-BF83-29E48D41AE76")]
    [ComSourceInterfaces("FontGenComponentLib._DFontGenComponentEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    public class FontGenComponentClass : _DFontGenComponent, FontGenComponent, _DFontGenComponentEvents_Event
    {
        /// <summary>
        /// DispId -552 is the standard OLE dispatch id for AboutBox, so it must match the control
        /// rather than be renumbered.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetFontDialog();
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("DC0D972C-5A8C-4B5D-85C3-1E5AD4947B42")]
    public interface _DFontGenComponent
    {
        /// <summary>
        /// These DispIds must stay identical to those on the class, since calls are dispatched by
        /// id through IDispatch.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetFontDialog();
    }
}
