/*
 * Runs an external program on ProcessAsync's worker thread and passes each line it writes back
 * through events. DoWork starts the process with both output streams redirected and starts one
 * reader thread per stream. It then polls every SleepTime milliseconds for exit or a cancel
 * request; a cancel kills the process and calls AcknowledgeCancel. Each reader hands every line to
 * FireAsync with the matching event's handler. FileName, Arguments and WorkingDirectory must be
 * set before the work starts.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;

namespace GarveZa.lib
{
    /// <summary>
    /// Carries one output line, without its terminator, since ReadLine strips it.
    /// </summary>
    public class DataReceivedEventArgs : System.EventArgs 
    {
        public string Text;
        public DataReceivedEventArgs(string text)
        {
            Text = text;
        }
    }

    // A simple example of a ProcessAsync implementation
    // that kills an external process on cancel
    public class ProcessCaller : ProcessAsync
    {
        public  String   FileName;
        public  String   Arguments;
        public  String   WorkingDirectory;

        private Process  process;
        private Thread   outReader, errReader;

        public event         DataReceivedHandler StdOutReceived;
        public event         DataReceivedHandler StdErrReceived;

        /// <summary>
        /// Milliseconds between checks, so exit and cancel are noticed up to this long after they
        /// happen.
        /// </summary>
        public int SleepTime = 2000;

        public ProcessCaller(ISynchronizeInvoke isi) : base(isi) 
        {
        }

        // prevent instantiation
        protected ProcessCaller() {
        }

        /// <summary>
        /// Null before the work starts and after a cancel.
        /// </summary>
        public Process GetProcess()
        {
            return process;
        }

        // DoWork is the top level function for the background thread
        protected override void DoWork() 
        {
            StartProcess();

            while (!process.HasExited) {
                Thread.Sleep(SleepTime);

                // see of CANCEL was pressed 
                if (CancelRequested) {

                    // Cancel was pressed, so kill the process and cancel
                    process.Kill();
                    // Cleared so the joins below are skipped; the reader threads are left to end
                    // on their own.
                    process = null;

                    // notify waiting thread 
                    AcknowledgeCancel();
                    break;
                }
            }

            // Completed is raised only after every line of output has been handed on.
            if (process != null) {
                outReader.Join();
                errReader.Join();
            }

            // Throws ThreadAbortException on the worker thread itself, so nothing after this line
            // runs.
            Thread.CurrentThread.Abort();
        }

        protected virtual void StartProcess() 
        {
            process = new Process();

            // Redirecting the streams requires UseShellExecute to be false.
            process.StartInfo.UseShellExecute        = false;  
            process.StartInfo.RedirectStandardOutput = true;  
            process.StartInfo.RedirectStandardError  = true;  
            process.StartInfo.CreateNoWindow         = true;  
  
            process.StartInfo.FileName               = FileName;
            process.StartInfo.Arguments              = Arguments;
            process.StartInfo.WorkingDirectory       = WorkingDirectory;

            process.Start();

            // Each stream gets its own thread because ReadLine blocks; reading only one could
            // stall the process once the other pipe's buffer fills.
            outReader = new Thread(new ThreadStart(ReadStdOut));
            errReader = new Thread(new ThreadStart(ReadStdErr));
            // Background threads do not keep the application alive once its foreground threads
            // end.
            outReader.IsBackground = errReader.IsBackground = true;
            outReader.Start();
            errReader.Start();
        }

        protected virtual void ReadStdOut()
        {
            string s;
            // ReadLine returns null at end of stream, after the process closes its output.
            while ((s = process.StandardOutput.ReadLine()) != null)
            { try {
                    DataReceivedHandler h = StdOutReceived;
                    FireAsync(h, new object[] { this, new DataReceivedEventArgs(s) });
                  }
              catch(Exception e)  {
                    theErrorLog.Msg(e);
                  }
            }
            Thread.CurrentThread.Abort();
        }

        protected virtual void ReadStdErr()
        {
            string s;
            while ((s = process.StandardError.ReadLine()) != null)
            { DataReceivedHandler h = StdErrReceived;
              FireAsync(h, new object[] {this, new DataReceivedEventArgs(s) });
            }
            Thread.CurrentThread.Abort();
        }
    }
}
