/*
 * Declares a single delegate type whose callbacks receive a byte buffer and an integer size.
 */
using System.Windows.Forms;
using Controls = Pelmetra.MoteView.lib;

using GarveZa.lib;
using GarveZa.Plugin.Command;

namespace Pelmetra.MoteView.app
{
	public delegate void ThreadedSocketUpdate(byte [] buffer, int size);
}
