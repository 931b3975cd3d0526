// Stand-in for GdPicture14: the PDF reducer, handed on to gs's pdfwrite device.
using System;
using System.Globalization;
using System.Text;

namespace GdPicture14
{
    public enum PDFReducerPDFVersion
    {
        PdfVersionRetainExisting
    }

    public enum PDFReducerImageQuality
    {
        PDFReducerImageQualityVeryLow,
        PDFReducerImageQualityLow,
        PDFReducerImageQualityMedium,
        PDFReducerImageQualityHigh,
        PDFReducerImageQualityVeryHigh
    }

    /// <summary>
    /// gs downsamples images above the resolution when DownscaleImages is set and writes JPEG images
    /// at the image quality; the other settings are kept and not used.
    /// </summary>
    public class PDFReducerConfiguration
    {
        public PDFReducerConfiguration()
        {
            DownscaleResolution = 150;
            ImageQuality = PDFReducerImageQuality.PDFReducerImageQualityMedium;
        }

        public bool EnableColorDetection { get; set; }
        public bool EnableMRC { get; set; }
        public PDFReducerPDFVersion OutputFormat { get; set; }
        public bool PackDocument { get; set; }
        public bool PackFonts { get; set; }
        public bool FastWebView { get; set; }
        public bool PreserveSmoothing { get; set; }
        public int DownscaleResolutionMRC { get; set; }
        public bool DownscaleImages { get; set; }
        public int DownscaleResolution { get; set; }
        public bool EnableCharRepair { get; set; }
        public bool EnableJBIG2 { get; set; }
        public bool EnableJPEG2000 { get; set; }
        public bool RecompressImages { get; set; }
        public bool EnableParallelization { get; set; }
        public PDFReducerImageQuality ImageQuality { get; set; }
        public float JBIG2PMSThreshold { get; set; }
    }

    public class GdPicturePDFReducer
    {
        private GdPictureStatus _status = GdPictureStatus.OK;

        public GdPicturePDFReducer()
        {
            PDFReducerConfiguration = new PDFReducerConfiguration();
        }

        public PDFReducerConfiguration PDFReducerConfiguration { get; set; }

        public GdPictureStatus ProcessDocument(string inputPath, string outputPath)
        {
            var configuration = PDFReducerConfiguration;
            var options = new StringBuilder("-dCompressFonts=true -dSubsetFonts=true");
            if (configuration.DownscaleImages)
            {
                options.AppendFormat(CultureInfo.InvariantCulture,
                    " -dDownsampleColorImages=true -dDownsampleGrayImages=true -dDownsampleMonoImages=true"
                    + " -dColorImageResolution={0} -dGrayImageResolution={0} -dMonoImageResolution={0}",
                    configuration.DownscaleResolution);
            }

            if (configuration.RecompressImages)
            {
                options.Append(" -dPassThroughJPEGImages=false -dAutoFilterColorImages=false -dColorImageFilter=/DCTEncode");
                options.Append(" -dAutoFilterGrayImages=false -dGrayImageFilter=/DCTEncode -dJPEGQ=").Append(JpegQuality(configuration.ImageQuality));
            }

            try
            {
                Ghostscript.Write(inputPath, outputPath, options.ToString());
                return _status = GdPictureStatus.OK;
            }
            catch (InvalidOperationException)
            {
                return _status = GdPictureStatus.GenericError;
            }
        }

        public GdPictureStatus GetReducerStat()
        {
            return _status;
        }

        /// <summary>
        /// gs does not say which page failed: 0.
        /// </summary>
        public int GetReducerErrorPageNumber()
        {
            return 0;
        }

        /// <summary>
        /// gs's warnings are not passed on: none.
        /// </summary>
        public int GetWarningCount()
        {
            return 0;
        }

        public GdPictureStatus GetReducerWarningStat(int index)
        {
            return GdPictureStatus.OK;
        }

        public int GetReducerWarningPageNumber(int index)
        {
            return 0;
        }

        private static int JpegQuality(PDFReducerImageQuality quality)
        {
            switch (quality)
            {
                case PDFReducerImageQuality.PDFReducerImageQualityVeryLow: return 30;
                case PDFReducerImageQuality.PDFReducerImageQualityLow: return 50;
                case PDFReducerImageQuality.PDFReducerImageQualityHigh: return 85;
                case PDFReducerImageQuality.PDFReducerImageQualityVeryHigh: return 95;
                default: return 70;
            }
        }
    }
}
