/*
 * Carries the options of a form that generates PINs for many users at once, together with the
 * subject and body texts.
 */
namespace ZenmeBex.Web.Models
{
    /// <summary>
    /// Represents a form to mass generate PIN for USERS
    /// </summary>
    public class MassPinGenerationViewModel
    {
        public MassPinGenerationViewModel() {
            OnlyWithoutCard = true;
            OnlyWithoutPin = true;
            Length = 6;
        }

        /// <summary>
        /// Calling the parameterless constructor first keeps its defaults: only users without a PIN
        /// and without a card, and a length of 6.
        /// </summary>
        public MassPinGenerationViewModel(string subject, string body) : this() {
            Subject = subject;
            Body = body;
        }

        public bool OnlyWithoutPin { get; set; }

        public bool OnlyWithoutCard { get; set; }

        public long DepartmentId { get; set; }

        public int Length { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }
    }
}
