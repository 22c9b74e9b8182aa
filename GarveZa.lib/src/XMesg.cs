using System;

namespace GarveZa.lib
{
    /// <summary>
    /// Values of the mote message layer.
    /// </summary>
    public class XMesg
    {
        /// <summary>
        /// The broadcast node address.
        /// </summary>
        public const ushort TOS_BCAST_ADDR = 0xFFFF;
    }
}
