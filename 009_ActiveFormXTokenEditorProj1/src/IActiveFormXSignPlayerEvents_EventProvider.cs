using System.Runtime.InteropServices;

namespace ActiveFormXTokenEditorProj1
{
    /// <summary>
    /// Adapts the component's COM connection point to .NET events. Every added handler gets its own
    /// sink helper with its own Advise cookie, even when the same delegate is added twice.
    /// </summary>
    internal sealed class IActiveFormXSignPlayerEvents_EventProvider :
        IActiveFormXSignPlayerEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor and used only to look up the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per subscribed handler, across all eight events. It is null until the
        /// first add and becomes null again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no handler is currently advised. The add accessors test this field and the
        /// remove accessors test the list.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the event connection point and starts an empty helper list. It runs on the
        /// first add and again on any add after the last handler was removed, since that remove
        /// nulls both fields.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pcp = null;
            // FindConnectionPoint takes the interface id by reference, so it has to live in a
            // local.
            System.Guid g = new System.Guid(
                        new byte[] { 0x2a, 0xb9, 0xeb, 0x66, 0xc9, 0x3e, 0xbc, 0x4c, 
                          0x81, 0x37, 0x79, 0x1e, 0xc5, 0xfd,  0xe2, 0x13 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pcp);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pcp;
            // A new list is needed here because the last remove sets the field to null.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// All add and remove accessors lock on this instance, so the list, the cookies and the
        /// connection point never change concurrently.
        /// </summary>
        public void add_OnActivate(IActiveFormXSignPlayerEvents_OnActivateEventHandler value)
        {
            lock (this)
            {
                // Connects lazily, which also reconnects after every handler was removed.
                if (null == m_ConnectionPoint)
                    Init();
                IActiveFormXSignPlayerEvents_SinkHelper helper = new IActiveFormXSignPlayerEvents_SinkHelper();

                int cookie = 0;
                // Advise runs before the helper is stored. If it throws, the helper never joins
                // the list and nothing has to be undone for it.
                m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is the only handle Unadvise accepts, so it must be kept with the
                // helper.
                helper.m_dwCookie = cookie;
                helper.m_OnActivateDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
        }
        /// <summary>
        /// Removes the first helper whose activate delegate equals the given one. A handler that
        /// was never added, or is already gone, is ignored.
        /// </summary>
        public void remove_OnActivate(IActiveFormXSignPlayerEvents_OnActivateEventHandler value)
        {
            lock (this)
            {
                // A null list means nothing is subscribed, so there is nothing to remove.
                if (null == m_aEventSinkHelpers)
                    return;
                // Count is read before RemoveAt. This is still valid because the loop breaks right
                // after the removal.
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    IActiveFormXSignPlayerEvents_SinkHelper helper = (IActiveFormXSignPlayerEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Helpers created for other events leave this field null, so they never match.
                    if ((null != helper.m_OnActivateDelegate)
                        && helper.m_OnActivateDelegate.Equals(value))
                    {
                        // Only one match is removed. A delegate added twice needs two removes.
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // A count of 1 means the list held only this helper and is now empty. For
                        // example, with 3 helpers the first two removes keep the connection and
                        // the third releases it.
                        if (1 == count)
                        {
                            // After this the next add must call Init again to find the connection
                            // point anew.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as add_OnActivate, storing a click handler.
        /// </summary>
        public void add_OnClick(IActiveFormXSignPlayerEvents_OnClickEventHandler value)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                IActiveFormXSignPlayerEvents_SinkHelper helper = new IActiveFormXSignPlayerEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnClickDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
        }
        /// <summary>
        /// Same pattern as remove_OnActivate, matching only click delegates.
        /// </summary>
        public void remove_OnClick(IActiveFormXSignPlayerEvents_OnClickEventHandler value)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    IActiveFormXSignPlayerEvents_SinkHelper helper = (IActiveFormXSignPlayerEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if ((null != helper.m_OnClickDelegate)
                        && helper.m_OnClickDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (1 == count)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as add_OnActivate, storing a create handler.
        /// </summary>
        public void add_OnCreate(IActiveFormXSignPlayerEvents_OnCreateEventHandler value)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                IActiveFormXSignPlayerEvents_SinkHelper helper = new IActiveFormXSignPlayerEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnCreateDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
        }
        /// <summary>
        /// Same pattern as remove_OnActivate, matching only create delegates.
        /// </summary>
        public void remove_OnCreate(IActiveFormXSignPlayerEvents_OnCreateEventHandler value)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    IActiveFormXSignPlayerEvents_SinkHelper helper = (IActiveFormXSignPlayerEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if ((null != helper.m_OnCreateDelegate)
                        && helper.m_OnCreateDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (1 == count)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as add_OnActivate, storing a double-click handler.
        /// </summary>
        public void add_OnDblClick(IActiveFormXSignPlayerEvents_OnDblClickEventHandler value)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                IActiveFormXSignPlayerEvents_SinkHelper helper = new IActiveFormXSignPlayerEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnDblClickDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
        }
        /// <summary>
        /// Same pattern as remove_OnActivate, matching only double-click delegates.
        /// </summary>
        public void remove_OnDblClick(IActiveFormXSignPlayerEvents_OnDblClickEventHandler value)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    IActiveFormXSignPlayerEvents_SinkHelper helper = (IActiveFormXSignPlayerEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if ((null != helper.m_OnDblClickDelegate)
                        && helper.m_OnDblClickDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (1 == count)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as add_OnActivate, storing a destroy handler.
        /// </summary>
        public void add_OnDestroy(IActiveFormXSignPlayerEvents_OnDestroyEventHandler value)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                IActiveFormXSignPlayerEvents_SinkHelper helper = new IActiveFormXSignPlayerEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnDestroyDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
        }
        /// <summary>
        /// Same pattern as remove_OnActivate, matching only destroy delegates.
        /// </summary>
        public void remove_OnDestroy(IActiveFormXSignPlayerEvents_OnDestroyEventHandler value)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    IActiveFormXSignPlayerEvents_SinkHelper helper = (IActiveFormXSignPlayerEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if ((null != helper.m_OnDestroyDelegate)
                        && helper.m_OnDestroyDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (1 == count)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as add_OnActivate, storing a deactivate handler.
        /// </summary>
        public void add_OnDeactivate(IActiveFormXSignPlayerEvents_OnDeactivateEventHandler value)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                IActiveFormXSignPlayerEvents_SinkHelper helper = new IActiveFormXSignPlayerEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnDeactivateDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
        }
        /// <summary>
        /// Same pattern as remove_OnActivate, matching only deactivate delegates.
        /// </summary>
        public void remove_OnDeactivate(IActiveFormXSignPlayerEvents_OnDeactivateEventHandler value)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    IActiveFormXSignPlayerEvents_SinkHelper helper = (IActiveFormXSignPlayerEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if ((null != helper.m_OnDeactivateDelegate)
                        && helper.m_OnDeactivateDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (1 == count)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as add_OnActivate, storing a key press handler.
        /// </summary>
        public void add_OnKeyPress(IActiveFormXSignPlayerEvents_OnKeyPressEventHandler value)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                IActiveFormXSignPlayerEvents_SinkHelper helper = new IActiveFormXSignPlayerEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnKeyPressDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
        }
        /// <summary>
        /// Same pattern as remove_OnActivate, matching only key press delegates.
        /// </summary>
        public void remove_OnKeyPress(IActiveFormXSignPlayerEvents_OnKeyPressEventHandler value)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    IActiveFormXSignPlayerEvents_SinkHelper helper = (IActiveFormXSignPlayerEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if ((null != helper.m_OnKeyPressDelegate)
                        && helper.m_OnKeyPressDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (1 == count)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as add_OnActivate, storing a paint handler.
        /// </summary>
        public void add_OnPaint(IActiveFormXSignPlayerEvents_OnPaintEventHandler value)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                IActiveFormXSignPlayerEvents_SinkHelper helper = new IActiveFormXSignPlayerEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnPaintDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
        }
        /// <summary>
        /// Same pattern as remove_OnActivate, matching only paint delegates.
        /// </summary>
        public void remove_OnPaint(IActiveFormXSignPlayerEvents_OnPaintEventHandler value)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    IActiveFormXSignPlayerEvents_SinkHelper helper = (IActiveFormXSignPlayerEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if ((null != helper.m_OnPaintDelegate)
                        && helper.m_OnPaintDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (1 == count)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// The container must implement IConnectionPointContainer, or this cast throws
        /// InvalidCastException. No connection point is looked up until the first handler is added.
        /// </summary>
        public IActiveFormXSignPlayerEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
