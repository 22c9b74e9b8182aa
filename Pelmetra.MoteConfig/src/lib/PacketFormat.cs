/*
 * Learns, from one parsed packet in XML form, where the fields of interest sit in health and
 * upstream packets, and keeps those positions in static fields. BuildStructure checks that the
 * first ParsedDataElement is the amtype field and reads the packet type from it. It then hands the
 * element list to the health or upstream builder, which records each known field's index and sets
 * a ready flag. Every member is static, so all readers share one layout.
 */
#region using System

using System;
using System.Windows.Forms;
using vendors = Pelmetra.MoteConfig.lib.MCConstants.Vendors;
using System.Xml;

#endregion

namespace Pelmetra.MoteConfig.lib
{
    /*
     * Packet Formats of Neighbor table and Upstream traffic 
     */
    public class PacketFormat
    {
        /// <summary>
        /// Set back to true at the end of every BuildStructure call, so each packet is judged
        /// afresh.
        /// </summary>
        public static bool IsValidPacket = true;
        public static int AMType = 0;
        public const string Heartbeat = "253";
        public const string GoldenImage = "224";
        public const string Woken = "130";
        public const string HealthPacket = "3";
        public const string UpStream = "11";
        public const string DownStream = "12";
        public const string Hlth_Physical = "1";
        public const string Hlth_Neighbor = "2";

        /// <summary>
        /// These hold indexes into the ParsedDataElement list, not field values. A field absent
        /// from a later packet keeps the index it got from an earlier one, or 0 if it was never
        /// found.
        /// </summary>
        public static int Health_Type = 0;
        public static int Health_NodeId = 0;
        public static int Health_ParentId = 0;
        public static int Health_OldType = 0;
        public static int Health_AppType = 0;

        public static int Upstream_SocketId = 0;
        public static int Upstream_NodeId = 0;
        public static int Upstream_ParentId = 0;

        public static bool IsHealthStructureReady = false;
        public static bool IsUpstreamStructureReady = false;

        public PacketFormat()
        {
        }

        public static void BuildStructure(XmlDocument xmldoc)
        {
            XmlNodeList mdata = xmldoc.SelectNodes("/MotePacket/ParsedDataElement");
            if (mdata.Count < 1)
                PacketFormat.IsValidPacket = false;
            // The field name is the element's FirstChild text. The count test first keeps mdata[0]
            // from being read on an empty list.
            if (mdata.Count > 0 && mdata[0].FirstChild.InnerText != "amtype")
                IsValidPacket = false;

            if (IsValidPacket)
            {
                AMType = 0;
                // The type code is the amtype element's LastChild text, compared as a string, so
                // "11" selects the upstream layout; any other code changes nothing.
                string type = mdata[0].LastChild.InnerText;

                if (type == HealthPacket)
                {
                    BuildHealthStructure(mdata);
                }
                else if (type == UpStream)
                {
                    BuildUpstreamStructure(mdata);
                }
            }
            PacketFormat.IsValidPacket = true;

            // skip unknow type now
        }

        private static void BuildUpstreamStructure(XmlNodeList nodes)
        {
            // Starts at 1 to skip amtype. Example: elements amtype, nodeid, parent, socketid give
            // Upstream_NodeId 1, Upstream_ParentId 2 and Upstream_SocketId 3.
            for (int i = 1; i < nodes.Count; i++)
            {
                switch (nodes[i].FirstChild.InnerText)
                {
                    case "nodeid":
                        Upstream_NodeId = i;
                        break;
                    case "parent":
                        Upstream_ParentId = i;
                        break;
                    case "socketid":
                        Upstream_SocketId = i;
                        break;
                    default:
                        break;
                }
            }
            IsUpstreamStructureReady = true;

        }

        private static void BuildHealthStructure(XmlNodeList nodes)
        {
            for (int i = 1; i < nodes.Count; i++)
            {
                switch (nodes[i].FirstChild.InnerText)
                {
                    case "type":
                        Health_Type = i;
                        break;
                    case "parent_id":
                        Health_ParentId = i;
                        break;
                    case "originaddr":
                        Health_NodeId = i;
                        break;
                    case "old_type":
                        Health_OldType = i;
                        break;
                    case "rsvp_app_type":
                        Health_AppType = i;
                        break;
                    default:
                        break;
                }
            }
            IsHealthStructureReady = true;


        }

    }

}
