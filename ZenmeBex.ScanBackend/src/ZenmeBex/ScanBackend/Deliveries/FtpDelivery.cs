/*
 * Uploads scan blocks to an FTP server with FtpWebRequest. CanDeliver parses the server, path and
 * login from the connection string and requires only a server name. DoDelivery builds the target
 * URL, makes sure the directory exists, and uploads each file and its metadata with STOR in 64 KiB
 * chunks. To check the directory it lists it, and if the listing fails it tries MKD.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using Newtonsoft.Json;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class FtpDelivery : BaseDelivery
    {
        private FtpConfiguration _ftpConf;

        public override bool CanDeliver()
        {
            //parsing global config
            _ftpConf = JsonConvert.DeserializeObject<FtpConfiguration>(ConnectionString);


            // Login, password and path are not checked; only an empty server fails.
            var result = !String.IsNullOrEmpty(_ftpConf.Server);

            if (!result)
            {
                Log.Warn("Ftp connection is not configured correctly.");
            }

            return result;
        }

        public override void DoDelivery(IList<ScanBlock> blocks)
        {
            var path = _ftpConf.Path;
            var server = String.Format("ftp://{0}/", _ftpConf.Server);

            if (path != null)
            {
                server += path;
                CreateDirectory(server);
            }

            foreach (var block in blocks)
            {
                DeliverFile(block.FilePath, block.Filename, server);
                if (block.MetadataPath != null)
                {
                    DeliverFile(block.MetadataPath, block.MetadataFilename, server);
                }
            }
        }

        private void CreateDirectory(string server)
        {
            try
            {
                //Try to list dir
                var request = (FtpWebRequest) WebRequest.Create(server);
                request.Credentials = new NetworkCredential(_ftpConf.Login, _ftpConf.Password);
                // A name listing serves as the existence check; any WebException it throws is
                // taken to mean the folder is missing.
                request.Method = "NLST";

                request.GetResponse().Close();
            }
            catch (WebException)
            {
                //Try to create it
                var request = (FtpWebRequest)WebRequest.Create(server);
                request.Credentials = new NetworkCredential(_ftpConf.Login, _ftpConf.Password);
                // MKD asks the server to create the directory named by the URL.
                request.Method = "MKD";
                try
                {
                    request.GetResponse();
                }
                catch (Exception ex)
                {
                    Log.Error("Error during creating FTP folder. {0}", ex);
                    // The error is rethrown after logging, so DoDelivery stops before any upload.
                    throw;
                }
            }
        }

        /// <summary>
        /// Chunk size for copying the file into the request stream: 65536 bytes, 64 KiB.
        /// </summary>
        private const int BufferLength = 65536;

        private void DeliverFile(string source, string name, string server)
        {
            var request = (FtpWebRequest)WebRequest.Create(String.Format("{0}/{1}", server, name));
            request.Method = "STOR";
            request.Credentials = new NetworkCredential(_ftpConf.Login, _ftpConf.Password);
            // The content length is taken from the file on disk before the upload starts.
            request.ContentLength = new FileInfo(source).Length;

            //Upload
            var requestStream = request.GetRequestStream();
            using (var br = new BinaryReader(File.Open(source, FileMode.Open)))
            {
                var buffer = new byte[BufferLength];

                // Read returns 0 only at the end of the file, which ends the loop.
                var inputStreamLenght = br.Read(buffer, 0, BufferLength);
                while (inputStreamLenght != 0)
                {
                    requestStream.Write(buffer, 0, inputStreamLenght);
                    inputStreamLenght = br.Read(buffer, 0, BufferLength);
                }
            }

            // Closing the request stream finishes the upload; GetResponse then waits for the
            // server's reply and throws WebException if the transfer failed.
            requestStream.Close();

            //Get response, just for sure
            var response = (FtpWebResponse)request.GetResponse();
            // The status goes to the console, not to Log.
            Console.WriteLine("Upload File Complete, status {0}", response.StatusDescription);

            response.Close();
        }
    }
}
