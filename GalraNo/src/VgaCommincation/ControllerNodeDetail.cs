/*
 * Wraps a ControllerInfo as an AdvTree row with a computer icon and columns for name, IP:port
 * endpoint, address and phone. Update refreshes those columns from the same info object.
 */
using DevComponents.AdvTree;
using System.Drawing;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;

namespace GalraNo.VgaCommincation
{
    public class ControllerNodeDetail : ControllerNode
    {
        public ControllerNodeDetail(ControllerInfo info)
            : base(info)
        {
            Info = info;
            Name = info.Name;
            Text = info.Name;
            Image = Properties.Resources.computer;
            Cells.Add(new Cell(Info.IPAddr + ":" + Info.Port));
            Cells.Add(new Cell(Info.Address));
            // A three-character extension is appended after an x, for example 5551234 with 101
            // gives 5551234x101; any other length shows the number alone.
            if (Info.PhoneExt.Length != 3)
                Cells.Add(new Cell(Info.PhoneNum));
            else
                Cells.Add(new Cell(Info.PhoneNum+"x"+Info.PhoneExt));
        }

        public void Update()
        {
            Name = Info.Name;
            Text = Info.Name;
            Image = Properties.Resources.computer;
            // Indices 1 to 3 are the cells the constructor appended, in the same order.
            Cells[1].Text = Info.IPAddr+":"+Info.Port;
            Cells[2].Text = Info.Address;
            Cells[3].Text = Info.PhoneExt.Length != 3 ? Info.PhoneNum : Info.PhoneNum+"x"+Info.PhoneExt;
        }
    }
}
