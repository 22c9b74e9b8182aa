using System.Windows.Forms;
using GarveZa.lib;

namespace GarveZa.Plugin.Command
{
    public class XCmdSender
    {
        public ProcessCaller processCaller;

        /// <summary>
        /// processCaller must be set first; the shared sequence counter rises even if launching
        /// fails.
        /// </summary>
        public int SendCmd(string args)
        {
            XCmdUserCtrl.m_xcmd_seq++;
            string exeFile = "xcmd.exe";

            processCaller.FileName = exeFile;
            processCaller.Arguments = args;
            processCaller.Start();

            return 0;
        }
    }
}
