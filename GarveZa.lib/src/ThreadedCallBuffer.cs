/*
 * Delegate signatures for callbacks carrying nothing, strings, byte buffers, an int or a DataSet,
 * plus received-data handlers and node-list update notifications.
 */
using System;
using System.Data;
namespace GarveZa.lib
{
    #region ThreadCall Event Declarations
    public delegate void ThreadedCall();
    public delegate void ThreadedCallString(String s);
    public delegate void ThreadedCallStringString(String s1, String s2);
    public delegate void ThreadedCallBuffer(byte[] buffer);
    public delegate void ThreadedCallInt(int i);
    public delegate void ThreadedCallDataSet(DataSet dset);
    public delegate void AddRefresh();

    /// <summary>
    /// Same shape as the buffer and size parameters of XpacketParser.ParseXmlpPacket.
    /// </summary>
    public delegate void DataReceived(byte[] buffer, int size);
    public delegate void DataReceivedHandler(object sender, DataReceivedEventArgs e);

    public delegate void FormMainNodelistAdd();
    public delegate void NodeListAddRemove();
    
    #endregion
}
