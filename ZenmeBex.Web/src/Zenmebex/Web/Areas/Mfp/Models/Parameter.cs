/*
 * Flow parameter view model that adds required, editable and type flags and, when the parameter
 * has a configuration, its option list and the label of the current value.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Models;
using System.Linq;

namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class Parameter : AbstractParameter
    {
        public bool Editable { get; set; }

        public bool Required { get; set; }

        public ScanParameterType Type { get; set; }

        public ScanParameterViewModel ViewModel { get; set; }

        public Parameter()
        {
        }

        public Parameter(ScanParameterConfiguration ss) : base(ss)
        {
            Required = ss.Parameter.Required;
            Editable = ss.Editable;
            Type = ss.Parameter.Type;

            if (!string.IsNullOrEmpty(ss.Parameter.Configuration))
            {
                ViewModel = new ScanParameterViewModel(ss.Parameter);
                SelectList = ViewModel.Select;

                // Label is the text of the option whose value equals Value, or empty when none
                // matches.
                var selectedItem = SelectList.FirstOrDefault(e => e.Value == Value);
                Label = selectedItem?.Text ?? string.Empty;
            }
        }
    }
}
