/*
 * Static file helpers for downloads and working paths. MimeType and FileExtension translate
 * between extensions, MIME types and output formats. CreateDownload and CreateLogDownload turn a
 * folder into one file, zipping with DotNetZip when needed, and describe the result as a
 * DownloadFile. The random helpers pick unused short names from GUID hex digits, and SplitPath
 * turns a file's directory into segments relative to a root.
 */
using System.Collections.Generic;
using Ionic.Zip;
using ZenmeBex.Contracts.Entities;
using System;
using System.IO;
using System.Linq;

namespace ZenmeBex.Contracts.Utils
{
    public class FileUtils
    {
        private static readonly Dictionary<string, string> MimeTypes = new Dictionary<string, string>
        {
            {"csv", "text/csv"},
            {"doc", "application/msword"},
            {"docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document"},
            {"jpe", "image/jpeg"},
            {"jpeg", "image/jpeg"},
            {"jpg", "image/jpeg"},
            {"json", "application/json"},
            {"pdf", "application/pdf"},
            {"png", "image/png"},
            {"ppt", "application/vnd.ms-powerpoint"},
            {"pptx", "application/vnd.openxmlformats-officedocument.presentationml.presentation"},
            {"ps", "application/postscript"},
            {"rtf", "text/rtf"},
            {"tif", "image/tiff"},
            {"tiff", "image/tiff"},
            {"txt", "text/plain"},
            {"xml", "text/xml"},
            {"xls", "application/vnd.ms-excel"},
            {"xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"},
            {"zip", "application/zip"}
        };

        public static string MimeType(string extension)
        {
            // The first character is dropped because a leading dot is expected, as
            // FileInfo.Extension returns: ".PDF" becomes "pdf" and maps to "application/pdf". An
            // empty string stays empty and maps to "unknown/unknown".
            extension = (extension.Length > 0) ? extension.Remove(0, 1).ToLower() : extension;
            return MimeTypes.ContainsKey(extension) ? MimeTypes[extension] : "unknown/unknown";
        }

        /// <summary>
        /// Returns extensions without a dot; all six PDF variants share "pdf", and unlisted formats
        /// fall back to "txt".
        /// </summary>
        public static string FileExtension(Format format)
        {
            switch (format)
            {
                case Format.Excel: return "xlsx";
                case Format.Excel2005: return "xls";
                case Format.Jpg: return "jpg";
                case Format.Pdf:
                case Format.PdfA:
                case Format.PdfC:
                case Format.OdPdf:
                case Format.OdPdfA:
                case Format.OdPdfC: return "pdf";
                case Format.PowerPoint: return "pptx";
                case Format.Rtf: return "rtf";
                case Format.Text: return "txt";
                case Format.Tiff: return "tif";
                case Format.Word: return "docx";
                case Format.Word2005: return "doc";
                default: return "txt";
            }
        }

        public static DownloadFile CreateDownload(string folder)
        {
            DownloadFile download;

            //List of files in folder
            var files = Directory.EnumerateFiles(folder).ToList();
            // Exactly one file is returned as it is; zero or several files lead to an archive of
            // the whole folder.
            if (files.Count == 1)
            {
                //single file 
                var file = new FileInfo(files.First());
                download = new DownloadFile { Path = file.FullName, MimeType = MimeType(file.Extension.ToLower()), Name = file.Name };
            }
            else
            {
                //multiple files, they are zipped 
                var df = new DirectoryInfo(folder);
                // The archive sits beside the folder and is named after it, so files in ...\ab12cd
                // become ...\ab12cd.zip. An archive already at that path is reused, not rebuilt.
                var zname = string.Format("{0}.zip", df.Name);
                var zpath = Path.Combine(df.Parent.FullName, zname);
                if (!File.Exists(zpath))
                {
                    using (var zip = new ZipFile())
                    {
                        zip.AddDirectory(folder);
                        zip.Save(zpath);
                    }
                }
                download = new DownloadFile { Path = zpath, MimeType = MimeTypes["zip"], Name = zname };
            }

            return download;
        }

        public static DownloadFile CreateLogDownload(string folder, string name, int days)
        {
            if (!Directory.Exists(folder))
                throw new DirectoryNotFoundException($"Directory {folder} doesn't exists");

            // Unlike CreateDownload, any existing archive is deleted and rebuilt on each call, and
            // it is written into the log folder itself.
            var zname = $"{name}.zip";
            string zpath = Path.Combine(folder, zname);

            //Delete if exist
            if (File.Exists(zpath)) File.Delete(zpath);

            //Create new
            const string pattern = "{0}.{1:yyyy}-{1:MM}-{1:dd}.log";
            var date = DateTime.Now;
            
            using (var zip = new ZipFile())
            {
                var path = Path.Combine(folder, $"{name}.log");
                if (File.Exists(path))
                    zip.AddFile(path);

                //Add log file names corresponding to date interval
                for (var i = 0; i < days; i++)
                {
                    // Each pass steps back one day from today, so days = 3 looks for
                    // name.yyyy-MM-dd.log for today and the two days before. Missing files are
                    // skipped, and days of 0 or less adds only the current log.
                    path = Path.Combine(folder, string.Format(pattern, name, date));
                    if (File.Exists(path))
                        zip.AddFile(path, string.Empty);
                    date = date.AddDays(-1);
                }

                zip.Save(zpath);
            }

            return new DownloadFile { Path = zpath, MimeType = MimeTypes["zip"], Name = zname };
        }

        public static DirectoryInfo CreateRandomDirectory()
        {
            var path = Path.Combine(Path.GetTempPath(), "zenmebex");
            return CreateRandomDirectory(path, 6);
        }

        /// <summary>
        /// The name is the first length hex digits of a GUID, retried until no such directory
        /// exists; a length above 32 throws from Substring. CreateDirectory also creates a missing
        /// parent such as the zenmebex temp folder.
        /// </summary>
        public static DirectoryInfo CreateRandomDirectory(string parent, int length)
        {
            string path;

            //Create random path folder, check whether it exists
            do
            {
                var s = Guid.NewGuid().ToString("N").Substring(0, length);
                path = Path.Combine(parent, s);
            } while (Directory.Exists(path));

            //Create directory - for job
            return Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Only a free path is chosen and no file is created. path and extension are joined with a
        /// backslash and a dot, so extension is passed without its dot.
        /// </summary>
        public static string CreateRandomFile(string path, string extension)
        {
            string result;

            //Create random file name, check whether it exists
            do
            {
                var s = Guid.NewGuid().ToString("N").Substring(0, 6);
                result = $"{path}\\{s}.{extension}";
            } while (File.Exists(result));

            return result;
        }

        /// <summary>
        /// The directory is cut below flowPath when it starts with it, ignoring case, and outer
        /// backslashes are trimmed. So C:\flow\a\b\x.pdf with flowPath C:\flow gives ["a", "b"],
        /// and a file directly in flowPath gives one empty string.
        /// </summary>
        public static string[] SplitPath(FileInfo file, string flowPath)
        {
            var path = file.DirectoryName ?? string.Empty;
            if (path.StartsWith(flowPath, StringComparison.OrdinalIgnoreCase))
            {
                path = path.Substring(flowPath.Length);
            }
            path = path.TrimStart('\\');
            path = path.TrimEnd('\\');

            return path.Split('\\');
        }
    }
}
