// Stand-in for zlib.NET's ZOutputStream and zlibConst, over SharpZipLib. The data stays RFC 1950
// zlib (2-byte header, deflate blocks, Adler-32 trailer). Built with a level, the stream deflates
// what is written to it; built without one, it inflates what is written to it. Either way the
// result goes to the wrapped stream, and finish() flushes the end of it.
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace zlib
{
	public sealed class zlibConst
	{
		public const int Z_DEFAULT_COMPRESSION = -1;
	}

	public class ZOutputStream : Stream
	{
		private readonly Stream out_Renamed;
		private readonly DeflaterOutputStream deflater;
		private readonly Inflater inflater;
		private readonly byte[] buf = new byte[4096];
		private bool finished;

		/// <summary>
		/// Inflates the zlib data written to it into out_Renamed.
		/// </summary>
		public ZOutputStream(Stream out_Renamed)
		{
			this.out_Renamed = out_Renamed;
			inflater = new Inflater();
		}

		/// <summary>
		/// Deflates what is written to it into out_Renamed at the given level (-1 = default).
		/// </summary>
		public ZOutputStream(Stream out_Renamed, int level)
		{
			this.out_Renamed = out_Renamed;
			deflater = new DeflaterOutputStream(out_Renamed, new Deflater(level));
			deflater.IsStreamOwner = false;
		}

		public override void Write(byte[] b, int off, int len)
		{
			if (len == 0) return;
			if (deflater != null)
			{
				deflater.Write(b, off, len);
				return;
			}
			inflater.SetInput(b, off, len);
			Drain();
		}

		private void Drain()
		{
			int n;
			while (!inflater.IsFinished && (n = inflater.Inflate(buf)) > 0)
				out_Renamed.Write(buf, 0, n);
			if (inflater.IsNeedingDictionary)
				throw new IOException("zlib: a preset dictionary is needed");
		}

		public virtual void finish()
		{
			if (finished) return;
			finished = true;
			if (deflater != null)
				deflater.Finish();
			else
				Drain();
			out_Renamed.Flush();
		}

		public override void Flush()
		{
			out_Renamed.Flush();
		}

		public override void Close()
		{
			try { finish(); }
			finally { out_Renamed.Close(); }
		}

		public override bool CanRead { get { return false; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return true; } }
		public override long Length { get { throw new NotSupportedException(); } }
		public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
	}
}
