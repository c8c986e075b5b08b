using System;

namespace valnelia
{
    /// <summary>
    /// Event data of BytesDownloadedEventHandler: the bytes that arrived.
    /// </summary>
    public class ByteArgs : EventArgs
    {
        private byte[] downloaded;

        public byte[] Downloaded
        {
            get { return downloaded; }
        }

        public ByteArgs(byte[] downloaded)
        {
            this.downloaded = downloaded;
        }
    }
}
