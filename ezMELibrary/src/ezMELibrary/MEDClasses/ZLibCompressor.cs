/*
 * Compresses and decompresses whole byte arrays with zlib by pushing the input through a
 * zlib.ZOutputStream into a memory buffer. Both methods call finish before reading the buffer,
 * without which the last block would stay inside the zlib stream.
 */
using System;
using System.IO;

namespace ezMELibrary.MEDClasses
{
	internal class ZLibCompressor
	{
		/// <summary>
		/// Copies in 2000-byte chunks until Read returns 0. A failed write is logged and rethrown.
		/// </summary>
		public static void CopyStream(Stream input, Stream output) 
		{
			byte[] buffer = new byte[2000];
			int len;
			while((len = input.Read(buffer, 0, 2000)) > 0 ) 
			{             
				try 
				{
					output.Write(buffer, 0, len);
				}
				catch(Exception ex)
				{
					EventLog.EventLogManager.AddNewLog(
						new EventLog.EventLogItem(
						ex.Message, EventLog.EventLogItem.LogType.Error,
						ex.StackTrace, ex.Source));
					throw;
				}
			}
			output.Flush();
		}
	
		public static byte [] Compress(byte [] InputData)
		{
			using (MemoryStream destination = new MemoryStream())
			{
				using (zlib.ZOutputStream stream = new zlib.ZOutputStream(destination, zlib.zlibConst.Z_DEFAULT_COMPRESSION))
				{
					using (Stream source = new MemoryStream(InputData))
					{
						CopyStream(source, stream);
						stream.finish();
						return destination.ToArray();
					}
				}
			}
		}

		public static byte [] Decompress(byte [] InputData)
		{
			using (MemoryStream destination = new MemoryStream())
			{
				// Without a level, this ZOutputStream inflates rather than deflates, so the same
				// copy loop decompresses.
				using (zlib.ZOutputStream stream = new zlib.ZOutputStream(destination))
				{
					using (Stream source = new MemoryStream(InputData))
					{
						CopyStream(source, stream);
						stream.finish();
						return destination.ToArray();
					}
				}
			}
		}
	}
}
