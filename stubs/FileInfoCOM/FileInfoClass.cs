// Stand-in for the FileInfoCOM component: reads the page, copy and paper facts of a PostScript or PCL 5 job from the file itself.
using System.IO;

namespace FileInfoCOM
{
    /// <summary>
    /// Page counts (black and white, colour; both already multiplied by the copies the document
    /// asks for), the document's copies, the paper size in millimetres and the paper name, which
    /// comes back NUL-terminated like the component's C string (just "\0" when the job names no
    /// paper).
    /// </summary>
    public class FileInfoClass
    {
        /// <summary>
        /// The component is unlocked by a licence code. The stand-in needs no licence, so the code
        /// is ignored: no code is valid here.
        /// </summary>
        public void com_ReadInfoSetCode(string code)
        {
        }

        public void com_ReadInfoFromPSFile(string fileName, int option, ref int blackWhitePages, ref int colourPages,
            ref int copies, ref double widthInMm, ref double heightInMm, ref string paperName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                new PostScriptReader(stream).Read().Fill(ref blackWhitePages, ref colourPages, ref copies, ref widthInMm, ref heightInMm, ref paperName);
            }
        }

        public void com_ReadInfoFromPCLFile(string fileName, int option, ref int blackWhitePages, ref int colourPages,
            ref int copies, ref double widthInMm, ref double heightInMm, ref string paperName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                new PclReader(stream).Read().Fill(ref blackWhitePages, ref colourPages, ref copies, ref widthInMm, ref heightInMm, ref paperName);
            }
        }
    }
}
