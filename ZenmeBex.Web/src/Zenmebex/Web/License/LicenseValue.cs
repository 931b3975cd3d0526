/*
 * Reduces seat counts to one weighted number so that licensed and in-use configurations can be
 * compared: full 9, capture 5, print 5, input source 3, network device 1.
 */
namespace ZenmeBex.Web.License
{
    public class LicenseValue
    {
        private const int FULL = 9;
        private const int CAPTURE = 5;
        private const int PRINT = 5;
        private const int INPUT = 3;
        private const int NETWORK = 1;

        public static int Compute(LicenseInfo license)
        {
            return Compute(license.Full, license.Capture, license.Print, license.InputSource, license.NetworkDevices);
        }

        public static int Compute(int full, int capture, int print, int inputSource, int networkDevices)
        {
            // Example: 1 full, 2 print and 4 inputs give 9 + 10 + 12 = 31.
            return full*FULL + capture*CAPTURE + print*PRINT + inputSource * INPUT + networkDevices * NETWORK;
        }
    }
}
