namespace ZenmeBex.Web.Models
{
    /// <summary>
    /// A model for a modal window.
    /// </summary>
    public class ModalWindowViewModel
    {
        /// <summary>
        /// The id is the HTML element id of the modal.
        /// </summary>
        public ModalWindowViewModel(string id, string title) {
            HtmlId = id;
            Title = title;
        }

        public string HtmlId { get; set; }

        public string Title { get; set; }
    }
}
