using System;
using System.Data;
using GarveZa.lib;

namespace Pelmetra.MoteView.app
{
    /// <summary>
    /// Live mode's data: the gateway server's XML packet stream (127.0.0.1, the port that the
    /// connection wizard gives the server with -xmlport). Each packet is parsed into
    /// MVData.XmlrawResults and shown through theMainForm.ForceRefreshLive on the UI thread. A
    /// stream that cannot be reached within ten seconds, or that is lost, raises _gwStopped.
    /// </summary>
    public class LiveStreamManager
    {
        public const int XmlPort = 9005;
        private const int ConnectTries = 10;

        public event ThreadedCall _gwStopped;

        private XSocketOld m_stream = null;
        private bool m_connected = false;
        private int m_tries = 0;
        private System.Windows.Forms.Timer m_watch = new System.Windows.Forms.Timer();

        public LiveStreamManager()
        {
            m_watch.Interval = 1000;
            m_watch.Tick += new EventHandler(this.OnWatch);
        }

        public void Enable()
        {
            if (m_stream != null)
                return;
            m_stream = new XSocketOld();
            m_stream.XPacketReceived += new DataReceived(this.OnPacket);
            m_connected = false;
            m_tries = 0;
            Connect();
            m_watch.Start();
        }

        public void Disable()
        {
            m_watch.Stop();
            if (m_stream != null)
                m_stream.closeSocket();
            m_stream = null;
        }

        private void Connect()
        {
            if (m_stream.Connect2Xserv("127.0.0.1", XmlPort))
            {
                m_connected = true;
                m_stream.BeginReceiveXPacket();
            }
        }

        private void OnWatch(object sender, EventArgs e)
        {
            if (m_stream == null || m_stream.Connected)
                return;
            if (m_connected || ++m_tries >= ConnectTries)
            {
                Disable();
                if (_gwStopped != null)
                    _gwStopped();
                return;
            }
            Connect();
        }

        // Runs on the socket's thread.
        private void OnPacket(byte[] packet, int count)
        {
            DataSet dset = XpacketParser.ParseXmlpPacket(packet, count);
            if (dset != null)
                theMainForm.Instance.BeginInvoke(new ThreadedCallDataSet(this.ShowPacket), new object[] { dset });
        }

        private void ShowPacket(DataSet dset)
        {
            if (m_stream == null)
                return;
            MVData.XmlrawResults = dset;
            theMainForm.Instance.ForceRefreshLive(dset);
        }
    }
}
