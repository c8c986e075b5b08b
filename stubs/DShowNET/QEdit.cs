// Stand-in for the DirectShow.NET library (DShowNET.dll, an outside library that no registry serves):
// the Sample Grabber interfaces (qedit.h) through which 004 and 007 receive decoded frames, declared
// for COM interop. Mono has no COM: the grabber runs only on Windows with DirectShow installed.
using System;
using System.Runtime.InteropServices;

namespace DShowNET
{
    [ComVisible(true), ComImport, Guid("6b652fff-11fe-4fce-92ad-0266b5d7c78f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISampleGrabber
    {
        [PreserveSig]
        int SetOneShot([In, MarshalAs(UnmanagedType.Bool)] bool OneShot);

        /// <summary>Limits the grabber's input connection to this type; call before connecting.</summary>
        [PreserveSig]
        int SetMediaType([In, MarshalAs(UnmanagedType.LPStruct)] AMMediaType pmt);

        [PreserveSig]
        int GetConnectedMediaType([Out, MarshalAs(UnmanagedType.LPStruct)] AMMediaType pmt);

        [PreserveSig]
        int SetBufferSamples([In, MarshalAs(UnmanagedType.Bool)] bool BufferThem);

        // GetCurrentBuffer, GetCurrentSample
        void _VtblGap1_2();

        /// <summary>WhichMethodToCallback 0 calls SampleCB, 1 calls BufferCB.</summary>
        [PreserveSig]
        int SetCallback(ISampleGrabberCB pCallback, int WhichMethodToCallback);
    }

    /// <summary>Implemented by the code; the grabber calls it on its streaming thread.</summary>
    [ComVisible(true), ComImport, Guid("0579154a-2b53-4994-b0d0-e773148eff85"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISampleGrabberCB
    {
        [PreserveSig]
        int SampleCB(double SampleTime, IMediaSample pSample);

        [PreserveSig]
        int BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen);
    }
}
