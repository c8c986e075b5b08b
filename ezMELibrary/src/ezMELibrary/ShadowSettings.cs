/*
 * A tool window with two spin boxes for a shadow's horizontal and vertical offset, each limited to
 * -50 to 50 by its designer settings. Edits made by the user raise OnOffsetChanged with both
 * values, while X or Y set from code raise nothing. Closing the window only hides it, so the same
 * instance can be shown again.
 */
using System;
using System.Windows.Forms;

namespace ezMELibrary
{
    /// <summary>
    /// Modeless shadow offset picker; each change is reported through OnOffsetChanged.
    /// </summary>
    public partial class ShadowSettings : Form
    {
        public delegate void OnOffsetChangedEventHandler(object sender, EventArgs e, int X, int Y);
        public event OnOffsetChangedEventHandler OnOffsetChanged;

        private bool setting = false;

        public ShadowSettings()
        {
            InitializeComponent();
        }

        public int X
        {
            get { return (int)numX.Value; }
            // The value is clamped because NumericUpDown throws outside its range. The setting
            // flag keeps this assignment from raising OnOffsetChanged.
            set { setting = true; numX.Value = Math.Max(numX.Minimum, Math.Min(numX.Maximum, value)); setting = false; }
        }

        public int Y
        {
            get { return (int)numY.Value; }
            set { setting = true; numY.Value = Math.Max(numY.Minimum, Math.Min(numY.Maximum, value)); setting = false; }
        }

        private void num_ValueChanged(object sender, EventArgs e)
        {
            if (!setting && OnOffsetChanged != null)
                OnOffsetChanged(this, e, X, Y);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void ShadowSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window is kept for the next use.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
