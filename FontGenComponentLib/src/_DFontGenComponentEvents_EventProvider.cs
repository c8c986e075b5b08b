/*
 * Tracks event sink helpers on a COM connection point and disconnects them on disposal. The
 * constructor stores the container. Init looks up one connection point by interface id and creates
 * the helper list. Cleanup, reached from Dispose or the finalizer, unadvises each helper's cookie
 * and releases the connection point.
 */
namespace FontGenComponentLib
{
    internal sealed partial class _DFontGenComponentEvents_EventProvider :
        _DFontGenComponentEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The interface id is built from a fixed 16-byte array and must match an event
            // interface the container exposes.
            System.Guid g = new System.Guid(new byte[]
            {
                27, 117, 114, 56, 62, 49, 169, 75, 148, 209, 38, 135, 230, 168, 208, 9
            });
            
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public _DFontGenComponentEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException when the object does not implement
            // IConnectionPointContainer.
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
                // A null connection point means Init never ran or Cleanup already ran, so a second
                // Dispose or the later finalizer returns here.
                if (m_ConnectionPoint == null)
                    return;
                try
                {
                    foreach (_DFontGenComponentEvents_SinkHelper helper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (System.Exception)
                {
                }
                // Errors from Unadvise or ReleaseComObject are swallowed above, and both fields
                // are cleared either way.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }

        ~_DFontGenComponentEvents_EventProvider()
        {
            Cleanup();
        }

        public void Dispose()
        {
            Cleanup();
            // Cleanup has already run, so the finalizer is no longer needed.
            System.GC.SuppressFinalize(this);
        }
    }
}
