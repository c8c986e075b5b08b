namespace ActiveFormXTokenEditorProj1
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Receives COM connection-point calls for the sign player form and forwards each one to the
	/// matching delegate field; a null field means that event is ignored.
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
		/// Holds the connection cookie from Advise; it stays 0 until a connection is made and is
		/// the value needed to Unadvise this sink later.
		/// </summary>
		public int m_dwCookie;

		public void OnActivate()
		{
			// The null check lets the form raise events before any handler is attached without
			// throwing back into the COM caller.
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
		/// The key code is passed by reference so a handler can change or clear it, and the form
		/// then sees the new value.
		/// </summary>
		public void OnKeyPress(ref short a)
		{
			if (m_OnKeyPressDelegate != null)
			{
				// Passing a by reference lets the handler's change reach the COM caller; with no
				// handler the key code returns unchanged.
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
		/// Internal so that only code in this assembly can create sinks; every delegate starts null
		/// and the cookie starts at 0, meaning not yet connected.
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

	/// <summary>
	/// Same relay as the sign player sink, but for the token editor form's event interface; each
	/// form needs its own sink type.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IActiveFormXTokenEditorEvents_SinkHelper : IActiveFormXTokenEditorEvents
	{
		public
			IActiveFormXTokenEditorEvents_OnActivateEventHandler
			m_OnActivateDelegate;

		public
			IActiveFormXTokenEditorEvents_OnClickEventHandler
			m_OnClickDelegate;

		public
			IActiveFormXTokenEditorEvents_OnCreateEventHandler
			m_OnCreateDelegate;

		public
			IActiveFormXTokenEditorEvents_OnDblClickEventHandler
			m_OnDblClickDelegate;

		public
			IActiveFormXTokenEditorEvents_OnDestroyEventHandler
			m_OnDestroyDelegate;

		public
			IActiveFormXTokenEditorEvents_OnDeactivateEventHandler
			m_OnDeactivateDelegate;

		public
			IActiveFormXTokenEditorEvents_OnKeyPressEventHandler
			m_OnKeyPressDelegate;

		public
			IActiveFormXTokenEditorEvents_OnPaintEventHandler
			m_OnPaintDelegate;

		/// <summary>
		/// Cookie for this sink's connection; 0 until Advise succeeds.
		/// </summary>
		public int m_dwCookie;

		public void OnActivate()
		{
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

		internal IActiveFormXTokenEditorEvents_SinkHelper()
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
