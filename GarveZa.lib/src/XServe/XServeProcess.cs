/*
 * Starts, finds and stops the xserve gateway program, and lists serial ports from the Windows
 * registry. GatewayStart runs xserve through a ProcessCaller, optionally copying its output to the
 * output log. It keeps that caller in _processCaller until it completes, is cancelled or fails.
 * GatewayStop sends an xserve.shutdown request to port 9003 on the local host, cancels the tracked
 * caller if there is one, and then kills every process GetProcesses finds.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace GarveZa.lib.XServe
{
    public class SerialPortList
    {
        public SerialPortList() { }

        /// <summary>
        /// Returns one port name per value under the SERIALCOMM key, in the order GetValueNames
        /// gives; without that key the queue is empty.
        /// </summary>
        public static Queue ListComPorts()
        {
            string port;
            Queue ports = new Queue();
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Hardware\\Devicemap\\Serialcomm");
            if (key == null)
                return ports;
            string[] names = key.GetValueNames();
            for (int i = 0; i < names.Length; i++)
            {
                port = (string)key.GetValue(names[i]);
                ports.Enqueue(port);
            }
            return ports;
        }
    }

    public class XServeProcess
    {
        public ProcessCaller _processCaller;
        public string _args;

        public XServeProcess() { }

        /// <summary>
        /// The running processes named xserve. Mono names a managed xserve.exe after the runtime
        /// (mono-sgen), so there the program is found as the runtime's first argument.
        /// </summary>
        public static Process[] GetProcesses()
        {
            ArrayList found = new ArrayList(Process.GetProcessesByName("xserve"));
            // /proc exists only on Linux-style systems; elsewhere only the by-name lookup runs.
            if (Directory.Exists("/proc"))
                foreach (Process p in Process.GetProcesses())
                {
                    try
                    {
                        // cmdline holds NUL-separated arguments, with the runtime in slot 0 and
                        // the program in slot 1. A process that exits or cannot be read is skipped
                        // by the empty catch.
                        string[] cmd = File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0');
                        if (cmd.Length > 1 && Path.GetFileName(cmd[1]) == "xserve.exe")
                            found.Add(p);
                    }
                    catch (Exception) { }
                }
            return (Process[])found.ToArray(typeof(Process));
        }

        /// <summary>
        /// Matches any running xserve, not only one started here.
        /// </summary>
        public bool GatewayDetect()
        {
            System.Diagnostics.Process[] procs = GetProcesses();
            if (procs.Length > 0)
                return true;
            return false;
        }

        public void GatewayStop()
        {
            // GatewayShutdown follows at once with no wait, so xserve may be killed before it acts
            // on the shutdown request.
            GatewayStopCommand();
            if (_processCaller != null)
                _processCaller.Cancel();
            GatewayShutdown();
        }

        public void GatewayStopCommand()
        {
            try
            {
                // An XML-RPC method call with no parameters.
                string cmd = "<?xml version=\"1.0\" encoding=\"UTF-8\"?> <methodCall> <methodName>xserve.shutdown</methodName> <params/> </methodCall>";
                byte[] buf = Encoding.ASCII.GetBytes(cmd);
                XSocketXml sock = new XSocketXml();
                if (!sock.Connected)
                    sock.Open("127.0.0.1", 9003);
                Thread.Sleep(150);
                sock.Write(buf);
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }
        }

        /// <summary>
        /// Kills every running xserve, including ones this class did not start.
        /// </summary>
        public void GatewayShutdown()
        {
            try
            {
                System.Diagnostics.Process[] procs = GetProcesses();
                // A Kill that throws, for example on a process that has already exited, ends the
                // loop. Later processes are left running and the error is logged.
                if (procs != null && procs.Length > 0)
                {
                    foreach (System.Diagnostics.Process p in procs)
                    {
                        if (p != null)
                            p.Kill();
                    }
                }
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }
        }

        public void GatewayStart(System.ComponentModel.ISynchronizeInvoke isi, string args, bool capture)
        {
            string exe = "xserve2/bin/xserve.exe";
            string dir = Environment.CurrentDirectory;
            _args = args;
            _processCaller = new ProcessCaller(isi);
            // Both paths are built from the current directory, so the program is found only when
            // that directory holds xserve2/bin.
            _processCaller.FileName = Path.Combine(dir, exe);
            _processCaller.Arguments = args;
            _processCaller.WorkingDirectory = dir + "\\xserve2\\bin";
            // Without capture, xserve's output is not sent to the output log.
            if (capture)
            {
                _processCaller.StdErrReceived += new DataReceivedHandler(writeStreamInfo);
                _processCaller.StdOutReceived += new DataReceivedHandler(writeStreamInfo);
            }
            // Completed and Cancelled both clear _processCaller, so a later GatewayStop skips
            // Cancel; a caller ending after a newer start leaves the newer one.
            _processCaller.Completed += new EventHandler(processCompletedOrCanceled);
            _processCaller.Cancelled += new EventHandler(processCompletedOrCanceled);
            _processCaller.Failed += new ThreadExceptionEventHandler(processFailed);
            theOutputLog.AppendString("\nStarting xserve:\n  xserve " + args + "\n");
            _processCaller.Start();
        }

        /// <summary>
        /// Uses the xserve24 folder, unlike GatewayStart, and keeps no handle, so GatewayStop
        /// reaches this process only through the shutdown request and the kill.
        /// </summary>
        public void GatewayStartShell(string args)
        {
            string exe = "xserve24/bin/xserve.exe";
            string dir = Environment.CurrentDirectory;
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            // A full path: Mono runs a managed program from the new working folder.
            proc.StartInfo.FileName = Path.Combine(dir, exe);
            proc.StartInfo.Arguments = args;
            proc.StartInfo.WorkingDirectory = dir + "\\xserve24\\bin";
            proc.Start();
        }

        /// <summary>
        /// Handles stdout and stderr alike, putting each line on a new line of the output log.
        /// </summary>
        private void writeStreamInfo(object sender, DataReceivedEventArgs e)
        {
            theOutputLog.AppendString("\n" + e.Text);
        }

        private void processCompletedOrCanceled(object sender, EventArgs e)
        {
            if (sender == _processCaller)
                _processCaller = null;
        }

        private void processFailed(object sender, ThreadExceptionEventArgs e)
        {
            // Clears whichever caller is current, without the sender check used on completion.
            theOutputLog.AppendString("\nProcess aborted: " + _processCaller.FileName + "\n");
            _processCaller = null;
        }
    }
}
