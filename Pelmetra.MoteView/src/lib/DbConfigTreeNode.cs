/*
 * A tree node carries one database and gateway configuration object and exposes it through an
 * untyped Settings property for generic reading and replacement. The configuration class holds
 * connection fields with defaults.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using GarveZa.lib;

namespace Pelmetra.MoteView.lib
{
    public class DbConfigTreeNode : TreeNode, ISettings
    {
        public DbConfigInfo _config = new DbConfigInfo();
        public object Settings
        {
            get { return _config; }
            // A non-null value of another type throws InvalidCastException; null is stored and
            // leaves _config null.
            set { _config = (DbConfigInfo)value; }
        }
    }

    [Serializable]
    public class DbConfigInfo
    {
        public int Mode;
        public int Age = 0;
        public string GatewayType;
        public string GatewayHost;
        public string GatewayPort;
        /// <summary>
        /// Each instance gets its own nine-element array.
        /// </summary>
        public bool[] GatewayFlags = new bool[] { false, false, false, true, false, false, true, false, false };
        public string DbServer;
        public string DbPort = "5432";
        public string DbUser = "tele";
        public string DbPassword = "DB_PASSWORD_PLACEHOLDER";
        public string DbDatabase = "task";
        public string DbTable;
        public string FirmwareApp;
    }
}
