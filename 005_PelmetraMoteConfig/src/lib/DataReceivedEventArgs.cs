#region using System

using System;

#endregion

namespace Pelmetra.MoteConfig.lib
{
	/// <summary>
	/// Summary description for DataReceivedEventArgs.
	/// </summary>
	public class DataReceivedEventArgs : System.EventArgs
	{
		/// <summary>
		/// The received text, a public field that can be changed after construction.
		/// </summary>
		public string Text;
		
		public DataReceivedEventArgs(string text)
		{
			Text = text;
		}
	}
}
