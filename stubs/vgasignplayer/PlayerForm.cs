// Stand-in for vgasignplayer.exe (see Program.cs): the player window. It shows the file name,
// its size and, for a token list, the list's hint, then closes after a few seconds.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace vgasignplayer
{
    public partial class PlayerForm : Form
    {
        public PlayerForm(int width, int height, string file)
        {
            InitializeComponent();
            this.ClientSize = new System.Drawing.Size(width, height);
            this.Text = "vgasignplayer - " + Path.GetFileName(file);
            this.labelFile.Text = Describe(file);
            this.timerClose.Start();
        }

        /// <summary>
        /// File name and length; a "~~~TOKE2" token list also gives its hint (Int32 length, ASCII).
        /// </summary>
        private static string Describe(string file)
        {
            if (file == null || !File.Exists(file)) return "No file: " + file;
            byte[] data = File.ReadAllBytes(file);
            string text = Path.GetFileName(file) + " (" + data.Length + " bytes)";
            if (data.Length >= 12 && Encoding.ASCII.GetString(data, 0, 8) == "~~~TOKE2")
            {
                int len = BitConverter.ToInt32(data, 8);
                if (len >= 0 && 12 + len <= data.Length)
                    text += " " + Encoding.ASCII.GetString(data, 12, len);
            }
            return text;
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            this.timerClose.Stop();
            this.Close();
        }
    }
}
