/*
 * Holds a tooltip's id, default text and culture in private fields.
 */
using ZenmeBex.Dao.Model;

namespace ZenmeBex.Web.Models.Tooltip {
    public class Tooltip {
        private int _id;
        private string _defaultText;
        private string _culture;
    }
}
