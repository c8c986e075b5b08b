// Stand-in for the DirectShow.NET library (DShowNET.dll, an outside library that no registry serves):
// DShowNET.Device.DsDevice, one capture device of a device enumeration. 007's FormVideoImport keeps
// them in capDevices and disposes them when it closes.
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace DShowNET.Device
{
    public class DsDevice : IDisposable
    {
        /// <summary>The device's moniker, bound to its capture filter.</summary>
        public IMoniker Mon;

        /// <summary>Releases the moniker.</summary>
        public void Dispose()
        {
            if (Mon != null)
                Marshal.ReleaseComObject(Mon);
            Mon = null;
        }
    }
}
