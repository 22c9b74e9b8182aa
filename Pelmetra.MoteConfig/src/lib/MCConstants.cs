namespace Pelmetra.MoteConfig.lib
{
	/// <summary>
	/// Constants of MoteConfig. Utilities and PacketFormat name Vendors by an alias and use no
	/// member of it.
	/// </summary>
	public class MCConstants
	{
		public enum Vendors
		{
		}
	}
}
