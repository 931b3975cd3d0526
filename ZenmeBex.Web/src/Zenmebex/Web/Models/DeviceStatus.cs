/*
 * Describes a device's status badge through an icon name and a CSS class.
 */
namespace ZenmeBex.Web.Models
{
    public class DeviceStatus
    {
        public long Id { get; set; }

        public string Icon { get; set; }
        public string Css { get; set; }
        public string Message { get; set; }

        public bool Success { get; private set; }

        /// <summary>
        /// Known state: Success becomes true. Active selects ok-sign with btn-success; inactive
        /// selects exclamation-sign with btn-danger.
        /// </summary>
        public DeviceStatus(long id, bool active)
        {
            Success = true;
            Id = id;
            Icon = active ? "ok-sign" : "exclamation-sign";
            Css = active ? "btn-success" : "btn-danger";
        }

        /// <summary>
        /// Unknown state: Success stays false and a question-sign icon is shown.
        /// </summary>
        public DeviceStatus(long id)
        {
            Id = id;
            Icon = "question-sign";
            Css = "btn-inverse";
        }
    }
}
