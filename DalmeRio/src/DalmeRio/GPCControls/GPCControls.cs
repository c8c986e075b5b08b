/*
 * Declares two event delegate signatures: one passing EventArgs, the other passing a Point.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DalmeRio.GPCControls
{
    public delegate void GasPriceChangedEvent(object sender, EventArgs args);//油价调整（固定油价画板）
    public delegate void NavPositionChangedEvent(object sender, Point pt);//导航的现实地址变化
}
