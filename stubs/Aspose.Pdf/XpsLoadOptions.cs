// Stand-in for Aspose.Pdf: loads an XPS document, converted by xpstopdf (Debian's libgxps-utils).
using System;
using System.IO;

namespace Aspose.Pdf
{
    public class XpsLoadOptions : LoadOptions
    {
        internal override byte[] ToPdf(Stream stream)
        {
            var folder = Tools.CreateScratchFolder();
            try
            {
                var source = Path.Combine(folder, "document.xps");
                var target = Path.Combine(folder, "document.pdf");
                File.WriteAllBytes(source, ReadAll(stream));
                // Needs the xpstopdf program on the path, whereas Aspose.Pdf converts XPS by
                // itself with no outside program.
                var result = Tools.Run("xpstopdf", string.Format("\"{0}\" \"{1}\"", source, target));
                if (!File.Exists(target))
                {
                    throw new InvalidOperationException("xpstopdf did not convert the document. " + result.Output + result.Errors);
                }

                return File.ReadAllBytes(target);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
