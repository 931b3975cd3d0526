/*
 * Pairs a card reader's vendor ID and product ID, both 16-bit unsigned values set through the
 * constructor.
 */
namespace ZenmeBex.Web.DeviceLayer
{
    public class HpCardReader
    {
        public ushort VendorId { get; set; }
        public ushort ProductId { get; set; }

        public HpCardReader(ushort vid, ushort pid)
        {
            VendorId = vid;
            ProductId = pid;
        }
    }
}
