/*
 * Gathers static helpers for the configuration tool. They cover colored output to a rich text box,
 * starting xserve with arguments built from the current settings, and checks run before
 * programming or over-the-air updates. Each check in Validity reports a failure with a message box
 * and returns false, so callers need only the bool. ValidateBeforeProg combines the serial port,
 * ID and file checks, and may end running xserve processes through CloseXServe when the port is
 * busy.
 */
#region using System

using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Xsl;
using System.Security;
using System.Security.Cryptography;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Soap;
using vendors = Pelmetra.MoteConfig.lib.MCConstants.Vendors;
using System.Net.Sockets;
using GarveZa.lib;

#endregion

namespace Pelmetra.MoteConfig.lib
{
    #region Utilities class
    /// <summary>
    /// Summary description for Utilities.
    /// </summary>
    public class Utilities {

        /// <summary>
        /// Read once, when the class is first used; StartXServe finds xserve2\bin beneath it.
        /// </summary>
        public static string AppDir = Application.StartupPath;

        public Utilities() {
        }
        /// <summary>
        /// Print message with given color on a RichTextBox
        /// </summary>
        /// <param name="richbox">a RichTextBox must be given
        /// <param name="msg"> message string
        /// <param name="color"> message color.
        public static void PrintColorMessage(RichTextBox richbox, String msg, Color color)
        {
            // Moving the caret to the end before setting SelectionColor makes the color apply to
            // the appended text, whatever the user had selected.
            richbox.Focus();
            richbox.SelectionStart = richbox.Text.Length;
            richbox.ScrollToCaret();

            richbox.SelectionColor = color;
            // Each message starts with a line break, so messages sit on separate lines.
            richbox.AppendText(System.Environment.NewLine + msg);
            // Resets the insertion color so later text, typed or appended, is black again.
            richbox.SelectionColor = Color.Black;
        }

        public static void StartXServe(ProcessCaller caller, MoteConfigSetting settings, ref int xmlport)
        {
            bool bSerialForwarderAvalaible = false;
            // If any xserve process is already running, the new one connects as a serial forwarder
            // client to localhost:9001 and takes xml port 9006, apart from the 9005 used by the
            // other branches.
            Process[] pRunning = GarveZa.lib.XServe.XServeProcess.GetProcesses();
            if (pRunning.Length > 0)
                bSerialForwarderAvalaible = true;

            caller.FileName = Path.Combine(AppDir, "xserve2", "bin", "xserve.exe");

            if (bSerialForwarderAvalaible)
            {
                xmlport = 9006;
                caller.Arguments += "-sf=localhost:9001 -xmlc -xmlport=" + xmlport + " -nomonitor";
            }
            else
            {
                // xmlport is passed by ref so the caller learns which port was chosen. The serial
                // forwarder branches append to any arguments already on the caller, while the
                // direct board branches assign them afresh.
                xmlport = 9005;
                if (settings.SFEnable)
                {
                    caller.Arguments += "-sf=" + settings.SFHost + ":" + settings.SFPort + " -xmlc -xmlport=" + xmlport + " -nomonitor";
                }
                else
                {
                    if (settings.IB == "mib600")
                        caller.Arguments = "-i=" + settings.HOST + ":" + settings.Port2;
                    else
                    {
                        // Serial numbering depends on the board: with COMPort 3, an mib520 gets
                        // /dev/ttyS3 and any other board gets /dev/ttyS2.
                        caller.Arguments = "-s=/dev/ttyS";
                        
                        if (settings.IB == "mib520")
                            caller.Arguments += settings.COMPort;
                        else
                            caller.Arguments += (settings.COMPort - 1);
                    }
                    caller.Arguments += " -xmlc -xmlport=" + xmlport + " -nomonitor";
                }
            }

            caller.WorkingDirectory = Path.Combine(AppDir, "xserve2", "bin");

            // Failures the caller reports through its Failed event are written to the error log.
            caller.Failed +=new ThreadExceptionEventHandler(caller_Failed);

            caller.Start();
        }

        private static void caller_Failed(object sender, ThreadExceptionEventArgs e)
        {
            theErrorLog.Msg(e.Exception);
        }
    }
    #endregion

    #region Validity class

    public class Validity
    {
        public Validity()
        {
        }

        // validate if serial port exist or how many serial ports are avaliable
        public static bool ValidateSerialPort(int portNum)
        {
            bool ret = false;
            clsSerialPort serial = new clsSerialPort();
            // On Windows, port names from COM10 up need the \\.\ device path form to be opened,
            // while lower ports use the plain name.
            if (portNum < 10)
                serial.PortNum = "COM" + portNum;
            else
                serial.PortNum = @"\\.\COM" + portNum;
           
            try
            {
                ret = serial.Detect();
                // A false result from Detect means the port is busy or absent. An
                // ApplicationException is shown and treated the same way.
                if (!ret)
                    System.Windows.Forms.MessageBox.Show("Serial Port " + serial.PortNum + " is not available. It is either being used by another application or it is not physically present on your PC.");
            }
            catch (ApplicationException ee)
            {
                MessageBox.Show(ee.Message);
                ret = false;
            }
            finally
            {
                if (serial != null || serial.Opened)
                    serial.Close();
                serial = null;
            }
            return ret;
        }

        public static bool ValidateNodeId(int nodeid)
        {
            bool ret = true;
            // Valid IDs run from 0 to 65535 except 126 and 255; for example, 125 passes and 126
            // fails.
            if (nodeid > 65535 || nodeid < 0 || nodeid == 126 || nodeid == 255)
            {
                System.Windows.Forms.MessageBox.Show(nodeid + " is an invalid Mote ID. ID range is [0,65535] except for 126 and 255.");
                ret = false;
            }
            return ret;
        }

        public static bool ValidateGroupId(int groupid)
        {
            bool ret = true;
            // Accepts 0 to 254; 255 and above fail.
            if (groupid >= 255 || groupid < 0)
            {
                System.Windows.Forms.MessageBox.Show(groupid + " is an invalid Mote ID. ID range is [0,254]");
                ret = false;
            }
            return ret;
        }

        public static bool ValidateFileExisting(string filename)
        {
            bool ret = true;
            if (!File.Exists(filename))
            {
                System.Windows.Forms.MessageBox.Show("File " + filename + " does not exist. Please choose another file.");
                ret = false;
            }
            return ret;
        }

        public static bool ValidateBeforeProg(MoteConfigSetting settings, int nodeid, int groupid, String filename)
        {
            bool ret = true;
            if (settings.IB != "mib600")
            {
                // mib600 is reached over the network, so only serial boards have their COM port
                // checked. A busy port still passes if CloseXServe ends the xserve that holds it.
                if (!ValidateSerialPort(settings.COMPort))
                    ret = CloseXServe();
            }

            // The remaining checks all run even after a failure, so the user may see several
            // message boxes. Each check can only clear ret, never set it.
            if (!ValidateNodeId(nodeid))
                ret = false;

            if (!ValidateGroupId(groupid))
                ret = false;

            if (!ValidateFileExisting(filename))
                ret = false;

            return ret;
        }

        /// <summary>
        /// Validate the platform due to the mcu chip
        /// 
        /// </summary>
        /// <param name="platform">Mica2, Mica2Dot, MicaZ, M9100, M2100, M2110</param>
        /// <param name="avr">128, 1281</param>
        /// <returns></returns>
        public static bool ValidataPlatform(string platform, string avr)
        {
            bool ret = true;
            // Mica2, Mica2Dot and MicaZ need avr "128", and M9100, M2100 and M2110 need "1281";
            // any other platform fails. For example, MicaZ with "1281" returns false.
            switch (platform)
            {
                case "Mica2":
                    if (avr != "128")
                        ret = false;
                    break;
                case "Mica2Dot":
                    if (avr != "128")
                        ret = false;
                    break;
                case "MicaZ":
                    if (avr != "128")
                        ret = false;
                    break;
                case "M9100":
                    if (avr != "1281")
                        ret = false;
                    break;
                case "M2100":
                    if (avr != "1281")
                        ret = false;
                    break;
                case "M2110":
                    if (avr != "1281")
                        ret = false;
                    break;
                default:
                    ret = false;
                    break;
            }
            if (!ret)
                System.Windows.Forms.MessageBox.Show("Platform " + platform + " does not adapt with current MCU " + avr + ". Please check it.");
            return ret;
        }

        // xserve and moteview need to be shout down before uisp
        public static bool CloseXServe()
        {
            bool ret = false;
            Process[] pxserve = Process.GetProcessesByName("xserve");
            Process[] pmv = Process.GetProcessesByName("moteview");

            // With no xserve running, the method returns false without asking. If moteview is also
            // running, the user must agree; otherwise xserve is ended without a prompt.
            if (pxserve.Length > 0) 
            {
                if (pmv.Length > 0) 
                {
                    if (MessageBox.Show("Xserve needs to be shut down to free up the COM port so that it can be used by UISP.",
                                        "Attention", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        ret = true;
                } 
                else 
                {
                    ret = true;
                }
            }

            // Every process named xserve is killed, and true tells the caller that the kills were
            // issued.
            if (ret)
            {
                for (int i = 0; i < pxserve.Length; ++i)
                {
                    pxserve[i].Kill();
                }
            }

            return ret;
        }

        /// <summary>
        /// Validate if nodeID is correct nodeid, format is "1, 2, 3-5, 6-7, 8, 9, 126-127, 134-138, 140"
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="tv"></param>
        /// <returns></returns>
        public static bool ValidateSelectedNodes(string nodes, TreeView tv)
        {
            // The string is split on single spaces, so "1 2 5" is checked as three IDs. Blank
            // tokens from repeated spaces are skipped, and an empty string returns true. The tree
            // needs at least one root node, since Nodes[0] is read first.
            string[] tnodes = nodes.Split(' ');
            TreeNode tn = tv.Nodes[0];

            for (int i = 0; i < tnodes.Length; i++)
            {
                if (tnodes[i].Trim() == "")
                    continue;

                // Stops at the first ID that no node's Text matches.
                if (!ValidateOneNode(tnodes[i], tn))
                    return false;
            }

            return true;
        }

        public static bool ValidateOneNode(String nodeid, TreeNode node)
        {
            bool ret = false;

            // A depth-first search on exact text that starts with the given node itself, so the
            // root's own label counts as a match.
            if (node.Text == nodeid)
                return true;

            foreach (TreeNode childNode in node.Nodes)
            {
                ret = ValidateOneNode(nodeid, childNode);
                if (ret)
                    break;                
            }

            return ret;
        }

        /// <summary>
        /// Validate string of node ids. For example 3-6,9,12,15-18,255 . Valid character should be comma, dash
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        public static bool ValidateSelectedNodesString(String nodes)
        {
            char[] carr = nodes.ToCharArray();
            // Only the characters are checked, not their layout: "3-6,9" passes, but so does
            // "--,", and an empty string returns true. Char.IsNumber also accepts other Unicode
            // numeric characters.
            for (int i = 0; i < carr.Length; i++)
                if (!Char.IsNumber(carr[i]) && carr[i] != ',' && carr[i] != '-')
                    return false;

            return true;
        }

        /// <summary>
        /// If batteries run down, the voltage goes down and the OTAP programming may be failed. 
        /// The voltage has to be checked and validated before OTAP.
        /// 
        /// The method is also valid for multihop 
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="hashVol"></param>
        /// <returns></returns>
        public static bool ValidateNodesVoltage(String nodes, Hashtable hashVol)
        {
            String[] tnodes = nodes.Split(' ');
            String sFailedSourceTargetNodes = "", sSuccessSourceTargetNodes = "";

            for (int i = 0; i < tnodes.Length; i++)
            {
                String tn = tnodes[i].Trim();
                if (tn == "")
                    continue;
                double vol = 0;
                // A node with no recorded voltage counts as 0 V and so fails. Stored values must
                // be boxed doubles, or the cast throws.
                if (hashVol[tn] != null)
                    vol = (double)hashVol[tn];

                // For example, 2.69 fails and 2.7 passes.
                if (vol < 2.7)
                    sFailedSourceTargetNodes += tn + " ";
                else
                    sSuccessSourceTargetNodes += tn + " ";
            }

            if (sFailedSourceTargetNodes.Length > 0)
            {
                String message = "The voltage on node";
                // Picks the plural from the length of the failed list, which ends with a space: "5
                // " gives "node" and "5 7 " gives "nodes".
                message += (sFailedSourceTargetNodes.Length > 2 ? "s " : " ");
                message += sFailedSourceTargetNodes + " is below the 2.7V level required for OTAP.Please replace the batteries and try again.";

                System.Windows.Forms.MessageBox.Show(message, "Voltage too low", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
    }
    #endregion

}
