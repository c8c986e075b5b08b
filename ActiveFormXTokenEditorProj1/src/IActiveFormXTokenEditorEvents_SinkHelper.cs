/*
 * Receives the token editor's events as its event sink and hands each one to a delegate field.
 * Each of the eight event methods checks its field and calls the delegate only when one is set;
 * otherwise it returns at once. The fields are public and start at null and zero from the internal
 * constructor, so the matching event has no effect until a delegate is stored.
 */
namespace ActiveFormXTokenEditorProj1
{
	using System.Runtime.InteropServices;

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
		/// Connection cookie of this sink; zero as constructed.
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

		/// <summary>
		/// a is passed by reference, so a change made by the handler reaches the control.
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
		/// Only code in this assembly can create the sink.
		/// </summary>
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
