// Stand-in for Ghostscript.NET: settings shared by the image output devices.
namespace Ghostscript.NET
{
    public enum GhostscriptImageDeviceAlphaBits
    {
        V_1 = 1,
        V_2 = 2,
        V_4 = 4
    }

    public class GhostscriptImageDeviceResolution
    {
        public GhostscriptImageDeviceResolution(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; private set; }

        public int Y { get; private set; }
    }
}
