#region using

using System;

#endregion

namespace Pelmetra.MoteConfig.lib
{
	/// <summary>
	/// Exception for asynchronous operations.
	/// </summary>
	
	public class AlreadyRunningException : System.ApplicationException
	{
		/// <summary>
		/// The message is fixed, so callers cannot pass their own text.
		/// </summary>
		public AlreadyRunningException() : base ("Asynchronous operation already running") {}
	}
}
