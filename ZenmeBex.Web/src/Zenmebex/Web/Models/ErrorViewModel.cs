/*
 * Carries one error message for display, set at construction.
 */
namespace ZenmeBex.Web.Models
{
    public class ErrorViewModel
    {
        public string Message { get; set; }

        public ErrorViewModel(string message)
        {
            Message = message;
        }
    }
}
