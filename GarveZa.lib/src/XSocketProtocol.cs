/*
 * Frames a byte stream into packets. Write prefixes each buffer with the token from
 * LengthTokenSet. ReadComplete appends each received chunk to the bytes left over from earlier
 * calls, hands every whole packet to PacketComplete in order, and keeps the incomplete tail for
 * the next call.
 */
using System;

namespace GarveZa.lib
{
    /// <summary>
    /// A socket whose packets each start with a length token. Write puts the token before the
    /// data; ReadComplete joins and splits the chunks received into whole packets.
    /// </summary>
    public abstract class XSocketProtocol : XSocketBase
    {
        /// <summary>
        /// Bytes after the last whole packet; empty whenever a chunk ends exactly on a packet
        /// boundary.
        /// </summary>
        private byte[] _pending = new byte[0];

        protected abstract int LengthTokenSize();
        protected abstract int LengthTokenGet(byte[] buffer);
        protected abstract byte[] LengthTokenSet(int len);

        public override void Write(byte[] buffer)
        {
            byte[] token = LengthTokenSet(buffer.Length);
            byte[] packet = new byte[token.Length + buffer.Length];
            token.CopyTo(packet, 0);
            buffer.CopyTo(packet, token.Length);
            base.Write(packet);
        }

        public override void ReadComplete(byte[] buffer)
        {
            byte[] all = new byte[_pending.Length + buffer.Length];
            _pending.CopyTo(all, 0);
            buffer.CopyTo(all, _pending.Length);

            int start = 0;
            int size = LengthTokenSize();
            while (all.Length - start >= size)
            {
                byte[] token = new byte[size];
                Array.Copy(all, start, token, 0, size);
                int len = LengthTokenGet(token);
                // The token counts the data only, not itself. For example, with a 2-byte token, 5
                // bytes buffered and a token value of 4, 5 − 2 < 4, so the loop stops and all 5
                // bytes wait for the next chunk.
                if (all.Length - start - size < len)
                    break;
                byte[] packet = new byte[len];
                Array.Copy(all, start + size, packet, 0, len);
                start += size + len;
                PacketComplete(packet);
            }
            _pending = new byte[all.Length - start];
            Array.Copy(all, start, _pending, 0, _pending.Length);
        }
    }
}
