// Stand-in for vgasignplayer.exe (see Program.cs): layout of the player window.
namespace vgasignplayer
{
    partial class PlayerForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelFile = new System.Windows.Forms.Label();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            //
            // labelFile
            //
            this.labelFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFile.BackColor = System.Drawing.Color.Black;
            this.labelFile.ForeColor = System.Drawing.Color.Yellow;
            this.labelFile.Name = "labelFile";
            this.labelFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // timerClose
            //
            this.timerClose.Interval = 3000;
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            //
            // PlayerForm
            //
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Controls.Add(this.labelFile);
            this.Name = "PlayerForm";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.Timer timerClose;
    }
}
