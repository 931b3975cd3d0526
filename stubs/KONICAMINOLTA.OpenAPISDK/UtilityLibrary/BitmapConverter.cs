// Stand-in for the Konica Minolta OpenAPI SDK: the converter of images into the panel's bitmaps.
using System.IO;

namespace KONICAMINOLTA.OpenAPISDK.UtilityLibrary.Convert
{
    /// <summary>
    /// The panel's bitmap format is the SDK's own; the stand-in hands the image on as it is.
    /// </summary>
    public class BitmapConverter
    {
        public bool CanConvert(string file)
        {
            return File.Exists(file);
        }

        public Stream Convert(string file)
        {
            return new MemoryStream(File.ReadAllBytes(file));
        }
    }
}
