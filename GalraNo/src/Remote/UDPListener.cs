/*
 * Polls a UDP port for single datagrams. Init opens a UdpClient on the given port. Listen is then
 * called repeatedly, copying one waiting datagram into Buffer and recording the sender in
 * RxIPEndPoint. Release closes the socket so that Init can run again.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.IO;

namespace GalraNo.Remote
{
    public class UDPListener
    {
        UdpClient listener;
        MemoryStream received_data;

        /// <summary>
        /// True while no socket is open; Init acts only when it is true, and Release only when it
        /// is false.
        /// </summary>
        private bool UDPListenerStop = true;
        private int ListenPort;
        IPEndPoint groupEP;

        public int Port
        {
            get
            {
                return ListenPort;
            }
        }

        public MemoryStream Buffer
        {
            get
            {
                return received_data;
            }
        }

        public IPEndPoint RxIPEndPoint
        {
            get
            {
                return groupEP;
            }
        }

        public UDPListener()
        {
            this.received_data = new MemoryStream();
            // ListenPort is still 0 here; Receive replaces this endpoint with the sender's
            // address.
            this.groupEP = new IPEndPoint(IPAddress.Any, ListenPort);
        }

        public void Init(int port)
        {
            if (!UDPListenerStop)
                return;
            this.ListenPort = port;
            this.listener = new UdpClient(this.ListenPort);
            this.UDPListenerStop = false;
        }

        public void Release()
        {
            if (!UDPListenerStop)
            {
                try
                {
                    UDPListenerStop = true; 
                    listener.Close();
                }
                catch (Exception ex)
                {
                   
                    EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message, EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                }
            }
        }

        /// <summary>
        /// Available is checked first, so Receive is reached only when data is queued; a call with
        /// nothing waiting returns false instead of blocking. Buffer is emptied before each read
        /// and holds just the latest datagram. Errors are printed and reported as false.
        /// </summary>
        public bool Listen()
        {
            if (UDPListenerStop || listener.Available == 0)
                return false;
            try
            {
                received_data.SetLength(0);
                byte[] rb = listener.Receive(ref groupEP);
                if (UDPListenerStop)
                    return false;
                if (rb == null || rb.Length == 0)
                    return false;
                received_data.Write(rb, 0, rb.Length);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
                return false;
            }
            return true;
        }
    }
}
