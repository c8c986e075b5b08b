// Stand-in for the DirectShow.NET library (DShowNET.dll, an outside library that no registry serves):
// the automation interfaces of the filter graph (control.h) that 004 and 007 call, declared for COM
// interop. They are dual interfaces: the IDispatch methods come first, then the ones below. Only the
// called methods are declared; _VtblGap<n>_<count> keeps <count> slots of uncalled methods.
// Mono has no COM: these work only on Windows with DirectShow installed.
using System;
using System.Runtime.InteropServices;

namespace DShowNET
{
    [ComVisible(true), ComImport, Guid("56a868b1-0ad4-11ce-b03a-0020af0ba770"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMediaControl
    {
        [PreserveSig]
        int Run();

        [PreserveSig]
        int Pause();

        [PreserveSig]
        int Stop();

        // GetState, RenderFile, AddSourceFilter, get_FilterCollection, get_RegFilterCollection
        void _VtblGap1_5();

        [PreserveSig]
        int StopWhenReady();
    }

    /// <summary>IMediaEventEx (with the IMediaEvent methods before it).</summary>
    [ComVisible(true), ComImport, Guid("56a868c0-0ad4-11ce-b03a-0020af0ba770"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMediaEventEx
    {
        // GetEventHandle
        void _VtblGap1_1();

        /// <summary>A negative result (E_ABORT) when no event arrived within msTimeout.</summary>
        [PreserveSig]
        int GetEvent(out DsEvCode lEventCode, out int lParam1, out int lParam2, int msTimeout);

        // WaitForCompletion, CancelDefaultHandling, RestoreDefaultHandling
        void _VtblGap2_3();

        [PreserveSig]
        int FreeEventParams(DsEvCode lEvCode, int lParam1, int lParam2);

        [PreserveSig]
        int SetNotifyWindow(IntPtr hwnd, int lMsg, IntPtr lInstanceData);
    }

    /// <summary>Event codes of IMediaEvent (evcode.h).</summary>
    public enum DsEvCode
    {
        /// <summary>EC_COMPLETE: all data has been rendered.</summary>
        Complete = 0x01
    }

    [ComVisible(true), ComImport, Guid("56a868b2-0ad4-11ce-b03a-0020af0ba770"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMediaPosition
    {
        /// <summary>In seconds.</summary>
        [PreserveSig]
        int get_Duration(out double pLength);

        [PreserveSig]
        int put_CurrentPosition(double llTime);

        [PreserveSig]
        int get_CurrentPosition(out double pllTime);

        // get_StopTime, put_StopTime, get_PrerollTime, put_PrerollTime, put_Rate
        void _VtblGap1_5();

        [PreserveSig]
        int get_Rate(out double pdRate);
    }

    [ComVisible(true), ComImport, Guid("56a868b4-0ad4-11ce-b03a-0020af0ba770"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IVideoWindow
    {
        // put_Caption, get_Caption
        void _VtblGap1_2();

        [PreserveSig]
        int put_WindowStyle(int windowStyle);

        // get_WindowStyle, put/get_WindowStyleEx, put/get_AutoShow, put/get_WindowState,
        // put/get_BackgroundPalette
        void _VtblGap2_9();

        /// <summary>-1 (OATRUE) shows, 0 hides.</summary>
        [PreserveSig]
        int put_Visible(int visible);

        [PreserveSig]
        int get_Visible(out int visible);

        [PreserveSig]
        int put_Left(int left);

        // get_Left
        void _VtblGap3_1();

        [PreserveSig]
        int put_Width(int width);

        // get_Width
        void _VtblGap4_1();

        [PreserveSig]
        int put_Top(int top);

        // get_Top
        void _VtblGap5_1();

        [PreserveSig]
        int put_Height(int height);

        // get_Height
        void _VtblGap6_1();

        [PreserveSig]
        int put_Owner(IntPtr owner);

        // get_Owner, put/get_MessageDrain, get/put_BorderColor, get/put_FullScreenMode,
        // SetWindowForeground, NotifyOwnerMessage
        void _VtblGap7_9();

        [PreserveSig]
        int SetWindowPosition(int left, int top, int width, int height);
    }

    /// <summary>IBasicVideo2; its first method is IBasicVideo's get_AvgTimePerFrame.</summary>
    [ComVisible(true), ComImport, Guid("329bb360-f6ea-11d1-9038-00a0c9697298"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBasicVideo2
    {
        /// <summary>Seconds per frame.</summary>
        [PreserveSig]
        int AvgTimePerFrame(out double pAvgTimePerFrame);
    }

    /// <summary>Queried only to learn whether the clip has sound.</summary>
    [ComVisible(true), ComImport, Guid("56a868b3-0ad4-11ce-b03a-0020af0ba770"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBasicAudio
    {
    }
}
