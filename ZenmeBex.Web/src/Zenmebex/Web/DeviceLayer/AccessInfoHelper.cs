/*
 * Turns an AccessInfo into the array of device functions it allows, adding scan, copy and
 * color_print in that order for each flag that is set.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Epson;

namespace ZenmeBex.Web.DeviceLayer
{
    public static class AccessInfoHelper
    {
        public static Function[] ToFunctions(this AccessInfo access)
        {
            var functions = new List<Function>();
            // A null AccessInfo yields an empty array rather than an exception.
            if (access != null)
            {
                if (access.Scan) functions.Add(Function.scan);
                if (access.Copy) functions.Add(Function.copy);
                if (access.Color) functions.Add(Function.color_print);
            }

            return functions.ToArray();
        }
    }
}
