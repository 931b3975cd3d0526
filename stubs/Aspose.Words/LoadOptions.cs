// Stand-in for Aspose.Words: options for loading a document.
namespace Aspose.Words
{
    public class LoadOptions
    {
        public LoadFormat LoadFormat { get; set; }
    }
}
