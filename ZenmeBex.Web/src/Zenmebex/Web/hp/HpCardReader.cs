/*
 * Lists the USB card readers known by vendor and product id and looks one up by that pair. A flag
 * marks the readers that work in USB keyboard mode.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenmeBex.Web.hp
{
    public class HpCardReader
    {

        public ushort VendorId { get; set; }

        public ushort ProductId { get; set; }

        public bool UsbKeyboardMode { get; set; }

        public HpCardReader(ushort vid, ushort pid, bool usbMode = false)
        {
            VendorId = vid;
            ProductId = pid;
            UsbKeyboardMode = usbMode;
        }

        public static List<HpCardReader> Readers = new List<HpCardReader>()
        {
            new HpCardReader(0x3F0, 0x45),
            new HpCardReader(0x9D8, 0x206),
            new HpCardReader(0xC27, 0x104),
            new HpCardReader(0x9D8, 0x310, true),
            new HpCardReader(0x9D8, 0x410, true),
            new HpCardReader(0x1DA6, 0x110, true),
            new HpCardReader(0xC27, 0x3BFA, true),
        };

        /// <summary>
        /// Returns null when no entry matches. Because the int arguments are compared with ushort
        /// ids, negative or oversized values never match.
        /// </summary>
        public static HpCardReader Parse(int vendor, int product)
        {
            return Readers.FirstOrDefault(e => e.VendorId == vendor && e.ProductId == product);
        }
    }
}
