// Stand-in for Aspose.BarCode: where the code's text is written beside the code.
namespace Aspose.BarCode.Generation
{
    public enum CodeLocation
    {
        /// <summary>
        /// The code's text is not written.
        /// </summary>
        None
    }
}
