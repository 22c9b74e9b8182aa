using System;
using System.ComponentModel;
using System.Threading;

namespace GarveZa.lib
{
    /// <summary>
    /// Runs DoWork on a background thread and reports its end through Completed, Cancelled or
    /// Failed. With an ISynchronizeInvoke (a form or control) the events and FireAsync calls are
    /// posted to its thread; without one they run on the worker thread.
    /// </summary>
    public abstract class ProcessAsync
    {
        private ISynchronizeInvoke isiTarget;
        private Thread worker;
        private volatile bool cancelRequested;
        private volatile bool cancelAcknowledged;

        public event EventHandler Completed;
        public event EventHandler Cancelled;
        public event ThreadExceptionEventHandler Failed;

        public ProcessAsync(ISynchronizeInvoke isi)
        {
            isiTarget = isi;
        }

        protected ProcessAsync()
        {
        }

        protected abstract void DoWork();

        protected bool CancelRequested
        {
            get { return cancelRequested; }
        }

        /// <summary>
        /// Called by DoWork when it has stopped because of a cancel request, so the end is
        /// reported as Cancelled rather than Completed.
        /// </summary>
        protected void AcknowledgeCancel()
        {
            cancelAcknowledged = true;
        }

        protected void FireAsync(Delegate dlg, params object[] args)
        {
            if (dlg == null)
                return;
            if (isiTarget != null)
            {
                // A form whose window is gone (the program exiting) takes no more posts.
                System.Windows.Forms.Control c = isiTarget as System.Windows.Forms.Control;
                if (c == null || c.IsHandleCreated)
                    isiTarget.BeginInvoke(dlg, args);
            }
            else
                dlg.DynamicInvoke(args);
        }

        public void Start()
        {
            cancelRequested = false;
            cancelAcknowledged = false;
            worker = new Thread(new ThreadStart(Run));
            worker.IsBackground = true;
            worker.Start();
        }

        public void Cancel()
        {
            cancelRequested = true;
        }

        public void CancelAndWait()
        {
            Cancel();
            if (worker != null)
                worker.Join();
        }

        private void Run()
        {
            try
            {
                DoWork();
            }
            catch (ThreadAbortException)
            {
                // DoWork may end its thread with Thread.Abort; that is a normal end.
                Thread.ResetAbort();
            }
            catch (Exception e)
            {
                FireAsync(Failed, this, new ThreadExceptionEventArgs(e));
                return;
            }
            if (cancelAcknowledged)
                FireAsync(Cancelled, this, EventArgs.Empty);
            else
                FireAsync(Completed, this, EventArgs.Empty);
        }
    }
}
