using ZenmeBex.Ocr.Core.Export;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Ocr.Core.Separator
{
    /// <summary>
    /// Interface for a object that helps determine where documents should be split.
    /// </summary>
    public interface ISeparator
    {
        /// <summary>
        /// Determines whether the given page is a separator.
        /// </summary>
        /// <param name="page">The GdPicture page.</param>
        /// <returns><see langword="true"/> if the page is a separator; otherwise <see langword="false"/>.</returns>
        /// <exception cref="ZenmeBex.Ocr.Core.Extensions.GdPictureException">GdPicture error: Failed to evaluate page for separator.</exception>
        bool IsSeparator(GdPicturePage page);

        /// <summary>
        /// Gets the placement of the separator page: at the beginning of every file; at the end of every file; or on new files.
        /// </summary>
        SeparatorPlacement Placement { get; }
    }
}
