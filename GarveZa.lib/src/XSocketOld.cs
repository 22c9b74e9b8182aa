/*
 * Thin wrapper over XSocketXml. Connect2Xserv creates the socket, subscribes to its packet
 * notification, opens it and logs the result. Each packet that arrives then reaches
 * XPacketReceived along with its length. BeginReceiveXPacket and SendData use the socket without a
 * null check, so Connect2Xserv must run first. closeSocket closes and drops the socket, and the
 * finalizer calls it.
 */
using System;
using System.Net.Sockets;
using GarveZa.lib;

namespace GarveZa.lib
{
	public class XSocketOld
	{	
		public bool Connected
		{
			get { return xsock.Connected; }
			// The setter only writes m_Connect, while the getter asks the socket, so setting this
			// does not change what it reads; reading it before Connect2Xserv throws.
			set { m_Connect = value; }
		}

		private XSocketXml     xsock = null;
		private bool             m_Connect = false;

		public event DataReceived XPacketReceived;

		// To xserver
		public bool Connect2Xserv(String ip, int port)
		{
			xsock =  new XSocketXml();
			xsock._rxClientNotify += new XSocketBase.PacketReceived(xsock__rxClientNotify);
			m_Connect = xsock.Open(ip, port);
			if ( m_Connect == true )
				theOutputLog.AppendString("\n[MV]: Connected to XServe");
			else
				theOutputLog.AppendString("\n[MV]: Attempting to connect to XServe!");

			return m_Connect;
		}

         void xsock__rxClientNotify(byte[] packet)
        {
            // Notifies Owner that a packet is in
            XPacketReceived( packet, packet.Length );
        }
		public void BeginReceiveXPacket()
		{
			xsock.Read();
		}

		// Method to close the TCP/IP Socket
		public bool closeSocket() 
		{	
			bool rt = false;
			if (xsock != null)
			{
				rt = xsock.Close();
				xsock = null;
			}
			return rt;
		}

		public void SendData(byte[] str)
		{	
			xsock.Write(str);
		}

		~XSocketOld()
		{
			this.closeSocket();
		}
	}
}
