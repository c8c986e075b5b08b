/*
 * Declares CommValueChangedEventHandler, a delegate that takes a sender object and EventArgs.
 */
using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace GalraNo.VgaCommincation
{
    public delegate void CommValueChangedEventHandler(object sender, EventArgs e);
}
