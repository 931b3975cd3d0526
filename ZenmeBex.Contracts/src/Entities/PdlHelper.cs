/*
 * Converts between page description languages and the names and file extensions used for them.
 */
using System.Linq;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Entities
{
    public static class PdlHelper
    {
        /// <summary>
        /// Parses the Language from the PJL header
        /// </summary>
        /// <param name="value">PJL header definition (limited to 1000 bytes), that has to contain a line @PJL SET LANGUAGE=...</param>
        public static Pdl FromPjl(string value)
        {
            // The whole value is compared ignoring case, so "pcl" and "PCL" both give Pcl5; a null
            // value throws.
            switch (value.ToUpper())
            {
                case "PCLXL":
                    return Pdl.Pclxl;
                case "PCL":
                    return Pdl.Pcl5;
                case "POSTSCRIPT":
                    return Pdl.Ps3;
                default:
                    return Pdl.Unknown;
            }
        }

        /// <summary>
        /// Pclxl and Pcl5 share the "pcl" extension, and unknown languages get "job".
        /// </summary>
        public static string ToExtension(this Pdl pdl)
        {
            switch (pdl)
            {
                case Pdl.Xps:
                    return "xps";
                case Pdl.Pdf:
                    return "pdf";
                case Pdl.Pclxl:
                    return "pcl";
                case Pdl.Pcl5:
                    return "pcl";
                case Pdl.Ps3:
                    return "ps";
                default:
                    return "job";
            }
        }

        public static Pdl ParseExtension(string extension)
        {
            // Matching is exact: the extension needs its leading dot and lower case, so ".PDF"
            // gives Unknown. ".pcl" gives Pclxl, so a Pcl5 job named with ToExtension reads back
            // as Pclxl.
            switch (extension)
            {
                case ".ps":
                    return Pdl.Ps3;
                case ".pdf":
                    return Pdl.Pdf;
                case ".pcl":
                    return Pdl.Pclxl;
                case ".xps":
                    return Pdl.Xps;
                default:
                    return Pdl.Unknown;
            }
        }
    }
}
