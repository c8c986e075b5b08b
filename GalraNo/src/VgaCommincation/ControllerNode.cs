/*
 * Tree nodes that show one controller in a DevComponents AdvTree, each holding its ControllerInfo
 * in Info and labelled with the controller's name. ControllerNodeCheckBox adds a check box and a
 * second cell with the controller's position and size. ControllerNodeSimple adds two image cells,
 * a status dot and a schedule-sync icon, which Update refreshes from Info.
 */
using DevComponents.AdvTree;
using GalraNo.Properties;
using GalraNo.Scheduler;

namespace GalraNo.VgaCommincation
{
    public class ControllerNode : Node
    {
        public ControllerInfo Info;

        public ControllerNode(ControllerInfo info)
        {
            Info = info;
            Name = info.Name;
            Text = info.Name;
            Image = Resources.computer;
        }
    }

    public class ControllerNodeCheckBox : ControllerNode
    {
        public ControllerNodeCheckBox(ControllerInfo info) : base(info)
        {
            Info = info;
            Name = info.Name;
            Text = info.Name;
            Image = Resources.computer;
            CheckBoxVisible = true;
            Cells.Add(new Cell(" "));
            // Example: position (10, 20) and size (96, 48) give "  (X:10 Y:20 W:96 H:48) "; the
            // text is fixed at construction.
            Cells[1].Text = "  (X:" + info.Position.X + " Y:" + info.Position.Y + " W:" + info.Size.X +
                " H:" + info.Size.Y + ") ";
        }
    }

    public class ControllerNodeSimple : ControllerNode
    {

        public ControllerNodeSimple(ControllerInfo info) : base(info)
        {
            Info = info;
            Name = info.Name;
            Text = info.Name;
            Image = Resources.computer;
            // Cells[1] is the status dot, starting yellow, and Cells[2] the sync icon; Update
            // reaches them by these positions.
            Cells.Add(new Cell(" "));
            Cells[1].Images.Image = Resources.YellowRound;
            Cells.Add(new Cell(" "));
            if (Info.ScheduleSynced)
            {
                Cells[2].Images.Image = Resources.schedule_synced;
            }
            else
            {
                Cells[2].Images.Image = Resources.schedule_not_synced;
            }
        }
        public void Update()
        {
            Name = Info.Name;
            Text = Info.Name;
            // A sign issue wins: the OK icon needs no issue and updated info, an issue shows its
            // diagnostic message as the tooltip, otherwise the plain icon shows. Status On is
            // green, Off red, anything else yellow.
            if (!Info.SignIssue && Info.SignInfoUpdated)
            {
                Image = Resources.ComputerOk;
                Tooltip = "";
            }
            else if (Info.SignIssue)
            {
                Image = Resources.ComputerIssue;
                Tooltip = Info.SignDiagMessage;
            }
            else
            {
                Image = Resources.computer; 
                Tooltip = "";
            }
            if (Info.CurrentStatus == ControllerInfo.ControllerStatus.On)
                Cells[1].Images.Image = Resources.GreenRound;
            else if (Info.CurrentStatus == ControllerInfo.ControllerStatus.Off)
                Cells[1].Images.Image = Resources.RedRound;
            else
                Cells[1].Images.Image = Resources.YellowRound;
            if (Info.ScheduleSynced)
            {
                Cells[2].Images.Image = Resources.schedule_synced;
            }
            else
            {
                Cells[2].Images.Image = Resources.schedule_not_synced;
            }
        }
    }
}
