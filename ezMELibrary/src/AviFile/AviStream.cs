/*
 * Abstract base that holds the native handle of one AVI stream and an optional compressed stream;
 * Close releases the compressed stream first when writeCompressed is set, then the handle returned
 * by StreamPointer.
 */
using System;

namespace AviFile
{
	public abstract class AviStream
	{
		protected int aviFile;
		protected IntPtr aviStream;
		protected IntPtr compressedStream;
		protected bool writeCompressed;

		public abstract void ExportStream(string fileName);

		internal int FilePointer
		{
			get
			{
				return aviFile;
			}
		}

		internal virtual IntPtr StreamPointer
		{
			get
			{
				return aviStream;
			}
		}

		internal bool WriteCompressed
		{
			get
			{
				return writeCompressed;
			}
		}

		public virtual void Close()
		{
			if(writeCompressed)
			{
				Avi.AVIStreamRelease(compressedStream);
			}
			// StreamPointer is virtual, so a subclass override decides which handle is released
			// here.
			Avi.AVIStreamRelease(StreamPointer);
		}

		protected AviStream()
		{
		}
	}
}
