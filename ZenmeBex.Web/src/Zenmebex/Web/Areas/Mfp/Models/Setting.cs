/*
 * Scan setting view model whose options come from the parameter's JSON configuration object: each
 * property becomes an option with its key as value and its localized value as text.
 */
using Newtonsoft.Json.Linq;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Models;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeBex.Web.Areas.Mfp.Models
{

    public class Setting : AbstractParameter
    {
        public bool Editable { get; set; }

        public long ParameterId { get; set; }

        private global::i18n.ILocalizing Localizing { get; set; }

        public Setting()
        {
        }

        public Setting(global::i18n.ILocalizing localizing, ScanParameterConfiguration ss) : base(ss)
        {
            Localizing = localizing;
            Editable = ss.Editable;
            ParameterId = ss.Parameter.Id;
            PrepareSelectList(ss.Parameter.Configuration);
        }

        private void PrepareSelectList(string conf)
        {
            // An empty or missing configuration gives no options and an empty Label; Localizing
            // must already be set when this runs.
            JObject j = string.IsNullOrEmpty(conf) ? new JObject() : JObject.Parse(conf);

            SelectList = new List<MyListItem>();
            foreach (var e in j)
            {
                // An option is marked selected when its key equals Value, e.g. {"a":"A"} with
                // Value "a" selects A.
                SelectList.Add(new MyListItem() { Value = e.Key, Text = Localizing._(e.Value.ToString()).ToString(), Selected = Value == e.Key });
            }

            var selectedItem = SelectList.FirstOrDefault(e => e.Selected);
            Label = selectedItem?.Text ?? string.Empty;
        }

    }

}
