/*
 * Loads a media file into a DirectShow filter graph that routes video through a sample grabber
 * forced to uncompressed RGB24 or RGB32, and collects the decoded frames as bitmaps. The
 * constructor builds and renders the graph. SetupGraph or ImportFile must then be called to read
 * the connected format, hook this form as both the graph's event window and the grabber's buffer
 * callback, and allocate the frame store. While CaptureFrames is set, each buffer arriving in
 * BufferCB is turned into a bitmap by OnCaptureDone. Completion is signalled through
 * OnGraphNotify, either from the graph's Complete event handled in WndProc or once NumFrames
 * frames are stored, and closing the form tears the graph down.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DShowNET;
using AviFile;
namespace ezMELibrary.MEDClasses
{
	#region Movie Import C# Version
	/// <summary>
	/// Being a Form gives the object the window handle that SetupGraph and ImportFile register with
	/// the graph for WM_GRAPHNOTIFY messages.
	/// </summary>
	internal class FilterGraphObject: Form, ISampleGrabberCB
	{
		/// <summary>
		/// Run, Stop and Pause set this only when the graph call returns 0; GetInterfaces,
		/// ImportFile and CloseInterfaces set it directly.
		/// </summary>
		public enum PlayState
		{
			Init,
			Stopped,
			Paused,
			Running,
		}

		// the filtergraph process events (can generate multiple callbacks per second)
		public delegate void OnGraphNotifyEventHandler(object sender, EventArgs e, DsEvCode code);
		/// <summary>
		/// FramesImported carries the running count of frames stored so far, not the number of
		/// buffers seen.
		/// </summary>
		public delegate void OnFrameBufferEventHandler(object sender, EventArgs e, int FramesImported);

#region Properties
		const long tfMediaTime = 0L;
		const long tfFrame = 1L;
		/// <summary>
		/// Private message number passed to SetNotifyWindow; WndProc consumes it instead of handing
		/// it to the base form.
		/// </summary>
		const int WM_GRAPHNOTIFY = 0x8001;
		/// <summary>
		/// Styles applied to the renderer's video window so it becomes a child of the picture box,
		/// or sits hidden off-screen when there is none.
		/// </summary>
		const int WS_CHILD				= 0x40000000;	// attributes for video window
		const int WS_CLIPCHILDREN		= 0x02000000;
		const int WS_CLIPSIBLINGS		= 0x04000000;

		// filter used for clip import
		const string clipFileFilters = "Video Files (avi qt mov mpg mpeg m1v)|*.avi;*.qt;*.mov;*.mpg;*.mpeg;*.m1v|" +
										  "Audio files (wav mpa mp2 mp3 au aif aiff snd)|*.wav;*.mpa;*.mp2;*.mp3;*.au;*.aif;*.aiff;*.snd|"+
										  "MIDI Files (mid midi rmi)|*.mid;*.midi;*.rmi|"+
										  "Image Files (jpg bmp gif tga)|*.jpg;*.bmp;*.gif;*.tga|"+
										  "All Files (*.*)|*.*";

		// IGraphBuilder events
		public event OnGraphNotifyEventHandler OnGraphNotify;	
		/// <summary>
		/// Raised from BufferCB for every buffer over 1000 bytes once the store is allocated,
		/// whether or not that frame is kept.
		/// </summary>
		public event OnFrameBufferEventHandler OnFrameBuffer;	

		/// <summary>
		/// Only its presence matters to BufferCB, which ignores every buffer until SetupGraph or
		/// ImportFile allocates it; it is sized once and kept across later setup calls.
		/// </summary>
		byte[] savedArray;							// saves each sample
		/// <summary>
		/// Length of the most recent buffer handed to BufferCB, including short ones below the
		/// 1000-byte threshold.
		/// </summary>
		int bufferedSize;

		// video information
		public VideoInfoHeader videoInfoHeader;
		/// <summary>
		/// Format read from the AVI file before rendering; its bit count picks both the grabber
		/// subtype and the GDI+ pixel format in OnCaptureDone.
		/// </summary>
		AviFile.Avi.BITMAPINFOHEADER bitmapInfoHeader;
		/// <summary>
		/// When set before SetupGraph or ImportFile, the video renderer window is parented into
		/// this control and sized to it.
		/// </summary>
		public PictureBox	picbox;
		/// <summary>
		/// Seconds, as reported by IMediaPosition; frameTime is seconds per frame.
		/// </summary>
		public double Duration = 0d;
		public double frameTime = 0d;

		/// <summary>
		/// SetupGraph reads these after switching to media time, so there they are in 100 ns units.
		/// </summary>
		public long tStart = 0L, tEnd = 0L;
		/// <summary>
		/// Target frame count; BufferCB ends capture and the import loop stops once FramesImported
		/// reaches it.
		/// </summary>
		long NumFrames = 0L;


		string clipFile;
		/// <summary>
		/// Set only from the graph's Complete event, which reaches this object through WndProc;
		/// ImportFile's wait loop polls it.
		/// </summary>
		private bool completed = false;
		/// <summary>
		/// Gate for storing frames, cleared on stream completion or when NumFrames is reached.
		/// Neither setup method sets it, so callers must turn it on to collect frames.
		/// </summary>
		public bool CaptureFrames = false;
		public int decode = 0;
		/// <summary>
		/// Filled by CheckClipType from which audio and video interfaces the graph answers for.
		/// </summary>
		internal enum ClipType 
		{ 
			None, 
			AudioVideo, 
			VideoOnly, 
			AudioOnly 
		};
		public ClipType clipType;
		public PlayState playState;
		/// <summary>
		/// Reads the connected format, so it is only valid after SetupGraph or ImportFile has set
		/// videoInfoHeader.
		/// </summary>
		public int VideoWidth
		{
			get
			{
				return videoInfoHeader.BmiHeader.Width;
			}
		}
		public int VideoHeight
		{
			get
			{
				return videoInfoHeader.BmiHeader.Height;
			}
		}

		/// <summary>
		/// Crop region in source pixels, used by OnCaptureDone only when a destination size is set.
		/// SetupGraph overwrites it with the full frame, so a custom crop must be set after that
		/// call.
		/// </summary>
		public void SetSourceRectangle(float X, float Y, float Width, float Height)
		{
			sourceRectangle.X = X;
			sourceRectangle.Y = Y;
			sourceRectangle.Width = Width;
			sourceRectangle.Height = Height;
		}
		public RectangleF GetSourceRectangle()
		{
			return sourceRectangle;
		}
		/// <summary>
		/// A positive width and height make OnCaptureDone scale each frame into a new bitmap of
		/// that size; leaving either at zero keeps frames at the video size.
		/// </summary>
		public void SetDestinationRectangle(RectangleF value)
		{
			destinationRectangle.X = value.X;
			destinationRectangle.Y = value.Y;
			destinationRectangle.Width = value.Width;
			destinationRectangle.Height = value.Height;
		}
		public void SetDestinationRectangle(float X, float Y, float Width, float Height)
		{
			destinationRectangle.X = X;
			destinationRectangle.Y = Y;
			destinationRectangle.Width = Width;
			destinationRectangle.Height = Height;
		}
		public RectangleF GetDestinationRectangle()
		{
			return destinationRectangle;
		}

		// for destination rectangle
		public RectangleF sourceRectangle = new RectangleF(0f, 0f, 0f, 0f);
		public RectangleF destinationRectangle = new RectangleF(0f, 0f, 0f, 0f);

		/// <summary>
		/// Incremented on the streaming callback for each stored frame and reset to 0 by both setup
		/// methods.
		/// </summary>
		public int 		FramesImported = 0;

		// for all file types
		public bool 	InvertOpacity = false;
		/// <summary>
		/// Frame store, replaced with an empty one on each setup call.
		/// </summary>
		public MyBitmaps Bitmaps = null;

        public ManualResetEvent reset = new ManualResetEvent(true);


		// directshow/dotnet interfasces
		private DShowNET.IGraphBuilder			graphBuilder 		= null;
		/// <summary>
		/// These are all the one filter graph object seen through different COM interfaces,
		/// obtained by casting in GetInterfaces.
		/// </summary>
		private DShowNET.IMediaControl			mediaCtrl			= null;
		private DShowNET.IMediaEventEx			mediaEvt 			= null;
		private DShowNET.IMediaSeeking			mediaSeek 			= null;
		private DShowNET.IMediaPosition			mediaPos 			= null;
		private DShowNET.IVideoWindow			videoWin			= null;
		private DShowNET.IBasicVideo2			basicVideo			= null;
		private DShowNET.IVideoFrameStep		videoStep			= null;
		private DShowNET.IBaseFilter			baseGrabFlt			= null;
		private DShowNET.IBasicAudio			basicAudio			= null;
		private DShowNET.ISampleGrabber			sampGrabber			= null;
		/// <summary>
		/// Time format identifiers; GetDuration, GetNumFrames and GetTicksPerFrame switch to one
		/// temporarily and then restore the previous format.
		/// </summary>
		private Guid TIME_FORMAT_NONE			=   new Guid("00000000-0000-0000-0000-000000000000");
		private Guid TIME_FORMAT_FRAME			=   new Guid("7b785570-8c82-11cf-bc0c-00aa00ac74f6");
		private Guid TIME_FORMAT_BYTE			=   new Guid("7b785571-8c82-11cf-bc0c-00aa00ac74f6");
		private Guid TIME_FORMAT_SAMPLE			=   new Guid("7b785572-8c82-11cf-bc0c-00aa00ac74f6");
		private Guid TIME_FORMAT_FIELD			=   new Guid("7b785573-8c82-11cf-bc0c-00aa00ac74f6");
		private Guid TIME_FORMAT_MEDIA_TIME		=   new Guid("7b785574-8c82-11cf-bc0c-00aa00ac74f6");
		private Guid CLSID_JalrobexDescramble		= 	new Guid("6927EDAD-9127-4b33-9C47-9D9ECF305C1A");
		private Guid CLSID_ColorSpaceConverter	= 	new Guid("1643E180-90F5-11CE-97D5-00AA0055595A");
#endregion

		// Construction/Destruction
		public FilterGraphObject( string FileName, int descr)
		{
			// The graph is built at once, but the result of GetInterfaces is discarded. A failure
			// therefore only shows later, as interface fields left null and setup or playback
			// calls returning false.
			clipFile = FileName;
			decode = descr;
			GetInterfaces();
		}

		// Handle graph events
		protected override void WndProc( ref Message m )
		{
			// Graph notifications arrive here because SetNotifyWindow registered this form's
			// handle; they run on the UI thread, which is why ImportFile pumps messages while it
			// waits.
			if (m.Msg == WM_GRAPHNOTIFY)
			{
				if (mediaEvt != null)
					OnGraphNotifyReceived();
			}
			else
				base.WndProc( ref m );
		}
		/// <summary>
		/// Drains queued graph events with a zero timeout. GetEvent returns a negative code once
		/// the queue is empty, which ends the method, and the loop also stops on any non-zero
		/// FreeEventParams result. Each event code is forwarded to OnGraphNotify, and on Complete
		/// the method marks completion and stops capture.
		/// </summary>
		private void OnGraphNotifyReceived()
		{
			EventArgs		e = new EventArgs();
			DsEvCode		code;
			int				hr=0, p1, p2;

			// make sure we got an event handle
			do
			{ 
				hr = mediaEvt.GetEvent( out code, out p1, out p2, 0);
				if( hr < 0)	return;

				// Free event parameters to prevent memory leaks because we arent handling the events here
				hr = mediaEvt.FreeEventParams( code, p1, p2 );

				if( code == DsEvCode.Complete )
				{
					completed = true;
					// Rewinds to 0 seconds so a later Run starts from the beginning.
					mediaPos.put_CurrentPosition(0d);
				}
				if(OnGraphNotify != null)
					OnGraphNotify(this, e, code);
				if ( code == DsEvCode.Complete ) CaptureFrames=false;
				
				// A second end check: when the current position equals the stop position, capture
				// stops and Complete is raised again. Subscribers can therefore see Complete more
				// than once for one stream end.
				long frm = 0;
				mediaSeek.GetCurrentPosition(out frm);
				long frms = 0;
				mediaSeek.GetStopPosition(out frms);
				if(frm == frms)
				{
					CaptureFrames = false;	
					if(OnGraphNotify != null)
						OnGraphNotify(this, e, DsEvCode.Complete);
				}
			}while(hr == 0);
		} 

		// Configure the samplegrabber
		int ISampleGrabberCB.SampleCB(double SampleTime, IMediaSample pSample)
		{
		// SetCallback(this, 1) selects BufferCB, so the grabber does not deliver samples through
		// this method.
		return 0;	
		}
		private delegate void CaptureDone(); 
		// A event handler to receive the display event
		public delegate void OnDisplay(Bitmap bmp);
		/// <summary>
		/// Wraps the raw RGB buffer in a GDI+ bitmap and adds it to Bitmaps, optionally
		/// opacity-inverted and scaled. Stride comes from the buffer length: a 640x480 RGB24 frame
		/// of 921600 bytes gives 921600/480 = 1920 bytes per row.
		/// </summary>
		private void OnCaptureDone(IntPtr pBuffer, int BufferLen)
		{
			try
			{
				if( sampGrabber == null)
					return;
				
				int videoWidth = videoInfoHeader.BmiHeader.Width;
				int videoHeight = videoInfoHeader.BmiHeader.Height;
				JBitmap jb = new JBitmap();
				// Frames whose width or height falls outside 2..32000 pixels are dropped without
				// building a bitmap.
				if( videoWidth < 2 || videoWidth > 32000 || videoHeight < 2 || videoHeight > 32000)
					return;
				int stride = BufferLen/videoHeight;

				System.Drawing.Imaging.PixelFormat format = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
				// This matches the subtype chosen in GetInterfaces, since both come from the same
				// AVI bit count.
				if(bitmapInfoHeader.biBitCount == 32)
					format = System.Drawing.Imaging.PixelFormat.Format32bppArgb;

				// Convert pixel array to bitmap object
				jb.bitmap = new Bitmap(videoWidth, videoHeight, stride, format, pBuffer);

				if(InvertOpacity)
					jb.InvertOpacity();
				// When scaling, the original bitmap is drawn into the scaled one, using the source
				// crop only if it has a positive size, and only the scaled bitmap is stored.
				if(destinationRectangle.Width > 0 && destinationRectangle.Height > 0)
				{
					JBitmap scaledBMP = new JBitmap();
					scaledBMP.SetWidthHeight(destinationRectangle.Width, destinationRectangle.Height);
					if(sourceRectangle.Width > 0 && sourceRectangle.Height > 0)
						jb.DrawTo(scaledBMP, destinationRectangle, sourceRectangle);
					else
						jb.DrawTo(scaledBMP);
					Bitmaps.AddBitmap(scaledBMP);
				}
				else
				{
					Bitmaps.AddBitmap(jb);
				}
			
			}
			finally
			{
			}
		}
		/// <summary>
		/// Called on the graph's streaming thread for each sample. Null pointers and buffers of
		/// 1000 bytes or less are ignored. For any other buffer, the frame is stored if capture is
		/// on, progress is reported, and reaching NumFrames turns capture off and raises Complete.
		/// </summary>
		int ISampleGrabberCB.BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen)
		{
			if(savedArray == null)
			{
				return 0;
			}
			bufferedSize = BufferLen;
			if( (pBuffer != IntPtr.Zero) &&
				(BufferLen > 1000))
			{
				if(CaptureFrames != false)
				{
					OnCaptureDone(pBuffer, BufferLen);
					FramesImported++;
				}
				EventArgs e;
				if(OnFrameBuffer != null)
				{
					e = new EventArgs();
					OnFrameBuffer(this, e, FramesImported);
				}
				// Checked after the progress event, so the last stored frame is reported before
				// completion; with NumFrames 250, the 250th stored frame triggers Complete.
				if((FramesImported >= NumFrames) &&
					(CaptureFrames != false))
				{
					CaptureFrames = false;
					e = new EventArgs();
					if(OnGraphNotify != null)
						OnGraphNotify(this, e, DsEvCode.Complete);					
				}
			}
			return 0;
		}
		// Close hardware interfaces
		private void CloseInterfaces()
		{
			// Stops the graph and unhooks the event window so no further WM_GRAPHNOTIFY messages
			// are posted. It then hides the video window, detaches it from its owner and removes
			// the grabber. Finally it drops the interface references and returns to Init. Any
			// exception is swallowed, so teardown never throws.
			try
			{
				int hr = 0;

				if( mediaCtrl != null)
				{
					hr = mediaCtrl.StopWhenReady( );
					mediaCtrl = null;
				}
				playState = PlayState.Stopped;

				if( mediaEvt != null)
				{
					hr = mediaEvt.SetNotifyWindow(IntPtr.Zero, WM_GRAPHNOTIFY, IntPtr.Zero);
					mediaEvt = null;
				}
				if( videoWin != null)
				{
					hr = videoWin.put_Visible(0);
					hr = videoWin.put_Owner(IntPtr.Zero);
					videoWin = null;
				}
				graphBuilder.RemoveFilter(baseGrabFlt);
				mediaSeek = null;
				mediaPos = null;
				basicVideo = null;
				videoStep = null;
				basicAudio = null;
				sampGrabber = null;
				baseGrabFlt = null;
				if( graphBuilder != null) 
					graphBuilder = null;
				playState = PlayState.Init;
			}
			catch( Exception){}
		} 
		// Get the video interfaces, called once a instance is created
		private bool GetInterfaces()
		{
			// Creates the filter graph and a sample grabber, restricts the grabber to uncompressed
			// RGB video, adds it to the graph and renders the file so decoders are inserted ahead
			// of it. The remaining control interfaces are then taken from the same graph object.
			Type comtype = null;
			object comobj = null;
			try
			{
				// set up a filter graph
				comtype = Type.GetTypeFromCLSID( Clsid.FilterGraph );
				if ( comtype == null )
					throw new NotSupportedException( "DirectX (8.1 or higher) not installed?" );
				comobj = Activator.CreateInstance( comtype );
				graphBuilder = (IGraphBuilder) comobj; 
				// Cleared so the finally block does not release the graph now held in
				// graphBuilder.
				comobj = null;

				int hr;
				// create a grabber
				Type sampGrabType = null;
				object sampGrabObj = null;

				sampGrabType = Type.GetTypeFromCLSID(Clsid.SampleGrabber);
				if (sampGrabType == null)
				  throw new NotImplementedException( @"DirectShow SampleGrabber not installed/registered!" );
				sampGrabObj = Activator.CreateInstance(sampGrabType);
				sampGrabber = (DShowNET.ISampleGrabber) sampGrabObj;
				sampGrabObj = null;
			
				AMMediaType mediaType = new AMMediaType();
				mediaType.majorType = MediaType.Video;
				// Non-AVI files, or files without a video stream, give a zeroed header whose bit
				// count selects RGB24.
				bitmapInfoHeader = GetAviBitmapInfo(clipFile);
				if(bitmapInfoHeader.biBitCount == 32)
					mediaType.subType = MediaSubType.RGB32;
				else
					mediaType.subType = MediaSubType.RGB24;
				mediaType.formatType = FormatType.VideoInfo;
				hr = sampGrabber.SetMediaType(mediaType);
				
				baseGrabFlt = sampGrabber as IBaseFilter;

				// No buffering
				hr = sampGrabber.SetBufferSamples(false);
				if(hr < 0) return false;
				// NOT !(one shot)
				hr = sampGrabber.SetOneShot(false);
				if(hr < 0) return false;
				// Adding the grabber before RenderFile lets RenderFile connect the video stream
				// through it rather than straight to a renderer.
				hr = graphBuilder.AddFilter(baseGrabFlt, "Ds.NET Grabber");
				if(hr < 0) return false;

				hr = graphBuilder.RenderFile(clipFile, null);
				if(hr < 0) return false;
				
				// it didnt fail, so set controls to paused state
				playState = PlayState.Paused;

				// get media control
				mediaCtrl = graphBuilder as IMediaControl;
		
				// Get the IMediaEvent interface
				mediaEvt = graphBuilder as IMediaEventEx;

				// Get the media seeking control
				mediaSeek = graphBuilder as IMediaSeeking;
				// Get the media position control
				mediaPos = graphBuilder as IMediaPosition;

				// video win and basic video are only needed for mpegclips
				videoWin = graphBuilder as IVideoWindow;
				basicVideo = graphBuilder as IBasicVideo2;
				basicAudio = graphBuilder as IBasicAudio;
			}
			catch
			{
				return false;
			}
			finally
			{
				if( comobj != null)
					Marshal.ReleaseComObject( comobj ); comobj = null;
			}
			return true;
		} 
		// check if we have a frame step interface
		private bool GetFrameStepInterface()
		{
			// get frame step interface
			videoStep = graphBuilder as IVideoFrameStep;
			// CanStep(0, null) returns 0 only when stepping is supported; any other result clears
			// videoStep.
			if (videoStep == null) return false;
			// check if this decoder can step
			int hr = videoStep.CanStep(0, null);
			// S_OK means yes, S_FALSE means no                       
			if (hr != 0)                               
			{
				videoStep = null;
				return false;
			}
			return true;
		}
		// check clip stream, what exactly it contains (video, sound etc)
		private void CheckClipType()
		{
			// Starts from AudioOnly or None depending on IBasicAudio. It upgrades to a video type
			// only if the video interfaces exist and querying the window's visibility succeeds;
			// otherwise the audio result stands.
			if( basicAudio == null) clipType =  ClipType.None;
			else clipType =  ClipType.AudioOnly;
			if( videoWin == null || basicVideo == null)return;
			int lVisible;
			int hr = videoWin.get_Visible( out lVisible );
			if(hr < 0) return;
			
			if( basicAudio == null) clipType =  ClipType.VideoOnly;
			else clipType =  ClipType.AudioVideo;
		} 
		#region Start/Stop/Pause/Etc
		// Get the duration in media time
		public long GetDuration()
		{
			// Result is in 100 ns media-time units, read after switching the time format, and the
			// caller's format is restored afterwards; failures return 0.
			if( mediaSeek == null)
				return 0;
			System.Guid orgFormat;
			int hr = mediaSeek.GetTimeFormat(out orgFormat);
			// Set the media time format
			if( hr != 0) return 0;
			hr = mediaSeek.SetTimeFormat(ref TIME_FORMAT_MEDIA_TIME);
			long l;
			hr = mediaSeek.GetDuration(out l);
			if( hr != 0) return 0;
			// Restore media time format
			mediaSeek.SetTimeFormat(ref orgFormat);
			return l;
		}
		/// <summary>
		/// Same pattern as GetDuration, but in the frame time format, where GetDuration yields a
		/// frame count.
		/// </summary>
		public long GetNumFrames()
		{
			if( mediaSeek == null)
				return 0L;
			System.Guid orgFormat;
			int hr = mediaSeek.GetTimeFormat(out orgFormat);
			// Set the media time format
			if( hr != 0) return 0L;
			// The GetDuration will return the number of frames
			hr = mediaSeek.SetTimeFormat(ref TIME_FORMAT_FRAME);
			long l = 0;
			hr = mediaSeek.GetDuration(out l);
			// Restore media time format
			mediaSeek.SetTimeFormat(ref orgFormat);
			return l;
		}
		/// <summary>
		/// Divides media-time duration by frame count: 100,000,000 ticks over 250 frames gives
		/// 400,000 ticks (0.04 s) per frame. Zero frames returns 0 instead of dividing.
		/// </summary>
		public long GetTicksPerFrame()
		{
			if( mediaSeek == null)
				return 0L;
			System.Guid orgFormat;
			int hr = mediaSeek.GetTimeFormat(out orgFormat);
			// Set the media time format
			if( hr != 0) return 0L;
			// The GetDuration will return the number of frames
			hr = mediaSeek.SetTimeFormat(ref TIME_FORMAT_FRAME);
			long frames = 0;
			hr = mediaSeek.GetDuration(out frames);
			hr = mediaSeek.SetTimeFormat(ref TIME_FORMAT_MEDIA_TIME);
			long mediatime = 0;
			hr = mediaSeek.GetDuration(out mediatime);
			// Restore media time format
			mediaSeek.SetTimeFormat(ref orgFormat);
			if( frames == 0) return 0L;
			// return ticks per frame
			return mediatime/frames;
		}
		// Run stopped/paused graph
		public bool Run()
		{
			// Any non-zero result counts as failure, including a transition still pending, and
			// then playState is left unchanged.
			if(mediaCtrl == null)
				return false;
			int hr = mediaCtrl.Run( );
			if(hr != 0 )
				return false;
			playState = PlayState.Running;
			return true;
		}
		// Rewind the graph
		public bool Rewind()
		{
			return SetCurrentPosition(0L);
		}

		// Stop support
		public bool Stop()
		{
			if(mediaCtrl == null)
				return false;
			int hr = mediaCtrl.Stop( );
			if(hr != 0 )
				return false;
			playState = PlayState.Stopped;
			return true;
		}
		// Pause support
		public bool Pause()
		{
			if(mediaCtrl == null)
				return false;
			int hr = mediaCtrl.Pause( );
			if(hr != 0 )
				return false;
			playState = PlayState.Paused;
			return true;
		}
		// set start/stop position
		public bool SetPositions(long sPos, long ePos)
		{
			// Both positions are absolute in the current time format, which is media time after
			// SetupGraph.
			if( mediaPos == null) return false;
			DsOptInt64 startTime = new DsOptInt64(sPos);
			DsOptInt64 endTime = new DsOptInt64(ePos);
		    if(mediaSeek.SetPositions(startTime, SeekingFlags.AbsolutePositioning, endTime, SeekingFlags.AbsolutePositioning) != 0)
				return false;
			return true;
		}
		// Get the current position
		// this is in unit 100 ns aka ticks
		public long GetCurrentPosition()
		{
			if( mediaPos == null)
				return 0;
			long sPos, ePos;
			if(mediaSeek.GetPositions(out sPos, out ePos) != 0)
				return 0;
			return sPos;
		} 
		// Get the current position
		// this is in seconds
		public double GetCurrentPositionD()
		{
			if( mediaPos == null)
				return 0;
			double sPos;
			if(mediaPos.get_CurrentPosition(out sPos) != 0)
				return 0;
			return sPos;
		} 
		// Set the current position
		public bool SetCurrentPosition(long cPos)
		{
			if( mediaPos == null)
				return false;
			// Moves only the start position; NoPositioning on the stop leaves the existing end
			// point untouched.
			long sPos, ePos;
			if(mediaSeek.GetPositions(out sPos, out ePos) != 0)
				return false;
			DsOptInt64 startTime = new DsOptInt64(cPos);
			DsOptInt64 endTime = new DsOptInt64(ePos);
		    if(mediaSeek.SetPositions(startTime, SeekingFlags.AbsolutePositioning, endTime, SeekingFlags.NoPositioning) != 0)
				return false;
			return true;
		} 
		// Set the stop position
		public bool SetStopPosition(long sPos)
		{
			if( mediaPos == null)
				return false;
			// The mirror case: the current position is kept with NoPositioning and only the stop
			// is moved.
			long cPos, ePos;
			if(mediaSeek.GetPositions(out cPos, out ePos) != 0)
				return false;
			DsOptInt64 startTime = new DsOptInt64(cPos);
			DsOptInt64 endTime = new DsOptInt64(sPos);
		    if(mediaSeek.SetPositions(startTime, SeekingFlags.NoPositioning, endTime, SeekingFlags.AbsolutePositioning) != 0)
				return false;
			return true;
		} 
		// Set the current position
		public bool SetCurrentPosition(double llTime)
		{
			// Seeks in seconds through IMediaPosition, whereas the long overload uses the seeking
			// time format.
			if( mediaPos == null)
				return false;
			if(mediaPos.put_CurrentPosition( llTime) != 0)
				return false;
			return true;
		} 
		#endregion
		/// <summary>
		/// Reads the format of the first video stream of an AVI file through the Video for Windows
		/// API, with the init and exit calls bracketing the whole read. biSize and structSize tell
		/// AVIStreamReadFormat how much of the format fits the structure.
		/// </summary>
		private AviFile.Avi.BITMAPINFOHEADER GetAviBitmapInfo(string FileName)
		{
			AviFile.Avi.BITMAPINFOHEADER bitmapInfoHeader = new AviFile.Avi.BITMAPINFOHEADER();
        	int aviFile=0;
			AviFile.Avi.AVIFileInit();
			if (AviFile.Avi.AVIFileOpen(ref aviFile, FileName, 0, 0) == 0) //OF_READ
			{
				IntPtr aviStream;
				if (AviFile.Avi.AVIFileGetStream(aviFile, out aviStream, Avi.streamtypeVIDEO,0) == 0)
				{
					bitmapInfoHeader.biSize = Marshal.SizeOf(bitmapInfoHeader);
					int structSize = Marshal.SizeOf(bitmapInfoHeader);
					AviFile.Avi.AVIStreamReadFormat(aviStream, 0, ref bitmapInfoHeader, ref structSize);
					AviFile.Avi.AVIStreamRelease(aviStream);
				}
				AviFile.Avi.AVIFileRelease(aviFile);
			}
			AviFile.Avi.AVIFileExit();
			return bitmapInfoHeader;
		}
		// Called once to configure the Screen Capture Callback and save the video data
		public bool SetupGraph()
		{
			// Prepares the rendered graph for capture without running it. Order matters: the
			// connected media type exists only after RenderFile, the notify window and callback
			// must be in place before the graph runs, and media time is set before positions are
			// read. Returns false for audio-only or unknown clips, and throws if the notify window
			// cannot be set.
			int hr=0;
			// did we create an instance of the samplegrabber?
			if ( sampGrabber == null )
				return false;
			// check content of file
			CheckClipType();
			if ( clipType == ClipType.None )
				return false;

			// Video Stream Data
			if ( clipType == ClipType.AudioVideo | clipType == ClipType.VideoOnly )
			{
				AMMediaType mediaType = new AMMediaType();

				// Get the media type from the SampleGrabber
				hr = sampGrabber.GetConnectedMediaType( mediaType );
				if ( hr != 0 )
					return false;
				videoInfoHeader	= (VideoInfoHeader) Marshal.PtrToStructure( mediaType.formatPtr, typeof( VideoInfoHeader ) );
				if ( videoInfoHeader == null )
					return false;
				if(picbox != null)
				{
					videoWin.put_Owner( picbox.Handle );
					videoWin.put_Left( 0 );
					videoWin.put_Top( 0 );
					videoWin.put_Width( picbox.Width );
					videoWin.put_Height( picbox.Height );
					videoWin.put_WindowStyle( WS_CHILD | 0x10000000 /* WS_VISIBLE */ | WS_CLIPCHILDREN );
				}
				else
				{
					// Without a picture box, the renderer window is moved far off-screen and left
					// unowned, so playback shows nothing.
					videoWin.put_Left( -10000 );
					videoWin.put_Top(  -10000 );
					videoWin.put_WindowStyle( WS_CHILD | WS_CLIPCHILDREN );
					videoWin.put_Owner( IntPtr.Zero );
				}
				hr = mediaEvt.SetNotifyWindow( this.Handle, WM_GRAPHNOTIFY, IntPtr.Zero );
				if( hr < 0 )
					Marshal.ThrowExceptionForHR( hr );

				// tell the sample grabber which callback function
				hr = sampGrabber.SetCallback( this, 1 );
				// get frame step interface
				GetFrameStepInterface();
				// Duration and frameTime are both in seconds here.
				mediaPos.get_Duration(out Duration);
				double rt = 0d;
				mediaPos.get_Rate(out rt);
				basicVideo.AvgTimePerFrame(out frameTime);

				mediaSeek.SetTimeFormat(ref TIME_FORMAT_MEDIA_TIME);
				// set up media positions
				mediaSeek.GetPositions(out tStart, out tEnd);
				Guid orgFormat = new Guid();
				mediaSeek.GetTimeFormat(out orgFormat);
				DsOptInt64 dsStart = new DsOptInt64(tStart);
				DsOptInt64 dsStop = new DsOptInt64(tEnd);

				NumFrames = GetNumFrames();
				// Fallback when no frame time is reported. For example, tEnd - tStart =
				// 100,000,000 with 250 frames gives frameTime = 100,000,000/1e7/250 = 0.04 and
				// AvgTimePerFrame = 100,000,000/250/10 = 40,000. With no frame count either, setup
				// fails.
				if( frameTime == 0d)
				{
					if( NumFrames != 0)
					{
						frameTime = (tEnd-tStart)/1e7/NumFrames;
						videoInfoHeader.AvgTimePerFrame = (tEnd-tStart)/NumFrames/10L;
					}
					else
					{
						frameTime = 0;
						videoInfoHeader.AvgTimePerFrame = 0;
						return false;
					}
				}

				FramesImported = 0;

				completed = false;

				if(savedArray == null)
				{				
					int size = videoInfoHeader.BmiHeader.ImageSize;
					// Accepted image sizes are 1000 to 160,000,000 bytes; a 640x480 RGB24 frame of
					// 921,600 bytes gives a 985,600-byte array.
					if( size < 1000 || size > 160000000)
						return false;
					savedArray = new byte[size + 64000];
				}

				// delete previous bitmaps
				completed = false;
				if(Bitmaps != null)
					Bitmaps = null;
				// Store dimensions are rounded up, so a destination 320.5 wide gives a 321-pixel
				// store.
				if(destinationRectangle.Width > 0 && destinationRectangle.Height > 0)
					Bitmaps = new MyBitmaps((int)Math.Ceiling(destinationRectangle.Width), 
						(int)Math.Ceiling(destinationRectangle.Height));
				else
					Bitmaps = new MyBitmaps(videoInfoHeader.BmiHeader.Width, videoInfoHeader.BmiHeader.Height);
				Bitmaps.FrameTime = frameTime;
				Bitmaps.Duration = Duration;

				// Resets the crop to the full frame, replacing any crop set before this call.
				sourceRectangle.X = 0.0f;
				sourceRectangle.Y = 0.0f;
				sourceRectangle.Width = videoInfoHeader.BmiHeader.Width;
				sourceRectangle.Height = videoInfoHeader.BmiHeader.Height;
				return true;
			}
			return false;
		}
		// Called once to configure the Screen Capture Callback and save the video data
		public bool ImportFile()
		{
			// Synchronous import. It repeats most of SetupGraph's setup, runs the graph, then
			// pumps messages until the Complete event sets completed or FramesImported reaches
			// NumFrames, and stops the graph. Audio-only clips return true without importing
			// anything.
			int hr=0;

			// did we create an instance of the samplegrabber?
			if ( sampGrabber == null )
				return false;

			// check content of file
			CheckClipType();

			if ( clipType == ClipType.None )
				return false;

			// Video Stream Data
			if ( clipType == ClipType.AudioVideo | clipType == ClipType.VideoOnly )
			{
				if(picbox != null)
				{
					videoWin.put_Owner( picbox.Handle );
					videoWin.put_Left( 0 );
					videoWin.put_Top( 0 );
					videoWin.put_Width( picbox.Width );
					videoWin.put_Height( picbox.Height );
					videoWin.put_WindowStyle( WS_CHILD | 0x10000000 /* WS_VISIBLE */ | WS_CLIPCHILDREN );
				}
				else
				{
					videoWin.put_Left( -10000 );
					videoWin.put_Top(  -10000 );
					videoWin.put_WindowStyle( WS_CHILD | WS_CLIPCHILDREN );
					videoWin.put_Owner( IntPtr.Zero );
				}
				hr = mediaEvt.SetNotifyWindow( this.Handle, WM_GRAPHNOTIFY, IntPtr.Zero );
				if( hr < 0 )
					Marshal.ThrowExceptionForHR( hr );

				// tell the sample grabber which callback function
				hr = sampGrabber.SetCallback( this, 1 );
				// get frame step interface
				GetFrameStepInterface();
				mediaPos.get_Duration(out Duration);	
				basicVideo.AvgTimePerFrame(out frameTime);
				// With no reported frame time, frameTime becomes Duration/NumFrames. Otherwise
				// NumFrames is Duration/frameTime rounded, e.g. 10 s / 0.04 s = 250 frames.
				if( frameTime == 0d)
				{
					NumFrames = GetNumFrames();
					if( NumFrames == 0)
						return false;
					frameTime = Duration / NumFrames;
				}
				else
					NumFrames = (int) Math.Round(Duration / frameTime);

				mediaSeek.GetPositions(out tStart, out tEnd);
				Guid orgFormat = new Guid();
				mediaSeek.GetTimeFormat(out orgFormat);
				DsOptInt64 dsStart = new DsOptInt64(tStart);
				DsOptInt64 dsStop = new DsOptInt64(tEnd);
				long ticksPerFrame = (long)Math.Floor(frameTime*1.0e7);

				AMMediaType mediaType = new AMMediaType();

				// Get the media type from the SampleGrabber
				hr = sampGrabber.GetConnectedMediaType( mediaType );

				videoInfoHeader	= (VideoInfoHeader) Marshal.PtrToStructure( mediaType.formatPtr, typeof( VideoInfoHeader ) );

				FramesImported = 0;

				completed = false;

				if(savedArray == null)
				{				
					int size = videoInfoHeader.BmiHeader.ImageSize;
					if( size < 1000 || size > 160000000)
						return false;
					savedArray = new byte[size + 64000];
				}

				ticksPerFrame = videoInfoHeader.AvgTimePerFrame;

				// delete previous bitmaps
				completed = false;
				if(Bitmaps != null)
					Bitmaps = null;
				// The store always uses the video size here, even when a destination rectangle is
				// set, while OnCaptureDone still scales frames to that rectangle.
				Bitmaps = new MyBitmaps(videoInfoHeader.BmiHeader.Width, videoInfoHeader.BmiHeader.Height);
				Bitmaps.FrameTime = frameTime;

				// wait for completion
				mediaCtrl.Run();
				playState = PlayState.Running;
				while (completed == false)
				{
					// DoEvents lets WndProc run on this thread so the graph's Complete event can
					// set completed, while frames arrive on the streaming thread. If CaptureFrames
					// is off, FramesImported stays 0 and only completion ends the loop.
					Application.DoEvents();
					if(FramesImported >= NumFrames)
						break;
				}
				// stop recording
				mediaCtrl.Stop();
				playState = PlayState.Stopped;
			}
			return true;
		} 
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FilterGraphObject
			// 
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "FilterGraphObject";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FilterGraphObject_FormClosed);
			this.ResumeLayout(false);
		}
		private void FilterGraphObject_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Closing the form tears down the graph, through the handler wired in
			// InitializeComponent.
			CloseInterfaces();
		}
	}
	#endregion
}
