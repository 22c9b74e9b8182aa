using System;
using System.IO;
using System.IO.Ports;

namespace Pelmetra.MoteConfig.lib
{
	/// <summary>
	/// Tells whether a serial port is present and free by opening it. PortNum takes the Windows
	/// names "COM3" or "\\.\COM12"; elsewhere COMn is the device /dev/ttyS(n-1), the same numbering
	/// the uisp and xserve arguments use.
	/// </summary>
	public class clsSerialPort
	{
		public string PortNum = "COM1";
		private SerialPort port;

		public bool Opened
		{
			get { return port != null && port.IsOpen; }
		}

		public bool Detect()
		{
			string name = PortNum.Replace(@"\\.\", "");
			if (Environment.OSVersion.Platform == PlatformID.Unix && name.StartsWith("COM"))
				name = "/dev/ttyS" + (Convert.ToInt32(name.Substring(3)) - 1);
			try
			{
				port = new SerialPort(name);
				port.Open();
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}

		public void Close()
		{
			if (Opened)
				port.Close();
		}
	}
}
