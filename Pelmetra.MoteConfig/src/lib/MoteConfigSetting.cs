/*
 * Holds one complete set of mote programming, radio and serial-forwarding settings as public
 * fields. The constructor gives every field a starting default, so a new object is usable before
 * any caller changes it. [Serializable] lets .NET serialization write the whole object out and
 * read it back, fields included. There are no properties or checks, so any value of a field's type
 * can be assigned directly.
 */
using System;

namespace Pelmetra.MoteConfig.lib
{
    [Serializable]
    public class MoteConfigSetting
    {
        public string PartName;
        public string IB;
        public string mibBaud;
        public string HOST;
        public int COMPort;
        public string DelugeMode;
        public ushort NodeID;
        public byte GroupID;
        public int power;
        public int band;
        public int freq;
        public byte Platform;
        public byte TosBase;
        public byte XMeshPwr;
        public byte XMeshFlags;
        public uint XMeshRouteUpdate;
        public uint XMeshHealthUpdate;
        public byte XMeshPacketSize;

        //Payload parameters:
        public uint UART0Baud;
        public uint UART1Baud;
        public byte CPUClk;
        public uint AppRate;

        public string Port1;
        public string Port2;

        public bool SFEnable;
        public string SFHost;
        public string SFPort;

        public bool loadScanSettings;

        public int ID315;
        public int Group315;
        public int RFPower315;
        public int RFChannel315;
        public int ID433;
        public int Group433;
        public int RFPower433;
        public int RFChannel433;
        public int ID900;
        public int Group900;
        public int RFPower900;
        public int RFChannel900;
        public int ID2420;
        public int Group2420;
        public int RFPower2420;
        public int RFChannel2420;

        public bool OverrideFuse;
        public bool JTAGFuseOn;
        public bool ExternalOn;
        public bool DisableBootSector;

        /// <summary>
        /// Every field is assigned here, so none keeps its type's zero default by accident. Some
        /// numeric-looking values are kept as strings: mibBaud "57600", Port1 "10001", Port2
        /// "10002" and SFPort "9001". UART0Baud and UART1Baud hold the same rate, 57600, as uint.
        /// </summary>
        public MoteConfigSetting()
        {
            // Platform 1 with PartName "ATMega128" and IB "mib510" make up the default hardware
            // choice, and COMPort 1 is the default serial port number.
            Platform = 1;
            NodeID = 0;
            GroupID = 125;
            PartName = "ATMega128";
            mibBaud = "57600";
            IB = "mib510";
            HOST = "localhost";
            Port1 = "10001";
            Port2 = "10002";
            SFEnable = false;
            SFHost = "localhost";
            SFPort = "9001";
            COMPort = 1;
            DelugeMode = "DISABLE";
            power = 255;
            band = 0;
            freq = 0;
            XMeshPacketSize = 36;
            TosBase = 0;
            XMeshPwr = 128;
            AppRate = 2000;
            CPUClk = 0;
            UART0Baud = 57600;
            UART1Baud = 57600;
            XMeshHealthUpdate = 0;
            XMeshRouteUpdate = 0;
            XMeshFlags = 1;
            loadScanSettings = false;

            // Each band suffix (315, 433, 900, 2420) keeps its own ID, group, RF power and RF
            // channel. The groups start at 125 like GroupID, but the IDs start at 1 while NodeID
            // starts at 0.
            ID315 = 1;
            Group315 = 125;
            RFPower315 = 0;
            RFChannel315 = 0;
            ID433 = 1;
            Group433 = 125;
            RFPower433 = 0;
            RFChannel433 = 0;
            ID900 = 1;
            Group900 = 125;
            RFPower900 = 0;
            RFChannel900 = 0;
            ID2420 = 1;
            Group2420 = 125;
            RFPower2420 = 0;
            RFChannel2420 = 0;

            // All four fuse-related switches start false, so none of them takes effect unless a
            // caller sets it.
            OverrideFuse = false;
            JTAGFuseOn = false;
            ExternalOn = false;
            DisableBootSector = false;
        }
    }
}
