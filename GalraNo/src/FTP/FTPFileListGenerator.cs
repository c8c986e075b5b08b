/*
 * Builds the set of files to push to a sign over FTP and uploads them. GenerateContentFiles walks
 * each schedule's media items and adds every non-token item whose local file exists. It then
 * writes a fresh binary control file in the template directory and adds that file to the same
 * list. SendFile uploads one entry of the list, and SendFileList saves the whole list to a local
 * file and uploads it into the target folder. All uploads use the site, credentials and folders
 * set by the constructor.
 */
using System;
using System.IO;
using GalraNo.Scheduler;

namespace GalraNo.FTP
{
    class FTPFileListGenerator
    {
        //File Commands
        public static string SequenceSignature = "~~~SEQ~~";
        /// <summary>
        /// Command codes. The only one this class writes itself is FILECMD_SAVE_SCHE, as the last
        /// byte of the control file. The fields are static but not const, so other code can change
        /// them.
        /// </summary>
        public static int  FILECMD_SET_SCHE = 1;
        public static int FILECMD_CLEAR_SCHE = 2;
        public static int FILECMD_SET_POS = 3;
        public static int FILECMD_SAVE_SCHE = 4;
        public static int FILECMD_HOTKEY = 5;      
        public static int FILECMD_RENAME_FILE = 6;
        public static int FILECMD_DEL_FILE_NOT_IN_SCHE = 7;
        public static int FILECMD_READ_DATE_TIME = 8;
        public static int FILECMD_EXECUTE_APP = 9;
        public static int FILECMD_REQUEST_REG = 10;
        public static int FILECMD_SET_BR = 11;
        public static int FILECMD_RESTART_CONTROLLER = 12;
        public static int FILECMD_GET_SIGN_INFO = 13;
        public static int FILECMD_SET_PASSWORD = 14;
        public static int FILECMD_SET_VARIABLES = 17;
        public static int FILECMD_SET_STARTUP_INFO = 18;

        string ftpsite;
        string username;
        string password;

        private string destMovieFolder = "Movie\\";
        private string contentFolder = "/content_files/";
        private string targetFolder = "/scheduler_data/";
        private string signName = "led9999";

        public string DestMovieFolder
        {
            get { return destMovieFolder; }
            set { destMovieFolder = value; }
        }

        public string ContentFolder
        {
            get { return contentFolder; }
            set { contentFolder = value; }
        }

        public string TargetFolder
        {
            get { return targetFolder; }
            set { targetFolder = value; }
        }

        public string SignName
        {
            get { return signName; }
            set { signName = value; }
        }

        public string FTPSite
        {
            get
            {
                return ftpsite;
            }
            set
            {
                ftpsite = value;
            }
        }
        public string Username
        {
            get
            {
                return username;
            }
            set
            {
                username = value;
            }
        }

        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        

        public FTPFileListGenerator(string ftpsite, string username, string password, string signname,
            string targetfolder)
        {
            FTPSite = ftpsite;
            if (!FTPSite.Contains("ftp://"))
            {
                FTPSite = "ftp://" + FTPSite;
            }
            Username = username;
            Password = password;
            SignName = signname;
            TargetFolder = targetfolder;
            ContentFolder = targetFolder;
        
        }
        

        /// <summary>
        /// Only items whose file exists at call time are listed, so missing media is skipped
        /// without any error. Each listed file goes into the content folder under its own file
        /// name, so two items with the same file name in different local folders map to the same
        /// remote path.
        /// </summary>
        public FileListGen.RemoteFileList GenerateContentFiles(ScheduleCollection schelist)
        {
            FileListGen.RemoteFileList filelist = new FileListGen.RemoteFileList();

            string remote = "";
            
            foreach(Schedule sche in schelist.ListSchedule)
            {
                Schedule nextsch = sche as Schedule;
                foreach(MediaItem item in nextsch.contents)
                {
                    if ((item.MediaType != MediaItem.ContentType.Token) && File.Exists(item.strFilePath))
                    {
                        //REMOTE File Path
                        remote = Path.Combine(contentFolder, Path.GetFileName(item.strFilePath));
                        //LOCAL File Path
                        FileListGen.FtpRemoteFile remoteFile = new FileListGen.FtpRemoteFile(item.strFilePath, remote);
                        remoteFile.RemoteDir = contentFolder;

                        // FileName takes the destMovieFolder prefix, for example
                        // "Movie\\clip.mp4", while the control file's FileName at 169 is a bare
                        // name.
                        remoteFile.FileName = Path.Combine(destMovieFolder, Path.GetFileName(item.strFilePath)); ;
                        remoteFile.CompletePath = item.strFilePath;
                        filelist.FileList.Add(remoteFile);
                    }
                }                    
            }

            string strBinFile = "";
            // The sign name is put into the control file name, so generators for different signs
            // write separate files in the shared template directory, for example
            // "led9999_control.cmd" rather than "control.cmd".
            if (signName != null && signName.Length>0)
            {
                strBinFile = Path.Combine(GalraNoSettings.TemplateDirectory, signName + "_control.cmd");
            }
            else
            {
                strBinFile = Path.Combine(GalraNoSettings.TemplateDirectory, "control.cmd");
            }

            // OpenOrCreate followed by SetLength(0) reuses any existing file but drops its old
            // contents. Without the truncation, a shorter new file would keep stale bytes at the
            // end.
            FileStream fileStream = new FileStream(strBinFile, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fileStream.SetLength(0);
            BinaryWriter writer = new BinaryWriter(fileStream);
            // Layout of the control file: a leading byte 2, which has the same value as
            // FILECMD_CLEAR_SCHE, then each schedule's binary form in ListSchedule order, then a
            // closing byte 4 (FILECMD_SAVE_SCHE).
            writer.Write((byte)2);

            foreach (Schedule sche in schelist.ListSchedule)
            {
                Schedule nextsch = sche as Schedule;
                writer.Write(nextsch.GenerateBinarySchedule().ToArray());
            }

            writer.Write((byte)(FILECMD_SAVE_SCHE));
            writer.Flush();
            fileStream.Close();

            // The control file is uploaded into the same remote content folder as the media, under
            // its local file name.
            remote = Path.Combine(contentFolder, Path.GetFileName(strBinFile));
            FileListGen.FtpRemoteFile binRemote = new FileListGen.FtpRemoteFile(strBinFile, remote);
            binRemote.FileName = Path.GetFileName(strBinFile);
            binRemote.RemoteDir = contentFolder;
            binRemote.CompletePath = strBinFile;
            filelist.FileList.Add(binRemote);

            return filelist;
        }


        /// <summary>
        /// The list file is named per sign in the same way as the control file, so with SignName
        /// "led9999" it becomes "led9999_filelist.dat". It is uploaded to TargetFolder plus that
        /// name. The existing remote copy is deleted first and the result of that delete is
        /// ignored; only the upload result is returned.
        /// </summary>
        public bool SendFileList(FileListGen.RemoteFileList filelist)
        {

            string stListFile = GalraNoSettings.TemplateDirectory;
            if (!Directory.Exists(stListFile))
                Directory.CreateDirectory(stListFile);
            if (signName != null && signName.Length > 0)
            {
                stListFile = Path.Combine(stListFile, signName + "_filelist.dat");
            } else
                stListFile = Path.Combine(stListFile, "filelist.dat");


            //now generate the file list
            filelist.GenerateFileList(stListFile);

            string ftp_listfile_target = Path.Combine(TargetFolder, Path.GetFileName(stListFile));

            FTPUploader.DeleteFile(FTPSite, ftp_listfile_target, Username, Password);
            
            //now upload the file list 
            return FTPUploader.UploadFile(FTPSite, stListFile, Username, Password, ftp_listfile_target);
        }

        /// <summary>
        /// Both remote folders are requested before every upload, so a single SendFile call works
        /// on a fresh site. The old remote file is deleted first, and the delete result does not
        /// affect the returned upload result.
        /// </summary>
        public bool SendFile(FileListGen.FtpRemoteFile file)
        {

            FTPUploader.MakeDir(FTPSite, contentFolder, Username, Password);
            FTPUploader.MakeDir(FTPSite, targetFolder, Username, Password);

            FTPUploader.DeleteFile(FTPSite, file.FTPPath, Username, Password);
            //now upload the file  
            return FTPUploader.UploadFile(FTPSite, file.CompletePath, Username, 
                Password, file.FTPPath);
        }

        
    }
}
