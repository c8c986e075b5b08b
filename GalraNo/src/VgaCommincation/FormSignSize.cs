/*
 * Shows and edits a sign's position (X, Y) and size (W, H), starting from the constructor's
 * values. It lets the user read the current values from the controller or write the edited ones to
 * it, each through a modal FormCommand aimed at MainForm.CurrControllerInfo's address and port.
 * SizeSentOrReceived tells the caller whether an exchange took place.
 */
namespace GalraNo.VgaCommincation
{
    public partial class FormSignSize : DevComponents.DotNetBar.Office2007Form
    {
        public int X
        {
            get { return this.integerInputX.Value; }
        }
        public int Y
        {
            get { return this.integerInputY.Value; }
        }
        public int W
        {
            get { return this.integerInputW.Value; }
        }
        public int H
        {
            get { return this.integerInputH.Value; }
        }

        bool bh = false;
        public bool SizeSentOrReceived
        {
            get { return bh; }
            set { this.bh = value; }
        }
        public FormSignSize(int x, int y, int w, int h)
        {
            this.InitializeComponent();
            this.integerInputX.Value = x;
            this.integerInputY.Value = y;
            this.integerInputW.Value = w;
            this.integerInputH.Value = h;
            // A new dialog starts with the flag cleared, so the caller reads true only after a
            // button is used.
            this.SizeSentOrReceived = false;
        }

        private void buttonXReceive_Click(object sender, System.EventArgs e)
        {
            FormCommand fc = new FormCommand(MainForm.CurrControllerInfo.IPAddr,
                MainForm.CurrControllerInfo.Port);
            fc.SendReceiveSignInfo();
            fc.ShowDialog();
            // A reply with zero width or height counts as no data: the inputs keep their values
            // and the flag is cleared.
            if ((null != fc.VgaInfo) &&
                (0 != fc.VgaInfo.SoftSigninfo.sign_width) &&
                (0 != fc.VgaInfo.SoftSigninfo.sign_height))
            {
                // Shared controller info is updated before the inputs, so it keeps the reply even
                // if this form is then cancelled.
                MainForm.CurrControllerInfo.UpdateSignInfo(fc.VgaInfo);
                this.integerInputX.Value = fc.VgaInfo.SoftSigninfo.sign_pos_x;
                this.integerInputY.Value = fc.VgaInfo.SoftSigninfo.sign_pos_y;
                this.integerInputW.Value = fc.VgaInfo.SoftSigninfo.sign_width;
                this.integerInputH.Value = fc.VgaInfo.SoftSigninfo.sign_height;
                this.SizeSentOrReceived = true;
            }
            else
            {
                this.SizeSentOrReceived = false;
            }
        }

        private void buttonXSend_Click(object sender, System.EventArgs e)
        {
            FormCommand fc = new FormCommand(MainForm.CurrControllerInfo.IPAddr,
                MainForm.CurrControllerInfo.Port);
            // The size travels as a Point, with width as X and height as Y.
            fc.SendSignPosAndSize(new System.Drawing.Point(this.integerInputX.Value, this.integerInputY.Value),
                new System.Drawing.Point(this.integerInputW.Value, this.integerInputH.Value));
            fc.ShowDialog();
            // The flag is set once the command dialog closes, whatever the reply was.
            this.SizeSentOrReceived = true;
        }
    }
}
