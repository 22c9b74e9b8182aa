/*
 * Turns one received XML mote packet into a single-row DataSet, or returns null when the packet is
 * dropped. ParseXmlpPacket checks that the text looks like whole XML, builds one Int32 column per
 * ParsedDataElement Name, fills the single row from the matching RawValue entries read as hex,
 * then decides by the amtype column whether to keep the result. Every call uses the same static
 * XmlDocument and the static b_PacketShow flag.
 */
using System;
using System.Data;
using System.Text;
using System.Xml;
using GarveZa.lib.Data;

namespace GarveZa.lib
{
    public class XpacketParser
    {
        /// <summary>
        /// Reused by every call; LoadXml replaces its content each time.
        /// </summary>
        static XmlDocument _xmlDoc = new XmlDocument();

        public XpacketParser()
        {
        }

        /// <summary>
        /// Keeps the DataSet for network-layer packets whose type is not 2, and for other data
        /// packets whose socketid is 51 or 49 or whose amtype is 51; heartbeats, other packets and
        /// any exception inside the try yield null.
        /// </summary>
        public static DataSet ParseXmlpPacket(byte[] buffer, int size)
        {
            DataSet dataset = null;
            // ASCII decoding gives one char per byte, so string offsets match byte offsets.
            String packetStr = ASCIIEncoding.ASCII.GetString(buffer);
            char[] achar = packetStr.ToCharArray();
            // Needs at least four characters; shorter input throws ArgumentOutOfRangeException
            // here, before the try block, so the exception reaches the caller.
            String begin = packetStr.Substring(0, 4);

            // check whether the message is an whole xml vaild message
            if (begin.Equals("<?xm") != true)
            {
                return null;
            }

            // Any character after the final '>' rejects the packet.
            if (packetStr.EndsWith(">") != true)
            {
                return null;
            }

            try
            {
                dataset = new DataSet();
                DataTable dtt = new DataTable("Results");
                dataset.Tables.Add(dtt);

                _xmlDoc.LoadXml(packetStr);
                // Columns are added in the document order of the Name elements, and the RawValue
                // loop matches them by that position.
                XmlNodeList nodeList = _xmlDoc.SelectNodes("/MotePacket/ParsedDataElement/Name");
                foreach (XmlNode node in nodeList)
                {
                    if (node.LocalName.Equals("Name"))
                    {
                        // A repeated Name makes Columns.Add throw DuplicateNameException, which
                        // the catch below turns into null.
                        DataColumn dtc = new DataColumn(node.InnerText);
                        // Every column is Int32, whatever the element is named.
                        dtc.DataType = System.Type.GetType("System.Int32");

                        dtt.Columns.Add(dtc);

                    }
                }

                DataRow dtr = dtt.NewRow();
 
                XmlNodeList nodeList2 = _xmlDoc.SelectNodes("/MotePacket/ParsedDataElement/RawValue");

                // idx pairs the nth RawValue with the nth column; more RawValues than Names makes
                // Columns[idx] throw IndexOutOfRangeException, which is caught below.
                int idx = 0;
                foreach (XmlNode node in nodeList2)
                {


                    if(node.LocalName.Equals("RawValue"))
                    {
                        DataColumn dtc = dtt.Columns[idx];
                        // Accepts 3 to 8 characters and drops the first two, so "0x1A" becomes
                        // "1A" and parses to 26; at most six hex digits remain, which fit an
                        // Int32. Non-hex digits throw FormatException, which is caught below.
                        if ((node.InnerText.Length > 2) &&
                            (node.InnerText.Length <= 8))
                        {
                            dtr[dtc.ColumnName] = int.Parse(node.InnerText.Substring(2, node.InnerText.Length - 2),
                            System.Globalization.NumberStyles.AllowLeadingWhite | 
                            System.Globalization.NumberStyles.AllowTrailingWhite | 
                            System.Globalization.NumberStyles.AllowHexSpecifier);
                        }
                        else
                        {
                            // The cell stays DBNull, but idx still advances so that later values
                            // stay aligned with their columns.
                            GarveZa.lib.theOutputLog.AppendString("\n[MV]: Unknown Packet: "+node.InnerText);
                        }
                        idx++;  
                    }
                }
                dtt.Rows.Add(dtr);

                // A packet without an amtype column is dropped.
                if (dtr.Table.Columns.Contains("amtype"))
                {
                    // An amtype above 255 throws OverflowException and a DBNull cell throws
                    // InvalidCastException; both are caught and yield null.
                    byte packettype = Convert.ToByte(dtr["amtype"]);
                    switch (packettype)
                    {
                        case 0x3:   // Network Layer
                            // A network-layer packet is dropped only when it has a type column
                            // equal to 2; otherwise it is returned.
                            if((dtr.Table.Columns.Contains("type")) && 
                                (Convert.ToUInt16(dtr["type"]) ==2))
                                return null;
                            
                            return dataset;

                        // Heartbeats are never returned; depending on MVSettings.HeartMode they
                        // are only logged.
                        case 253:   // Heatbeat packet
                            switch (MVSettings.HeartMode)
                            {
                                case MVHeartBeat.FIRST:
                                    // b_PacketShow is private and only ever set to true, so under
                                    // FIRST only the first heartbeat seen by the process is
                                    // logged.
                                    if (b_PacketShow == false)
                                    {
                                        theOutputLog.AppendString("\n[MV]: Heartbeat received");
                                    }
                                    b_PacketShow = true;
                                    break;

                                case MVHeartBeat.AlWAYS:
                                    theOutputLog.AppendString("\n[MV]: Heartbeat received");
                                    break;
                            }
                            return null;

                        default:    // Garveza's Data Packet
                            if (dtr.Table.Columns.Contains("socketid"))
                            {
                                // A socketid above 32767 makes Convert.ToInt16 throw
                                // OverflowException, which is caught below.
                                int identifier = Convert.ToInt16(dtr["socketid"]);

                                if ((identifier == 51) ||
                                    (identifier == 49) ||
                                    (Convert.ToInt16(dtr["amtype"]) == 51))
                                {
                                    // break leaves the switch and reaches the final return of the
                                    // dataset.
                                    break;
                                }
                            }
                            // A data packet without socketid, or with a different identifier, is
                            // dropped.
                            return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // After an exception the partly built dataset is discarded and null is returned.
                theErrorLog.Msg(e); 
                return null;
            }

            return dataset;
        }
        #region Protocol Definition
        /// <summary>
        /// Set by the first heartbeat while in FIRST mode and shared by all calls.
        /// </summary>
        static bool b_PacketShow = false;
        #endregion
    }
}
