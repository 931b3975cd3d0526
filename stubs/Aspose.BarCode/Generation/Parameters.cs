// Stand-in for Aspose.BarCode: the settings of a BarcodeGenerator.
namespace Aspose.BarCode.Generation
{
    public class BaseGenerationParameters
    {
        internal BaseGenerationParameters()
        {
        }

        public BarcodeParameters Barcode { get; } = new BarcodeParameters();

        /// <summary>
        /// A caption written centred above the code.
        /// </summary>
        public CaptionParameters CaptionAbove { get; } = new CaptionParameters();

        /// <summary>
        /// Dots per inch of the image (sets its size: a QR module is 0.5 mm wide).
        /// </summary>
        public float Resolution { get; set; } = 96;
    }

    public class BarcodeParameters
    {
        internal BarcodeParameters()
        {
        }

        public QrParameters QR { get; } = new QrParameters();

        public CodetextParameters CodeTextParameters { get; } = new CodetextParameters();
    }

    public class QrParameters
    {
        internal QrParameters()
        {
        }

        public QRErrorLevel QrErrorLevel { get; set; }

        public QREncodeMode QrEncodeMode { get; set; }
    }

    public class CodetextParameters
    {
        internal CodetextParameters()
        {
        }

        public CodeLocation Location { get; set; }
    }

    public class CaptionParameters
    {
        internal CaptionParameters()
        {
        }

        public string Text { get; set; }
    }
}
