/*
 * Sends UDP datagrams over IPv4, either to the endpoint fixed at construction or to one the caller
 * passes. Init creates the socket and endpoint once, guarded by a started flag. Both Send
 * overloads refuse to send until that flag is set. They report socket failures by printing to the
 * console and returning false rather than throwing.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace GalraNo.Remote
{
     class UDPTalker
    {
        Socket UDPSocket;
        IPAddress ServerAddress;
        IPEndPoint UDPEndPoint;
        public IPEndPoint DestinationIP
        {
            get
            {
                return UDPEndPoint;
            }
        }
        public string newline = null;
        bool UdpTalkerStarted = false;
        public UDPTalker()
        {
            // The default target is the loopback address on port 11000.
            Init("127.0.0.1", 11000);
        }
        public UDPTalker(string ip, int port)
        {
            Init(ip, port);
        }
        public bool Init(string ip, int port)
        {
            // A second call returns false, so the socket and endpoint from the constructor stay in
            // place.
            if (UdpTalkerStarted) return false;
            UDPSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // A malformed address makes Parse throw here, so the started flag stays unset.
            ServerAddress = IPAddress.Parse(ip);
            UDPEndPoint = new IPEndPoint(ServerAddress, port);
            this.UdpTalkerStarted = true;
            return true;
        }
        public void Release()
        {
            // After this, Send calls fail inside SendTo, are caught, and return false.
            if (UdpTalkerStarted) UDPSocket.Close();
        }
        public bool Send(byte[] send_buffer)
        {
            if (!UdpTalkerStarted) return false;
            bool hasError = false;
            try
            {
                // Sends the whole buffer as one datagram to the endpoint fixed by Init.
                UDPSocket.SendTo(send_buffer, UDPEndPoint);
            }
            catch (Exception send_Exception)
            {
                hasError = true;
                Console.WriteLine(" Exception {0}", send_Exception.Message);
            }
            if (!hasError)
            {
            }
            else
            {
                hasError = false;
                Console.WriteLine("The exception indicates the message was not sent.");
                return false;
            }
            return true;
        }
        public bool Send(byte[] send_buffer, IPEndPoint udpPoint)
        {
            if (!UdpTalkerStarted) return false;
            bool hasError = false;
            try
            {
                // Unlike the other overload, this targets the given endpoint and also prints the
                // stack trace on failure.
                UDPSocket.SendTo(send_buffer, udpPoint);
            }
            catch (Exception send_Exception)
            {
                hasError = true;
                Console.WriteLine(" Exception {0}", send_Exception.Message);
                Console.WriteLine(send_Exception.StackTrace);
            }
            if (!hasError)
            {
            }
            else
            {
                hasError = false;
                Console.WriteLine("The exception indicates the message was not sent.");
                return false;
            }
            return true;
        }
    }
}
