/*
 * Declares the .NET interop types for a COM ActiveX control that opens and plays a file, exposes a
 * stock Font property and raises eight UI events. Calls made on ActiveFormXSignPlayerClass, or
 * through the ActiveFormXSignPlayer interface, go to the COM object through
 * IActiveFormXSignPlayer, by vtable slot or by dispatch ID. Events flow the other way. The control
 * calls IActiveFormXSignPlayerEvents methods by dispatch ID, and
 * IActiveFormXSignPlayerEvents_SinkHelper forwards each call to the delegate held for that event.
 * GUIDs, dispatch IDs and member order must stay in line with the control's type library, since
 * COM binds by them rather than by name.
 */
namespace ActiveFormXSignPlayerProj
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Runtime-callable wrapper class: creating it asks COM for the control with this class GUID,
    /// and the runtime routes every extern member to the COM object instead of running managed
    /// code. ComSourceInterfaces takes a double-null-terminated list of event interface names, here
    /// holding one entry. The type library flags mark the class as creatable and as a control.
    /// </summary>
    [Guid("909A6665-C896-43E9-BEE4-B1AEF821A021")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("ActiveFormXSignPlayerProj.IActiveFormXSignPlayerEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComImport()]
    public class ActiveFormXSignPlayerClass : IActiveFormXSignPlayer, ActiveFormXSignPlayer, ActiveFormXSignPlayerProj.IActiveFormXSignPlayerEvents_Event
    {
        /// <summary>
        /// -512 is the standard OLE dispatch ID for the stock Font property. All three Font members
        /// share it as the get, the put-by-value and the put-by-reference accessors.
        /// </summary>
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IFontDisp")]
        public virtual extern stdole.IFontDisp get_Font();
        
        /// <summary>
        /// Property put form: the font interface is passed by value.
        /// </summary>
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void let_Font([In] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        
        /// <summary>
        /// Property putref form: the font interface is passed with ref, matching the by-reference
        /// put accessor in the type library.
        /// </summary>
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Font([In] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);

        /// <summary>
        /// PreserveSig hands the control's native return value back as the int, so a failure code
        /// arrives as a number the caller must check rather than as an exception. The file name is
        /// marshalled as a BSTR.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int OpenFile([MarshalAs(UnmanagedType.BStr)] [In] string FileName);
        
        /// <summary>
        /// Also PreserveSig, so the caller reads the returned int. The shown code enforces no call
        /// order between OpenFile and PlayFile.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int PlayFile();
        
        /// <summary>
        /// Without PreserveSig, the runtime turns a failing native result from CloseFile into an
        /// exception.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseFile();
        
        /// <summary>
        /// Adding or removing a handler on these extern events is carried out by the runtime
        /// through the ComEventInterface mapping declared on IActiveFormXSignPlayerEvents_Event.
        /// </summary>
        public virtual extern event IActiveFormXSignPlayerEvents_OnActivateEventHandler OnActivate;
        
        public virtual extern event IActiveFormXSignPlayerEvents_OnClickEventHandler OnClick;
        
        public virtual extern event IActiveFormXSignPlayerEvents_OnCreateEventHandler OnCreate;
        
        public virtual extern event IActiveFormXSignPlayerEvents_OnDblClickEventHandler OnDblClick;
        
        public virtual extern event IActiveFormXSignPlayerEvents_OnDestroyEventHandler OnDestroy;
        
        public virtual extern event IActiveFormXSignPlayerEvents_OnDeactivateEventHandler OnDeactivate;
        
        /// <summary>
        /// The handler receives the key code by reference and may change it.
        /// </summary>
        public virtual extern event IActiveFormXSignPlayerEvents_OnKeyPressEventHandler OnKeyPress;
        
        public virtual extern event IActiveFormXSignPlayerEvents_OnPaintEventHandler OnPaint;
    }
    
    /// <summary>
    /// The coclass interface: new ActiveFormXSignPlayer() creates ActiveFormXSignPlayerClass.
    /// </summary>
    [Guid("FD287C52-A171-4313-9093-E5DA4BB4E0F1")]
    [CoClass(typeof(ActiveFormXSignPlayerClass))]
    [ComImport()]
    public interface ActiveFormXSignPlayer : IActiveFormXSignPlayer, IActiveFormXSignPlayerEvents_Event
    {
    }
    
    /// <summary>
    /// The control's events as .NET events; IActiveFormXSignPlayerEvents_EventProvider connects
    /// them to the control's connection point.
    /// </summary>
    [ComEventInterface(typeof(IActiveFormXSignPlayerEvents), typeof(IActiveFormXSignPlayerEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface IActiveFormXSignPlayerEvents_Event
    {
        event IActiveFormXSignPlayerEvents_OnActivateEventHandler OnActivate;
        
        event IActiveFormXSignPlayerEvents_OnClickEventHandler OnClick;
        
        event IActiveFormXSignPlayerEvents_OnCreateEventHandler OnCreate;
        
        event IActiveFormXSignPlayerEvents_OnDblClickEventHandler OnDblClick;
        
        event IActiveFormXSignPlayerEvents_OnDestroyEventHandler OnDestroy;
        
        event IActiveFormXSignPlayerEvents_OnDeactivateEventHandler OnDeactivate;
        
        event IActiveFormXSignPlayerEvents_OnKeyPressEventHandler OnKeyPress;
        
        event IActiveFormXSignPlayerEvents_OnPaintEventHandler OnPaint;
    }
    
    /// <summary>
    /// Enum values mirror the type library's constants. Only the integer crosses COM, so the
    /// numbers must not be changed.
    /// </summary>
    [Guid("A408CF27-DB29-49A4-92C5-2A9C5AA58BC4")]
    public enum TxActiveFormBorderStyle
    {
        afbNone = 0,
        
        afbSingle = 1,
        
        afbSunken = 2,
        
        afbRaised = 3,
    }
    
    /// <summary>
    /// Same rule: the numeric values must match the type library.
    /// </summary>
    [Guid("545A5951-603D-4D9C-A59E-87F21DDC8279")]
    public enum TxPrintScale
    {
        poNone = 0,
        
        poProportional = 1,
        
        poPrintToFit = 2,
    }
    
    /// <summary>
    /// Same rule: the numeric values must match the type library.
    /// </summary>
    [Guid("56ECEBB5-6124-4631-9381-B6C0B69DEB6E")]
    public enum TxMouseButton
    {
        mbLeft = 0,
        
        mbRight = 1,
        
        mbMiddle = 2,
    }
    
    /// <summary>
    /// Delegate types for the events, one per event, each with the signature of its method on the
    /// event interface. ComVisible(false) keeps them out of what COM sees.
    /// </summary>
    [ComVisible(false)]
    public delegate void IActiveFormXSignPlayerEvents_OnActivateEventHandler();
    
    [ComVisible(false)]
    public delegate void IActiveFormXSignPlayerEvents_OnClickEventHandler();
    
    [ComVisible(false)]
    public delegate void IActiveFormXSignPlayerEvents_OnCreateEventHandler();
    
    [ComVisible(false)]
    public delegate void IActiveFormXSignPlayerEvents_OnDblClickEventHandler();
    
    [ComVisible(false)]
    public delegate void IActiveFormXSignPlayerEvents_OnDeactivateEventHandler();
    
    [ComVisible(false)]
    public delegate void IActiveFormXSignPlayerEvents_OnDestroyEventHandler();
    
    /// <summary>
    /// This is the only event with a parameter, a short key code passed in and out by reference.
    /// </summary>
    [ComVisible(false)]
    public delegate void IActiveFormXSignPlayerEvents_OnKeyPressEventHandler([In] [Out] ref short Key);
    
    [ComVisible(false)]
    public delegate void IActiveFormXSignPlayerEvents_OnPaintEventHandler();
    
    /// <summary>
    /// Dual interface of the control. Callers may bind through its vtable, where method order must
    /// match the type library, or through IDispatch by the DispIds. ActiveFormXSignPlayer uses the
    /// same GUID, so both name the same COM interface.
    /// </summary>
    [Guid("FD287C52-A171-4313-9093-E5DA4BB4E0F1")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IActiveFormXSignPlayer
    {
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IFontDisp")]
        stdole.IFontDisp get_Font();
        
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void let_Font([In] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Font([In] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OpenFile([MarshalAs(UnmanagedType.BStr)] [In] string FileName);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int PlayFile();
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseFile();
    }
    
    /// <summary>
    /// Outgoing dispatch-only interface that the control calls to raise events. It binds by DispId
    /// alone, so the gaps between the IDs do not matter, but every ID must match the control's.
    /// DispId 16 here is separate from PlayFile's 16 because dispatch IDs are scoped per interface.
    /// </summary>
    [Guid("3D74E8ED-7B69-4AF1-92A3-6FD4DEA0BD62")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IActiveFormXSignPlayerEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnActivate();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnClick();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnCreate();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnDblClick();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnDestroy();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnDeactivate();
        
        /// <summary>
        /// [In][Out] ref makes the key a round trip: whatever value a handler leaves in Key goes
        /// back to the control after the call.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnKeyPress([In] [Out] ref short Key);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnPaint();
    }
    
    /// <summary>
    /// Object that receives the control's event calls. Each method checks its delegate field and
    /// forwards the call to it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IActiveFormXSignPlayerEvents_SinkHelper : IActiveFormXSignPlayerEvents
    {
        /// <summary>
        /// One public delegate field per event, set from outside the class. A null field means no
        /// handler, and that event is dropped.
        /// </summary>
        public IActiveFormXSignPlayerEvents_OnActivateEventHandler m_OnActivateDelegate;
        
        public IActiveFormXSignPlayerEvents_OnClickEventHandler m_OnClickDelegate;
        
        public IActiveFormXSignPlayerEvents_OnCreateEventHandler m_OnCreateDelegate;
        
        public IActiveFormXSignPlayerEvents_OnDblClickEventHandler m_OnDblClickDelegate;
        
        public IActiveFormXSignPlayerEvents_OnDestroyEventHandler m_OnDestroyDelegate;
        
        public IActiveFormXSignPlayerEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;
        
        public IActiveFormXSignPlayerEvents_OnKeyPressEventHandler m_OnKeyPressDelegate;
        
        public IActiveFormXSignPlayerEvents_OnPaintEventHandler m_OnPaintDelegate;
        
        /// <summary>
        /// Holds a connection cookie. Within this class only the constructor sets it, to zero.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// With no handler set, the call falls through and returns, so the control's event is
        /// ignored without error.
        /// </summary>
        public void OnActivate()
        {
            if ((m_OnActivateDelegate != null))
            {
                this.m_OnActivateDelegate();
                return;
            }
        }
        
        public void OnClick()
        {
            if ((m_OnClickDelegate != null))
            {
                this.m_OnClickDelegate();
                return;
            }
        }
        
        public void OnCreate()
        {
            if ((m_OnCreateDelegate != null))
            {
                this.m_OnCreateDelegate();
                return;
            }
        }
        
        public void OnDblClick()
        {
            if ((m_OnDblClickDelegate != null))
            {
                this.m_OnDblClickDelegate();
                return;
            }
        }
        
        public void OnDestroy()
        {
            if ((m_OnDestroyDelegate != null))
            {
                this.m_OnDestroyDelegate();
                return;
            }
        }
        
        public void OnDeactivate()
        {
            if ((m_OnDeactivateDelegate != null))
            {
                this.m_OnDeactivateDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Passes the same ref through, so a change made by the handler reaches the control's
        /// argument. With no handler, the key comes back unchanged.
        /// </summary>
        public void OnKeyPress(ref short a)
        {
            if ((m_OnKeyPressDelegate != null))
            {
                this.m_OnKeyPressDelegate(ref a);
                return;
            }
        }
        
        /// <summary>
        /// The last forwarder uses the same null check, so an OnPaint call with no handler does
        /// nothing.
        /// </summary>
        public void OnPaint()
        {
            if ((m_OnPaintDelegate != null))
            {
                this.m_OnPaintDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Internal constructor: only code in this assembly can create sinks. All delegates start
        /// null and the cookie starts at zero, so events that arrive before any handler is set are
        /// ignored.
        /// </summary>
        internal IActiveFormXSignPlayerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnActivateDelegate = null;
            this.m_OnClickDelegate = null;
            this.m_OnCreateDelegate = null;
            this.m_OnDblClickDelegate = null;
            this.m_OnDestroyDelegate = null;
            this.m_OnDeactivateDelegate = null;
            this.m_OnKeyPressDelegate = null;
            this.m_OnPaintDelegate = null;
        }
    }
}
