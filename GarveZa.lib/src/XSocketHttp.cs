using System;
using System.Net.Sockets;


namespace GarveZa.lib
{
	public class XSocketHttp : XSocketBase
	{
		// Method to open a TCP/IP Socket
		public override  bool Open(String host, int port)
		{
			// Adds nothing to the base open; its result is returned unchanged.
			bool rt = base.Open(host,port);
			return rt;
		}
	}
}
