/*
 * Maps panel sizes to ScreenResolution values and gives each resolution its screen height and how
 * many list, flow and job items fit on one page. Parse turns a measured width and height into one
 * of the listed resolutions. The other methods fall back to a default (height 480, 12 list, 12
 * flow and 6 job items) for any value they do not name, Unknown included.
 */
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Entities
{
    public static class ScreenResolutionHelper
    {
        #region Properties

	    public static int Height(this ScreenResolution resolution)
        {
	        switch (resolution)
	        {
	            case ScreenResolution.R800x600:
	            case ScreenResolution.R1024x600:
	                return 600;
                case ScreenResolution.R1024x768:
	                return 768;
                case ScreenResolution.R800x540:
	                return 540;
                case ScreenResolution.R640x240:
	                return 240;
	            default:
	                // R800x480 and Unknown both reach this default.
	                return 480;
	        }
	    }

        #endregion

        /// <summary>
        /// Parses the given width and height an returns the resolution enumeration
        /// </summary>
        /// <param name="width">Device width</param>
        /// <param name="height">Device height</param>
        /// <returns>One of <see cref="ScreenResolution"/> values</returns>
        public static ScreenResolution Parse(int width, int height)
        {
            var result = ScreenResolution.Unknown;
            // Width 1024 splits only on height: 600 or less gives R1024x600, anything taller
            // R1024x768.
            if (width == 1024) {
                if (height <= 600) {
                    result = ScreenResolution.R1024x600;
                } else
                {
                    result = ScreenResolution.R1024x768;
                }
            }
            else if (width >= 800)
            {
                // Any other width of 800 or more, such as 1280x800, is treated as an 800-wide
                // panel: height 600 or more gives R800x600, 540 to 599 R800x540, 480 to 539
                // R800x480, and anything lower stays Unknown.
                if (height >= 600)
                {
                    result = ScreenResolution.R800x600;
                }
                else if (height >= 540)
                {
                    result = ScreenResolution.R800x540;
                }
                else if (height >= 480)
                {
                    result = ScreenResolution.R800x480;
                }
            } else if (width == 640 && height == 240) {
                result = ScreenResolution.R640x240;
            }
            return result;
        }

        public static int ListItemsPerPage(this ScreenResolution enumeration)
        {
            switch (enumeration)
            {
                case ScreenResolution.R800x600:
                case ScreenResolution.R1024x600:
                case ScreenResolution.R1024x768:
                    return 16;
                case ScreenResolution.R800x540:
                    return 14;
                case ScreenResolution.R640x240:
                    return 6;
                default:
                    return 12;
            }
        }

        public static int FlowItemsPerPage(this ScreenResolution enumeration)
        {
            switch (enumeration)
            {
                // Unlike ListItemsPerPage, R800x600 gets fewer flow items than the 1024 sizes, and
                // R800x540 falls to the default of 12.
                case ScreenResolution.R1024x600:
                case ScreenResolution.R1024x768:
                    return 20;
                case ScreenResolution.R800x600:
                    return 16;
                case ScreenResolution.R640x240:
                    return 6;
                default:
                    return 12;
            }
        }

        public static int JobItemsPerPage(this ScreenResolution enumeration)
        {
            switch (enumeration)
            {
                    case ScreenResolution.R800x600 :
                    return 8;
                case ScreenResolution.R640x240:
                    return 4;
                default:
                    return 6;
            }
        }
    }
}
