// Stand-in for the DirectShow.NET library (DShowNET.dll, an outside library that no registry serves):
// the capture graph builder and the helpers 007's FormVideoImport calls (DirectX check, the capture
// and tuner pin property pages, the Running Object Table, creating an object by CLSID). They call
// Windows (ole32, oleaut32) and work only there; on Mono ole32 is missing and the calls throw.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace DShowNET
{
    [ComVisible(true), ComImport, Guid("93e5a4e0-2d50-11d2-abfa-00a0c9c6e38d"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICaptureGraphBuilder2
    {
        [PreserveSig]
        int SetFiltergraph([In] IGraphBuilder pfg);

        // GetFiltergraph, SetOutputFileName
        void _VtblGap1_2();

        [PreserveSig]
        int FindInterface([In] ref Guid pCategory, [In] ref Guid pType, [In] IBaseFilter pbf, [In] ref Guid riid,
                          [Out, MarshalAs(UnmanagedType.IUnknown)] out object ppint);

        [PreserveSig]
        int RenderStream([In] ref Guid pCategory, [In] ref Guid pType, [In, MarshalAs(UnmanagedType.IUnknown)] object pSource,
                         [In] IBaseFilter pfCompressor, [In] IBaseFilter pfRenderer);
    }

    [ComVisible(true), ComImport, Guid("b196b28b-bab4-101a-b69c-00aa00341d07"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISpecifyPropertyPages
    {
        [PreserveSig]
        int GetPages(out DsCAUUID pPages);
    }

    /// <summary>CAUUID: a counted array of property page CLSIDs, freed with CoTaskMemFree.</summary>
    [StructLayout(LayoutKind.Sequential), ComVisible(false)]
    public struct DsCAUUID
    {
        public int cElems;
        public IntPtr pElems;
    }

    public class DsUtils
    {
        // IID_IAMStreamConfig and IID_IAMTVTuner: the pin interfaces whose property pages are shown.
        private static readonly Guid IID_IAMStreamConfig = new Guid("c6e13340-30ac-11d0-a18c-00a0c9118956");
        private static readonly Guid IID_IAMTVTuner = new Guid("211a8766-03ac-11d1-8d13-00aa00bd8339");

        /// <summary>
        /// True when this system has DirectShow with the Sample Grabber, which came with DirectX 8.1:
        /// quartz.dll (the filter graph) and qedit.dll (the grabber) in the system folder.
        /// </summary>
        public static bool IsCorrectDirectXVersion()
        {
            string system = Environment.SystemDirectory;
            if (string.IsNullOrEmpty(system))
                return false;
            return File.Exists(Path.Combine(system, "quartz.dll")) && File.Exists(Path.Combine(system, "qedit.dll"));
        }

        /// <summary>Shows the property pages of the capture pin's stream format; false if there are none.</summary>
        public static bool ShowCapPinDialog(ICaptureGraphBuilder2 bld, IBaseFilter flt, IntPtr hwnd)
        {
            return ShowPinDialog(bld, flt, hwnd, IID_IAMStreamConfig);
        }

        /// <summary>Shows the property pages of the capture filter's TV tuner; false if it has none.</summary>
        public static bool ShowTunerPinDialog(ICaptureGraphBuilder2 bld, IBaseFilter flt, IntPtr hwnd)
        {
            return ShowPinDialog(bld, flt, hwnd, IID_IAMTVTuner);
        }

        private static bool ShowPinDialog(ICaptureGraphBuilder2 bld, IBaseFilter flt, IntPtr hwnd, Guid iid)
        {
            // A graph without a capture filter (a file graph) has no such pin.
            if (bld == null || flt == null)
                return false;
            object comObj = null;
            DsCAUUID cauuid = new DsCAUUID();
            try
            {
                // Capture devices offer the interface on an interleaved (DV) or a video pin.
                Guid cat = PinCategory.Capture;
                Guid type = MediaType.Interleaved;
                int hr = bld.FindInterface(ref cat, ref type, flt, ref iid, out comObj);
                if (hr != 0)
                {
                    type = MediaType.Video;
                    hr = bld.FindInterface(ref cat, ref type, flt, ref iid, out comObj);
                    if (hr != 0)
                        return false;
                }
                ISpecifyPropertyPages spec = comObj as ISpecifyPropertyPages;
                if (spec == null)
                    return false;
                hr = spec.GetPages(out cauuid);
                if (hr != 0)
                    return false;
                hr = OleCreatePropertyFrame(hwnd, 30, 30, null, 1, ref comObj, cauuid.cElems, cauuid.pElems, 0, 0, IntPtr.Zero);
                return hr == 0;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("!Ds.NET: ShowPinDialog " + ex.Message);
                return false;
            }
            finally
            {
                if (cauuid.pElems != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(cauuid.pElems);
                if (comObj != null)
                    Marshal.ReleaseComObject(comObj);
            }
        }

        [DllImport("oleaut32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern int OleCreatePropertyFrame(IntPtr hwndOwner, int x, int y, string lpszCaption, int cObjects,
            [In, MarshalAs(UnmanagedType.Interface)] ref object ppUnk, int cPages, IntPtr pPageClsID, int lcid, int dwReserved, IntPtr pvReserved);
    }

    /// <summary>
    /// Registers a graph in the Running Object Table, so that GraphEdit can connect to it while it runs.
    /// </summary>
    public class DsROT
    {
        // ROTFLAGS_REGISTRATIONKEEPSALIVE
        private const int ROTFLAGS_REGISTRATIONKEEPSALIVE = 1;

        public static bool AddGraphToRot(object graph, out int cookie)
        {
            cookie = 0;
            IRunningObjectTable rot = null;
            IMoniker mk = null;
            try
            {
                int hr = GetRunningObjectTable(0, out rot);
                if (hr < 0)
                    Marshal.ThrowExceptionForHR(hr);
                // GraphEdit finds graphs by this item name: the graph's IUnknown and the process id.
                IntPtr unk = Marshal.GetIUnknownForObject(graph);
                string item = string.Format("FilterGraph {0:x8} pid {1:x8}", unk.ToInt64(), Process.GetCurrentProcess().Id);
                Marshal.Release(unk);
                hr = CreateItemMoniker("!", item, out mk);
                if (hr < 0)
                    Marshal.ThrowExceptionForHR(hr);
                cookie = rot.Register(ROTFLAGS_REGISTRATIONKEEPSALIVE, graph, mk);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (mk != null)
                    Marshal.ReleaseComObject(mk);
                if (rot != null)
                    Marshal.ReleaseComObject(rot);
            }
        }

        public static bool RemoveGraphFromRot(ref int cookie)
        {
            IRunningObjectTable rot = null;
            try
            {
                int hr = GetRunningObjectTable(0, out rot);
                if (hr < 0)
                    Marshal.ThrowExceptionForHR(hr);
                rot.Revoke(cookie);
                cookie = 0;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (rot != null)
                    Marshal.ReleaseComObject(rot);
            }
        }

        [DllImport("ole32.dll", ExactSpelling = true)]
        private static extern int GetRunningObjectTable(int r, out IRunningObjectTable pprot);

        [DllImport("ole32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern int CreateItemMoniker(string delim, string item, out IMoniker ppmk);
    }

    /// <summary>
    /// Creates a COM object by CLSID asking for one interface (CoCreateInstance), for objects that
    /// Activator.CreateInstance cannot create through IClassFactory's default IUnknown request.
    /// </summary>
    public class DsBugWO
    {
        private const int CLSCTX_INPROC_SERVER = 1;

        public static object CreateDsInstance(ref Guid clsid, ref Guid riid)
        {
            IntPtr ptrIf;
            int hr = CoCreateInstance(ref clsid, IntPtr.Zero, CLSCTX_INPROC_SERVER, ref riid, out ptrIf);
            if (hr != 0 || ptrIf == IntPtr.Zero)
                Marshal.ThrowExceptionForHR(hr);
            object obj = Marshal.GetObjectForIUnknown(ptrIf);
            Marshal.Release(ptrIf);
            return obj;
        }

        [DllImport("ole32.dll")]
        private static extern int CoCreateInstance(ref Guid clsid, IntPtr pUnkOuter, int dwClsContext, ref Guid iid, out IntPtr ptrIf);
    }
}
