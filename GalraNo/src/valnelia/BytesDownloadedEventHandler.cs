/*
 * Declares BytesDownloadedEventHandler, a delegate that takes only a ByteArgs, with no sender.
 */
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace valnelia
{
    public delegate void BytesDownloadedEventHandler(ByteArgs e);
}
