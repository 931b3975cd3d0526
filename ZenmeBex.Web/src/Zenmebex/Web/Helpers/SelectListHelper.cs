/*
 * Builds a SelectList of the enum T's member names, with defaultValue as the selected item.
 */
namespace ZenmeBex.Web.Helpers
{
    using System;
    using System.Web.Mvc;

    public class SelectListHelper
    {
        public static SelectList Create<T>(T defaultValue)
        {
            var list = new SelectList(Enum.GetNames(typeof(T)), defaultValue);
            return list;
        }
    }
}
