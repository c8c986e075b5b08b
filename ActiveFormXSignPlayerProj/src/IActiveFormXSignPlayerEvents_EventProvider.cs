/*
 * Connects a COM connection point to .NET events for eight notifications. Each handler added to an
 * event gets its own sink helper, which is advised on one shared connection point and stores that
 * handler and its advise cookie. The connection point is looked up lazily from the container given
 * to the constructor on the first subscription. It is released when the last helper is removed, or
 * when Cleanup runs from Dispose or the finalizer. Every add, remove and cleanup step locks the
 * instance, so the helper list and the connection point always change together.
 */
using System.Runtime.InteropServices;

namespace ActiveFormXSignPlayerProj
{
    /// <summary>
    /// Implements the event interface by turning add and remove into COM Advise and Unadvise calls.
    /// IDisposable lets a caller drop all sinks at once instead of waiting for finalization.
    /// </summary>
    internal sealed class IActiveFormXSignPlayerEvents_EventProvider :
        IActiveFormXSignPlayerEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set by the constructor and used only by Init to find the connection point; nothing here
        /// clears it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per live subscription, in subscription order. It is null before
        /// the first add, and again after the last removal or Cleanup; each remove accessor checks
        /// this and returns early.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no connection is active. The add accessors check it to decide whether to call
        /// Init, and Cleanup checks it to return at once.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Called only under the instance lock, from an add accessor when no connection point is
        /// held. It asks the container for the connection point matching the identifier built
        /// below. It then starts a new, empty helper list, so helpers from an earlier connection
        /// are not carried over.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pcp = null;
            // The identifier is built from sixteen raw bytes, in the byte order the Guid
            // byte-array constructor expects.
            System.Guid g = new System.Guid(
                        new byte[] { 0xed, 0xe8, 0x74, 0x3d, 0x69, 0x7b, 0xf1, 0x4a, 
                          0x92, 0xa3, 0x6f, 0xd4, 0xde, 0xa0,  0xbd, 0x62 });
            // A failing HRESULT from the container surfaces as an exception through the interop
            // layer. That exception leaves the add accessor before any helper is created.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pcp);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pcp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public event IActiveFormXSignPlayerEvents_OnActivateEventHandler OnActivate
        {
        // Every subscription, even a repeat of the same delegate, makes a separate helper and a
        // separate Advise, so the COM source calls each one. For example, adding one handler twice
        // leaves two helpers with two cookies, and it takes two removes to drop both.
        add
        {
            lock (this)
            {
                // The first add after construction, or after the connection was released,
                // reconnects here.
                if (null == m_ConnectionPoint)
                    Init();
                IActiveFormXSignPlayerEvents_SinkHelper helper = new IActiveFormXSignPlayerEvents_SinkHelper();

                int cookie = 0;
                // Advise registers the helper with the COM source and returns the cookie that
                // Unadvise needs later. If Advise throws, the helper is never added to the list.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only this event's delegate field is set. The remove accessors of the other
                // events rely on that field staying null to skip this helper.
                helper.m_OnActivateDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
        }
        // Finds the first helper whose activate delegate equals the given one, drops it from the
        // list and unadvises its cookie. A delegate that was never added, or a remove before any
        // add, changes nothing.
        remove
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers)
                    return;
                // count is read before the removal, so a value of 1 means the list is about to
                // become empty.
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    IActiveFormXSignPlayerEvents_SinkHelper helper = (IActiveFormXSignPlayerEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Delegate Equals compares target and method, so a separately created but
                    // equal delegate still matches.
                    if ((null != helper.m_OnActivateDelegate)
                        && helper.m_OnActivateDelegate.Equals(value))
                    {
                        // Removing inside the loop works because the loop breaks right after,
                        // before the index or count is used again.
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // With two helpers, one for OnActivate and one for OnClick, removing the
                        // OnActivate handler sees count 2 and keeps the connection. Removing the
                        // OnClick handler later sees count 1, releases the connection point and
                        // nulls both fields, so the next add calls Init again.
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
        }
        /// <summary>
        /// Follows the OnActivate scheme, with the helper's click delegate as the one set and
        /// matched.
        /// </summary>
        public event IActiveFormXSignPlayerEvents_OnClickEventHandler OnClick
        {
        add
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                IActiveFormXSignPlayerEvents_SinkHelper helper = new IActiveFormXSignPlayerEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the click field is filled, so removes for other events pass over this
                // helper.
                helper.m_OnClickDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
        }
        remove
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
                        // Unadvise runs after the helper has left the list, using the cookie
                        // stored when it was added.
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
        }
        /// <summary>
        /// Follows the OnActivate scheme, keyed on the create delegate.
        /// </summary>
        public event IActiveFormXSignPlayerEvents_OnCreateEventHandler OnCreate
        {
        add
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
        remove
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    IActiveFormXSignPlayerEvents_SinkHelper helper = (IActiveFormXSignPlayerEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Helpers made for other events have a null create delegate and are skipped
                    // here.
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
        }
        /// <summary>
        /// Follows the OnActivate scheme, keyed on the double-click delegate.
        /// </summary>
        public event IActiveFormXSignPlayerEvents_OnDblClickEventHandler OnDblClick
        {
        add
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
        remove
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
                        // Release happens only when this helper was the last one in the list,
                        // whatever event it belonged to.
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
        }
        /// <summary>
        /// Follows the OnActivate scheme, keyed on the destroy delegate.
        /// </summary>
        public event IActiveFormXSignPlayerEvents_OnDestroyEventHandler OnDestroy
        {
        add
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
        remove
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
        }
        /// <summary>
        /// Follows the OnActivate scheme, keyed on the deactivate delegate.
        /// </summary>
        public event IActiveFormXSignPlayerEvents_OnDeactivateEventHandler OnDeactivate
        {
        add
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
        remove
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
        }
        /// <summary>
        /// Follows the OnActivate scheme, keyed on the key-press delegate.
        /// </summary>
        public event IActiveFormXSignPlayerEvents_OnKeyPressEventHandler OnKeyPress
        {
        add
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
        remove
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
        }
        /// <summary>
        /// Follows the OnActivate scheme, keyed on the paint delegate.
        /// </summary>
        public event IActiveFormXSignPlayerEvents_OnPaintEventHandler OnPaint
        {
        add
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
        remove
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
        }
        /// <summary>
        /// Only stores the container; no COM call is made until the first subscription. If the
        /// object does not support IConnectionPointContainer, the cast throws InvalidCastException.
        /// </summary>
        public IActiveFormXSignPlayerEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Disconnects every sink helper and releases the connection point. The finalizer and
        /// Dispose both run it.
        /// </summary>
        private void Cleanup()
        {
            lock (this)
            {
                // Returning when no connection is held covers an instance that never had a
                // subscriber, and makes repeat calls do nothing.
                if (null == m_ConnectionPoint)
                    return;
                // Any exception from Unadvise or the release is swallowed, so the exception cannot
                // escape from the finalizer thread. A failure stops the loop at that helper and
                // skips the release below.
                try
                {
                    foreach (IActiveFormXSignPlayerEvents_SinkHelper helper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (System.Exception)
                {
                }
                // The fields are cleared even after a failure. Later removes then return early,
                // and a later add reconnects through Init.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }

        /// <summary>
        /// Runs only when Dispose was not called, because Dispose suppresses finalization.
        /// </summary>
        ~IActiveFormXSignPlayerEvents_EventProvider()
        {
            Cleanup();
        }

        public void Dispose()
        {
            Cleanup();
            // Comes after Cleanup so the finalizer does not repeat the work already done.
            System.GC.SuppressFinalize(this);
        }
    }
}
