/*
 * Declares managed views of a COM token-editor control so .NET code can create it, call its
 * methods and handle its events. The runtime creates the COM object from the class's Guid when
 * code writes new ActiveFormXTokenEditor(), and routes each extern member call to that object.
 * Calls go through the dual interface, while events are wired via the event interface's provider
 * to the control's connection point.
 */
namespace ActiveFormXTokenEditorProj1
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None exposes no class interface of its own, so callers use the listed
    /// interfaces. The ComSourceInterfaces string is a null-separated list ended by a double null.
    /// </summary>
    [Guid("56467CE2-78C8-4126-9460-D3327F622BA8"), ComSourceInterfaces("ActiveFormXTokenEditorProj1.IActiveFormXTokenEditorEvents\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ComImport]
    public class ActiveFormXTokenEditorClass : IActiveFormXTokenEditor, ActiveFormXTokenEditor, IActiveFormXTokenEditorEvents_Event
    {
        /// <summary>
        /// -512 is the standard OLE stock Font dispatch id, shared by the property's get, put
        /// (let_Font, by value) and putref (set_Font, by ref) accessors.
        /// </summary>
        [DispId(-512)]
        [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")]
        public virtual extern stdole.IFontDisp get_Font();
        [DispId(-512)]
        public virtual extern void let_Font([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        [DispId(-512)]
        public virtual extern void set_Font([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);
        /// <summary>
        /// With PreserveSig a failing HRESULT is not turned into an exception. The out object is
        /// marshaled as a VARIANT.
        /// </summary>
        [DispId(18), PreserveSig]
        public virtual extern void GetBitMap([MarshalAs(UnmanagedType.Struct)] out object Value);
        /// <summary>
        /// The COM SAFEARRAY comes back as a System.Array, whose element type is not fixed by this
        /// declaration.
        /// </summary>
        [PreserveSig, DispId(15)]
        public virtual extern Array GetTokenData();
        [DispId(20), PreserveSig]
        public virtual extern Array GetTokenData2();
        /// <summary>
        /// The sbyte result is handed back as the control returns it, with no conversion to an
        /// exception.
        /// </summary>
        [PreserveSig, DispId(19)]
        public virtual extern sbyte SetTokenData([In] Array data);
        /// <summary>
        /// Adding or removing a handler goes through the event provider, which subscribes to the
        /// control's event source.
        /// </summary>
        public virtual extern event IActiveFormXTokenEditorEvents_OnActivateEventHandler OnActivate;
        public virtual extern event IActiveFormXTokenEditorEvents_OnClickEventHandler OnClick;
        public virtual extern event IActiveFormXTokenEditorEvents_OnCreateEventHandler OnCreate;
        public virtual extern event IActiveFormXTokenEditorEvents_OnDblClickEventHandler OnDblClick;
        public virtual extern event IActiveFormXTokenEditorEvents_OnDestroyEventHandler OnDestroy;
        public virtual extern event IActiveFormXTokenEditorEvents_OnDeactivateEventHandler OnDeactivate;
        public virtual extern event IActiveFormXTokenEditorEvents_OnKeyPressEventHandler OnKeyPress;
        public virtual extern event IActiveFormXTokenEditorEvents_OnPaintEventHandler OnPaint;
    }

    /// <summary>
    /// Dual interface: callable through both IDispatch and the vtable. Member order here sets
    /// vtable slots, so reordering breaks calls; the class's differing order does not matter.
    /// </summary>
    [Guid("1B3E82E2-88BA-474D-8D5F-50C2E8079E01"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IActiveFormXTokenEditor
    {
        [DispId(-512)]
        [return: ComAliasName("stdole.IFontDisp"), MarshalAs(UnmanagedType.Interface)]
        stdole.IFontDisp get_Font();
        [DispId(-512)]
        void let_Font([In, ComAliasName("stdole.IFontDisp"), MarshalAs(UnmanagedType.Interface)] stdole.IFontDisp Value);
        [DispId(-512)]
        void set_Font([In, ComAliasName("stdole.IFontDisp"), MarshalAs(UnmanagedType.Interface)] ref stdole.IFontDisp Value);
        [PreserveSig, DispId(18)]
        void GetBitMap([MarshalAs(UnmanagedType.Struct)] out object Value);
        [DispId(15), PreserveSig]
        Array GetTokenData();
        [PreserveSig, DispId(19)]
        sbyte SetTokenData([In] Array data);
        [PreserveSig, DispId(20)]
        Array GetTokenData2();
    }

    /// <summary>
    /// The coclass interface: new ActiveFormXTokenEditor() creates ActiveFormXTokenEditorClass.
    /// </summary>
    [Guid("1B3E82E2-88BA-474D-8D5F-50C2E8079E01"), CoClass(typeof(ActiveFormXTokenEditorClass)), ComImport]
    public interface ActiveFormXTokenEditor : IActiveFormXTokenEditor, IActiveFormXTokenEditorEvents_Event
    {
    }

    /// <summary>
    /// The token editor's events as .NET events; IActiveFormXTokenEditorEvents_EventProvider
    /// connects them to the control's connection point.
    /// </summary>
    [ComEventInterface(typeof(IActiveFormXTokenEditorEvents), typeof(IActiveFormXTokenEditorEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface IActiveFormXTokenEditorEvents_Event
    {
        /// <summary>
        /// Each event matches the source interface method of the same name; its delegate type fixes
        /// the handler signature.
        /// </summary>
        event IActiveFormXTokenEditorEvents_OnActivateEventHandler OnActivate;
        event IActiveFormXTokenEditorEvents_OnClickEventHandler OnClick;
        event IActiveFormXTokenEditorEvents_OnCreateEventHandler OnCreate;
        event IActiveFormXTokenEditorEvents_OnDblClickEventHandler OnDblClick;
        event IActiveFormXTokenEditorEvents_OnDestroyEventHandler OnDestroy;
        event IActiveFormXTokenEditorEvents_OnDeactivateEventHandler OnDeactivate;
        event IActiveFormXTokenEditorEvents_OnKeyPressEventHandler OnKeyPress;
        event IActiveFormXTokenEditorEvents_OnPaintEventHandler OnPaint;
    }
}
