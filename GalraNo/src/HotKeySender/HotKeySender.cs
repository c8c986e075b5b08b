/*
 * Declares MediaItemModifiedEventHandler, a delegate that takes a sender object and EventArgs.
 */
using System;
using System.Data.SQLite;
using System.Drawing.Drawing2D;
using System.Net.Sockets;
using System.Windows.Forms;

namespace GalraNo.HotKeySender
{
    public delegate void MediaItemModifiedEventHandler(object sender, EventArgs e);
}
