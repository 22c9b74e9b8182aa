/*
 * Serial forwarder framing over XSocketProtocol: each packet starts with a single length byte, so
 * LengthTokenGet yields 0 to 255. Open adds a handshake once the base connection succeeds. It
 * reads two bytes, then sends 'T' and a space, and fails unless both exchanges moved two bytes and
 * the pair received was also 'T' and a space.
 */
using System;
using System.Data;
using System.Text;
using System.Net.Sockets;


namespace GarveZa.lib
{
public class XSocketSerialForwarder : XSocketProtocol
{
        // The serial forwarder packet format
        //   |--  length  --|--- rest ---|  
        //   |   1 byte     |   n bytes  |

        const int SF_LENGTH_TOKEN_SIZE = 1;

        protected override int LengthTokenSize() 
        { 
            return SF_LENGTH_TOKEN_SIZE; 
        }
        protected override int LengthTokenGet(byte[] buffer)
        {
            return buffer[0];
        }
        protected override byte[] LengthTokenSet(int len)
        {
            return( BitConverter.GetBytes(len) );
        }

        public override bool Open(String host, int port) 
        {
            bool rt = base.Open(host,port);

            if (rt) {
                byte[] recBuf = new byte[2];
                byte[] cmd    = new byte[2] {(byte)'T',(byte)' '};
                // The || chain runs left to right, so a short receive returns false before
                // anything is sent.
                if ( (_sock.Receive(recBuf,0,2,0) != 2) ||
                     (_sock.Send(cmd,0,cmd.Length,0) != 2) ||
                     (recBuf[0] != (byte)'T') || (recBuf[1] != (byte)' ') ) {
                    return false;
                }
            }
            return rt;
        }
    }
}
