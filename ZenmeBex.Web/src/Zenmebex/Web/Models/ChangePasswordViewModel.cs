/*
 * Holds the outcome of a password change together with a Type number. Css and Msg give output only
 * to the form section whose number equals Type.
 */
using System.Web.Mvc;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class ChangePasswordViewModel
    {

        public bool Ok { get; set; }
        public string Message { get; set; }
        public int Type { get; set; }
        public string Original { get; set; }
        public string New { get; set; }
        public string Confirmation { get; set; }
        public Credential Pin { get; set; }

        /// <summary>
        /// Returns an empty string for any other type or when Message is empty. Otherwise it
        /// returns "danger" when Ok is false and "success" when Ok is true; with Type 2, Ok false
        /// and a message set, Css(2) is "danger" and Css(1) is empty.
        /// </summary>
        public string Css(int type)
        {
            if (type != Type)
                return string.Empty;

            if (string.IsNullOrEmpty(Message))
                return string.Empty;

            if (!Ok)
            {
                return "danger";
            }
            return "success";
        }

        public string Msg(int type)
        {
            if (type != Type)
                return string.Empty;

            return Message;
        }

    }
}
