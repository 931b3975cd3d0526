// Stand-in for ABBYY FineReader Engine: a document of scanned pages, recognized and exported.
namespace FREngine
{
    public interface IFRDocument
    {
        IFRPages Pages { get; }

        /// <summary>
        /// Adds the pages of an image or PDF file.
        /// </summary>
        void AddImage(string path);

        /// <summary>
        /// Recognizes every page; null arguments take the engine's defaults.
        /// </summary>
        void Recognize(object options, object progress);

        /// <summary>
        /// Writes the given pages (indices into Pages) as one file in the format.
        /// </summary>
        void Export(string path, FileExportFormatEnum format, int[] pageIndices);

        void Close();
    }
}
