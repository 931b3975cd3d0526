/*
 * Base for scan parameter view models: the constructor copies id, title, key and value from a
 * parameter configuration, and subclasses fill SelectList and Label.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Models;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public abstract class AbstractParameter
    {
        public long Id { get; set; }

        public string Title { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }

        public IList<MyListItem> SelectList { get; set; }

        public string Label { get; set; }

        protected AbstractParameter()
        {
        }

        protected AbstractParameter(ScanParameterConfiguration ss)
        {
            Id = ss.Id;
            Title = ss.Parameter.Title;
            Key = ss.Parameter.Key;
            // The configuration's own default wins; the parameter's default is used only when it
            // is null.
            Value = ss.DefaultValue ?? ss.Parameter.DefaultValue;
        }

        public string ToHpList()
        {
            // Joins "text:value" pairs with commas, e.g. items A/1 and B/2 give "A:1,B:2";
            // SelectList must be set first.
            return string.Join(",", SelectList.Select(e => $"{e.Text}:{e.Value}"));
        }
    }

}
