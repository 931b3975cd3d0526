/*
 * Bundles a print view model with a timestamp and the user and device ids it belongs to.
 */
namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class PrintConfirmationModel
    {
        public HomePrintViewModel PrintViewModel { get; set; }
        public long Timestamp { get; set; }
        public long UserId { get; set; }
        public long DeviceId { get; set; }

    }
}
