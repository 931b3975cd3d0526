// Stand-in for Aspose.Words: the formats a document can be loaded as.
namespace Aspose.Words
{
    public enum LoadFormat
    {
        /// <summary>Told from the content (LibreOffice's detection).</summary>
        Auto,
        /// <summary>A MIME message (MHTML or e-mail) whose HTML body, or else text body, is the document.</summary>
        Mhtml
    }
}
