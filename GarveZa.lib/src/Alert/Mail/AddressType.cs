/*
 * Mail recipient kinds numbered from 1, so a default zero value matches none.
 */
using System.Windows.Forms;

namespace GarveZa.lib.Alert.Mail
{
    #region AddressType Enumerator
    public enum AddressType
    {
        To = 1,
        Cc = 2,
        Bcc = 3
    }
    #endregion
}
