using System;

namespace ZenmeBex.Ocr.Core.FileReader
{
    /// <summary>
    /// Object for reading images from a PDF file.
    /// </summary>
    public interface IFileReader : IDisposable
    {
        /// <summary>
        /// Gets the number of pages.
        /// This may be -1 if none found.
        /// </summary>
        /// <returns>The number of pages.</returns>
        int GetPageCount();

        /// <summary>
        /// Gets the image id of the page.
        /// </summary>
        /// <param name="pageNumber">The page number.</param>
        /// <returns>The image id.</returns>
        int GetPageImageId(int pageNumber);
    }
}
