/*
 * Hooks .NET event handlers to a COM object's connection point for one event interface, so that
 * handlers added to OnActivate, OnClick and the other events get called when the COM object fires
 * them. The constructor only stores the object's connection point container. The first handler
 * added calls Init, which looks up the connection point and creates the list of sink helpers. Each
 * add makes a new sink helper, advises it and keeps its cookie. Removing the last remaining helper
 * releases the connection point, so the next add runs Init again. Cleanup, run from Dispose or the
 * finalizer, unadvises every helper still in the list and releases the connection point.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace ActiveFormXTokenEditorProj1
{
    internal sealed partial class IActiveFormXTokenEditorEvents_EventProvider : IActiveFormXTokenEditorEvents_Event, IDisposable
    {
 
        // Connection point container
        private IConnectionPointContainer m_ConnectionPointContainer;
 
        // List to store active connections
        private ArrayList m_aEventSinkHelpers;

        // Connection point for this event interface.
        private IConnectionPoint m_ConnectionPoint;
 
 
        /// <summary>
        /// Runs lazily from the first add after construction or after the connection point was
        /// released, and leaves m_ConnectionPoint and a fresh empty m_aEventSinkHelpers ready for
        /// Advise.
        /// </summary>
        private void Init() 
        {
            IConnectionPoint pCP = null;

            // The GUID is the interface ID of the event interface whose connection point this
            // provider uses; FindConnectionPoint needs it as a ref argument.
            Guid WMPEvents7_GUID = new Guid("F1D02DBD-183A-4628-8C8F-669B6D4DB857");
            // If the container has no connection point for this ID, FindConnectionPoint throws a
            // COMException, so the add that called Init fails before any helper is created.
            m_ConnectionPointContainer.FindConnectionPoint(ref WMPEvents7_GUID, out pCP);

            m_ConnectionPoint = (IConnectionPoint)pCP;
            // Replaces any earlier list with an empty one; Init only runs when m_ConnectionPoint
            // is null, and every path that nulls it also nulls the list.
            m_aEventSinkHelpers = new ArrayList();
        } // Init
 
 
        /// <summary>
        /// All eight events use the same add and remove pattern shown here; they differ only in
        /// which delegate field of the sink helper is set and matched.
        /// </summary>
        public event IActiveFormXTokenEditorEvents_OnActivateEventHandler OnActivate
        {
        add
        {
 
            // Every add, remove and Cleanup locks on this instance, so the connection point and
            // the helper list are never changed by two threads at once.
            lock(this) 
            {

                if (m_ConnectionPoint == null) Init();

                // Each subscription gets its own sink helper and its own Advise call, so adding
                // the same handler twice gives two helpers with two cookies.
                IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = new IActiveFormXTokenEditorEvents_SinkHelper();

                int cookie = 0;
                // Advise hands the helper to the COM object as an event sink and returns the
                // cookie that identifies this connection.
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);

                // The cookie is the only way to find this connection again for Unadvise in remove
                // or Cleanup.
                pSinkHelper.m_dwCookie = cookie;
                // Only this event's delegate is set, so the helper's fields for the other seven
                // events stay null.
                pSinkHelper.m_OnActivateDelegate = value;
                
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
        } // add_

 
	    // Removes at most one helper per call, the first whose OnActivate delegate equals the
	    // given handler.
	    remove
        {
 
            lock(this) 
            {

                // The list is null before the first add and after the last helper was removed or
                // Cleanup ran, and then removing does nothing.
                if (m_aEventSinkHelpers == null) return;
                        
                // The count is read before RemoveAt, so nLen == 1 means the helper being removed
                // was the only one left.
                int nLen = m_aEventSinkHelpers.Count;
                for (int i = 0; i < nLen; i++)
                {
                    IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = (IActiveFormXTokenEditorEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // The null check skips helpers made for other events; a null value never
                    // matches, because Equals(null) is false.
                    if (pSinkHelper.m_OnActivateDelegate != null && pSinkHelper.m_OnActivateDelegate.Equals(value))
                    {
                        // Removing inside the loop is fine because every path out of this branch
                        // breaks at once, so the shifted indexes are never used.
                        m_aEventSinkHelpers.RemoveAt(i);

                        // 'Disconnect...
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        
                        // For example, with one OnClick and one OnPaint helper, removing OnClick
                        // sees nLen 2 and keeps the connection point; removing OnPaint next sees
                        // nLen 1 and falls through to the release.
                        if (nLen > 1) break; // 'break out of for

                        // Releasing the connection point's runtime callable wrapper frees the COM
                        // reference once no helper is connected.
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;

                        // Nulling both fields makes the next add run Init again and makes later
                        // removes return early.
                        m_aEventSinkHelpers = null;

                        break; // from for
                    }
                }
            }
        } // remove_
        }

 
        /// <summary>
        /// Same pattern as OnActivate, matching and setting the helper's OnClick delegate.
        /// </summary>
        public event IActiveFormXTokenEditorEvents_OnClickEventHandler OnClick
        {
        add
        {
 
            lock(this) 
            {

                if (m_ConnectionPoint == null) Init();

                IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = new IActiveFormXTokenEditorEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);

                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_OnClickDelegate = value;
                
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
        } // add_

 
	    remove
        {
 
            lock(this) 
            {

                if (m_aEventSinkHelpers == null) return;
                        
                int nLen = m_aEventSinkHelpers.Count;
                for (int i = 0; i < nLen; i++)
                {
                    IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = (IActiveFormXTokenEditorEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (pSinkHelper.m_OnClickDelegate != null && pSinkHelper.m_OnClickDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);

                        // 'Disconnect...
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        
                        // Helpers of every event share one list, so this count includes
                        // subscriptions to other events too.
                        if (nLen > 1) break; // 'break out of for

                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;

                        m_aEventSinkHelpers = null;

                        break; // from for
                    }
                }
            }
        } // remove_
        }

 
        /// <summary>
        /// Same pattern as OnActivate, keyed on the helper's OnCreate delegate.
        /// </summary>
        public event IActiveFormXTokenEditorEvents_OnCreateEventHandler OnCreate
        {
        add
        {
 
            lock(this) 
            {

                if (m_ConnectionPoint == null) Init();

                IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = new IActiveFormXTokenEditorEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);

                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_OnCreateDelegate = value;
                
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
        } // add_

 
	    remove
        {
 
            lock(this) 
            {

                if (m_aEventSinkHelpers == null) return;
                        
                int nLen = m_aEventSinkHelpers.Count;
                for (int i = 0; i < nLen; i++)
                {
                    IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = (IActiveFormXTokenEditorEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (pSinkHelper.m_OnCreateDelegate != null && pSinkHelper.m_OnCreateDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);

                        // 'Disconnect...
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        
                        if (nLen > 1) break; // 'break out of for

                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;

                        m_aEventSinkHelpers = null;

                        break; // from for
                    }
                }
            }
        } // remove_
        }

 
        /// <summary>
        /// Same pattern as OnActivate, keyed on the helper's OnDblClick delegate.
        /// </summary>
        public event IActiveFormXTokenEditorEvents_OnDblClickEventHandler OnDblClick
        {
        add
        {
 
            lock(this) 
            {

                if (m_ConnectionPoint == null) Init();

                IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = new IActiveFormXTokenEditorEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);

                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_OnDblClickDelegate = value;
                
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
        } // add_

 
	    remove
        {
 
            lock(this) 
            {

                if (m_aEventSinkHelpers == null) return;
                        
                int nLen = m_aEventSinkHelpers.Count;
                for (int i = 0; i < nLen; i++)
                {
                    IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = (IActiveFormXTokenEditorEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (pSinkHelper.m_OnDblClickDelegate != null && pSinkHelper.m_OnDblClickDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);

                        // 'Disconnect...
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        
                        if (nLen > 1) break; // 'break out of for

                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;

                        m_aEventSinkHelpers = null;

                        break; // from for
                    }
                }
            }
        } // remove_
        }

 
        /// <summary>
        /// Same pattern as OnActivate, keyed on the helper's OnDestroy delegate.
        /// </summary>
        public event IActiveFormXTokenEditorEvents_OnDestroyEventHandler OnDestroy
        {
        add
        {
 
            lock(this) 
            {

                if (m_ConnectionPoint == null) Init();

                IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = new IActiveFormXTokenEditorEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);

                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_OnDestroyDelegate = value;
                
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
        } // add_

 
	    remove
        {
 
            lock(this) 
            {

                if (m_aEventSinkHelpers == null) return;
                        
                int nLen = m_aEventSinkHelpers.Count;
                for (int i = 0; i < nLen; i++)
                {
                    IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = (IActiveFormXTokenEditorEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (pSinkHelper.m_OnDestroyDelegate != null && pSinkHelper.m_OnDestroyDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);

                        // 'Disconnect...
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        
                        if (nLen > 1) break; // 'break out of for

                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;

                        m_aEventSinkHelpers = null;

                        break; // from for
                    }
                }
            }
        } // remove_
        }

 
        /// <summary>
        /// Same pattern as OnActivate, keyed on the helper's OnDeactivate delegate.
        /// </summary>
        public event IActiveFormXTokenEditorEvents_OnDeactivateEventHandler OnDeactivate
        {
        add
        {
 
            lock(this) 
            {

                if (m_ConnectionPoint == null) Init();

                IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = new IActiveFormXTokenEditorEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);

                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_OnDeactivateDelegate = value;
                
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
        } // add_

 
	    remove
        {
 
            lock(this) 
            {

                if (m_aEventSinkHelpers == null) return;
                        
                int nLen = m_aEventSinkHelpers.Count;
                for (int i = 0; i < nLen; i++)
                {
                    IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = (IActiveFormXTokenEditorEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (pSinkHelper.m_OnDeactivateDelegate != null && pSinkHelper.m_OnDeactivateDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);

                        // 'Disconnect...
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        
                        if (nLen > 1) break; // 'break out of for

                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;

                        m_aEventSinkHelpers = null;

                        break; // from for
                    }
                }
            }
        } // remove_
        }

 
        /// <summary>
        /// Same pattern as OnActivate, keyed on the helper's OnKeyPress delegate.
        /// </summary>
        public event IActiveFormXTokenEditorEvents_OnKeyPressEventHandler OnKeyPress
        {
        add
        {
 
            lock(this) 
            {

                if (m_ConnectionPoint == null) Init();

                IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = new IActiveFormXTokenEditorEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);

                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_OnKeyPressDelegate = value;
                
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
        } // add_

 
	    remove
        {
 
            lock(this) 
            {

                if (m_aEventSinkHelpers == null) return;
                        
                int nLen = m_aEventSinkHelpers.Count;
                for (int i = 0; i < nLen; i++)
                {
                    IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = (IActiveFormXTokenEditorEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (pSinkHelper.m_OnKeyPressDelegate != null && pSinkHelper.m_OnKeyPressDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);

                        // 'Disconnect...
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        
                        if (nLen > 1) break; // 'break out of for

                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;

                        m_aEventSinkHelpers = null;

                        break; // from for
                    }
                }
            }
        } // remove_
        }

 
        /// <summary>
        /// Same pattern as OnActivate, keyed on the helper's OnPaint delegate.
        /// </summary>
        public event IActiveFormXTokenEditorEvents_OnPaintEventHandler OnPaint
        {
        add
        {
 
            lock(this) 
            {

                if (m_ConnectionPoint == null) Init();

                IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = new IActiveFormXTokenEditorEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);

                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_OnPaintDelegate = value;
                
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
        } // add_

 
	    remove
        {
 
            lock(this) 
            {

                if (m_aEventSinkHelpers == null) return;
                        
                int nLen = m_aEventSinkHelpers.Count;
                for (int i = 0; i < nLen; i++)
                {
                    IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper = (IActiveFormXTokenEditorEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (pSinkHelper.m_OnPaintDelegate != null && pSinkHelper.m_OnPaintDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);

                        // 'Disconnect...
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        
                        if (nLen > 1) break; // 'break out of for

                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;

                        m_aEventSinkHelpers = null;

                        break; // from for
                    }
                }
            }
        } // remove_
        }
 

        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer; no connection point is looked up until the first handler is
        /// added.
        /// </summary>
        public IActiveFormXTokenEditorEvents_EventProvider(object objRCW)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)objRCW;
        } // IActiveFormXTokenEditorEvents_EventProvider

        /// <summary>
        /// Disconnects every sink helper and releases the connection point. The finalizer and
        /// Dispose both run it.
        /// </summary>
        private void Cleanup()
        {
            // Takes the same lock as the add and remove accessors, so it cannot run while a
            // subscription is being changed.
            lock (this)
            {
                // A null connection point means Init never ran or the last helper was already
                // removed, so there is nothing to unadvise or release.
                if (m_ConnectionPoint == null) return;
                try
                {
                    // Unadvises helpers of all eight events, using the cookie each one kept from
                    // Advise.
                    foreach (IActiveFormXTokenEditorEvents_SinkHelper pSinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                    // Runs only if every Unadvise succeeded; an exception from any of them skips
                    // the release and goes to the catch.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception)
                {
                }
                // The fields are cleared whether or not the COM calls succeeded, so a second
                // Cleanup call returns at the null check.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        } // Cleanup

        /// <summary>
        /// Lets subscriptions be disconnected even when Dispose is never called.
        /// </summary>
        ~IActiveFormXTokenEditorEvents_EventProvider()
        {
            Cleanup();
        }

        public void Dispose()
        {
            Cleanup();
            // Cleanup has already run, so the finalizer is suppressed and the work is not repeated
            // during garbage collection.
            GC.SuppressFinalize(this);
        } // Dispose
    } // IActiveFormXTokenEditorEvents_EventProvider

} // namespace ActiveFormXTokenEditorProj1
