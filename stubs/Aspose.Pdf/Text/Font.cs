// Stand-in for Aspose.Pdf: a font, named by its family.
namespace Aspose.Pdf.Text
{
    public class Font
    {
        internal Font(string familyName)
        {
            FamilyName = familyName;
        }

        internal string FamilyName { get; private set; }
    }
}
