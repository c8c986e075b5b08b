/*
 * Previews one media item by launching an external player executable that sits beside the
 * application's executable, sized to the current controller's dimensions. The constructor fixes
 * the player path and the item. Play then finds a file to show: it writes a token item's bytes to
 * a new, randomly named .tok file in the template directory, or it uses a video item's own path.
 * It then starts the player and blocks until the player exits, pumping Windows Forms messages
 * while it waits.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using GalraNo.Scheduler;
using DevComponents.DotNetBar;

namespace GalraNo.Preview
{
    class MediaPreview
    {
        MediaItem medItem;
        ProcessStartInfo playerProcess;
        string PlayerPath;
        string FilePath;

        public MediaPreview(MediaItem item)
        {
            PlayerPath=Path.Combine(
                Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath),
                "vgasignplayer.exe");
            medItem = item;
        }

        public bool Play()
        {
            try
            {
                if (medItem.MediaType == MediaItem.ContentType.Token)
                {
                    Random tmpRndGen = new Random((int)(DateTime.Now).Ticks);
                    string tempFilePath = Path.Combine(GalraNoSettings.TemplateDirectory, tmpRndGen.Next() + ".tok");
                    // Draws random names until one is free, so an existing .tok file is never
                    // overwritten.
                    while (File.Exists(tempFilePath))
                    {
                        tempFilePath = Path.Combine(GalraNoSettings.TemplateDirectory, tmpRndGen.Next() + ".tok");
                    }
                    using (FileStream fo = new FileStream(tempFilePath, FileMode.Create, FileAccess.Write))
                    {
                        fo.Write(medItem.Data, 0, medItem.Data.Length);
                    }
                    FilePath = tempFilePath;
                }
                else if (medItem.MediaType == MediaItem.ContentType.Video)
                {
                    FilePath = medItem.strFilePath;
                }
            }
            catch (Exception )
            {

                MessageBoxEx.Show("Can not display temporary token file!");
            }
            // If no file was found or the file no longer exists, Play returns false and no player
            // is started.
            if (FilePath != null && File.Exists(FilePath))
            {
                playerProcess = new ProcessStartInfo(PlayerPath);
                // For a controller size of 640 by 480, the arguments are -w 640 -h 480 followed by
                // the quoted file path.
                playerProcess.Arguments = "-w " + MainForm.CurrControllerInfo.Size.X + " -h "
                    + MainForm.CurrControllerInfo.Size.Y + " \"" + FilePath + "\"";
                Process process = Process.Start(playerProcess);
                // Waiting in 100 ms slices with DoEvents keeps the form repainting while this call
                // still blocks until the player closes.
                while (!process.WaitForExit(100))
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            
                return true;
            }
            else
                return false;
        }

        
    }
}
