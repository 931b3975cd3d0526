// Stand-in for ABBYY FineReader Engine: the pages of a document, a page with its layout and image.
namespace FREngine
{
    public interface IFRPages
    {
        int Count { get; }

        FRPage this[int index] { get; }
    }

    public interface IFRPage
    {
        ILayout Layout { get; }

        IImageDocument ImageDocument { get; }

        bool IsEmpty(ObjectsExtractionParams objectsExtractionParams, object progress, EmptyPageDetectionParams emptyPageDetectionParams);
    }

    public interface FRPage : IFRPage
    {
    }

    public interface IImageDocument
    {
        void EqualizeBrightness(bool isColor);
    }
}
