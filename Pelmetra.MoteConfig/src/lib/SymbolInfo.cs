/*
 * Pairs a symbol's address and size, both stored as strings exactly as given.
 */
namespace Pelmetra.MoteConfig.lib
{
	public class SymbolInfo
	{
		public string Addr;
		public string Size;

		public SymbolInfo (string addr, string size)
		{
			Addr = addr;
			Size = size;
		}
	}
}
