/*
 * Sends single FTP commands with FtpWebRequest. CreateRequest builds the URL, credentials and
 * passive, non-keep-alive settings, and Run sends the request and counts any response as success.
 * A WebException from the server is written to the console and turned into false. UploadFile must
 * write the whole file to the request stream before Run reads the reply.
 */
using System;
using System.IO;
using System.Net;

namespace GalraNo.FTP
{
    /// <summary>
    /// Deletes, uploads and makes folders on an FTP site ("ftp://host[:port]") with the
    /// framework's FtpWebRequest. Each call returns false when the server refuses it.
    /// </summary>
    static class FTPUploader
    {
        private static FtpWebRequest CreateRequest(string site, string remotePath, string user, string pass, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(site.TrimEnd('/') + "/" + remotePath.Replace('\\', '/').TrimStart('/'));
            request.Method = method;
            request.Credentials = new NetworkCredential(user, pass);
            request.UsePassive = true;
            // KeepAlive false closes the control connection after each request.
            request.KeepAlive = false;
            return request;
        }

        /// <summary>
        /// Only WebException is caught; other exceptions reach the caller.
        /// </summary>
        private static bool Run(FtpWebRequest request)
        {
            try
            {
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException ex)
            {
                Console.WriteLine(request.Method + " " + request.RequestUri + ": " + ex.Message);
                return false;
            }
        }

        public static bool DeleteFile(string site, string remotePath, string user, string pass)
        {
            return Run(CreateRequest(site, remotePath, user, pass, WebRequestMethods.Ftp.DeleteFile));
        }

        public static bool MakeDir(string site, string dir, string user, string pass)
        {
            // Trailing slashes are trimmed, so "a/b/" becomes "a/b".
            return Run(CreateRequest(site, dir.TrimEnd('/', '\\'), user, pass, WebRequestMethods.Ftp.MakeDirectory));
        }

        public static bool UploadFile(string site, string localPath, string user, string pass, string remotePath)
        {
            FtpWebRequest request = CreateRequest(site, remotePath, user, pass, WebRequestMethods.Ftp.UploadFile);
            request.UseBinary = true;
            // Reading the file or writing the body can fail before any reply arrives; such
            // failures are logged as STOR and give false.
            try
            {
                byte[] data = File.ReadAllBytes(localPath);
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("STOR " + request.RequestUri + ": " + ex.Message);
                return false;
            }
            return Run(request);
        }
    }
}
