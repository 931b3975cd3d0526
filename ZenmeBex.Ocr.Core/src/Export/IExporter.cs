using System;

namespace ZenmeBex.Ocr.Core.Export
{
    /// <summary>
    /// Exports documents page by page.
    /// </summary>
    public interface IExporter : IDisposable
    {
        /// <summary>
        /// Adds a page to the output.
        /// </summary>
        /// <param name="imageId">The id of the GdPicture image.</param>
        void AddPage(int imageId);

        /// <summary>
        /// Saves the current output file and prepares for saving a new file.
        /// </summary>
        /// <returns>The path of the file fully written to the disk.</returns>
        string SaveAndReset();
    }
}
