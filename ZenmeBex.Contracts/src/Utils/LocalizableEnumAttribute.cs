/*
 * Marker attribute allowed only on enum declarations; it carries no data.
 */
using System;

namespace ZenmeBex.Contracts.Utils
{
    [AttributeUsage(AttributeTargets.Enum)]
    public class LocalizableEnumAttribute : Attribute
    {
        public LocalizableEnumAttribute()
        {
        }
    }
}
