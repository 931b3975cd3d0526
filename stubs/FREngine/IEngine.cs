// Stand-in for ABBYY FineReader Engine: the loaded engine, which creates documents, regions and
// parameter objects.
namespace FREngine
{
    public interface IEngine
    {
        IFRDocument CreateDocument();

        IRegion CreateRegion();

        ObjectsExtractionParams CreateObjectsExtractionParams();

        EmptyPageDetectionParams CreateEmptyPageDetectionParams();
    }
}
