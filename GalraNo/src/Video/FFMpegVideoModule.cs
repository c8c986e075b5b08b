using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
#if OPV_CONVERTER
// The .opv converter (a scrambled video format) is not in the tree, so .opv probing is left out.
using GalraNo.OpvFileConverter;
#endif
using GalraNo.EventLog;
using System.Diagnostics;

namespace GalraNo.Video
{
    /// <summary>
    /// Reads duration, size and a thumbnail through the bundled ffmpeg, using ffmpeg's console
    /// output as the data source.
    /// </summary>
    class FFMpegVideoModule
    {
        /// <summary>
        /// Static buffer shared by every call, so concurrent calls would mix their output.
        /// </summary>
        static string rxStream = "";
        public static VideoContent GetBasicInfoFromVideo(string videoIn)
        {
             VideoContent retVal = null;

            switch (Path.GetExtension(videoIn).ToLower())
            {
                case ".avi":
                      retVal = getInfoFromAvi(videoIn);
                    break;
                // An .opv file is renamed to a random name that is free for both .opv and .avi,
                // turned into .avi for probing, then converted back and moved to its original
                // name.
#if OPV_CONVERTER
                case ".opv":
                    
                    Random rand = new Random(DateTime.Now.Millisecond);
                    string tmpFolder = Path.GetDirectoryName(videoIn);
                    int iTmp = rand.Next();
                    string tmpOpv = tmpFolder + @"\" + iTmp + ".opv";
                    string tmpAvi = tmpFolder + @"\" + iTmp + ".avi";
                    while (File.Exists(tmpOpv) || File.Exists(tmpAvi))
                    {
                          iTmp = rand.Next();
                          tmpOpv = tmpFolder + @"\" + iTmp + ".opv";
                          tmpAvi = tmpFolder + @"\" + iTmp + ".avi";
                    }
                    File.Move(videoIn, tmpOpv);

                    try
                    {
                        OpvFileConverter.OpvFileConverter.OpvToAvi(tmpOpv);
                        retVal =  getInfoFromAvi(tmpAvi);
                        if (retVal != null)
                        {
                            // The path and name are reported as the original .opv, not the
                            // temporary .avi.
                            retVal.VideoPath = videoIn;
                            retVal.Name = Path.GetFileName(videoIn);
                        }
                    }
                    catch (Exception ex)
                    {
                        EventLogManager.AddNewLog(new EventLogItem(ex.Message, EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                    }
                    try
                    {
                        OpvFileConverter.OpvFileConverter.AviToOpv(tmpAvi);
                    }
                    finally
                    {
                        File.Move(tmpOpv, videoIn);
                    }
                    break;
#endif
                default:
                    break;
            }

            return retVal;
        }

        
        private static VideoContent getInfoFromAvi(string videoIn)
        {
            if (!File.Exists(videoIn))
                return null;

            
           VideoContent videoContent = new VideoContent();
          
            string ffmpeg = Path.GetDirectoryName(Application.ExecutablePath) + @"\ffmpeg\bin\ffmpeg.exe";
            // "-i" with no output makes ffmpeg print the stream info to stderr and exit, which is
            // why stderr is captured too.
            string command = "-i " + QuoteArgument(videoIn) + " -vstats";

            Process p = new Process();
            p.StartInfo.FileName = ffmpeg;
            p.StartInfo.Arguments = command;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;

            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;

            p.ErrorDataReceived += new DataReceivedEventHandler(ProcessObj_DataReceived);
            p.OutputDataReceived += new DataReceivedEventHandler(ProcessObj_DataReceived);
            // The buffer is cleared before Start so output from an earlier call is not parsed
            // again.
            rxStream = "";
            p.Start();
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            // The parse below depends on WaitForExit returning only after the async readers have
            // drained, which happens because the streams are read asynchronously.
            p.WaitForExit();
            string fileName = Path.GetFileName(videoIn);
            // ffmpeg echoes the input name in its header; if the name is absent, the input was not
            // recognised and null is returned.
            if (rxStream.Contains(fileName))
            {
                videoContent.Name = fileName;
                videoContent.VideoPath = videoIn;
                videoContent.LastModified = File.GetLastWriteTime(videoIn).ToShortDateString();

                FileInfo fileInfo = new FileInfo(videoIn);
                videoContent.VideoSize = fileInfo.Length;
                
                if (rxStream.Contains("Duration:"))
                {
                    // Skips the nine characters of "Duration:" and takes the text up to the next
                    // comma, for example " 00:01:30.50", which gives a Duration of 90.
                    string dur = rxStream.Substring(rxStream.IndexOf("Duration:") + 9);
                    string[] aTmp = dur.Split(',');

                    TimeSpan dtime;

                    if (TimeSpan.TryParse(aTmp[0], out dtime))
                        videoContent.Duration = (int)dtime.TotalSeconds;
                    else
                        return null;
                    GetSnapShotFromVideo(videoIn, GalraNoSettings.MediaDirectory + "~tmp.bmp");
                    if (File.Exists(GalraNoSettings.MediaDirectory + "~tmp.bmp"))
                    {
                        using (Bitmap img = new Bitmap(new MemoryStream(File.ReadAllBytes(GalraNoSettings.MediaDirectory + "~tmp.bmp"))))
                        {
                            // Makes a 64x48 thumbnail and records the full frame size; the using
                            // block releases the lock on the temporary bmp.
                            videoContent.Image = new Bitmap(img, new Size(64, 48));
                            videoContent.DisplaySize = new Size(img.Width, img.Height);
                        }
                    }
                }
                else
                    return null;
            }
            else
                return null;

            return videoContent;
        }
        

        static void ProcessObj_DataReceived(object sender, DataReceivedEventArgs e)
        {

            // Null Data marks the end of a stream, and appending null adds nothing. Lines are
            // joined with no separator.
            rxStream += e.Data;

        }

        private static string QuoteArgument(string value)
        {
            // Removes embedded quotes so the value cannot end the quoted argument early; null
            // becomes "". The program's backslash paths are turned into this system's separator,
            // since ffmpeg takes them as they are.
            return "\"" + (value ?? "").Replace("\"", "").Replace('\\', Path.DirectorySeparatorChar) + "\"";
        }


        /// <summary>
        /// Saves the first frame as an image. It returns false only when an older image cannot be
        /// deleted.
        /// </summary>
        public static bool GetSnapShotFromVideo(string videoIn, string imageOut)
        {
            //delete the file if it exists
            if (File.Exists(imageOut))
            {
                try
                {
                    File.Delete(imageOut);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    Console.WriteLine(ex.StackTrace);
                    return false;
                }

            }
            //Process parameters
            string ffmpeg = Path.GetDirectoryName(Application.ExecutablePath) + @"\ffmpeg\bin\ffmpeg.exe";
            string command = "-ss 0 -i " + QuoteArgument(videoIn) + " -f image2 -vframes 1 " + QuoteArgument(imageOut);

            Process p = new Process();
            p.StartInfo.FileName = ffmpeg;
            p.StartInfo.Arguments = command;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;


            p.StartInfo.RedirectStandardOutput = true;

            p.Start();
            // Only stdout is redirected and read after the process exits; ffmpeg writes its log to
            // stderr, which is not redirected.
            p.WaitForExit();

            string str = p.StandardOutput.ReadToEnd();
            return true;
        }
    }

}
