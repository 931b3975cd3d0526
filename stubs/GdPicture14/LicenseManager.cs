// Stand-in for GdPicture14: the licence registration. It takes the key and licenses nothing.
namespace GdPicture14
{
    public class LicenseManager
    {
        /// <summary>
        /// The key is not checked and not kept: no licence becomes valid, and nothing in the stand-in
        /// depends on one.
        /// </summary>
        public void RegisterKEY(string key)
        {
        }
    }
}
