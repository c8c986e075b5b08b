using System.Collections.Generic;
using System.IO;

namespace GalraNo.FTP.FileListGen
{
    /// <summary>
    /// One file to publish: the local file and where it goes on the FTP site.
    /// </summary>
    public class FtpRemoteFile
    {
        public string RemoteDir;
        public string FileName;
        public string CompletePath;
        public string FTPPath;

        public FtpRemoteFile(string localPath, string remotePath)
        {
            CompletePath = localPath;
            FTPPath = remotePath;
        }
    }

    /// <summary>
    /// The files of one publish. The sign side's list format is not in the tree, so the list
    /// file is plain text: the remote path of each file, one a line.
    /// </summary>
    public class RemoteFileList
    {
        public List<FtpRemoteFile> FileList = new List<FtpRemoteFile>();

        public void GenerateFileList(string localListPath)
        {
            using (StreamWriter writer = new StreamWriter(localListPath, false))
            {
                foreach (FtpRemoteFile file in FileList)
                    writer.WriteLine(file.FTPPath);
            }
        }
    }
}
