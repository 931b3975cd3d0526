// Stand-in for ABBYY FineReader Engine: the settings of object extraction and of empty page detection.
namespace FREngine
{
    public interface ObjectsExtractionParams
    {
        bool RemoveGarbage { get; set; }

        bool RemoveTexture { get; set; }
    }

    public interface EmptyPageDetectionParams
    {
        bool NeedCheckBarcodes { get; set; }

        bool UseMargins { get; set; }

        int LeftMargin { get; set; }

        int RightMargin { get; set; }

        int TopMargin { get; set; }

        int BottomMargin { get; set; }
    }
}
