using System;
using System.Net.Sockets;

namespace GarveZa.lib
{
    /// <summary>
    /// A TCP client socket. Reading runs in the background from the first Read() or Write();
    /// each chunk received goes to ReadComplete, which here treats it as one whole packet.
    /// </summary>
    public class XSocketBase
    {
        public delegate void PacketReceived(byte[] packet);
        public event PacketReceived _rxClientNotify;

        protected Socket _sock = null;
        private byte[] _rxBuffer = new byte[4096];
        private bool _reading = false;

        public bool Connected
        {
            get { return (_sock != null) && _sock.Connected; }
        }

        // Method to open a TCP/IP Socket
        public virtual bool Open(String host, int port)
        {
            Close();
            try
            {
                _sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                _sock.Connect(host, port);
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        public bool Close()
        {
            Socket s = _sock;
            _sock = null;
            _reading = false;
            if (s == null)
                return false;
            try
            {
                if (s.Connected)
                    s.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException) { }
            s.Close();
            return true;
        }

        /// <summary>
        /// Starts receiving in the background; later calls while it runs do nothing.
        /// </summary>
        public void Read()
        {
            if (_reading || !Connected)
                return;
            _reading = true;
            BeginReceive(_sock);
        }

        public virtual void Write(byte[] buffer)
        {
            _sock.Send(buffer, 0, buffer.Length, SocketFlags.None);
            // A request is answered on the same socket.
            Read();
        }

        private void BeginReceive(Socket s)
        {
            try
            {
                s.BeginReceive(_rxBuffer, 0, _rxBuffer.Length, SocketFlags.None, new AsyncCallback(OnReceive), s);
            }
            catch (Exception)
            {
                _reading = false;
            }
        }

        private void OnReceive(IAsyncResult ar)
        {
            Socket s = (Socket)ar.AsyncState;
            int n;
            try
            {
                n = s.EndReceive(ar);
            }
            catch (Exception)
            {
                n = 0;
            }
            if (n <= 0 || s != _sock)
            {
                // The peer closed the connection, or this socket was closed here.
                if (s == _sock)
                    _reading = false;
                return;
            }
            byte[] data = new byte[n];
            Array.Copy(_rxBuffer, data, n);
            ReadComplete(data);
            if (s == _sock)
                BeginReceive(s);
        }

        /// <summary>
        /// Receives each chunk as it arrives.
        /// </summary>
        public virtual void ReadComplete(byte[] buffer)
        {
            PacketComplete(buffer);
        }

        /// <summary>
        /// Receives one whole packet and hands it to the _rxClientNotify listeners.
        /// </summary>
        protected virtual void PacketComplete(byte[] packet)
        {
            PacketReceived handler = _rxClientNotify;
            if (handler != null)
                handler(packet);
        }
    }
}
