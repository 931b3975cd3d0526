/*
 * Carries a chosen project id, a user id and a device flag.
 */
namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class ProjectSelectedViewModel
    {
        public long Project { get; set; }
        public long UserId { get; set; }
        public bool IsVersaLink { get; set; }
    }
}
