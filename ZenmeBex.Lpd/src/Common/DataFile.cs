using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Lpd.Common
{
    /// <summary>
    /// The data file of a job: where the daemon stored it and the printer language it is in.
    /// </summary>
    public class DataFile : PrintFile
    {
        private static readonly Regex EnterLanguage = new Regex(@"@PJL\s+ENTER\s+LANGUAGE\s*=\s*(?<language>\w+)", RegexOptions.IgnoreCase);

        public string Filename { get; set; }

        public Pdl Pdl { get; set; }

        public DataFile()
        {
        }

        public DataFile(string name, string filename) : base(name)
        {
            Filename = filename;
            Pdl = Detect(filename);
        }

        /// <summary>
        /// Reads the language from the file's first bytes; a PJL job names it on its ENTER LANGUAGE
        /// line.
        /// </summary>
        private static Pdl Detect(string filename)
        {
            var buffer = new byte[1000];
            int read;
            using (var file = File.OpenRead(filename))
            {
                read = file.Read(buffer, 0, buffer.Length);
            }
            if (read < 4)
            {
                return Pdl.Unknown;
            }
            switch (MagicHeaderHelper.Parse(buffer))
            {
                case MagicHeader.Pdf:
                    return Pdl.Pdf;
                case MagicHeader.Postscript:
                    return Pdl.Ps3;
                case MagicHeader.Pclxl:
                    return Pdl.Pclxl;
                case MagicHeader.Esc:
                    return Pdl.Pcl5;
                case MagicHeader.Zip:
                    return Pdl.Xps;
                case MagicHeader.Pjl:
                    var match = EnterLanguage.Match(Encoding.ASCII.GetString(buffer, 0, read));
                    return match.Success ? PdlHelper.FromPjl(match.Groups["language"].Value) : Pdl.Unknown;
                default:
                    return Pdl.Unknown;
            }
        }
    }
}
