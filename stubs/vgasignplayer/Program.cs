// Stand-in for vgasignplayer.exe, the outside sign player the previews start as
// "vgasignplayer.exe -w W -h H "file"": it opens a window of the sign size that names the file
// it was given and closes by itself.
using System;
using System.Windows.Forms;

namespace vgasignplayer
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            int w = 96, h = 48;
            string file = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-w" && i + 1 < args.Length) w = int.Parse(args[++i]);
                else if (args[i] == "-h" && i + 1 < args.Length) h = int.Parse(args[++i]);
                else file = args[i];
            }
            Console.WriteLine("vgasignplayer: " + w + "x" + h + " " + file);
            Application.EnableVisualStyles();
            Application.Run(new PlayerForm(w, h, file));
            return 0;
        }
    }
}
