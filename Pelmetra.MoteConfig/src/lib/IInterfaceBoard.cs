/*
 * Describes the two programming boards used with uisp through one set of string properties:
 * programmer, part, serial device, host and port. MIB510 is reached over a serial device and
 * MIB600 over a host and port. Each class answers an empty string for the members that do not
 * apply to it and ignores values assigned to them.
 */
#region using System

using System.Windows.Forms;

#endregion

namespace Pelmetra.MoteConfig.lib
{
	/// <summary>
	/// A programming board as uisp addresses it: programmer name, part, and the serial device or
	/// host and port it is reached by.
	/// </summary>
	public interface IMIBDevice
	{
		string prog { get; set; }
		string part { get; set; }
		string serial { get; set; }
		string host { get; set; }
		string port { get; set; }
	}

	#region MIB510

	public class MIB510 : IMIBDevice
	{
        #region IMIBDevice members

        public string prog
        {
            get { return progName; }
            set { progName = value; }
        }

        public string part
        {
            get { return partName; }
            set { partName = value; }
        }

        public string serial
        {
            get { return serialName; }
            set { serialName = value; }
        }
        
        /// <summary>
        /// A serial-only board: host and port always read empty, and setting them has no effect.
        /// </summary>
        public string host
        {
            get { return ""; }
            set { }
        }

        public string port
        {
            get { return ""; }
            set { }
        }
        #endregion


        private string progName	 = "mib510";
        private string serialName = "/dev/ttyS0";
        private string partName	 = "ATMega128";
    }


	#endregion

	#region MIB600

	public class MIB600 : IMIBDevice
	{
		private string  progName	=	"stk500";
		/// <summary>
		/// Unlike the private programmer name, these fields are public, so they can be changed
		/// directly as well as through the properties.
		/// </summary>
		public  string  partName	=	"ATMega128";
		public  string  hostName	=	"localhost";
		public  string  portName	=	"10001";

		#region IMIBDevice members

		public string prog
		{
			get { return progName; }
			set { progName = value; }
		}

		public string part
		{
			get { return partName; }
			set { partName = value; }
		}

        public string serial
        {
            get { return ""; }
            set { }
        }

		public string host
		{
			get { return hostName; }
            set { hostName = value; }
        }
		
		public string port
		{
			get { return portName; }
            set { portName = value; }
		}
		#endregion
	}


	#endregion

}
