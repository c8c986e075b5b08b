// The type library's second ActiveForm, a sign player of its own (CLSID 7408F180-...), with its
// sink helper and delegates. 008 holds the sign player the wrappers use (002); this copy is left out
// of the build.
namespace ActiveFormXTokenEditorProj1
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The control calls these through IDispatch by the DispId on each member, so the numbers must
    /// match the control's type library. They are not contiguous, and the order of the members here
    /// does not matter.
    /// </summary>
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
        /// <summary>
        /// Key is passed by reference both ways, so a handler can change the key and the control
        /// reads the new value back.
        /// </summary>
        [DispId(11), PreserveSig]
        void OnKeyPress([In, Out] ref short Key);
        [PreserveSig, DispId(16)]
        void OnPaint();
    }

    /// <summary>
    /// Using new on this ComImport class creates the COM object registered under its Guid.
    /// ComSourceInterfaces names the events interface the object sources, in a list ended by two
    /// null characters.
    /// </summary>
    [Guid("7408F180-3EDA-4C6A-A92C-6B9343E1A00B"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("ActiveFormXTokenEditorProj1.IActiveFormXSignPlayerEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ComImport]
    public class ActiveFormXSignPlayerClass : IActiveFormXSignPlayer, ActiveFormXSignPlayer, IActiveFormXSignPlayerEvents_Event
    {
        /// <summary>
        /// DispId -512 is the stock Font property. get_, let_ and set_ are its get, put and
        /// put-by-reference accessors written as methods, all three under one DispId.
        /// </summary>
        [DispId(-512)]
        [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")]
        public virtual extern stdole.IFontDisp get_Font();
        [DispId(-512)]
        public virtual extern void let_Font([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        [DispId(-512)]
        public virtual extern void set_Font([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);
    }

    /// <summary>
    /// A dual interface: the vtable slots follow the order of the members here, so reordering them
    /// would make calls land in the wrong slot.
    /// </summary>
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

    /// <summary>
    /// One delegate per event method, with the same parameters; the sink helper below holds one of
    /// each.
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

    [ComVisible(false)]
    public delegate void IActiveFormXSignPlayerEvents_OnKeyPressEventHandler([In, Out] ref short Key);

    [ComVisible(false)]
    public delegate void IActiveFormXSignPlayerEvents_OnPaintEventHandler();

	/// <summary>
	/// The object handed to the control as its event sink. Each event method forwards to the
	/// delegate stored in the matching field and does nothing when that field is null.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IActiveFormXSignPlayerEvents_SinkHelper : IActiveFormXSignPlayerEvents
	{
		public
			IActiveFormXSignPlayerEvents_OnActivateEventHandler
			m_OnActivateDelegate;

		public
			IActiveFormXSignPlayerEvents_OnClickEventHandler
			m_OnClickDelegate;

		public
			IActiveFormXSignPlayerEvents_OnCreateEventHandler
			m_OnCreateDelegate;

		public
			IActiveFormXSignPlayerEvents_OnDblClickEventHandler
			m_OnDblClickDelegate;

		public
			IActiveFormXSignPlayerEvents_OnDestroyEventHandler
			m_OnDestroyDelegate;

		public
			IActiveFormXSignPlayerEvents_OnDeactivateEventHandler
			m_OnDeactivateDelegate;

		public
			IActiveFormXSignPlayerEvents_OnKeyPressEventHandler
			m_OnKeyPressDelegate;

		public
			IActiveFormXSignPlayerEvents_OnPaintEventHandler
			m_OnPaintDelegate;

		/// <summary>
		/// Holds the connection cookie for this sink; the constructor sets it to zero.
		/// </summary>
		public int m_dwCookie;

		public void OnActivate()
		{
			// A null field means no handler is set, and the event then returns without effect.
			if (m_OnActivateDelegate != null)
			{
				m_OnActivateDelegate();
				return;
			}
			return;
		}

		public void OnClick()
		{
			if (m_OnClickDelegate != null)
			{
				m_OnClickDelegate();
				return;
			}
			return;
		}

		public void OnCreate()
		{
			if (m_OnCreateDelegate != null)
			{
				m_OnCreateDelegate();
				return;
			}
			return;
		}

		public void OnDblClick()
		{
			if (m_OnDblClickDelegate != null)
			{
				m_OnDblClickDelegate();
				return;
			}
			return;
		}

		public void OnDestroy()
		{
			if (m_OnDestroyDelegate != null)
			{
				m_OnDestroyDelegate();
				return;
			}
			return;
		}

		public void OnDeactivate()
		{
			if (m_OnDeactivateDelegate != null)
			{
				m_OnDeactivateDelegate();
				return;
			}
			return;
		}

		/// <summary>
		/// Passing a by reference lets a handler's change to the key go back to the control.
		/// </summary>
		public void OnKeyPress(ref short a)
		{
			if (m_OnKeyPressDelegate != null)
			{
				m_OnKeyPressDelegate(ref a);
				return;
			}
			return;
		}

		public void OnPaint()
		{
			if (m_OnPaintDelegate != null)
			{
				m_OnPaintDelegate();
				return;
			}
			return;
		}

		/// <summary>
		/// Internal, so only code in this assembly creates sinks. Every delegate starts null, so
		/// events are dropped until a handler is stored.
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
			return;
		}

	}
}
