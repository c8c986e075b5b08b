// Stand-in for the DirectShow.NET library (DShowNET.dll, an outside library that no registry serves):
// the DirectShow GUIDs that 004's FilterGraphObject and 007's FormVideoImport name.
using System;

namespace DShowNET
{
    /// <summary>Class ids of the DirectShow objects the code creates.</summary>
    public class Clsid
    {
        /// <summary>CLSID_FilterGraph</summary>
        public static readonly Guid FilterGraph = new Guid("e436ebb3-524f-11ce-9f53-0020af0ba770");

        /// <summary>CLSID_SampleGrabber (qedit.dll)</summary>
        public static readonly Guid SampleGrabber = new Guid("c1f400a0-3f08-11d3-9f0b-006008039e37");

        /// <summary>CLSID_CaptureGraphBuilder2</summary>
        public static readonly Guid CaptureGraphBuilder2 = new Guid("bf87b6e1-8c27-11d0-b3f0-00aa003761c5");
    }

    /// <summary>Major media types.</summary>
    public class MediaType
    {
        /// <summary>MEDIATYPE_Video 'vids'</summary>
        public static readonly Guid Video = new Guid("73646976-0000-0010-8000-00aa00389b71");

        /// <summary>MEDIATYPE_Interleaved 'iavs' (DV capture; searched by DsUtils.ShowTunerPinDialog)</summary>
        public static readonly Guid Interleaved = new Guid("73766169-0000-0010-8000-00aa00389b71");
    }

    /// <summary>Media subtypes.</summary>
    public class MediaSubType
    {
        /// <summary>MEDIASUBTYPE_RGB24</summary>
        public static readonly Guid RGB24 = new Guid("e436eb7d-524f-11ce-9f53-0020af0ba770");

        /// <summary>MEDIASUBTYPE_RGB32</summary>
        public static readonly Guid RGB32 = new Guid("e436eb7e-524f-11ce-9f53-0020af0ba770");
    }

    /// <summary>Format block types.</summary>
    public class FormatType
    {
        /// <summary>FORMAT_VideoInfo (the block is a VIDEOINFOHEADER)</summary>
        public static readonly Guid VideoInfo = new Guid("05589f80-c356-11ce-bf01-00aa0055595a");
    }

    /// <summary>Pin categories of capture filters.</summary>
    public class PinCategory
    {
        /// <summary>PIN_CATEGORY_CAPTURE</summary>
        public static readonly Guid Capture = new Guid("fb6c4281-0353-11d1-905f-0000c0cc16ba");

        /// <summary>PIN_CATEGORY_PREVIEW</summary>
        public static readonly Guid Preview = new Guid("fb6c4282-0353-11d1-905f-0000c0cc16ba");
    }
}
