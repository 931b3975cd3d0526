// Stand-in for Aspose.Pdf: the Facades namespace, which callers import but whose types they do not use.
namespace Aspose.Pdf.Facades
{
    internal static class Facades
    {
    }
}
