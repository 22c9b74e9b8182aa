/*
 * Routes text from any thread into the main window's two log boxes: Msg and MsgErr queue work onto
 * the UI thread with BeginInvoke, and MsgSafe and MsgSafeErr append, trim and scroll there. One
 * eagerly created instance backs every static call, and MsgBoot sends startup text to the splash
 * screen instead.
 */
using System;
using System.Windows.Forms;

using GarveZa.lib;
using GarveZa;
using GarveZa.Plugin.Command;

namespace Pelmetra.MoteView.app
{
    public sealed class theMainForm : FormMain
    {
        private theMainForm ()
        {	
        }

        /// <summary>
        /// Built during static initialization; the private constructor stops outside code from
        /// making others.
        /// </summary>
        private static readonly theMainForm instance = new theMainForm ();
        
        public static theMainForm Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Appends a message to the output log from any thread
        /// </summary>
        public static void Msg(string msg)
        {

            FormMain mainform = Instance;

            if (mainform == null)
                return;

            RichTextBox tb = Instance.OutputLog;

            try 
            {
                ThreadedCallString handler;
                handler = new ThreadedCallString(MsgSafe); 
                // BeginInvoke queues MsgSafe on the box's owning thread without waiting; any
                // exception, such as one from a box with no window handle yet, is swallowed so
                // logging cannot break the caller.
                tb.BeginInvoke(handler, new object[] { msg });
            } 
            catch (Exception) { }
        }

        public static void MsgSafe(string msg)
        {
            FormMain mainform = Instance;

            if (mainform == null)
                return;

            RichTextBox tb = Instance.OutputLog;

            //clear window when max size reached
            if (tb.TextLength > 20000) 
                tb.Clear();

            // Past 20000 characters the whole log is dropped, not just its oldest lines.
            tb.AppendText(msg);
            tb.SelectionStart = tb.TextLength;

            tb.ScrollToCaret ();
        }

        public static void MsgErr(string msg)
        {
            FormMain mainform = Instance;

            if (mainform == null)
                return;

            RichTextBox tb = Instance.ServerMsgLog;

            ThreadedCallString handler;
            handler = new ThreadedCallString(MsgSafeErr); 
            // Unlike Msg, there is no try/catch, so a BeginInvoke failure reaches the caller.
            tb.BeginInvoke(handler, new object[] { msg });
            
        }
        

        public static void MsgSafeErr(string msg)
        {

            FormMain mainform = Instance;

            if (mainform == null)
                return;

            RichTextBox tb = Instance.ServerMsgLog;

            //clear window when max size reached
            if (tb.TextLength > 20000) 
                tb.Clear();

            tb.AppendText(msg);
            tb.SelectionStart = tb.TextLength;

            // The error log takes focus only when no dropdown, command control or dialog is in
            // use.
            if (!ChartComboBox.b_drop && 
                !XCmdUserCtrl.b_focus &&
                !mainform.formConnWizard.Visible &&
                !mainform.formNewMoteProp.Visible &&
                !mainform.NodeList1.formMoteProperties.Visible)
                //don't steal focus
            {
                tb.Focus ();
            }

            tb.ScrollToCaret ();
        }

        public static void MsgBoot(string msg)
        {
            SplashScreen.SetStatus (msg);
        }
    }
}
