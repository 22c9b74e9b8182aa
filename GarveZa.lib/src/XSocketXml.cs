using System;

namespace GarveZa.lib
{
    /// <summary>
    /// The gateway server's XML stream: each XML document follows its length as a 4-byte
    /// little-endian integer.
    /// </summary>
    public class XSocketXml : XSocketProtocol
    {
        protected override int LengthTokenSize()
        {
            return 4;
        }

        protected override int LengthTokenGet(byte[] buffer)
        {
            return buffer[0] | (buffer[1] << 8) | (buffer[2] << 16) | (buffer[3] << 24);
        }

        protected override byte[] LengthTokenSet(int len)
        {
            return new byte[] { (byte)len, (byte)(len >> 8), (byte)(len >> 16), (byte)(len >> 24) };
        }
    }
}
