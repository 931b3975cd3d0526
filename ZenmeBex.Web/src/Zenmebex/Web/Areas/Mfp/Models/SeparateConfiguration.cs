/*
 * Pairs an enabled flag with a code string.
 */
namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class SeparateConfiguration
    {
        public bool Enabled { get; set; }

        public string Code { get; set; }
    }
}
