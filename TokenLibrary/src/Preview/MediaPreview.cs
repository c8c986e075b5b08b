/*
 * Previews a token by writing its compact data to a randomly named .tok file in the template
 * directory. It then runs a player executable from the application folder on that file, sized to
 * the token's display size. Play blocks until the player exits, pumping the UI message loop
 * meanwhile.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using TokenLibrary.MEProTokenCtrls;

namespace TokenLibrary.Preview
{
    class MediaPreview
    {
        TokenContent tokenItem;
        ProcessStartInfo playerProcess;
        string PlayerPath;
        String FilePath;

        public MediaPreview(TokenContent item)
        {
            PlayerPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "vgasignplayer.exe");
            tokenItem = item;
        }

        public Boolean Play()
        {
            try
            {
                Random rnd = new Random((int)DateTime.Now.Ticks);
                string strFilePath = Path.Combine(TokenLibrarySettings.TemplateDirectory, rnd.Next().ToString() + ".tok");
                // New random names are drawn until one is free, so an existing file is never
                // overwritten.
                while (File.Exists(strFilePath))
                {
                    strFilePath = Path.Combine(TokenLibrarySettings.TemplateDirectory, rnd.Next().ToString() + ".tok");
                }
                FileStream fs = new FileStream(strFilePath, FileMode.Create, FileAccess.Write);
                try
                {
                    byte[] data = tokenItem.getCompactData();
                    fs.Write(data, 0, data.Length);
                }
                finally
                {
                    fs.Dispose();
                }
                FilePath = strFilePath;
            }
            catch (Exception)
            {
                MessageBoxEx.Show("Can not display temporary token file!");
            }
            // FilePath is set only after a complete write; if no file was written on this or an
            // earlier call, Play returns false without starting the player.
            if (FilePath != null && File.Exists(FilePath))
            {
                playerProcess = new ProcessStartInfo(PlayerPath);
                // For a 192 by 64 display this gives "-w 192 -h 64" followed by the quoted path,
                // and the quotes keep spaces in the path intact.
                playerProcess.Arguments = "-w " + tokenItem.DisplaySize.Width + " -h " + tokenItem.DisplaySize.Height + " " + "\"" + FilePath + "\"";
                Process p = Process.Start(playerProcess);
                // Polls every 100 ms and calls DoEvents, so the window keeps repainting while the
                // player runs.
                while (!p.WaitForExit(100))
                    Application.DoEvents();
                return true;
            }
            else
                return false;
        }
    }
}
