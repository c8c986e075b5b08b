/*
 * A fixed-size dialog, centered on screen with no minimize or maximize buttons, shows a
 * UserControlLiveVideoSchedule that fills it. When the dialog closes, the control is told to
 * release its socket.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
namespace GalraNo.VideoOutput
{
    public class FormLiveVideoSchedule : DevComponents.DotNetBar.Office2007Form
    {
        private UserControlLiveVideoSchedule userControlLiveVideoSchedule1;
        private System.ComponentModel.Container components = null;

        public FormLiveVideoSchedule()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components stays null in the designer code shown, so this check guards the
                // Dispose call.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.userControlLiveVideoSchedule1 = new UserControlLiveVideoSchedule();
            this.SuspendLayout();
            // 
            // userControlLiveVideoSchedule1
            // 
            this.userControlLiveVideoSchedule1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlLiveVideoSchedule1.Location = new System.Drawing.Point(0, 0);
            this.userControlLiveVideoSchedule1.Name = "userControlLiveVideoSchedule1";
            this.userControlLiveVideoSchedule1.Size = new System.Drawing.Size(745, 573);
            this.userControlLiveVideoSchedule1.TabIndex = 0;
            this.userControlLiveVideoSchedule1.Load += new System.EventHandler(this.userControlLiveVideoSchedule1_Load);
            // 
            // FormLiveVideoSchedule
            // 
            this.ClientSize = new System.Drawing.Size(745, 573);
            this.Controls.Add(this.userControlLiveVideoSchedule1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLiveVideoSchedule";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormLiveVideoSchedule";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLiveVideoSchedule_FormClosing);
            this.ResumeLayout(false);

        }
        #endregion

        private void userControlLiveVideoSchedule1_Load(object sender, System.EventArgs e)
        {
        }

        private void FormLiveVideoSchedule_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // FormClosing fires whichever way the form is closed, so the socket is released before
            // the form and its controls are disposed.
            userControlLiveVideoSchedule1.ReleaseSocket();
        }
    }
}
