/*
 * Holds the PIN posted from a PIN entry form.
 */
namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class PinViewModel
    {
        public string Pin { get; set; }
    }
}
