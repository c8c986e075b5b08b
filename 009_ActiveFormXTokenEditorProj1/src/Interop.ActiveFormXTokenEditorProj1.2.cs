namespace ActiveFormXTokenEditorProj1
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("66EBB92A-3EC9-4CBC-8137-791EC5FDE213"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface IActiveFormXSignPlayerEvents
    {
        [DispId(1), PreserveSig]
        void OnActivate();
        [PreserveSig, DispId(2)]
        void OnClick();
        [DispId(3), PreserveSig]
        void OnCreate();
        [PreserveSig, DispId(5)]
        void OnDblClick();
        [PreserveSig, DispId(6)]
        void OnDestroy();
        [DispId(7), PreserveSig]
        void OnDeactivate();
        [DispId(11), PreserveSig]
        void OnKeyPress([In, Out] ref short Key);
        [PreserveSig, DispId(16)]
        void OnPaint();
    }

    [Guid("7408F180-3EDA-4C6A-A92C-6B9343E1A00B"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("ActiveFormXTokenEditorProj1.IActiveFormXSignPlayerEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ComImport]
    public class ActiveFormXSignPlayerClass : IActiveFormXSignPlayer, ActiveFormXSignPlayer, IActiveFormXSignPlayerEvents_Event
    {
        [DispId(-512)]
        [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")]
        public virtual extern stdole.IFontDisp get_Font();
        [DispId(-512)]
        public virtual extern void let_Font([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        [DispId(-512)]
        public virtual extern void set_Font([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);
    }

    [Guid("3E58F5B7-1FC2-4505-9E16-34C8FD19F153"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IActiveFormXSignPlayer
    {
        [DispId(-512)]
        [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")]
        stdole.IFontDisp get_Font();
        [DispId(-512)]
        void let_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        [DispId(-512)]
        void set_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);
    }

    [Guid("56467CE2-78C8-4126-9460-D3327F622BA8"), ComSourceInterfaces("ActiveFormXTokenEditorProj1.IActiveFormXTokenEditorEvents\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ComImport]
    public class ActiveFormXTokenEditorClass : IActiveFormXTokenEditor, ActiveFormXTokenEditor, IActiveFormXTokenEditorEvents_Event
    {
        [DispId(-512)]
        [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")]
        public virtual extern stdole.IFontDisp get_Font();
        [DispId(-512)]
        public virtual extern void let_Font([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        [DispId(-512)]
        public virtual extern void set_Font([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);
        [DispId(18), PreserveSig]
        public virtual extern void GetBitMap([MarshalAs(UnmanagedType.Struct)] out object Value);
        [PreserveSig, DispId(15)]
        public virtual extern Array GetTokenData();
        [DispId(20), PreserveSig]
        public virtual extern Array GetTokenData2();
        [PreserveSig, DispId(19)]
        public virtual extern sbyte SetTokenData([In] Array data);
    }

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

    [ComVisible(false)]
    public delegate void IActiveFormXSignPlayerEvents_OnKeyPressEventHandler([In, Out] ref short Key);

    [ComVisible(false)]
    public delegate void IActiveFormXSignPlayerEvents_OnPaintEventHandler();
}
